using System;

namespace Velnolix {
    /// <summary>
    /// One page of a multi-page PDF. Index is 0-based, as set by Document.GetDocuments.
    /// </summary>
    public class Page : Document {

        private Document myParent;
        private int myIndex;
        private string myTags;

        /// <summary>
        /// Initializes a new instance of the <see cref="Page"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        public Page(Document parent) {
            myParent = parent;
            // The page takes a copy of the parent's path, so Info, Exists and Identifier refer to
            // the whole PDF. A later change to the parent's FileName is not followed.
            FileName = parent.FileName;
        }

        /// <summary>
        /// Gets or sets the parent.
        /// </summary>
        /// <value>The parent.</value>
        public Document Parent {
            get {
                return myParent;
            }
            set {
                myParent = value;
            }
        }

        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        /// <value>The index.</value>
        public int Index {
            get {
                return myIndex;
            }
            set {
                myIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets the tags.
        /// </summary>
        /// <value>The tags.</value>
        public string Tags {
            get {
                return myTags;
            }
            set {
                myTags = value;
            }
        }

        /// <summary>
        /// Renames the specified new name.
        /// </summary>
        /// <param name="newName">The new name.</param>
        public override bool Rename(string newName) {
            // Pages cannot be renamed on their own, so callers must expect NotSupportedException.
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public override string Identifier {
            get {
                // All pages of one PDF share the same identifier, the full path of the file.
                return Info.FullName;
            }
        }

    }
}
