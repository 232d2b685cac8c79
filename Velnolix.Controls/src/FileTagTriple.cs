/*
 * A user control that lays out a tagged file list, an optional folder tree, a tag viewer and an
 * AllTagControl in nested split containers and keeps them in step. Documents and CurrentTags
 * arrive through properties and are pushed to the file list and folder tree. The tag viewer reads
 * from the file list as its Source, and the AllTagControl targets the viewer. Selection changes in
 * the file list are re-raised as this control's SelectionChanged event and also reveal the chosen
 * document in the folder tree. Set CurrentTags before Documents, because SetDocuments clears
 * everything when no tags are set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Velnolix.Controls
{
    public class FileTagTriple : UserControl, ITaggedFileList
    {
        /// <summary>
        /// Backing delegate for the SelectionChanged event; FileList_SelectionChanged invokes it.
        /// </summary>
        TaggedFileListDelegate selectionChangedHandler;
        /// <summary>
        /// Holds the current tagging filter.
        /// </summary>
        string myCurrentTags;


        /// <summary>
        /// These defaults match the state InitializeComponent builds: the splitters use the flipped
        /// orientation, the tag list panel is shown, the tree panel is collapsed and the viewer is
        /// read-only.
        /// </summary>
        private Orientation myOrientation = Orientation.Horizontal;
        private bool myEditTags = false;
        private bool myShowTagList = true;
        private bool myShowFileTree = false;
        /// <summary>
        /// InitializeComponent must run first because it creates FileList; subscribing before it
        /// would dereference null.
        /// </summary>
        public FileTagTriple()
        {
            InitializeComponent();
            FileList.SelectionChanged += new TaggedFileListDelegate(FileList_SelectionChanged);
        }

        /// <summary>
        /// Only Edit mode enables allTagControl3; any other mode disables it.
        /// </summary>
        private void tagViewer1_ModeChanged(TagViewer.TagViewerMode tvm)
        {
            allTagControl3.Enabled = tvm == TagViewer.TagViewerMode.Edit;
        }
        /// <summary>
        /// Gets or sets the list of files to display.
        /// </summary>
        /// <value>The files.</value>
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public List<Document> Documents
        {
            get
            {
                return FileList.Documents;
            }
            set
            {
                SetDocuments(value);
            }
        }

        /// <summary>
        /// Both views receive the same list and tags. A null list, or tags that are null or
        /// whitespace, replaces both views' contents with empty lists and disables the tree.
        /// </summary>
        private void SetDocuments(List<Document> value)
        {
            // Example: CurrentTags of "  " trims to empty, so even a list of five documents is
            // dropped.
            if (value == null || CurrentTags == null || CurrentTags.Trim().Equals(string.Empty))
            {
                taggedFolderTree1.TaggedFilesAndFolders = new List<Document>();
                taggedFolderTree1.Enabled = false;
                FileList.Documents = new List<Document>();
            }
            else
            {
                taggedFolderTree1.Enabled = true;
                FileList.Enabled = true;
                taggedFolderTree1.TaggedFilesAndFolders = value;
                FileList.Documents = value;
                taggedFolderTree1.CurrentTags = CurrentTags;
                FileList.CurrentTags = CurrentTags;
                // An empty list leaves the current selection and focus untouched.
                if (value.Count > 0)
                {
                    FileList.SelectedItem = value[0];
                    FileList.Focus();
                }
            }
        }

        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public Document CurrentDocument
        {
            get
            {
                return FileList.CurrentDocument;
            }
            // A non-null value only goes to the file list; null also clears the viewer and
            // disables allTagControl3.
            set
            {
                FileList.CurrentDocument = value;
                if (value == null)
                {
                    tagViewer1.CurrentDocument = null;
                    allTagControl3.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Custom accessors lock on the instance so that concurrent subscribe and unsubscribe calls
        /// cannot lose a handler.
        /// </summary>
        public event TaggedFileListDelegate SelectionChanged
        {
            add
            {
                lock (this)
                {
                    selectionChangedHandler += value;
                }
            }
            remove
            {
                lock (this)
                {
                    selectionChangedHandler -= value;
                }
            }
        }

        /// <summary>
        /// Passes the file list's sender and arguments through unchanged, so subscribers do not see
        /// this control as the sender.
        /// </summary>
        private void FileList_SelectionChanged(object sender, DocumentEventArgs e)
        {
            if (selectionChangedHandler != null)
                selectionChangedHandler(sender, e);
        }
        private void SetOrientation(Orientation orientation)
        {
            SuspendLayout();
            // WinForms defines Horizontal as 0 and Vertical as 1, so 1 minus the value flips it.
            // Horizontal gives vertical splitters, which place panes side by side.
            splitContainer13.Orientation = (Orientation)(1 - (int)orientation);
            splitContainer8.Orientation = (Orientation)(1 - (int)orientation);
            ResumeLayout(true);
        }
        /// <summary>
        /// Gets or sets the orientation.
        /// </summary>
        /// <value>The orientation.</value>
        public Orientation Orientation {
            get {
                return myOrientation;
            }
            set {
                myOrientation = value;
                SetOrientation(value);
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether [edit tags].
        /// </summary>
        /// <value><c>true</c> if [edit tags]; otherwise, <c>false</c>.</value>
        public bool EditTags {
            get {
                return myEditTags;
            }
            // Turning editing off also collapses the tag list panel; turning it on makes the
            // viewer writable and shows the panel.
            set {
                myEditTags = value;
                tagViewer1.ReadOnly = !value;
                ShowTagList = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether [show tag list].
        /// </summary>
        /// <value><c>true</c> if [show tag list]; otherwise, <c>false</c>.</value>
        public bool ShowTagList {
            get {
                return myShowTagList;
            }
            set {
                myShowTagList = value;
                // Panel2 of splitContainer13 holds allTagControl3.
                splitContainer13.Panel2Collapsed = !value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether [show file tree].
        /// </summary>
        /// <value><c>true</c> if [show file tree]; otherwise, <c>false</c>.</value>
        public bool ShowFileTree {
            get {
                return myShowFileTree;
            }
            set {
                myShowFileTree = value;
                // Panel1 of splitContainer1 holds taggedFolderTree1.
                splitContainer1.Panel1Collapsed = !value;
            }
        }

        /// <summary>
        /// Wired to Resize in InitializeComponent but does nothing.
        /// </summary>
        private void FileTagTriple_Resize(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Subscribed in InitializeComponent, while the constructor adds FileList_SelectionChanged,
        /// so both run on each selection change. A null document leaves the tree as it is.
        /// </summary>
        private void FileList_SelectionChanged_1(object sender, DocumentEventArgs e)
        {
            if (e.Document != null)
            {
                taggedFolderTree1.ShowDocument(e.Document);
            }
        }

        public string CurrentTags
        {
            get
            {
                return myCurrentTags;
            }
            // Only the tree gets the new tags here. FileList receives them, and the document lists
            // are refreshed, only on the next Documents assignment.
            set
            {
                myCurrentTags = value;
                taggedFolderTree1.CurrentTags = value;
            }
        }
        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.SplitContainer splitContainer8;
        private System.Windows.Forms.SplitContainer splitContainer13;
        private TagViewer tagViewer1;
        private AllTagControl allTagControl3;
        private TaggedFileList FileList;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private TaggedFolderTree taggedFolderTree1;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer8 = new System.Windows.Forms.SplitContainer();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer13 = new System.Windows.Forms.SplitContainer();
            this.taggedFolderTree1 = new TaggedFolderTree();
            this.FileList = new TaggedFileList();
            this.tagViewer1 = new TagViewer();
            this.allTagControl3 = new AllTagControl();
            this.splitContainer8.Panel1.SuspendLayout();
            this.splitContainer8.Panel2.SuspendLayout();
            this.splitContainer8.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer13.Panel1.SuspendLayout();
            this.splitContainer13.Panel2.SuspendLayout();
            this.splitContainer13.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer8
            // 
            this.splitContainer8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer8.Location = new System.Drawing.Point(0, 0);
            this.splitContainer8.Name = "splitContainer8";
            // 
            // splitContainer8.Panel1
            // 
            this.splitContainer8.Panel1.Controls.Add(this.splitContainer1);
            // 
            // splitContainer8.Panel2
            // 
            this.splitContainer8.Panel2.Controls.Add(this.splitContainer13);
            this.splitContainer8.Size = new System.Drawing.Size(737, 207);
            this.splitContainer8.SplitterDistance = 293;
            this.splitContainer8.TabIndex = 1;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.taggedFolderTree1);
            this.splitContainer1.Panel1Collapsed = true;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.FileList);
            this.splitContainer1.Size = new System.Drawing.Size(293, 207);
            this.splitContainer1.SplitterDistance = 103;
            this.splitContainer1.TabIndex = 20;
            // 
            // splitContainer13
            // 
            this.splitContainer13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer13.Location = new System.Drawing.Point(0, 0);
            this.splitContainer13.Name = "splitContainer13";
            // 
            // splitContainer13.Panel1
            // 
            this.splitContainer13.Panel1.Controls.Add(this.tagViewer1);
            this.splitContainer13.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // splitContainer13.Panel2
            // 
            this.splitContainer13.Panel2.Controls.Add(this.allTagControl3);
            this.splitContainer13.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.splitContainer13.Size = new System.Drawing.Size(440, 207);
            this.splitContainer13.SplitterDistance = 219;
            this.splitContainer13.TabIndex = 0;
            // 
            // taggedFolderTree1
            // 
            this.taggedFolderTree1.CheckFiles = false;
            this.taggedFolderTree1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.taggedFolderTree1.Location = new System.Drawing.Point(0, 0);
            this.taggedFolderTree1.Name = "taggedFolderTree1";
            this.taggedFolderTree1.ShowMarks = true;
            this.taggedFolderTree1.ShowToolbar = false;
            this.taggedFolderTree1.Size = new System.Drawing.Size(150, 103);
            this.taggedFolderTree1.TabIndex = 0;
            // 
            // FileList
            // 
            this.FileList.AllowDrop = true;
            this.FileList.AllowExpand = true;
            this.FileList.ClearButtonVisible = true;
            this.FileList.CurrentTags = null;
            this.FileList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FileList.Filter = TagFilter.None;
            this.FileList.Location = new System.Drawing.Point(0, 0);
            this.FileList.MultiSelect = false;
            this.FileList.Name = "FileList";
            this.FileList.SelectedIndex = -1;
            this.FileList.ShowGroups = true;
            this.FileList.Size = new System.Drawing.Size(293, 207);
            this.FileList.SortOrder = System.Windows.Forms.SortOrder.Descending;
            this.FileList.TabIndex = 19;
            this.FileList.ToolbarVisible = true;
            this.FileList.SelectionChanged += new TaggedFileListDelegate(this.FileList_SelectionChanged_1);
            // 
            // tagViewer1
            // 
            this.tagViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tagViewer1.Location = new System.Drawing.Point(0, 0);
            this.tagViewer1.Name = "tagViewer1";
            this.tagViewer1.ReadOnly = true;
            this.tagViewer1.Size = new System.Drawing.Size(219, 207);
            this.tagViewer1.Source = this.FileList;
            this.tagViewer1.TabIndex = 0;
            this.tagViewer1.ModeChanged += new TagViewer.ModeChangedDelegate(this.tagViewer1_ModeChanged);
            // 
            // allTagControl3
            // 
            this.allTagControl3.Cursor = System.Windows.Forms.Cursors.Default;
            this.allTagControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.allTagControl3.Enabled = false;
            this.allTagControl3.Location = new System.Drawing.Point(0, 0);
            this.allTagControl3.Name = "allTagControl3";
            this.allTagControl3.RelatedTagVisibility = global::Visibility.Show;
            this.allTagControl3.SelectionCardinality = global::Cardinality.Multiple;
            this.allTagControl3.ShowSelectedTags = false;
            this.allTagControl3.Size = new System.Drawing.Size(217, 207);
            this.allTagControl3.TabIndex = 0;
            this.allTagControl3.TagTree = null;
            this.allTagControl3.Target = this.tagViewer1;
            this.allTagControl3.TreeKeys = null;
            // 
            // FileTagTriple
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer8);
            this.Name = "FileTagTriple";
            this.Size = new System.Drawing.Size(737, 207);
            this.Resize += new System.EventHandler(this.FileTagTriple_Resize);
            this.splitContainer8.Panel1.ResumeLayout(false);
            this.splitContainer8.Panel2.ResumeLayout(false);
            this.splitContainer8.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer13.Panel1.ResumeLayout(false);
            this.splitContainer13.Panel2.ResumeLayout(false);
            this.splitContainer13.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Exposes the inner list itself, so callers can change settings that this control's
        /// properties do not cover.
        /// </summary>
        public TaggedFileList Files
        {
            get
            {
                return FileList;
            }
        }
    }
}
