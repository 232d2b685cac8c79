/*
 * Shows a list of Document objects (files, folders, PDF pages and web pages) in a details
 * ListView, grouped by lower-cased parent folder or a shared web group, with a toolbar to add
 * items, filter by tags and load recent files, plus a context menu. DocumentsMap is the backing
 * store: assigning it, Documents, Filter or Clear rebuilds the rows through ShowDocuments,
 * FilteredDocuments, AddRange, Add and Create, while Add, Insert and Remove change single rows and
 * raise FileListChanged. DoKeyUp is shared by keyboard and menu handlers and treats rows as a tree
 * through IndentCount. Icons come from the system image list or from indices cached in iconIndex,
 * and column clicks sort through the nested Sorter classes.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using Microsoft.Win32.SafeHandles;

using Velnolix.Forms;
using SysImageList = Raccoom.Win32.SystemImageList;
using SysImage = Raccoom.Win32.SystemImageListHelper;
using Velnolix.datastructure;
using System.Linq;
namespace Velnolix.Controls
{
    public partial class TaggedFileList : UserControl, ITaggedFileList, IDragFiles
    {
        /// <summary>
        /// Data format name for dragged URLs; DoDragEnter accepts it and DoDragDrop reads it as a
        /// MemoryStream of text.
        /// </summary>
        const String UrlDataType = "UniformResourceLocator";
        #region Constructor and Consts
        /// <summary>
        /// System small-icon list attached to lstIcons in the constructor, so FileIcons.IconIndex
        /// results can be used directly as item ImageIndex values.
        /// </summary>
        public SysImageList FileIcons { get; set; }
        /// <summary>
        /// Fields are set before InitializeComponent, and FileIcons is attached only afterwards,
        /// because lstIcons exists only once InitializeComponent has run.
        /// </summary>
        public TaggedFileList()
        {
            components = null;
            myShowGroups = true;
            myGroups = new SortedDictionary<string, ListViewGroup>();
            myToolbarVisible = true;
            myClearButtonVisible = true;

            CompareTypes = new TypeComparer();
            CompareNames = new NameComparer();
            CompareFullNames = new FullNameComparer();
            Current = null;
            mySortOrder = SortOrder.Ascending;


            myAllowExpand = true;
            labeling = false;
            // Maps a document to the date part of its last write time; GetModifiedDates uses it to
            // collect distinct days.
            ModifiedDate = doc => doc.Info.LastWriteTime.Date;

            nIndex = 0;
            // iconIndex caches image indices under "WEBPAGE", "DIRECTORY" or a file extension;
            // nIndex counts images appended to imageList2 and so gives the next index there.
            iconIndex = new Dictionary<string, int>();

            myMultiSelect = false;
            InitializeComponent();

            // Shared FileReader used for tag filtering, recent-file queries, monitored documents
            // and the document index.
            fr = FileReader.GetInstance();

            FileIcons = new SysImageList(Raccoom.Win32.SystemImageListSize.SmallIcons);
            SysImage.SetListViewImageList(lstIcons, FileIcons, false);
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Disposes the designer container, which owns the context menu and image lists created
        /// with it in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private FileReader fr;

        /// <summary>
        /// Mirrors lstIcons.ShowGroups; when false, GetGroup returns null and rows show full paths
        /// instead of names.
        /// </summary>
        private bool myShowGroups;
        /// <summary>
        /// Groups keyed by lower-cased parent path or "#WEB", holding the same ListViewGroup
        /// objects that were added to lstIcons.Groups.
        /// </summary>
        private SortedDictionary<String, ListViewGroup> myGroups;

        #region ShowGroups
        /// <summary>
        /// Changing this affects only rows created afterwards for text and group; existing rows
        /// keep their text until the list is rebuilt.
        /// </summary>
        public bool ShowGroups
        {
            get
            {
                return myShowGroups;
            }
            set
            {
                myShowGroups = value;
                lstIcons.ShowGroups = value;
            }
        }
        #endregion
        #region Groups
        /// <summary>
        /// The setter replaces the dictionary without touching lstIcons.Groups, so the two can
        /// drift apart if a caller assigns it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SortedDictionary<String, ListViewGroup> Groups
        {
            get
            {
                return myGroups;
            }
            set
            {
                myGroups = value;
            }
        }
        #endregion
        #region GetGroup
        /// <summary>
        /// Returns the group for a document, creating it on first use in both the dictionary and
        /// the ListView. Paths are lower-cased, so C:\Docs\a.txt and c:\docs\b.txt share the group
        /// "c:\docs".
        /// </summary>
        private ListViewGroup GetGroup(Document doc)
        {
            if(!ShowGroups)
                return null;
            // Every web document goes into one "Websites" group, stored under the key "#WEB".
            if (doc.GetType() == typeof(WebDocument))
            {
                if (!Groups.ContainsKey("#WEB"))
                {
                    ListViewGroup websiteGroup = new ListViewGroup("Websites");
                    Groups.Add("#WEB", websiteGroup);
                    lstIcons.Groups.Add(websiteGroup);
                }
                return Groups["#WEB"];
            }
            else
            {
                // A folder is grouped under its own parent folder, while a file is grouped under
                // the folder that contains it.
                DirectoryInfo dirInfo = doc.Info as DirectoryInfo;
                string name = string.Empty;
                if (dirInfo != null)
                {
                    if (dirInfo.Parent != null)
                        name = dirInfo.Parent.FullName.ToLower();
                }
                else
                {
                    FileInfo fileInfo = doc.Info as FileInfo;
                    if (fileInfo != null)
                        if (fileInfo.DirectoryName != null)
                            name = fileInfo.DirectoryName.ToLower();
                }
                // Documents for which no parent path is found keep the initial name and therefore
                // all share one group.
                if (!Groups.ContainsKey(name))
                {
                    ListViewGroup nieuweGroep = new ListViewGroup(name);
                    Groups.Add(name, nieuweGroep);
                    lstIcons.Groups.Add(nieuweGroep);
                }
                return Groups[name];
            }
        }
        #endregion
        #region event FileListChanged
        /// <summary>
        /// Raised after Add, Insert, Remove and every DocumentsMap assignment, so AddRange raises
        /// it once per added document.
        /// </summary>
        public delegate void FileListChangedDelegate();
        public event FileListChangedDelegate FileListChanged;
        #endregion
        #region ListView events
        #region DragEnter
        /// <summary>
        /// Create registers the document in DocumentsMap, and the group is set before the item
        /// joins lstIcons. doc must be non-null.
        /// </summary>
        public ListViewItem Add(Document doc)
        {
            ListViewItem lvi = Create(doc);
            if (ShowGroups)
                lvi.Group = GetGroup(doc);
            lstIcons.Items.Add(lvi);

            if (FileListChanged != null) 
                FileListChanged();
            return lvi;
        }
        /// <summary>
        /// Same as Add(doc), plus an extra subitem showing doc2's FileName in the next column.
        /// </summary>
        public ListViewItem Add(Document doc1, Document doc2)
        {
            ListViewItem lvi = Create(doc1);
            if (ShowGroups)
                lvi.Group = GetGroup(doc1);
            lstIcons.Items.Add(lvi);

            // Create may already have added a second-column subitem through SetSecondFileName, so
            // this one can land after it.
            ListViewItem.ListViewSubItem lvsi = new ListViewItem.ListViewSubItem(lvi, doc2.FileName);
            lvi.SubItems.Add(lvsi);

            if (FileListChanged != null) 
                FileListChanged();
            return lvi;
        }
        /// <summary>
        /// Builds a row for doc without adding it to lstIcons, and registers doc in DocumentsMap if
        /// it is not already there.
        /// </summary>
        private ListViewItem Create(Document doc)
        {
            if (doc == null)
                return null;
            // Assigning through the property runs ShowDocuments, which clears lstIcons and raises
            // FileListChanged before this item is built.
            if (DocumentsMap == null)
                DocumentsMap = new DocumentMap();
            if (!DocumentsMap.ContainsKey(doc))
                DocumentsMap.Add(doc);

            ListViewItem lvi = new ListViewItem();

            
            // Checking document type
            if (doc.GetType() == typeof(WebDocument))
            {
                // A web row shows its title with the URL as tooltip, or the absolute URL as text
                // when there is no title.
                lvi.Tag = doc;
                WebDocument wd = doc as WebDocument;
                lvi.ImageIndex = GetIconIndex(wd);
                if (wd.HasTitle)
                {
                    lvi.Text = wd.Title;
                    lvi.ToolTipText = wd.Uri.AbsoluteUri;
                }
                else
                    lvi.Text = wd.Uri.AbsoluteUri;
            }
            else
            {
                // A file or folder on disk gets its icon from the system image list; a missing one
                // borrows the icon of its single mapped entry when there is exactly one, otherwise
                // ImageIndex stays unset.
                lvi.Tag = doc;
                if (doc.Exists)
                    lvi.ImageIndex = FileIcons.IconIndex(doc.Info.FullName);
                else
                    if (DocumentsMap[doc].Count == 1)
                    lvi.ImageIndex = GetIconIndex(DocumentsMap[doc][0].Info);

                SetListViewItemText(lvi, doc);
                SetSecondFileName(lvi, doc);
            }

            Invalidate(); // Force redraw

            return lvi;
        }

        /// <summary>
        /// With grouping the group header already shows the folder, so the row shows only the name;
        /// without grouping it shows the full path.
        /// </summary>
        private void SetListViewItemText(ListViewItem lvi, Document doc)
        {
            if (ShowGroups)
                lvi.Text = doc.Info.Name;
            else
                lvi.Text = doc.Info.FullName;
        }
        /// <summary>
        /// A second-column filename is added only when the document maps to exactly one entry.
        /// </summary>
        private void SetSecondFileName(ListViewItem lvi, Document doc)
        {
            if (DocumentsMap.ContainsKey(doc))
            {
                if (DocumentsMap[doc].Count == 1)
                {
                    lvi.SubItems.Add(DocumentsMap[doc][0].FileName);
                }
            }
        }

        /// <summary>
        /// Layout is suspended around the loop, but each Add still raises FileListChanged
        /// separately.
        /// </summary>
        public void AddRange(IEnumerable<Document> docs)
        {
            lstIcons.SuspendLayout();
            foreach (Document doc in docs)
            {
                Add(doc);
            }
            lstIcons.ResumeLayout();
        }

        /// <summary>
        /// Used by ExpandNode to place child rows directly below their parent. When grouping is on,
        /// group must be non-null, and the row is moved to the front of that group.
        /// </summary>
        public ListViewItem Insert(Document doc, int index, ListViewGroup group)
        {
            ListViewItem lvi = Create(doc);
            lstIcons.Items.Insert(index, lvi);
            if(ShowGroups)
                group.Items.Insert(0, lvi);

            if (FileListChanged != null) 
                FileListChanged();
            return lvi;
        }

        /// <summary>
        /// Removes rows whose Tag is this exact instance, then drops the document from
        /// DocumentsMap, so it leaves both the view and the backing store.
        /// </summary>
        public void Remove(Document doc)
        {
            foreach (ListViewItem lvi in lstIcons.Items)
            {
                if (lvi.Tag == doc)
                {
                    lvi.Remove();
                }
            }
            DocumentsMap.Remove(doc);

            if (FileListChanged != null) 
                FileListChanged();
        }
        /// <summary>
        /// The getter returns a new list of the map's keys on every call, so changing it does not
        /// affect the control. The setter wraps the value in a new map and rebuilds the rows.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<Document> Documents
        {
            get
            {
                if (myDocumentMap == null)
                    myDocumentMap = new DocumentMap();

                // The empty map is created through the field, not the property, so the getter
                // never triggers a rebuild or FileListChanged.
                return new List<Document>(myDocumentMap.Keys);
            }
            set
            {
                DocumentsMap = new DocumentMap(value);
            }
        }
        private DocumentMap myDocumentMap;

        /// <summary>
        /// Assigning a map rebuilds all rows from the filtered documents and then raises
        /// FileListChanged.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DocumentMap DocumentsMap
        {
            get
            {
                return myDocumentMap;
            }
            set
            {
                myDocumentMap = value;
                ShowDocuments();
                if (FileListChanged != null) 
                    FileListChanged();
            }
        }

        private void ClearListWithDeselection()
        {
            // When clearing the list, reset the current selection.
            if (lstIcons.SelectedItems.Count > 0)
            {
                lstIcons.SelectedItems.Clear();
            }
            lstIcons.Items.Clear();
        }

        /// <summary>
        /// Rebuilds rows from FilteredDocuments; Groups is not emptied, so groups created earlier
        /// stay in lstIcons.Groups.
        /// </summary>
        private void ShowDocuments()
        {
            ClearListWithDeselection();
            if (myDocumentMap == null)
                return;
            AddRange(FilteredDocuments);
        }

        private Document myCurrentDocument;
        /// <summary>
        /// The getter reads the live selection, not myCurrentDocument. The setter only records the
        /// value and notifies handlers when it differs from the last recorded one.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Document CurrentDocument
        {
            get
            {
                if (lstIcons.SelectedItems.Count == 0)
                {
                    return null;
                }
                else
                {
                    return lstIcons.SelectedItems[0].Tag as Document;
                }
            }
            set
            {
                if (value != myCurrentDocument)
                {
                    myCurrentDocument = value;
                    // DocumentEventArgs.Empty is passed for a cleared selection, so handlers never
                    // get a null argument.
                    if (selectionChangedHandler != null)
                    {
                        // only raise event when current document changes
                        if (value == null)
                            selectionChangedHandler(this, DocumentEventArgs.Empty);
                        else
                            selectionChangedHandler(this, new DocumentEventArgs(value));
                    }
                }
            }
        }

        /// <summary>
        /// Event backing delegate; the add and remove accessors lock on this instance while
        /// changing it.
        /// </summary>
        TaggedFileListDelegate selectionChangedHandler;
        public event TaggedFileListDelegate SelectionChanged
        {
            add
            {
                lock (this)
                    selectionChangedHandler += value;
            }
            remove
            {
                lock (this)
                    selectionChangedHandler -= value;
            }
        }

        /// <summary>
        /// Reads -1 when nothing is selected. The setter clears the selection for -1 or an
        /// out-of-range value, so with 5 rows a value of 7 clears it, and otherwise adds the row to
        /// the selection.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                if (lstIcons.SelectedIndices.Count < 1)
                {
                    return -1;
                }
                return lstIcons.SelectedIndices[0];
            }
            set
            {
                if (value == -1)
                {
                    lstIcons.SelectedIndices.Clear();
                }
                else if (lstIcons.Items.Count > value)
                {
                    lstIcons.SelectedIndices.Add(value);
                }
                else
                {
                    lstIcons.SelectedIndices.Clear();
                }
            }
        }

        /// <summary>
        /// Yields a document only when exactly one row is selected; zero or several selected rows
        /// give null.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Document SelectedItem
        {
            get
            {
                return GetSelectedDocument();
            }
            set
            {
                SetSelectedDocument(value);
            }
        }
        /// <summary>
        /// Clears the selection, then selects every matching row. Web documents match on
        /// Identifier; other documents match only rows tagged as File, comparing full paths
        /// case-insensitively after resolving the row's path through FileReader.GetFileOrFolder.
        /// doc must be non-null.
        /// </summary>
        private void SetSelectedDocument(Document doc)
        {
            lstIcons.SelectedItems.Clear();
            foreach (ListViewItem lvi in lstIcons.Items)
            {
                if (doc.GetType() == typeof(WebDocument))
                {
                    if (doc.Identifier.Equals((lvi.Tag as Document).Identifier))
                    {
                        lvi.Selected = true;
                        continue;
                    }
                }
                else
                {
                    File fi = lvi.Tag as File;
                    if (fi != null)
                    {
                        FileSystemInfo fsif = FileReader.GetFileOrFolder(fi.Info.FullName);
                        if (doc.Info.FullName.ToLower().Equals(fsif.FullName.ToLower()))
                        {
                            lvi.Selected = true;
                            continue;
                        }
                    }
                }
            }
        }

        private Document GetDocument(ListViewItem lvi)
        {
            if (lvi == null)
                return null;
            return lvi.Tag as Document;
        }

        private Document GetSelectedDocument()
        {
            if (lstIcons.SelectedItems.Count == 1)
            {
                ListViewItem lvi = lstIcons.SelectedItems[0];
                return GetDocument(lvi);
            }
            else
                return null;
        }
        /// <summary>
        /// Returns one entry per selected row, in the order of the ListView's SelectedItems
        /// collection.
        /// </summary>
        private List<Document> GetSelectedDocuments()
        {
            List<Document> Documents = new List<Document>();
            if (lstIcons.SelectedItems.Count > 0)
            {
                foreach (ListViewItem lvi in lstIcons.SelectedItems)
                {
                    Documents.Add(GetDocument(lvi));
                }
            }
            return Documents;
        }

        /// <summary>
        /// With several rows selected GetSelectedDocument returns null, so CurrentDocument becomes
        /// null and SelectionChanged fires with the empty args.
        /// </summary>
        private void lstIcons_SelectedIndexChanged(object sender, EventArgs e)
        {
            CurrentDocument = GetSelectedDocument();
        }
        /// <summary>
        /// Starts the document only for a single selection; zero or several selected rows do
        /// nothing.
        /// </summary>
        private void StartFile()
        {
            if (lstIcons.SelectedItems.Count == 1)
                GetSelectedDocument().Start();
        }
        private void lstIcons_DoubleClick(object sender, EventArgs e)
        {
            StartFile();
        }

        /// <summary>
        /// Forwarded to DoKeyUp, which the context menu handlers also call with synthetic key
        /// events.
        /// </summary>
        private void lstIcons_KeyUp(object sender, KeyEventArgs e)
        {
            DoKeyUp(sender, e);
        }
        #endregion
        #endregion
        #region Clear
        /// <summary>
        /// Goes through the Documents setter, which rebuilds the now-empty list and raises
        /// FileListChanged.
        /// </summary>
        public void Clear()
        {
            Documents = null;
        }
        #endregion
        #region ToolStrip Events
        private void tsbtnClearWorkbench_Click(object sender, EventArgs e)
        {
            this.Clear();
        }
        #endregion

        private bool myToolbarVisible;
        #region ToolbarVisible
        public bool ToolbarVisible
        {
            get
            {
                return myToolbarVisible;
            }
            set
            {
                myToolbarVisible = value;
                toolStripContainer1.TopToolStripPanelVisible = value;
            }
        }
        #endregion
        private bool myClearButtonVisible;
        #region ClearButtonVisible
        public bool ClearButtonVisible
        {
            get
            {
                return myClearButtonVisible;
            }
            set
            {
                myClearButtonVisible = value;
                tsbtnClearWorkbench.Visible = value;
            }
        }
        #endregion

        /// <summary>
        /// Current tag filter; it decides which documents FilteredDocuments passes on to the rows.
        /// </summary>
        private TagFilter myFilter;
        #region Filter
        /// <summary>
        /// The setter checks the button matching the new value and unchecks the other two, then
        /// rebuilds the rows, even when the value has not changed.
        /// </summary>
        public TagFilter Filter
        {
            get
            {
                return myFilter;
            }
            set
            {
                myFilter = value;
                tsmiFileTagFilterNone.Checked = myFilter == TagFilter.None;
                tsmiFileTagFilterNo.Checked = myFilter == TagFilter.WithoutKeywords;
                tsmiFileTagFilterYes.Checked = myFilter == TagFilter.WithKeywords;
                ShowDocuments();
            }
        }
        #endregion
        #region FilteredDocuments
        /// <summary>
        /// Asks FileReader to filter all mapped documents by the current Filter, producing a new
        /// list on every read.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<Document> FilteredDocuments
        {
            get
            {
                return fr.GetFilesOrFolders(Documents, Filter);
            }
        }
        #endregion
        /// <summary>
        /// Opens the multi-tag dialog over the filtered documents and starts it at the index of the
        /// first selected row.
        /// </summary>
        private void tsbtnMultipleFiles_Click(object sender, EventArgs e)
        {
            MultiTagger mt = new MultiTagger();
            mt.fr = fr;
            mt.DataSource = FilteredDocuments;
            if (lstIcons.SelectedIndices.Count > 0)
            {
                mt.SelectedIndex = lstIcons.SelectedIndices[0];
            }
            mt.ShowDialog();
        }
        private void tsbtnTagFilter_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// The dialog is relaxed so any name can be typed, but only names that exist as files are
        /// added, and those already listed are skipped.
        /// </summary>
        private void tsbtnSpecificFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = "Selecteer een bestand";
            ofd.CheckFileExists = false;
            ofd.AddExtension = false;
            ofd.CheckPathExists = true;
            ofd.DereferenceLinks = false;
            ofd.Multiselect = true;
            ofd.RestoreDirectory = false;
            ofd.ShowHelp = false;
            ofd.ShowReadOnly = false;
            ofd.SupportMultiDottedExtensions = true;
            ofd.ValidateNames = false;

            DialogResult result = ofd.ShowDialog();
            if (result == DialogResult.OK)
            {
                foreach (String fileName in ofd.FileNames)
                {
                    if (System.IO.File.Exists(fileName))
                    {
                        Document doc = FileReader.GetInstance().DocumentIndex.GetOrCreateDocument(fileName);
                        if (!Documents.Contains(doc))
                            Add(doc);
                    }
                    else
                    {
                    }
                }
                // Selects the first chosen name afterwards, even when it was already listed or was
                // skipped because it does not exist.
                if (ofd.FileNames.Length > 0)
                {
                    Document doc = FileReader.GetInstance().DocumentIndex.GetOrCreateDocument(ofd.FileNames[0]);
                    SelectedItem = doc;
                }
            }
        }

        #region ColumnClick
        /// <summary>
        /// Column 0 sorts by type, 1 by name and 2 by full path. The designer defines only two
        /// columns, so the index-2 and fallback branches apply only if more columns are added.
        /// </summary>
        private void lstIcons_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ColumnHeader myColumn = lstIcons.Columns[e.Column];
            if (myColumn.Index == 0)
            {
                Current = CompareTypes;
            }
            else if (myColumn.Index == 1)
            {
                Current = CompareNames;
            }
            else if (myColumn.Index == 2)
            {
                Current = CompareFullNames;
            }
            else
            {
                Current = CompareNames;
            }

            // The direction flips on every click, whichever column is clicked; the first click
            // after construction, starting from Ascending, sorts Descending.
            SwitchSortOrder();
            // Setting ListViewItemSorter sorts at once with the comparer's old SortOrder; the
            // explicit Sort after updating SortOrder applies the new direction.
            lstIcons.ListViewItemSorter = Current;
            Current.SortOrder = SortOrder;
            lstIcons.Sort();
        }
        private void SwitchSortOrder()
        {
            if (SortOrder == SortOrder.Ascending)
            {
                SortOrder = SortOrder.Descending;
            }
            else
            {
                SortOrder = SortOrder.Ascending;
            }
        }

        private SortOrder mySortOrder;
        public SortOrder SortOrder
        {
            get
            {
                return mySortOrder;
            }
            set
            {
                mySortOrder = value;
            }
        }
        #endregion

        #region IDragFiles Members
        /// <summary>
        /// A file-drop list goes through AddFiles, which skips documents already listed. Otherwise
        /// URL data is read as text, null characters are stripped, and a new Uri is built, which
        /// throws on text that is not a valid URI.
        /// </summary>
        public void DoDragDrop(object sender, DragEventArgs e)
        {
            object d = e.Data.GetData(DataFormats.FileDrop);
            if (d != null)
            {
                string[] s = (string[])d;
                AddFiles(s);
            }
            else
            {
				MemoryStream ms = null;
				try{
 					ms = e.Data.GetData(UrlDataType) as MemoryStream; 
					if (ms != null) 
					{ 
						StreamReader sr = new StreamReader(ms); 
						string url = sr.ReadToEnd(); sr.Close(); 
						url = url.Replace("\0", string.Empty); // Remove trailing null char(s) 
						Document doc = fr.DocumentIndex.GetOrCreateDocument(new Uri(url)); 
						// A dropped URL is added without checking whether it is already listed,
						// then selected and scrolled into view.
						ListViewItem lvi = Add(doc); 
						lvi.Selected = true; 
						lvi.EnsureVisible(); 
					} 
				}
				finally{
					if (ms != null)
						ms.Close();
				}
            }
        }
        /// <summary>
        /// Copy is offered for file lists and URL data; every other payload gets None, which
        /// refuses the drop.
        /// </summary>
        public void DoDragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
			else if (e.Data.GetDataPresent(UrlDataType)) 
				e.Effect = DragDropEffects.Copy; 
            else e.Effect = DragDropEffects.None;
        }
        /// <summary>
        /// Shared key dispatcher. Return starts the file, Delete removes the row from the list
        /// only, F2 starts a rename, Right and Left expand, collapse or move to the parent row, and
        /// any other key goes to TryPaste.
        /// </summary>
        public void DoKeyUp(object sender, KeyEventArgs e)
        {
            // After a committed rename, the Return key-up that ended the edit only clears
            // labeling, so the renamed file is not opened as well.
            if (e.KeyCode == Keys.Return)
            {
                if (!labeling)
                    StartFile();
                else labeling = false;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                // Delete is ignored while labeling is set, and it removes the document from the
                // list without touching the disk.
                if (labeling)
                    return;
                if (SelectedItem == null)
                    return;
                if (SelectedItem.Info != null)
                    Remove(SelectedItem);
            }
            else if (e.KeyCode == Keys.F2)
            {
                // Edits the first selected row; with several rows selected SelectedItem is null,
                // so nothing happens.
                if (SelectedItem != null)
                    lstIcons.SelectedItems[0].BeginEdit();
            }
            else if (e.KeyCode == Keys.Right)
            {
                if (lstIcons.SelectedItems.Count == 0)
                    return;

                if (lstIcons.SelectedItems.Count == 1)
                {
                    // Collapsing first makes pressing Right again rebuild the child rows instead
                    // of inserting a second copy.
                    CollapseNode();
					ExpandNode(); 
                }
                else return;
            }
            else if (e.KeyCode == Keys.Left)
            {
                if (SelectedItem == null)
                    return;

                // Page rows jump to the parent row. File rows collapse when expanded and otherwise
                // jump to the parent row. Other document types ignore Left.
                if (SelectedItem.GetType() == typeof(Page))
                {
                    GotoParentNode();
                }
                else if (SelectedItem.GetType() == typeof(File))
                {
                    if (IsExpanded())
                        CollapseNode();
                    else
                        GotoParentNode();
                }
            }
            else TryPaste(e);

        }
        /// <summary>
        /// A row counts as expanded when the next row is indented deeper; indents [0,1] with row 0
        /// selected give true, and the last row always gives false.
        /// </summary>
        private bool IsExpanded()
        {
            int selectedIndex = SelectedIndex;
            if (lstIcons.Items.Count > selectedIndex + 1)
                return lstIcons.Items[selectedIndex].IndentCount < lstIcons.Items[selectedIndex + 1].IndentCount;
            else return false;
        }


        /// <summary>
        /// Only ExpandNode checks this flag; CollapseNode still runs when expansion is not allowed.
        /// </summary>
        private bool myAllowExpand;
        public bool AllowExpand
        {
            get
            {
                return myAllowExpand;
            }
            set
            {
                myAllowExpand = value;
            }
        }

        /// <summary>
        /// Inserts the selected document's children directly under it, one indent level deeper,
        /// keeping their order by advancing si. Each call widens column 0 by 20 pixels and
        /// right-aligns its text.
        /// </summary>
        private void ExpandNode()
        {
            if (!AllowExpand)
                return;
            if (SelectedItem.CanExpand())
            {
                List<Document> documents = SelectedItem.GetDocuments();
                int si = SelectedIndex;
                lstIcons.Columns[0].Width += 20;
                lstIcons.Columns[0].TextAlign = HorizontalAlignment.Right;
                int childIndent = lstIcons.Items[si].IndentCount + 1;

                ListViewItem lvi;
                foreach (Document doc in documents)
                {
                    // A page row is tagged with its parent document, not the page, and is numbered
                    // from 1, so Index 0 shows "pagina 1". It joins the selected row's group
                    // without going through Insert.
                    if (doc.GetType() == typeof(Page))
                    {
                        lvi = new ListViewItem();
                        lvi.Tag = (doc as Page).Parent;
                        lvi.ImageIndex = GetIconIndex(doc.Info);
                        lvi.Text = string.Format("pagina {0}", (doc as Page).Index + 1);
                        lvi.Group = lstIcons.SelectedItems[0].Group;
                        lstIcons.Items.Insert(si = si + 1, lvi);
                        lvi.IndentCount = 1;
                    }
                    else
                    {
                        lvi = Insert(doc, si = si + 1, lstIcons.SelectedItems[0].Group);
                    }
                    lvi.IndentCount = childIndent;
                }
                lstIcons.Alignment = ListViewAlignment.Default;
                lstIcons.Alignment = ListViewAlignment.Top;
            }
        }


        /// <summary>
        /// Reached from DoKeyUp only when a row is selected; it selects the nearest row above with
        /// a smaller indent.
        /// </summary>
        private void GotoParentNode()
        {
            int si = SelectedIndex;
            int indentCount = lstIcons.Items[si].IndentCount;
            bool next = true;
            // Walks upward past rows at the selected row's indent or deeper and stops at the first
            // row with a smaller indent, or at row 0. For example, indents [0,1,2,1] with row 3
            // selected stop at row 0 and select it.
            while (si > 0 && next == true)
            {
                si--;
                next = (lstIcons.Items[si].IndentCount >= indentCount);
            }
            lstIcons.Items[si].Selected = true;
        }

        /// <summary>
        /// Removes the consecutive rows below the selection that are indented deeper, stopping at
        /// the first row at or above its level. Indents [0,1,1,0] with row 0 selected remove rows 1
        /// and 2.
        /// </summary>
        private void CollapseNode()
        {
            if (SelectedItem.CanExpand())
            {
                if (lstIcons.Items.Count > SelectedIndex)
                {
                    int thisNode = SelectedIndex + 1;
                    int indentCount = lstIcons.Items[SelectedIndex].IndentCount;
                    bool next = true;
                    while (thisNode < lstIcons.Items.Count && next == true)
                    {
                        if (lstIcons.Items[thisNode].IndentCount > indentCount)
                        {
                            // thisNode is not advanced because RemoveAt shifts the next row into
                            // the same index. Removed rows stay in DocumentsMap.
                            lstIcons.Items.RemoveAt(thisNode);
                        }
                        else
                        {
                            next = false;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Ctrl+V adds files only when the clipboard holds a file-drop list; other clipboard
        /// contents are ignored.
        /// </summary>
        public void TryPaste(KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.V)
            {
                if (Clipboard.ContainsFileDropList())
                {
                    string[] s = Clipboard.GetDataObject().GetData(DataFormats.FileDrop) as string[];
                    if (s != null)
                    {
                        AddFiles(s);
                    }
                }
            }
        }

        /// <summary>
        /// Each path goes through the shared document index, and paths whose document is already
        /// among Documents are skipped. A null array does nothing.
        /// </summary>
        public void AddFiles(string[] sFileRefs)
        {
            if (sFileRefs != null)
            {
                foreach (string sFileRef in sFileRefs)
                {
                    Document doc = FileReader.GetInstance().DocumentIndex.GetOrCreateDocument(sFileRef);
                    if (!Documents.Contains(doc))
                        Add(doc);
                }
            }
        }
        private void lstIcons_DragDrop(object sender, DragEventArgs e)
        {
            DoDragDrop(sender, e);
        }
        private void lstIcons_DragEnter(object sender, DragEventArgs e)
        {
            DoDragEnter(sender, e);
        }

        private void lstIcons_DragOver(object sender, DragEventArgs e)
        {

        }
        #endregion
        #region ContextMenu events
        /// <summary>
        /// The menu opens only for exactly one selected row; split, rotate and expand entries are
        /// shown according to what that document reports it supports.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            if (lstIcons.SelectedItems.Count == 0)
            {
                e.Cancel = true;
            }
            else if (lstIcons.SelectedItems.Count == 1)
            {
                tsmiSplitPDF.Visible = SelectedItem.CanSplit();
                tsmiRotatePDF.Visible =
                    SelectedItem.CanRotate(); tsmiExpandFolder.Visible = SelectedItem.CanExpand();
            }
            else
            {
                e.Cancel = true;
            }
        }
        private void openenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StartFile();
        }
        private void toonInVerkennerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExploreFile();
        }
        private void ExploreFile()
        {
            if (lstIcons.SelectedItems.Count == 1)
                GetSelectedDocument().Explore();
        }
        #endregion

        /// <summary>
        /// Deletes the document itself through Document.DeleteFile, removes it from the list only
        /// when that succeeds, and otherwise shows an error message.
        /// </summary>
        private void DeleteFile()
        {
            if (lstIcons.SelectedItems.Count == 1)
            {
                bool result;
                Document doc = GetSelectedDocument();
                result = doc.DeleteFile();
                if (result)
                    Remove(doc);
                else
                    MessageBox.Show(this.ParentForm, "Het bestand kon niet worden verwijderd.");
            }
        }

        /// <summary>
        /// "Remove from list" reuses the Delete key path, so the document leaves the list but stays
        /// on disk.
        /// </summary>
        private void uitDeLijstHalenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DoKeyUp(this, new KeyEventArgs(Keys.Delete));
        }

        /// <summary>
        /// Runs only for File documents. The wording of the confirmation follows the Info type, and
        /// the deletion happens only after OK.
        /// </summary>
        private void verwijderenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (SelectedItem as File == null)
                return;
            string ditBestand;
            if (SelectedItem.Info.GetType() == typeof(FileInfo))
                ditBestand = "het bestand";
            else if (SelectedItem.Info.GetType() == typeof(System.IO.DirectoryInfo))
                ditBestand = "de map";
            else ditBestand = "de website";

            DialogResult ok = MessageBox.Show(this.ParentForm, string.Format("Weet u zeker dat u {0} \"{1}\" wilt verwijderen?", ditBestand, SelectedItem.Info.Name), "Verwijderen", MessageBoxButtons.OKCancel);
            if (ok == DialogResult.OK)
            {
                DeleteFile();
            }
        }

        private void lstIcons_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Set only when a label is committed. A cancelled edit, where Label is null, leaves no
            // Enter to swallow.
            labeling = e.Label != null;
            if (e.Label != null)
            {
                // The row text is set below from the document, never from the typed label.
                e.CancelEdit = true;
                String label = e.Label;
                ListViewItem item = lstIcons.Items[e.Item];
                File file = item.Tag as File;
                bool renamed;
                // A File is renamed and its row text rebuilt from the document, name or full path
                // depending on ShowGroups; a WebDocument shows its new title with the URL as
                // tooltip. If the rename fails the old text stays, because the edit was cancelled.
                if (file != null)
                {
                    renamed = file.Rename(label);
                    if (renamed)
                    {
                        SetListViewItemText(item, file);
                    }
                }
                else
                {
                    WebDocument wfi = item.Tag as WebDocument;
                    if (wfi != null)
                    {
                        renamed = wfi.Rename(label);
                        if (renamed)
                        {
                            item.Text = wfi.Title;
                            item.ToolTipText = wfi.Uri.AbsoluteUri;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// The documents produced by the split are appended as new rows; the original row stays.
        /// </summary>
        private void tsmiSplitPDF_Click(object sender, EventArgs e)
        {
            if (SelectedItem == null) return;
            if (!SelectedItem.CanSplit()) return;
            List<Document> pdfDocuments = SelectedItem.Split();
            AddRange(pdfDocuments);
        }

        private void gisterenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            History(TimeFrameEnum.Yesterday);
        }

        /// <summary>
        /// Writes each distinct modification date of the monitored documents to the console, with
        /// no separator between dates.
        /// </summary>
        private void GetModifiedDates()
        {
            IEnumerable<DateTime> dates = fr.Monitor.Select(ModifiedDate).Distinct();
            foreach (DateTime dd in dates)
                Console.Write("{0}", dd.Date);

        }
        Func<Document, DateTime> ModifiedDate;
        /// <summary>
        /// Replaces the list with the recent documents for the time frame: it clears through the
        /// toolbar handler, then adds each document, raising FileListChanged each time.
        /// </summary>
        private void History(TimeFrameEnum tfe)
        {
            List<Document> documents = fr.GetRecentFiles((TimeFrame.Create(tfe)));

            // Clear list
            tsbtnClearWorkbench_Click(this, EventArgs.Empty);

            // Add documents
            foreach (Document doc in documents)
            {
                Add(doc);
            }
        }


        private void datumToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clicking the main part of the split button loads today's documents, as the first menu
        /// entry does.
        /// </summary>
        private void toolStripButton1_ButtonClick(object sender, EventArgs e)
        {
            History(TimeFrameEnum.Today);
        }


        private void lstIcons_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
        }

        #region GeneralEvents
        private void inhoudTonenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExpandNode();
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {

        }

        private void vandaagToolStripMenuItem_Click(object sender, EventArgs e)
        {
            History(TimeFrameEnum.Today);

        }

        private void afgelopenWeekToolStripMenuItem_Click(object sender, EventArgs e)
        {
            History(TimeFrameEnum.LastWeek);
        }

        private void vorigeWeekToolStripMenuItem_Click(object sender, EventArgs e)
        {
            History(TimeFrameEnum.ThisWeek);
        }

        private void dezeMaandToolStripMenuItem_Click(object sender, EventArgs e)
        {
            History(TimeFrameEnum.ThisMonth);
        }

        private void vorigeMaandToolStripMenuItem_Click(object sender, EventArgs e)
        {
            History(TimeFrameEnum.LastMonth);
        }
        #endregion
        #region ListView Drag IconIndex Keyevents
        /// <summary>
        /// Only rows tagged as File contribute paths. The call below resolves to
        /// Control.DoDragDrop(object, DragDropEffects) and starts an outgoing copy drag, not the
        /// IDragFiles handler of the same name.
        /// </summary>
        private void lstIcons_ItemDrag(object sender, ItemDragEventArgs e)
        {
            List<String> fileNames = new List<string>();
            File file;
            foreach (ListViewItem lvi in lstIcons.SelectedItems)
            {
                file = lvi.Tag as File;
                if (file != null)
                {
                    fileNames.Add(file.Info.FullName);
                }
            }
            DataObject dataObject = new DataObject(DataFormats.FileDrop, fileNames.ToArray());
            this.DoDragDrop(dataObject, DragDropEffects.Copy);
        }
        private void lstIcons_DragLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Asks the system image list for a path's icon index and returns -1 on any exception.
        /// </summary>
        private int GetIconIndex(string fName)
        {
            try
            {
                return FileIcons.IconIndex(fName, true, Raccoom.Win32.ShellIconStateConstants.ShellIconStateNormal);
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// The first call converts imageList1's image 4 to an icon, appends it to imageList2 and
        /// caches its index as "WEBPAGE"; if that fails, -1 is returned without caching, so the
        /// next call tries again.
        /// </summary>
        private int GetIconIndex(WebDocument doc)
        {
            if (!iconIndex.ContainsKey("WEBPAGE"))
            {
                try
                {
                    Icon iImage = Icon.FromHandle(((Bitmap)imageList1.Images[4]).GetHicon());
                    imageList2.Images.Add(iImage);
                    iconIndex["WEBPAGE"] = nIndex++;
                }
                catch
                {
                    return -1;
                }
            }
            // The last URL segment is treated as a filename. For example, a path ending in
            // "report.pdf" gives ".pdf", and a cached index for ".pdf" other than -1 is reused;
            // otherwise the generic web icon is used.
            if (doc.Uri.Segments.Length > 0)
            {
                string s = doc.Uri.Segments[doc.Uri.Segments.Length - 1];
                FileInfo fis = new FileInfo(s);
                if (fis.Extension.Length != 0)
                {
                    string extension = fis.Extension;
                    if (iconIndex.ContainsKey(extension))
                    {
                        int iconIn = iconIndex[extension];
                        if (iconIn != -1)
                            return iconIn;
                    }
                }
            }
            return iconIndex["WEBPAGE"];
        }

        /// <summary>
        /// All folders share one cached index taken from the first folder looked up, and files
        /// share one per extension. Failed lookups are cached as -1 and are not retried.
        /// </summary>
        private int GetIconIndex(FileSystemInfo fsi)
        {
            if (fsi.GetType() == typeof(DirectoryInfo))
            {
                if (!iconIndex.ContainsKey("DIRECTORY"))
                    iconIndex["DIRECTORY"] = GetIconIndex(fsi.FullName);
                return iconIndex["DIRECTORY"];
            }
            else
            {
                if (!iconIndex.ContainsKey(fsi.Extension))
                    iconIndex[fsi.Extension] = GetIconIndex(fsi.FullName);
                return iconIndex[fsi.Extension];
            }
        }

        private void lstIcons_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
        }

        private void tsmiRotatePDF_Click(object sender, EventArgs e)
        {
            if (SelectedItem == null) return;
            if (!SelectedItem.CanRotate()) return;
            SelectedItem.Rotate();
        }

        private void TaggedFileList_MouseDown(object sender, MouseEventArgs e)
        {

        }

        private void TaggedFileList_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void TaggedFileList_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Handler of the "No" filter button: toggles between WithoutKeywords and WithKeywords;
        /// from None it goes to WithoutKeywords.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            if (Filter == TagFilter.WithoutKeywords)
                Filter = TagFilter.WithKeywords;
            else
                Filter = TagFilter.WithoutKeywords;
        }

        /// <summary>
        /// Handler of the "Yes" filter button: WithKeywords goes back to None, and any other value
        /// becomes WithKeywords.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            if (Filter == TagFilter.WithKeywords)
                Filter = TagFilter.None;
            else
                Filter = TagFilter.WithKeywords;
        }

        private void lstIcons_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
        }
        #endregion

        private void lstIcons_Resize(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the folder-monitor settings as a modal dialog owned by the parent form.
        /// </summary>
        private void bewaakteMappenInstellenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Velnolix.Forms.FolderMonitor fm = new FolderMonitor();
            fm.ShowDialog(ParentForm);
        }
        #region TagFilterMenuItems
        private void tsmiFileTagFilterNone_Click(object sender, EventArgs e)
        {

        }

        private void tsmiFileTagFilterFalse_Click(object sender, EventArgs e)
        {

        }

        private void tsmiFileTagFilterTrue_Click(object sender, EventArgs e)
        {

        }
        #endregion
        #region ToolStrip Buttons
        /// <summary>
        /// Handler of the "None" filter button: None becomes WithoutKeywords, and any other value
        /// returns to None. The buttons are not set to check on click, so the Filter setter alone
        /// sets their checks.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            if (Filter == TagFilter.None)
                Filter = TagFilter.WithoutKeywords;
            else
                Filter = TagFilter.None;
        }
        #endregion
        #region TagFilter CheckedChanged/StateChanged
        private void tsmiFileTagFilterNone_CheckStateChanged(object sender, EventArgs e)
        {

        }

        private void tsmiFileTagFilterNone_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void tsmiFileTagFilterNo_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void tsmiFileTagFilterYes_CheckStateChanged(object sender, EventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// Set by AfterLabelEdit after a committed rename and cleared by the next Return key-up,
        /// however the edit was committed; while set, Delete is ignored.
        /// </summary>
        private bool labeling;
        private void lstIcons_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {

        }

        /// <summary>
        /// Uses the F2 path, so the rename menu entry only edits when exactly one row is selected.
        /// </summary>
        private void hernoemenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DoKeyUp(this, new KeyEventArgs(Keys.F2));
        }

        private void toolStripSeparator6_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the network view centred on the selected document, and does nothing when no single
        /// row is selected.
        /// </summary>
        private void toonNetwerkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if(CurrentDocument != null)
            {
                NetworkView networkView = new NetworkView();
                networkView.GraphControl.CenterNode = CurrentDocument;
                networkView.ShowDialog(this.ParentForm);
            }
        }

        private bool myMultiSelect;
        /// <summary>
        /// Passed straight to lstIcons; with several rows selected, SelectedItem and
        /// CurrentDocument still give null, and only SelectedItems lists them.
        /// </summary>
        public bool MultiSelect
        {
            get
            {
                return myMultiSelect;
            }
            set
            {
                myMultiSelect = value;
                SetMultiSelect();
            }
        }
        private void SetMultiSelect()
        {
            lstIcons.MultiSelect = myMultiSelect;
        }


        private List<Document> mySelectedItems;
        /// <summary>
        /// Builds a new list from the current selection on every read.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<Document> SelectedItems
        {
            get
            {
                return GetSelectedDocuments();
            }
        }

        private void lstIcons_SizeChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Adds the document returned by the URL dialog without checking whether it is already
        /// listed.
        /// </summary>
        private void tsbtnSpecificUri_Click(object sender, EventArgs e)
        {
            UrlEdit ue = new UrlEdit();
            DialogResult res = ue.ShowDialog(this.ParentForm);
            if (res == DialogResult.OK)
                Add(ue.Result);
        }

        /// <summary>
        /// Adds the chosen folder only if it is not already listed, and selects it in either case.
        /// </summary>
        private void tsbtnSpecificDirectory_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.ShowNewFolderButton = false;
            DialogResult dr = fbd.ShowDialog(this.ParentForm);
            if (dr == DialogResult.OK)
            {
                Document doc = fr.DocumentIndex.GetOrCreateDocument(fbd.SelectedPath);
                if (!Documents.Contains(doc))
                    Add(doc);
                SelectedItem = doc;
            }
        }

        private string myCurrentTags;
        public string CurrentTags
        {
            get => myCurrentTags;
            set => myCurrentTags = value;
        }

        private Dictionary<string, int> iconIndex;
        private int nIndex;

        private void nieuwsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GetModifiedDates();
        }
        #region SortHelpers
        /// <summary>
        /// Base comparer holding the direction; its own Compare treats every pair as equal.
        /// </summary>
        abstract class Sorter : IComparer
        {
            public virtual int Compare(object x, object y)
            {
                return 0;
            }

            private SortOrder mySortOrder;
            public SortOrder SortOrder
            {
                get
                {
                    return mySortOrder;
                }
                set
                {
                    mySortOrder = value;
                }
            }
        }
        /// <summary>
        /// Only separates folders from everything else, and web documents count as non-folders.
        /// Ascending returns 1 for a folder against a file, so files come first; two of the same
        /// kind compare equal.
        /// </summary>
        class TypeComparer : Sorter
        {
            public override int Compare(object x, object y)
            {
                ListViewItem lvix = x as ListViewItem;
                ListViewItem lviy = y as ListViewItem;
                Document dix = lvix.Tag as Document;
                Document diy = lviy.Tag as Document;
                bool dixIsFolder;
                if (dix.GetType() == typeof(WebDocument))
                    dixIsFolder = false;
                else dixIsFolder = dix.Info.GetType() == typeof(DirectoryInfo);
                bool diyIsFolder;
                if (diy.GetType() == typeof(WebDocument))
                    diyIsFolder = false;
                else diyIsFolder = diy.Info.GetType() == typeof(DirectoryInfo);

                if (dixIsFolder == diyIsFolder)
                {
                    return 0;
                }
                else if (SortOrder == SortOrder.Ascending)
                {
                    if (dixIsFolder && !diyIsFolder)
                    {
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    if (dixIsFolder && !diyIsFolder)
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                }
            }
        }
        /// <summary>
        /// Compares Info.FullName with string.CompareTo, which is culture-sensitive; descending
        /// order swaps the operands.
        /// </summary>
        class FullNameComparer : Sorter
        {
            public override int Compare(object x, object y)
            {
                ListViewItem lvix = x as ListViewItem;
                ListViewItem lviy = y as ListViewItem;
                FileSystemInfo ix = (lvix.Tag as Document).Info;
                FileSystemInfo iy = (lviy.Tag as Document).Info;

                if (SortOrder == SortOrder.Ascending)
                {
                    return ix.FullName.CompareTo(iy.FullName);
                }
                else
                {
                    return iy.FullName.CompareTo(ix.FullName);
                }
            }
        }
        /// <summary>
        /// Compares Info.Name the same way, swapping the operands for descending order.
        /// </summary>
        class NameComparer : Sorter
        {
            public override int Compare(object x, object y)
            {
                ListViewItem lvix = x as ListViewItem;
                ListViewItem lviy = y as ListViewItem;
                Document dix = lvix.Tag as Document;
                Document diy = lviy.Tag as Document;

                if (SortOrder == SortOrder.Ascending)
                {
                    return dix.Info.Name.CompareTo(diy.Info.Name);
                }
                else
                {
                    return diy.Info.Name.CompareTo(dix.Info.Name);
                }
            }
        }
        /// <summary>
        /// One instance of each comparer is created in the constructor; Current holds the last one
        /// used and stays null until the first column click.
        /// </summary>
        private TypeComparer CompareTypes;
        private NameComparer CompareNames;
        private FullNameComparer CompareFullNames;
        private Sorter Current;
        #endregion
    }
}
