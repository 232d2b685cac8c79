/*
 * A UserControl with two views of one document: a list of its tag instance names and a TagEditor.
 * Mode decides which of the two is visible. CurrentDocument, whether set directly or through a
 * Source's SelectionChanged, goes to both views. Changing Mode hands the document to the editor
 * again, swaps visibility, refreshes the list and raises ModeChanged. TagEntry calls are passed on
 * to the editor, so an AllTagControl whose Target is this viewer adds to the editor's tags.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Velnolix.Controls
{
    /// <summary>
    /// Lists the tags of the current document. When not read-only, its edit button switches to
    /// a TagEditor on the same document; the editor's end-edit button switches back.
    /// </summary>
    public class TagViewer : UserControl, TagEntry
    {
        public enum TagViewerMode { View, Edit }

        public delegate void ModeChangedDelegate(TagViewerMode mode);

        public event ModeChangedDelegate ModeChanged;

        private ITaggedFileList mySource;
        private Document myCurrentDocument;
        private bool myReadOnly = false;
        private TagViewerMode myMode = TagViewerMode.View;
        internal ListBox lstTags = new ListBox();
        internal TagEditor tagEditor = new TagEditor();
        internal ToolStripButton tsbtnEdit = new ToolStripButton("Tags bewerken");
        private ToolStrip myToolStrip = new ToolStrip();

        public TagViewer()
        {
            lstTags.Dock = DockStyle.Fill;
            lstTags.IntegralHeight = false;
            tagEditor.Dock = DockStyle.Fill;
            tagEditor.Visible = false;
            tsbtnEdit.Click += delegate { Mode = TagViewerMode.Edit; };
            tagEditor.tsbtnEndEdit.Click += delegate { Mode = TagViewerMode.View; };
            myToolStrip.Items.Add(tsbtnEdit);
            Controls.Add(lstTags);
            Controls.Add(tagEditor);
            Controls.Add(myToolStrip);
        }

        /// <summary>
        /// Gets or sets the file list whose selection this viewer follows.
        /// </summary>
        public ITaggedFileList Source
        {
            get { return mySource; }
            set
            {
                // The old source is unsubscribed first, so the viewer follows only one list and
                // setting the same source twice leaves a single subscription.
                if (mySource != null)
                    mySource.SelectionChanged -= Source_SelectionChanged;
                mySource = value;
                if (mySource != null)
                    mySource.SelectionChanged += Source_SelectionChanged;
            }
        }

        private void Source_SelectionChanged(object sender, DocumentEventArgs e)
        {
            CurrentDocument = e.Document;
        }

        public Document CurrentDocument
        {
            get { return myCurrentDocument; }
            set
            {
                myCurrentDocument = value;
                // The editor gets the document even in View mode, so switching to Edit shows it at
                // once.
                tagEditor.CurrentDocument = value;
                ShowTags();
            }
        }

        public bool ReadOnly
        {
            get { return myReadOnly; }
            set
            {
                myReadOnly = value;
                // ReadOnly hides the edit button and forces View. Clearing ReadOnly does not
                // switch back to Edit.
                tsbtnEdit.Visible = !value;
                if (value)
                    Mode = TagViewerMode.View;
            }
        }

        public TagViewerMode Mode
        {
            get { return myMode; }
            set
            {
                // Without this guard, setting the current mode again would re-run the reassignment
                // below and raise ModeChanged.
                if (myMode == value)
                    return;
                myMode = value;
                // Setting the document again writes any pending edit before the list is read.
                tagEditor.CurrentDocument = myCurrentDocument;
                tagEditor.Visible = value == TagViewerMode.Edit;
                lstTags.Visible = value == TagViewerMode.View;
                // The list is refreshed after the reassignment above, so View shows the tags as
                // they stand once the editor is done.
                ShowTags();
                if (ModeChanged != null)
                    ModeChanged(value);
            }
        }

        private void ShowTags()
        {
            lstTags.Items.Clear();
            if (myCurrentDocument == null)
                return;
            // The list shows one entry per tag instance, by instance name.
            foreach (TagInstance ti in myCurrentDocument.TagInstances)
                lstTags.Items.Add(ti.Name);
        }

        public void AddTag(TagType item)
        {
            // Tags go to the editor even in View mode, where it is hidden.
            tagEditor.AddTag(item);
        }

        public void Clear()
        {
            tagEditor.Clear();
        }

        public List<TagType> Tags
        {
            get { return tagEditor.Tags; }
        }
    }
}
