using System.ComponentModel;
using System.Windows.Forms;

namespace Velnolix.Controls
{
    /// <summary>
    /// Performs an action once no new Start has come for Interval milliseconds, for the
    /// attachment of the last Start.
    /// </summary>
    public class DelayedWrite : Component
    {
        public delegate void PerformActionDelegate(object attachment);

        public event PerformActionDelegate PerformAction;

        private Timer myTimer = new Timer();
        private object myAttachment;
        private bool mySilent = false;

        public DelayedWrite()
        {
            myTimer.Tick += delegate { Finish(); };
        }

        public int Interval
        {
            get { return myTimer.Interval; }
            set { myTimer.Interval = value; }
        }

        /// <summary>
        /// While true, Start does nothing.
        /// </summary>
        public bool Silent
        {
            get { return mySilent; }
            set { mySilent = value; }
        }

        /// <summary>
        /// Whether a write is pending.
        /// </summary>
        [Browsable(false)]
        public bool Enabled
        {
            get { return myTimer.Enabled; }
        }

        public void Start(ref object attachment)
        {
            if (Silent)
                return;
            myAttachment = attachment;
            myTimer.Stop();
            myTimer.Start();
        }

        /// <summary>
        /// Performs the pending write now.
        /// </summary>
        public void Finish()
        {
            if (!myTimer.Enabled)
                return;
            myTimer.Stop();
            if (PerformAction != null)
                PerformAction(myAttachment);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                myTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
