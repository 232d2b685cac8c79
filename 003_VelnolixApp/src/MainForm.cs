using System.Windows.Forms;
using Velnolix.Controls;

namespace Velnolix
{
    /// <summary>
    /// The main window: a search box above the file list, tags and folder tree of the found
    /// documents.
    /// </summary>
    public class MainForm : Form
    {
        private FileReader fr = FileReader.GetInstance();
        internal ToolStripTextBox txtSearch = new ToolStripTextBox();
        internal FileTagTriple fileTagTriple = new FileTagTriple();

        public MainForm()
        {
            Text = "Velnolix " + fr.GetVersionText();
            Size = new System.Drawing.Size(900, 600);
            ToolStrip toolStrip = new ToolStrip();
            toolStrip.Items.Add(new ToolStripLabel("Zoeken:"));
            txtSearch.AutoSize = false;
            txtSearch.Width = 300;
            txtSearch.ToolTipText = "Tags om op te zoeken, gescheiden door spaties";
            txtSearch.KeyDown += txtSearch_KeyDown;
            toolStrip.Items.Add(txtSearch);
            fileTagTriple.Dock = DockStyle.Fill;
            fileTagTriple.EditTags = true;
            fileTagTriple.ShowFileTree = true;
            Controls.Add(fileTagTriple);
            Controls.Add(toolStrip);
            Shown += delegate { txtSearch.Focus(); };
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;
            e.SuppressKeyPress = true;
            fileTagTriple.CurrentTags = txtSearch.Text;
            fileTagTriple.Documents = fr.Search(txtSearch.Text);
        }
    }
}
