/*
 * Checks that a tag search in the main form lists every document carrying that tag. The test
 * writes an index tagging two files, loads it, types the tag, presses Return in the search box,
 * then inspects the resulting file list and its selection.
 */
using System.Linq;
using System.Windows.Forms;
using Velnolix;
using Velnolix.Controls;
using Xunit;

namespace Velnolix.Tests
{
    public class MainFormTests : ControlTest
    {
        [Fact]
        public void SearchListsTheTaggedDocuments()
        {
            string a = MakeFile("main/a.txt"), b = MakeFile("main/b.txt");
            WriteIndex("<index version=\"3\"><files><file name=\"" + a + "\" tags=\"mfsamen mfeen\"/><file name=\"" + b + "\" tags=\"mfsamen\"/></files></index>");
            Fr.Load();
            MainForm form = new MainForm();
            form.Show();
            form.txtSearch.Text = "mfsamen";
            Call(form, "txtSearch_KeyDown", form.txtSearch, new KeyEventArgs(Keys.Return));
            TaggedFileList list = form.fileTagTriple.Files;
            // Both files carry the searched tag (a also has a second one), so both must appear;
            // the names are sorted so the check does not depend on list order.
            Assert.Equal(new[] { a, b }, list.Documents.Select(d => d.FileName).OrderBy(n => n));
            Assert.Same(form.fileTagTriple.Documents[0], list.SelectedItem);
            form.Close();
        }
    }
}
