using System.IO;
using Velnolix.datastructure;

namespace Velnolix
{
    /// <summary>
    /// Tests if document is based on specified file or directory.
    /// </summary>
    public class FileSystemMatcher
    {
        /// <summary>
        /// The reference file or folder that every Match call compares against.
        /// </summary>
        private FileSystemInfo myFileOrFolder;

        /// <summary>
        /// Initializes a new instance of FileSystemMatcher.
        /// </summary>
        /// <param name="fileOrFolder">The file system object for which to search.</param>
        public FileSystemMatcher(FileSystemInfo fileOrFolder)
        {
            myFileOrFolder = fileOrFolder;
        }

        /// <summary>
        /// Compares the item for a match against the file or directory described by this instance.
        /// </summary>
        /// <param name="item">The file system object (either a FileInfo or DirectoryInfo) to match.</param>
        /// <returns>true if the match is found; otherwise, false.</returns>
        public bool Match(FileSystemInfo item)
        {
            // This is an ordinal comparison that respects case. It is stricter than the
            // lower-cased keys used in Documents.
            if (myFileOrFolder.FullName == item.FullName)
            {
                return true;
            }

            return false;
        }
    }
}
