/*
 * Document is the base class for graph nodes backed by a path, which can be a file, a folder or a
 * web page. It keeps a space-separated keyword string in step with its TagInstances and with the
 * global tag registry held by the FileReader singleton. It resolves the FileSystemInfo lazily from
 * FileName and drops it whenever FileName changes. It moves, copies and deletes the underlying
 * file or folder, and uses PdfSharp to count, split and rotate PDF pages. RelatedNodes builds a
 * node's neighbours from its tag types, its parent folder, its siblings and its children or pages.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using Velnolix.datastructure;

namespace Velnolix {
    /// <summary>
    /// Abstract node; each subclass supplies Rename and Identifier, and everything else works from
    /// FileName.
    /// </summary>
    public abstract class Document : INode {
        /// <summary>
        /// The path this node stands for; it may stay null until read, because the FileName getter
        /// turns null into an empty string.
        /// </summary>
        protected string myFileName;

        /// <summary>
        /// Renames the specified new name.
        /// </summary>
        /// <param name="newName">The new name.</param>
        public abstract bool Rename(string newName);

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public abstract string Identifier {
            get;
        }

        #region Keywords

        /// <summary>
        /// Gets or sets a value indicating whether this instance has keywords.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance has keywords; otherwise, <c>false</c>.
        /// </value>
        public bool HasKeywords {
            get { return myHasKeywords; }
        }
        
        /// <summary>
        /// Updates the has keywords.
        /// </summary>
        protected bool UpdateHasKeywords() {
            // Whitespace-only text counts as no keywords, so "  " gives false. The result is
            // cached in myHasKeywords, which HasKeywords returns, so this must run after every
            // change to myKeywords.
            if (myKeywords == null) {
                myHasKeywords = false;
            }else if (myKeywords.Trim().Length == 0) {
                myHasKeywords = false;
            } else {
                myHasKeywords = true;
            }
            return myHasKeywords;
        }

        /// <summary>
        /// Gets or sets the keywords.
        /// </summary>
        /// <value>The keywords.</value>
        public string Keywords {
            get {
                // Makes the getter never return null, so callers can use Length and Trim without
                // checks.
                if (myKeywords == null) myKeywords = string.Empty;
                return myKeywords;
            }
            set {
                // The order matters: normalize null to empty, refresh the cached flag, publish to
                // FileReader only when the text is non-blank, then rebuild the tags.
                // CreateTagInstances reads Keywords, so it has to run after the assignment.
                if (value == null) myKeywords = string.Empty;
                else myKeywords = value;
                if (UpdateHasKeywords()) // a way to find out if changed would speed up a little
                    FileReader.GetInstance().CurrentKeyword = myKeywords;
                CreateTagInstances();
            }
        }

        /// <summary>
        /// Adds the keyword.
        /// </summary>
        /// <param name="keyword">The keyword.</param>
        public void AddKeyword(string keyword) {
            if (HasKeywords) {
                // The escaped keyword is matched as a whole word or at the ends of the string, so
                // "tax" is not found inside "taxes". When it is absent, a space and the keyword as
                // formatted by FileReader.FormatKeyword are appended.
                string regexString = @"(?:^|\b)" + Regex.Escape(keyword) + @"(?:\b|$)";
                Regex reg = new Regex(regexString);
                if (!reg.IsMatch(this.Keywords))
                    Keywords = string.Format( "{0} {1}", Keywords, FileReader.FormatKeyword(keyword)) ;
            } else
                Keywords = keyword;
        }

        /// <summary>
        /// Rebuilds the tags from the keyword string. Each existing TagInstance is first detached
        /// from its tag type's Instances and from the global KeywordInstances, so repeated calls
        /// leave no duplicates.
        /// </summary>
        protected void CreateTagInstances() {
            FileReader fr = FileReader.GetInstance();
            if (myTagInstances != null) {
                if (myTagInstances.Count > 0) {
                    foreach (TagInstance ti in TagInstances) {
                        ti.RelatedType.Instances.Remove(ti);
                        fr.KeywordInstances.Remove(ti);
                    }
                    TagInstances.Clear();
                }
            }
            // The getter never returns null, so an empty keyword string skips the rebuild and
            // leaves no tags.
            string keywords = Keywords;
            if (keywords.Length != 0) {
                List<string> keys = FileReader.Split(keywords);
                foreach (string s in keys) {
                    // Keywords that FileReader excludes are kept in the text but get no
                    // TagInstance.
                    if (FileReader.IsKeywordExcluded(s)) continue;
                    TagInstance tag = new TagInstance(s, this);
                    TagInstances.Add(tag);
                }
                // TagInstances was cleared above, so this registers exactly the new instances
                // globally.
                fr.KeywordInstances.AddRange(TagInstances);
            }
        }

        /// <summary>
        /// Removes the keyword.
        /// </summary>
        /// <param name="keyword">The keyword.</param>
        public void RemoveKeyword(string keyword) {
            // A null keyword does nothing. The keyword is formatted the same way AddKeyword stores
            // it, and every whole-word match is replaced with nothing. Assigning through Keywords
            // then rebuilds the tags.
            if (keyword == null) return;
            string newKeyword = null;
            if (HasKeywords) {
                newKeyword = FileReader.FormatKeyword(keyword);
                if (newKeyword != null) {
                    string regexString = @"(?:^|\b)" + Regex.Escape(newKeyword) + @"(?:\b|$)"; ;
                    Regex reg = new Regex(regexString);
                    if (reg.IsMatch(Keywords)) {
                        Keywords = reg.Replace(Keywords, string.Empty);
                    }
                }
            }
        }
        #endregion keywords


        #region Overrides
        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>The name of the file.</value>
        public string FileName {
            // Like Keywords, this never returns null.
            get {
                if (myFileName == null) myFileName = string.Empty;
                return myFileName;
            }
            set {
                myFileName = value;
                // Clearing the cache makes the next Info read resolve the new path through
                // FileReader.GetFileOrFolder.
                if (myInfo != null) myInfo = null; //this causes new info being loaded for new filename
            }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name {
            get {
                // Uses the file system's last-segment name when the path resolves; otherwise it
                // falls back to the raw FileName.
                if (Info != null) return Info.Name;
                else return FileName;
            }
        }

        public bool Exists {
            get {
                // True for an existing file or folder on disk, or for any WebDocument whether or
                // not it exists.
                return FileExists || DirectoryExists || WebpageExists;
            }
        }

        public bool FileExists {
            get {
                return System.IO.File.Exists(FileName);
            }
        }

        public bool DirectoryExists {
            get {
                return System.IO.Directory.Exists(FileName);
            }
        }

        public bool WebpageExists {
            get {
                // This is an exact type test, so subclasses of WebDocument return false.
                if (GetType() == typeof(WebDocument)) return true;
                return false;
            }
        }

        public bool DeleteFile() {
            // Info must resolve, since GetType is called on it. An IOException while deleting a
            // file returns false and keeps the node in the index, and other exceptions propagate.
            // A folder is deleted non-recursively, so one that is not empty throws. In every other
            // case the node is removed from DocumentIndex and true is returned.
            if (Info.GetType() == typeof(FileInfo)) {
                try {
                    System.IO.File.Delete(FileName);
                } catch (System.IO.IOException) {
                    return false;
                } catch (Exception) {
                    throw;
                }
            } else if (Info.GetType() == typeof(DirectoryInfo)) {
                System.IO.Directory.Delete(FileName);
            }
            FileReader.GetInstance().DocumentIndex.Remove(this);
            return true;
        }

        public void Start() {
            // Opens this node's path with the shell through the static Start.
            Start(FileName);
        }

        public void Explore() {
            // Shows this node's path in the file explorer through the static Explore.
            Explore(FileName);
        }

        /// <summary>
        /// Description of CopyResult.
        /// </summary>
        public enum CopyResult {
            /// <summary>
            /// None is what Move returns when Info is neither a FileInfo nor a DirectoryInfo.
            /// </summary>
            None,
            Succeeded,
            TargetExistsAndNotEqual,
            CopyException,
            SourceNotDeleted,
            NoSourceAvailable,
            TargetInvalid,
            EqualSourceAndTarget,
            DirectoryNotCopied,
            FileNotMoved
        }

        /// <summary>
        /// The guard clauses run in order: no source, invalid target, same path. A file is copied
        /// with overwrite and then its source is deleted. FileName, and with it Info, is updated
        /// only after the delete succeeds, so a failed delete leaves the node pointing at the old
        /// path while both copies exist.
        /// </summary>
        public CopyResult Move(string newPath) {
            System.IO.FileSystemInfo info = Info;
            System.IO.FileSystemInfo targetInfo = FileReader.GetFileOrFolder(newPath);
            CopyResult cr = CopyResult.None;
            if (info == null) return CopyResult.NoSourceAvailable;
            if (targetInfo == null) return CopyResult.TargetInvalid;
            // The paths are compared without regard to case, so "C:\A.txt" and "c:\a.TXT" return
            // EqualSourceAndTarget.
            if (FileName.ToLower().Equals(newPath.ToLower())) return CopyResult.EqualSourceAndTarget;
            if (info.GetType() == typeof(FileInfo)) {
                try {
                    if (targetInfo.Exists) {
                        // An existing target is accepted only when it is byte-identical, and it is
                        // then overwritten by the copy below.
                        bool areEqual = FileCompare(FileName, newPath);
                        if (!areEqual) return CopyResult.TargetExistsAndNotEqual;
                    }
                    try {
                        System.IO.File.Copy(FileName, newPath, true);
                    } catch (Exception) {
                        return CopyResult.CopyException;
                    }
                    try {
                        System.IO.File.Delete(FileName);
                        FileName = newPath;
                    } catch (Exception) {
                        return CopyResult.SourceNotDeleted;
                    }
                    cr = CopyResult.Succeeded;
                } catch {
                    // This catches exceptions not caught inside, for example FileCompare failing
                    // to open a locked file.
                    cr = CopyResult.FileNotMoved;
                }
            } else if (info.GetType() == typeof(DirectoryInfo)) {
                try {
                    CopyDirectory(FileName, newPath);
                    // The source is deleted recursively only after the whole copy has finished. A
                    // failure at any point returns DirectoryNotCopied, and a partial target may be
                    // left behind.
                    System.IO.Directory.Delete(FileName, true);
                    FileName = newPath;
                    cr = CopyResult.Succeeded;
                } catch (Exception) {
                    cr = CopyResult.DirectoryNotCopied;
                }
            }

            return cr;
        }
        /// <summary>
        /// Copies a directory.
        /// </summary>
        public static void CopyDirectory(string Src, string Dst) {
            // Dst must be non-empty. A trailing separator is added so that child names can be
            // appended by plain concatenation, for example "D:\x" becomes "D:\x\" and then
            // "D:\x\a.txt".
            if (Dst[Dst.Length - 1] != System.IO.Path.DirectorySeparatorChar) {
                Dst += System.IO.Path.DirectorySeparatorChar;
            }
            if (!System.IO.Directory.Exists(Dst)) {
                System.IO.Directory.CreateDirectory(Dst);
            }

            string[] Files;
            // Copy all contained files
            Files = System.IO.Directory.GetFileSystemEntries(Src);
            foreach (string Element in Files) {
                if (System.IO.Directory.Exists(Element)) {
                    // Copy all directories recursively
                    CopyDirectory(Element, Dst + System.IO.Path.GetFileName(Element));
                } else {
                    // Copy all files
                    System.IO.File.Copy(Element, Dst + System.IO.Path.GetFileName(Element), true);
                }
            }
        }

        /// <summary>
        /// Determines whether this instance can expand.
        /// </summary>
        public bool CanExpand() {
            // Expandable means a folder with at least one entry, or a PDF with more than one page.
            // The extension test is case-sensitive, so ".PDF" does not match.
            if (Info == null) return false;
            if (Info.GetType() == typeof(DirectoryInfo)) return (Info as DirectoryInfo).GetFileSystemInfos().Length > 0;

            if (Info.Extension.Equals(".pdf")) {
                PdfSharp.Pdf.PdfDocument pdDoc = PdfSharp.Pdf.IO.PdfReader.Open(FileName, PdfSharp.Pdf.IO.PdfDocumentOpenMode.InformationOnly);
                int pagec = pdDoc.PageCount;
                if (pagec > 1) return true;
            }
            return false;
        }

        /// <summary>
        /// Determines whether this instance can split.
        /// </summary>
        public bool CanSplit() {
            // True only for a readable PDF with two or more pages; any failure to open the file
            // gives false.
            if (Info == null) return false;
            if (Info.GetType() == typeof(DirectoryInfo)) return false;
            if (!Info.Extension.Equals(".pdf")) return false;

            try {
                PdfSharp.Pdf.PdfDocument pdDoc = PdfSharp.Pdf.IO.PdfReader.Open(FileName, PdfSharp.Pdf.IO.PdfDocumentOpenMode.InformationOnly);
                int pagec = pdDoc.PageCount;
                if (pagec > 1) return true;
                return false;
            } catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// Determines whether this instance can rotate.
        /// </summary>
        public bool CanRotate() {
            // The opposite page test from CanSplit: a readable PDF with at most one page can
            // rotate, which fits Rotate touching only the first page.
            if (Info == null) return false;
            if (Info.GetType() == typeof(DirectoryInfo)) return false;
            if (!Info.Extension.Equals(".pdf")) return false;

            try {
                PdfSharp.Pdf.PdfDocument pdDoc = PdfSharp.Pdf.IO.PdfReader.Open(FileName, PdfSharp.Pdf.IO.PdfDocumentOpenMode.InformationOnly);
                int pagec = pdDoc.PageCount;
                if (pagec > 1) return false;
                return true;
            } catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// Splits this instance.
        /// </summary>
        public List<Document> Split() {
            // Import mode is what lets pages be added to another PdfDocument. Each page becomes
            // its own file next to the source, named origName_N.pdf with N starting at 1, so a
            // three-page "report.pdf" gives report_1.pdf to report_3.pdf. The source file is left
            // unchanged.
            List<Document> result = new List<Document>();
            PdfSharp.Pdf.PdfDocument pdDoc = PdfSharp.Pdf.IO.PdfReader.Open(FileName, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import);
            string origName = System.IO.Path.GetFileNameWithoutExtension(FileName);
            // Read once, so every page file is registered with the same keywords as the source.
            string keywords = this.Keywords;
            for (int i = 0; i < pdDoc.PageCount; i++) {
                bool write = true, exit = false;
                PdfSharp.Pdf.PdfDocument np = new PdfSharp.Pdf.PdfDocument();
                np.Version = pdDoc.Version;
                np.Info.Title = string.Format("Page {0} of {1}", i + 1, pdDoc.Info.Title);
                np.Info.Creator = pdDoc.Info.Creator;
                np.AddPage(pdDoc.Pages[i]);

                string dest = System.IO.Path.Combine((Info as System.IO.FileInfo).DirectoryName,
                                string.Format("{0}_{1}.pdf", origName, i + 1));
                // For an existing target, Yes overwrites it, No skips this page, and Cancel skips
                // it and stops the loop.
                if (System.IO.File.Exists(dest)) {
                    switch (System.Windows.Forms.MessageBox.Show(string.Format("Het bestand \"{0}\" bestaat al. Overschrijven?", dest),
                        "Overschrijven", System.Windows.Forms.MessageBoxButtons.YesNoCancel)) {
                        case System.Windows.Forms.DialogResult.Cancel:
                            write = false;
                            exit = true;
                            break;
                        case System.Windows.Forms.DialogResult.No:
                            write = false;
                            exit = false;
                            break;
                        case System.Windows.Forms.DialogResult.Yes:
                            write = true;
                            exit = false;
                            break;
                        default:
                            break;

                    }
                }
                if (write) {
                    np.Save(dest);
                    // Each written page is registered in DocumentIndex with the copied keywords
                    // and returned; skipped pages are not returned.
                    Document doc = FileReader.GetInstance().DocumentIndex.CreateFile(dest, keywords);
                    result.Add(doc);
                }

                // The break comes after the write step, but Cancel has already cleared write, so
                // nothing is saved for that page.
                if (exit) break;
            }
            return result;
        }

        /// <summary>
        /// Rotates this instance.
        /// </summary>
        public void Rotate() {
            // Modify mode is needed to save the file in place. Only the first page changes: its
            // Rotate grows by 90, and 1 - value switches Orientation between the enum values 0 and
            // 1.
            PdfSharp.Pdf.PdfDocument pdDoc = PdfSharp.Pdf.IO.PdfReader.Open(FileName, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Modify);
            pdDoc.Pages[0].Rotate += 90;
            pdDoc.Pages[0].Orientation = (PdfSharp.PageOrientation)(1 - (int)pdDoc.Pages[0].Orientation);

            pdDoc.Save(FileName);
        }

        /// <summary>
        /// Gets the documents.
        /// </summary>
        public List<Document> GetDocuments() {
            // A folder yields one node per entry through GetOrCreateDocument, which can return an
            // existing node, and a WebDocument yields nothing. A PDF with more than one page
            // yields one Page per page, with zero-based Index, each sharing this FileName. A
            // single-page or unreadable PDF, and any other file, yields an empty list.
            List<Document> result = new List<Document>();
            DirectoryInfo di = this.Info as DirectoryInfo;
            if (di != null) {
                FileSystemInfo[] fsi = di.GetFileSystemInfos();
                foreach (FileSystemInfo fs in fsi) {
                    Document d = FileReader.GetInstance().DocumentIndex.GetOrCreateDocument(fs);
                   result.Add( d );
                }
                return result;
            }
            if (GetType() == typeof(WebDocument)) {
                return result;
            }
            if (Info != null && Info.Extension == ".pdf") {
                try {
                    PdfSharp.Pdf.PdfDocument pdDoc = PdfSharp.Pdf.IO.PdfReader.Open(FileName, PdfSharp.Pdf.IO.PdfDocumentOpenMode.InformationOnly);
                    int pagec = pdDoc.PageCount;
                    if (pagec > 1) {
                        for (int i = 0; i < pagec; i++) {
                            Page p = new Page(this);
                            p.Index = i;
                            result.Add(p);
                        }
                    }
                } catch (Exception) {
                }
                return result;
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Name equality is decided by FileReader.EqualName.
        /// </summary>
        public bool EqualName(INode node) {
            return FileReader.EqualName(this, node);
        }

        /// <summary>
        /// Compares the given files by bytes
        /// </summary>
        /// <param name="file1">The file1.</param>
        /// <param name="file2">The file2.</param>
        private bool FileCompare(string file1, string file2) {
            // Identical path strings return true without reading the files. Otherwise files of
            // different length are unequal. When the lengths match, the loop stops at the first
            // differing byte, or when both streams return -1 at the end. For "abc" and "abd" it
            // stops at 'c' against 'd', and the non-zero difference gives false.
            int file1byte, file2byte;
            if (file1 == file2) {
                return true;
            }
            using FileStream fs1 = new FileStream(file1, FileMode.Open);
            using FileStream fs2 = new FileStream(file2, FileMode.Open);

            // Check the file sizes. If they are not the same, the files 
            // are not the same.
            if (fs1.Length != fs2.Length) {
                // Close the file
                fs1.Close();
                fs2.Close();
                // Return false to indicate files are different

                return false;
            }

            // Read and compare a byte from each file until either a
            // non-matching set of bytes is found or until the end of
            // file1 is reached.
            do {
                // Read one byte from each file.
                file1byte = fs1.ReadByte();
                file2byte = fs2.ReadByte();
            }
            while ((file1byte == file2byte) && (file1byte != -1));

            // Close the files.
            fs1.Close();
            fs2.Close();

            // Return the success of the comparison. "file1byte" is 
            // equal to "file2byte" at this point only if the files are 
            // the same.
            return ((file1byte - file2byte) == 0);
        }
        /// <summary>
        /// Written only by UpdateHasKeywords.
        /// </summary>
        private bool myHasKeywords = false;
        /// <summary>
        /// Setting this field directly does not update HasKeywords or the tag instances; only the
        /// Keywords setter does both.
        /// </summary>
        protected string myKeywords = string.Empty;

        /// <summary>
        /// Gets the info.
        /// </summary>
        /// <value>The info.</value>
        public FileSystemInfo Info {
            get {
                // While the path does not resolve, myInfo stays null, so each read tries again.
                if (myInfo == null) myInfo = FileReader.GetFileOrFolder(FileName);
                return myInfo;
            }
        }
        /// <summary>
        /// Cleared by the FileName setter.
        /// </summary>
        private FileSystemInfo myInfo = null;

        /// <summary>
        /// Each path segment except those equal to the first one, the drive or root, becomes a tag
        /// with a leading space, and segments containing spaces are quoted. The file name is
        /// included. "C:\My Docs\tax\a.pdf" gives ` "My Docs" tax a.pdf`. Returns null when Info
        /// does not resolve.
        /// </summary>
        public string ExtractFileSystemTags() {
            System.IO.FileSystemInfo fsi = this.Info;
            if (fsi == null) return null;

            StringBuilder tags = new StringBuilder();
            char szSep = System.IO.Path.DirectorySeparatorChar;
            foreach (string t in fsi.FullName.Split(szSep)) {
                if (t != fsi.FullName.Split(szSep)[0]) {
                    if (t.Contains(" ")) tags.AppendFormat(" \"{0}\"", t);
                    else tags.AppendFormat(" {0}", t);
                }
            }
            return tags.ToString();
        }

        /// <summary>
        /// Created on first read by the TagInstances getter, which is why CreateTagInstances checks
        /// the field for null.
        /// </summary>
        protected TagInstanceList myTagInstances = null;
        
        /// <summary>
        /// Gets or sets the tag instances.
        /// </summary>
        /// <value>The tag instances.</value>
        public TagInstanceList TagInstances {
            get {
                if (myTagInstances == null) myTagInstances = new TagInstanceList();
                return myTagInstances;
            }
            set {
                myTagInstances = value;
            }
        }

        /// <summary>
        /// Rebuilt on every read and may touch the disk. In order it adds one tag type per
        /// TagInstance, then the containing folder of a file or the parent of a folder, then a
        /// file's siblings except itself, and finally GetDocuments.
        /// </summary>
        public List<INode> RelatedNodes {
            get {
                List<INode> result = new List<INode>();
                foreach (TagInstance ti in TagInstances) {
                    result.Add (ti.RelatedType);
                }    
                FileInfo fi = Info as FileInfo;
                if (fi != null) {
                    Document d = FileReader.GetInstance().DocumentIndex.GetOrCreateDocument(fi.Directory);
                    result.Add (d);
                }
                DirectoryInfo di = Info as DirectoryInfo;
                if (di != null) {
                    DirectoryInfo p = di.Parent;
                    if (p != null) {
                        Document d = FileReader.GetInstance().DocumentIndex.GetOrCreateDocument(di.Parent);
                        result.Add (d);
                    }
                }
                if (fi != null) {
                    DirectoryInfo d = fi.Directory;
                    // Siblings are listed only when the containing folder still exists.
                    if (d.Exists) {
                        FileSystemInfo[] siblings = fi.Directory.GetFileSystemInfos();
                        foreach (FileSystemInfo sibling in siblings) {
                            if (fi.FullName != sibling.FullName) {
                                Document siblingDocument = FileReader.GetInstance().DocumentIndex.GetOrCreateDocument(sibling);
                                result.Add (siblingDocument);
                            }
                        }
                    }
                }
                foreach (INode n in GetDocuments()) {
                    result.Add( n );
                }
                return result;
            }
        }

        /// <summary>
        /// Explores the specified path.
        /// </summary>
        /// <param name="path">The path.</param>
        public static void Explore(string path) {
            // A path that is neither a file nor a folder does nothing. "/e,/select" opens explorer
            // with the item highlighted in its folder, and the quotes keep paths with spaces
            // together.
            if (!System.IO.File.Exists(path) && !System.IO.Directory.Exists(path))
                return;
            System.Diagnostics.ProcessStartInfo si = new System.Diagnostics.ProcessStartInfo();
            si.FileName = "explorer";
            si.UseShellExecute = true;
            si.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
            si.Arguments = string.Format("/e,/select,\"{0}\"", path);
            System.Diagnostics.Process.Start(si);
        }

        /// <summary>
        /// Starts the specified path.
        /// </summary>
        /// <param name="path">The path.</param>
        public static void Start(string path) {
            // The path is handed to Process.Start, and every exception is swallowed, so a failed
            // launch gives the caller no signal.
            try {
                System.Diagnostics.Process.Start(path);
            } catch (Exception) { }
        }
    }
}
