/*
 * Dialog that lists the FileReader's Monitor folders as Document items. The user adds folders
 * through a folder browser and removes the selected one, and changes stay in the list box until
 * OK. OK copies the items back into fr.Monitor, calls WriteMonitor and closes with DialogResult
 * OK. Cancel closes without touching the FileReader.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Velnolix.Forms
{
    /// <summary>
    /// Sets the monitored folders whose recent files the history menu lists.
    /// </summary>
    public class FolderMonitor : Form
    {
        private FileReader fr = FileReader.GetInstance();
        internal ListBox lstFolders = new ListBox();
        internal Button btnOk = new Button();

        public FolderMonitor()
        {
            Text = "Bewaakte mappen instellen";
            Size = new System.Drawing.Size(450, 300);
            lstFolders.Dock = DockStyle.Fill;
            // Items are Document objects, and the list shows their FileName property.
            lstFolders.DisplayMember = "FileName";
            lstFolders.Items.AddRange(fr.Monitor.ToArray());
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            // Because the flow runs right to left, the first button added, Cancel, ends up
            // rightmost.
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.AutoSize = true;
            btnOk.Text = "OK";
            btnOk.Click += delegate { StoreFolders(); };
            Button btnCancel = new Button();
            btnCancel.Text = "Annuleren";
            btnCancel.DialogResult = DialogResult.Cancel;
            Button btnRemove = new Button();
            btnRemove.Text = "Verwijderen";
            btnRemove.Click += delegate { RemoveSelectedFolder(); };
            Button btnAdd = new Button();
            btnAdd.Text = "Toevoegen...";
            btnAdd.Click += delegate { ChooseFolder(); };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk, btnRemove, btnAdd });
            Controls.Add(lstFolders);
            Controls.Add(buttons);
            // The Cancel button's DialogResult closes the dialog without calling StoreFolders.
            CancelButton = btnCancel;
        }

        private void ChooseFolder()
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.ShowNewFolderButton = false;
            if (fbd.ShowDialog(this) == DialogResult.OK)
                AddFolder(fbd.SelectedPath);
        }

        internal void AddFolder(string path)
        {
            Document doc = fr.DocumentIndex.GetOrCreateDocument(path);
            // Contains compares Document objects, so a path already in the list is skipped only if
            // GetOrCreateDocument returns an equal Document for it.
            if (!lstFolders.Items.Contains(doc))
                lstFolders.Items.Add(doc);
        }

        internal void RemoveSelectedFolder()
        {
            // With no selection, nothing is removed.
            if (lstFolders.SelectedItem != null)
                lstFolders.Items.Remove(lstFolders.SelectedItem);
        }

        private void StoreFolders()
        {
            List<Document> folders = new List<Document>();
            foreach (Document doc in lstFolders.Items)
                folders.Add(doc);
            // WriteMonitor takes no argument, so Monitor must be replaced before it is called.
            fr.Monitor = folders;
            fr.WriteMonitor();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
