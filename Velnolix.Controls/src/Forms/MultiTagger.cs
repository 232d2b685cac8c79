/*
 * Pairs a document list with a TagEditor. Every selection change hands the selected Document to
 * the editor, so the user tags one document after another. The editor's end-edit button closes the
 * form, and closing sets the editor's document to null.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Velnolix.Controls;

namespace Velnolix.Forms
{
    /// <summary>
    /// Lists documents and edits the tags of the selected one, so the user tags one document
    /// after another.
    /// </summary>
    public class MultiTagger : Form
    {
        public FileReader fr;
        internal ListBox lstDocuments = new ListBox();
        internal TagEditor tagEditor = new TagEditor();

        public MultiTagger()
        {
            Text = "Meerdere bestanden taggen";
            Size = new System.Drawing.Size(500, 350);
            lstDocuments.Dock = DockStyle.Left;
            lstDocuments.Width = 200;
            lstDocuments.DisplayMember = "Name";
            // A cleared selection makes SelectedItem null, which leaves the editor with no
            // document.
            lstDocuments.SelectedIndexChanged += delegate { tagEditor.CurrentDocument = lstDocuments.SelectedItem as Document; };
            tagEditor.Dock = DockStyle.Fill;
            tagEditor.CurrentDocument = null;
            tagEditor.tsbtnEndEdit.Click += delegate { Close(); };
            Controls.Add(tagEditor);
            Controls.Add(lstDocuments);
            // The editor is detached from the last document whenever the form closes, whether by
            // the end-edit button or otherwise.
            FormClosing += delegate { tagEditor.CurrentDocument = null; };
        }

        public List<Document> DataSource
        {
            set
            {
                // All items are replaced, so SelectedIndex has to be set after DataSource to pick
                // a document.
                lstDocuments.Items.Clear();
                lstDocuments.Items.AddRange(value.ToArray());
            }
        }

        public int SelectedIndex
        {
            get { return lstDocuments.SelectedIndex; }
            set { lstDocuments.SelectedIndex = value; }
        }
    }
}
