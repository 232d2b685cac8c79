using System;
using System.Windows.Forms;

namespace Velnolix
{
    /// <summary>
    /// Event data that carries a single Document to handlers, and a handler can replace that
    /// Document after construction.
    /// </summary>
    public class DocumentEventArgs : EventArgs
    {
        Document myDocument;

        public DocumentEventArgs(Document doc)
        {
            this.Document = doc;
        }
        public Document Document
        {
            get { return myDocument; }
            set { myDocument = value; }
        }

        /// <summary>
        /// Shared instance whose Document is null, so handlers receiving it must allow for null.
        /// </summary>
        public static DocumentEventArgs Empty = new DocumentEventArgs(null);
    }
}
