using System;
using System.Windows.Forms;

namespace Velnolix
{
    public class DocumentEventArgs : EventArgs
    {
        Document v;

        public DocumentEventArgs(Document doc)
        {
            this.Document = doc;
        }
        public Document Document
        {
            get { return v; }
            set { v = value; }
        }

        /// <summary>
        /// Shared instance for events without a document; its Document starts out null.
        /// </summary>
        public static DocumentEventArgs Empty = new DocumentEventArgs(null);
    }
}
