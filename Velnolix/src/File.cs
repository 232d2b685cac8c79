using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using Velnolix.datastructure;

namespace Velnolix
{   
    /// <summary>
    /// Represents a regular file whether or not it has been sidetagged.
    /// </summary>
    public class File : Document
    {
        /// <summary>
        /// The list of pages of the file.
        /// </summary>
        private List<Page> myPages = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="FileName">File to get the keywords for.</param>
        /// <param name="Keywords">The exisiting keywords file.</param>
        internal File(string FileName, string Keywords)
            : base()
        {
            // The name is lower-cased so it matches the keys used by Documents.
            myFileName = FileName.ToLower();
            myKeywords = Keywords;

            // myFileName and myKeywords must be set first, because tag instances are built from
            // them.
            CreateTagInstances();
            UpdateHasKeywords();
        }

        /// <summary>
        /// The pages of the file.
        /// </summary>
        public List<Page> Pages
        {
            get
            {
                // The list is created lazily, so Pages never returns null unless a caller assigns
                // null.
                if (myPages == null)
                {
                    myPages = new List<Page>();
                }
                return myPages;
            }
            set { myPages = value; }
        }


        /// <summary>
        /// Full path of the document.
        /// </summary>
        public override string Identifier
        {
            get { return Info.FullName; }
        }

        /// <summary>
        /// Renames the file.
        /// </summary>
        /// <param name="newName">The new name of the file.</param>
        /// <returns>True if doc could successfully be renamed.</returns>
        public override bool Rename(string newName)
        {
            if (Info != null)
            {
                try
                {
                    FileInfo fi = Info as FileInfo;
                    DirectoryInfo di = Info as DirectoryInfo;
                    bool succes = false;

                    // Folders are checked first. Info can be either a FileInfo or a DirectoryInfo.
                    if (di != null)
                    {
                        // Parent is null for a drive root. The resulting exception is caught by
                        // the outer handler, which returns false.
                        string newPath = Path.Combine(di.Parent.FullName, newName);
                        try
                        {
                            di.MoveTo(newPath);
                            succes = true;
                        }
                        catch
                        {
                        }
                        
                        if (succes)
                        {
                            // FileName is updated only after the move on disk succeeded. On
                            // failure the old name stays.
                            FileName = newPath;
                        }

                        return succes;
                    }

                    if (fi != null)
                    {
                        // newName is joined to the current folder. A rooted newName would replace
                        // the whole path.
                        string newPath = Path.Combine(fi.DirectoryName, newName);
                        try
                        {
                            fi.MoveTo(newPath);
                            succes = true;
                        }
                        catch
                        {
                        }
                        
                        if (succes)
                        {
                            FileName = newPath;
                        }

                        return succes;
                    }
                }
                catch (Exception ex)
                {
                    Debug.WriteLine("Exception occured: " + ex.Message);
                    return false;
                }
            }
            // With no Info, nothing is moved and the result is false.
            return false;
        }
    }
}
