// Stand-in for the Windows shell's system image list (a Windows library not served for this
// machine), with only the members TaggedFileList calls. It keeps one 16x16 image per kind of
// file (extension; all folders one kind), taken from the file's associated icon where one can
// be had and a blank placeholder otherwise.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Raccoom.Win32
{
    public enum SystemImageListSize
    {
        SmallIcons
    }

    public enum ShellIconStateConstants
    {
        ShellIconStateNormal
    }

    public class SystemImageList
    {
        private ImageList myImageList = new ImageList();
        private Dictionary<string, int> myIndexes = new Dictionary<string, int>();

        public SystemImageList(SystemImageListSize size)
        {
            myImageList.ImageSize = new Size(16, 16);
            myImageList.ColorDepth = ColorDepth.Depth32Bit;
        }

        internal ImageList ImageList
        {
            get { return myImageList; }
        }

        public int IconIndex(string path)
        {
            return IconIndex(path, false, ShellIconStateConstants.ShellIconStateNormal);
        }

        /// <summary>
        /// The index of the image for the kind of the given file or folder, added on first use.
        /// </summary>
        public int IconIndex(string path, bool forceLoadFromDisk, ShellIconStateConstants state)
        {
            string kind = Directory.Exists(path) ? "<folder>" : Path.GetExtension(path).ToLower();
            if (!myIndexes.ContainsKey(kind))
            {
                myImageList.Images.Add(GetImage(path));
                myIndexes[kind] = myImageList.Images.Count - 1;
            }
            return myIndexes[kind];
        }

        private static Image GetImage(string path)
        {
            try
            {
                using (Icon icon = Icon.ExtractAssociatedIcon(path))
                    return new Bitmap(icon.ToBitmap(), 16, 16);
            }
            catch (Exception)
            {
                return new Bitmap(16, 16);
            }
        }
    }

    public static class SystemImageListHelper
    {
        /// <summary>
        /// Shows the list's images as the small images of the list view.
        /// </summary>
        public static void SetListViewImageList(ListView listView, SystemImageList list, bool forStateImages)
        {
            listView.SmallImageList = list.ImageList;
        }
    }
}
