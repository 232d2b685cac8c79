/*
 * The main window: a search bar docked on top of a FileTagTriple that fills the rest, with tag
 * editing and the file tree switched on. Pressing Enter in the search box gives the triple the
 * typed text as CurrentTags and the FileReader's Search result for that text as Documents. Focus
 * starts in the search box when the form is shown.
 */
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
        internal TextBox txtSearch = new TextBox();
        private ToolTip toolTip = new ToolTip();
        internal FileTagTriple fileTagTriple = new FileTagTriple();

        public MainForm()
        {
            Text = "Velnolix " + fr.GetVersionText();
            Size = new System.Drawing.Size(900, 600);
            Panel searchBar = new Panel { Dock = DockStyle.Top, Height = 28 };
            searchBar.Controls.Add(new Label { Text = "Zoeken:", AutoSize = true, Location = new System.Drawing.Point(4, 7) });
            txtSearch.Location = new System.Drawing.Point(60, 4);
            txtSearch.Width = 300;
            toolTip.SetToolTip(txtSearch, "Tags om op te zoeken, gescheiden door spaties");
            txtSearch.KeyDown += txtSearch_KeyDown;
            searchBar.Controls.Add(txtSearch);
            fileTagTriple.Dock = DockStyle.Fill;
            fileTagTriple.EditTags = true;
            fileTagTriple.ShowFileTree = true;
            Controls.Add(fileTagTriple);
            // The Fill control is added before the Top bar, so the bar takes its strip first and
            // the triple fills what remains.
            Controls.Add(searchBar);
            Shown += delegate { txtSearch.Focus(); };
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;
            // This keeps Enter from reaching the single-line TextBox as a key press.
            e.SuppressKeyPress = true;
            // The same raw text both drives the bold marking and is passed to Search.
            fileTagTriple.CurrentTags = txtSearch.Text;
            fileTagTriple.Documents = fr.Search(txtSearch.Text);
        }
    }
}
