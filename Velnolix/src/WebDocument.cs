using System;
using Velnolix.datastructure;

namespace Velnolix
{
    /// <summary>
    /// Represents a web document.
    /// </summary>
    public class WebDocument : Document
    {
        private Uri myUri;
        private string myTitle;

        internal WebDocument(Uri Uri, string Title, string Keywords)
            : base()
        {
            myUri = Uri;
            // FileName keeps the AbsoluteUri exactly as given, without lower-casing.
            myFileName = Uri.AbsoluteUri;
            // Title and keywords must be set before CreateTagInstances runs.
            this.Title = Title;
            myKeywords = Keywords;

            CreateTagInstances();
            UpdateHasKeywords();
        }

        /// <summary>
        /// Renames a web page (by setting its title).
        /// </summary>
        /// <param name="newName">The new title of the web page.</param>
        /// <returns>Always true.</returns>
        public override bool Rename(string newName)
        {
            // The URI and the Identifier stay unchanged, so the dictionary key is unaffected.
            Title = newName;
            return true;
        }

        /// <summary>
        /// The uri of the web page.
        /// </summary>
        public Uri Uri
        {
            get
            {
                return myUri;
            }
            set
            {
                myUri = value;
            }
        }

        /// <summary>
        /// Title of the web page.
        /// </summary>
        public string Title
        {
            get
            {
                return myTitle;
            }
            set
            {
                myTitle = value;
            }
        }

        /// <summary>
        /// Returns whether the title of the web page has been set.
        /// </summary>
        public bool HasTitle
        {
            get
            {
                // Both null and empty titles count as having no title.
                if (myTitle == null) return false;
                return myTitle.Length != 0;
            }
        }

        /// <summary>
        /// Name of document.
        /// </summary>
        public override string Identifier
        {
            // This is the key that CreateUri stores under, so changing Uri later leaves the stored
            // key out of step.
            get { return myUri.AbsoluteUri; }
        }


    }
}
