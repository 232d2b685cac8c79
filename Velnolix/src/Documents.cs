using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;

namespace Velnolix
{
    /// <summary>
    /// Collection of all documents keeping track of them.
    /// </summary>
    public class Documents : Dictionary<string,Document>
    {
        private DocumentDelegate documentAdded;
        private DocumentDelegate documentRemoved;
        
        public Documents() : base() {}

        /// <summary>
        /// Get the document for the given file or folder.
        /// </summary>
        /// <param name="fsi">The file or folder.</param>
        /// <returns>The document.</returns>
        public Document this[FileSystemInfo fsi]
        {
            get
            {
                if (fsi == null) return null;
                // Keys are always the lower-cased full path. Lookups therefore ignore case, so
                // "C:\A.txt" and "c:\a.txt" are the same document.
                string key = fsi.FullName.ToLower();
                if (!ContainsKey(key))
                {
                    // This adds the entry directly, without CreateFile, so OnDocumentAdded is not
                    // raised for documents created through this indexer.
                    File file = new File(key, string.Empty);
                    Add(key, file);
                }
                return base[key];
            }            
        }

        /// <summary>
        /// Checks if the given path exists.
        /// </summary>
        /// <param name="path">The path to check.</param>
        /// <returns>Whether the given path exists.</returns>
        public bool DocumentExists(string path)
        {
            if (path == null) return false;
            if (path.Trim() == string.Empty) return false;
            // Paths that are empty or only whitespace return false before any lookup.
            return ContainsKey(path.ToLower());
        }

        /// <summary>
        /// Gets the specified document or null if it doesn't exist.
        /// </summary>
        /// <param name="path">The path of the document to retrieve.</param>
        /// <returns>The specified document or null if it doesn't exist.</returns>
        public Document GetDocument(string path)
        {
            if (path == null) return null;
            string key = path.ToLower();
            if (ContainsKey(key))
            {
                return this[key];
            }
            else return null;
        }

        /// <summary>
        /// A null path returns null. An unknown path is added through CreateFile, which raises
        /// OnDocumentAdded.
        /// </summary>
        private Document FindOrCreate(string path)
        {
            if (path == null) return null;
            string key = path.ToLower();
            if (ContainsKey(key))
            {
                return this[key];
            }
            else
            {
                return CreateFile(key, null);
            }
        }

        /// <summary>
        /// Checks whether the specified string matches a uri pattern (http://www.example.com) or a file path pattern (C:\file.txt).
        /// </summary>
        /// <param name="urlstr">A string containing a file path or a uri</param>
        /// <returns>True if the pattern yields at least one match.</returns>
        private static bool IsValidUri( string urlstr )
        {
            // The whole pattern is optional, so it can match an empty string.
            Regex rx = new Regex(@"(([a-zA-Z][0-9a-zA-Z+\-\.]*:)?/{0,2}[0-9a-zA-Z;/?:@&=+$\.\-_!~*'()%]+)?(#[0-9a-zA-Z;/?:@&=+$\.\-_!~*'()%]+)?" );
            MatchCollection matches = rx.Matches(urlstr);
            return matches.Count > 0;
        }

        /// <summary>
        /// Gets or creates a (non-dirty) document.
        /// </summary>
        /// <param name="uri">The uri.</param>
        /// <returns>The requested document.</returns>
        public Document GetOrCreateDocument(Uri uri)
        {
           return FindOrCreate(uri);
        }

        /// <summary>
        /// Gets or creates a (non-dirty) document.
        /// </summary>
        /// <param name="fileOrFolder">The containing file or folder.</param>
        /// <returns>The requested document.</returns>
        public Document GetOrCreateDocument(FileSystemInfo fileOrFolder)
        {
            return GetOrCreateDocument(fileOrFolder.FullName);
        }

        private Document FindOrCreate(Uri uri)
        {
            if (uri == null) return null;
            string key = uri.AbsoluteUri;
            if (ContainsKey(key))
            {
                return this[key];
            }
            else
            {
                // The key is passed on as given. CreateUri then stores the document under the
                // WebDocument's Identifier, which is the same AbsoluteUri.
                return CreateUri(key, null, null);
            }
        }

        /// <summary>
        /// Gets or creates a (non-dirty) document.
        /// </summary>
        /// <param name="fileOrFolderName">The path of the file or folder.</param>
        /// <returns>The requested document.</returns>
        public Document GetOrCreateDocument(string fileOrFolderName)
        {
            if (fileOrFolderName == null) return null;
            string key = fileOrFolderName.ToLower();
            // FindOrCreate already adds unknown paths. The CreateFile call below only runs if it
            // returned null.
            Document doc = FindOrCreate(key);
            if (doc == null)
            {
                doc = CreateFile(key, null);
            }
            return doc;
        }

        /// <summary>
        /// Deternmines wether a document has already been added to the model.
        /// </summary>
        /// <param name="path">The document identifier.</param>
        /// <returns>Whether or not a document exists.</returns>
        public bool Contains(string path)
        {
            // Only looks the path up, so an unknown path gives false and nothing is added.
            return DocumentExists(path);
        }

        /// <summary>
        /// Deternmines wether a document has already been added to the model.
        /// </summary>
        /// <param name="fsi">The document file or folder.</param>
        /// <returns>Whether or not a document exists.</returns>
        public bool Contains(FileSystemInfo fsi)
        {
            if (fsi == null) return false;
            return Contains(fsi.FullName);
        }


        /// <summary>
        /// Removes a document from the collection.
        /// </summary>
        /// <param name="fsi">The file or folder of the document to be removed.</param>
        public void Remove(FileSystemInfo fsi)
        {
            if (fsi == null) return;

            Remove(fsi.FullName);
        }

        /// <summary>
        /// Removes a document from the collection.
        /// </summary>
        /// <param name="path">The document identifier.</param>
        public void Remove(string path)
        {
            if (Contains(path))
            {
                // Removal uses the same lower-cased key that the add paths store under.
                string key = path.ToLower();
                Document doc = base[key];
                // OnDocumentRemoved is raised only when an entry was actually removed.
                if (base.Remove(key))
                {
                    if (documentRemoved != null) documentRemoved(doc);
                }
            }
        }

        /// <summary>
        /// Removes a document from the collection.
        /// </summary>
        /// <param name="doc">The document to be removed.</param>
        public void Remove(Document doc)
        {
            // This looks up by FileName, which File and WebDocument set from their path or
            // AbsoluteUri.
            Remove(doc.FileName);
        }

        /// <summary>
        /// Notifies any listeners when a document is added.
        /// </summary>
        public event DocumentDelegate OnDocumentAdded
        {
            add { documentAdded += value; }
            remove { documentAdded -= value; }
        }

        /// <summary>
        /// Notifies any listeners when a document is removed.
        /// </summary>
        public event DocumentDelegate OnDocumentRemoved
        {
            add { documentRemoved += value; }
            remove { documentRemoved -= value; }
        }

        /// <summary>
        /// Creates a web document from the specified uri an adds it to the list.
        /// </summary>
        /// <param name="uriString">The uri as string.</param>
        internal Document CreateUri(string uriString, string title, string keywords)
        {
            Uri uri;
            // A string that is not an absolute URI returns null, and nothing is added.
            if (!Uri.TryCreate(uriString, UriKind.Absolute, out uri)) return null;

            Document doc = new WebDocument(uri, title, keywords);
            try
            {
                // Dictionary.Add throws ArgumentException on a duplicate key. In that case the
                // added event below is skipped.
                this.Add(doc.Identifier, doc);
                if (this.documentAdded != null) this.documentAdded(doc);
            }
            catch(ArgumentException) //trying to add a uri that already exists
            {
                // For a duplicate, the document already stored is returned and the new WebDocument
                // is discarded.
                doc = this[doc.Identifier];
            }

            return doc;
        }

        /// <summary>
        /// Creates a document from the specified file path and add it to the list.
        /// </summary>
        /// <param name="fileName">The file path.</param>
        /// <param name="keywords">The exisiting keywords file.</param>
        internal Document CreateFile(string fileName, string keywords)
        {
            // Lower-casing here keeps keys consistent even when a caller passes mixed case.
            string key = fileName.ToLower();
            Document doc = new File(key, keywords);
            try
            {
                this.Add(key, doc);
                if (this.documentAdded != null) this.documentAdded(doc);
            }
            catch (ArgumentException) //trying to add a file that already exists
            {
                // Unlike CreateUri, a duplicate file returns null rather than the existing
                // document.
                doc = null;
            }
            return doc;
        }  
    }
}
