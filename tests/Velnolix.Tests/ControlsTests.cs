/*
 * These tests drive the program's user controls on a shown host form through their designer-named
 * menu items, key handlers and properties, then check what the inner list views, trees and model
 * show. The TaggedFileList tests cover grouping, the three tag filters, dropped files and links,
 * deleting rows, folders and PDFs that expand like a tree, rotating PDFs, renaming by label edit
 * and the menu that lists recent files. The other classes check the tag editor's delayed writes,
 * the edit mode of the file/tag triple and the marks in the folder tree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PdfSharp.Pdf;
using Velnolix;
using Velnolix.Controls;
using Xunit;

namespace Velnolix.Tests
{
    /// <summary>
    /// Each test builds a fresh TaggedFileList that fills the host. myRows is its inner ListView,
    /// read from the private field lstIcons, so the assertions check the rows actually displayed.
    /// </summary>
    public class TaggedFileListTests : ControlTest
    {
        private TaggedFileList myList;
        private ListView myRows;

        public TaggedFileListTests()
        {
            myList = Show(new TaggedFileList());
            myRows = Field<ListView>(myList, "lstIcons");
        }

        /// <summary>
        /// Passes the key straight to the list's key-up handler rather than sending input through
        /// the window.
        /// </summary>
        private void Press(Keys key)
        {
            myList.DoKeyUp(myList, new KeyEventArgs(key));
        }

        /// <summary>
        /// Clicks a toolbar or menu item found by its designer field name.
        /// </summary>
        private void Click(string button)
        {
            Field<ToolStripItem>(myList, button).PerformClick();
        }

        [Fact]
        public void DocumentsAreGroupedByFolderAndFiltered()
        {
            // Document a carries one keyword and b has an empty keyword string, so the filters
            // below show a for Yes and b for No.
            Document a = Tagged("lijst/een/a.txt", "lstx"), b = Tagged("lijst/twee/b.txt", "");
            // MultiSelect on the control is passed through to the inner list view.
            myList.MultiSelect = false;
            Assert.False(myRows.MultiSelect);
            myList.Documents = new List<Document> { a, b };
            // There is one group per containing folder, headed by the folder's full path, in the
            // order the documents were given.
            Assert.Equal(new[] { Path.Combine(Root, "lijst", "een"), Path.Combine(Root, "lijst", "twee") }, myRows.Groups.Cast<ListViewGroup>().Select(g => g.Header));
            Assert.Equal(new[] { "a.txt", "b.txt" }, myRows.Items.Cast<ListViewItem>().Select(i => i.Text));

            // Clicking the Yes item also sets the Filter property to WithKeywords. Clicking None
            // shows both rows again.
            Click("tsmiFileTagFilterYes");
            Assert.Equal(TagFilter.WithKeywords, myList.Filter);
            Assert.Equal(new object[] { a }, myRows.Items.Cast<ListViewItem>().Select(i => i.Tag));
            Click("tsmiFileTagFilterNo");
            Assert.Equal(new object[] { b }, myRows.Items.Cast<ListViewItem>().Select(i => i.Tag));
            Click("tsmiFileTagFilterNone");
            Assert.Equal(2, myRows.Items.Count);
        }

        [Fact]
        public void FilesAndLinksAreAddedAndDeleteRemovesTheRow()
        {
            string a = MakeFile("drop/a.txt"), b = MakeFile("drop/b.txt");
            // A real file is dropped in the FileDrop format, the form the shell uses.
            myList.DoDragDrop(myList, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { a }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
            DataObject link = new DataObject();
            // A web link is dropped as UniformResourceLocator data, an ASCII URL ending in a NUL.
            // The assertion below shows that the NUL is not part of the document's FileName.
            link.SetData("UniformResourceLocator", new MemoryStream(Encoding.ASCII.GetBytes("http://example.org/sleep\0")));
            myList.DoDragDrop(myList, new DragEventArgs(link, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
            // Document a is already in the list, so only b is added. The order becomes a, then the
            // link, then b.
            myList.AddFiles(new[] { b, a });
            Assert.Equal(new[] { a, "http://example.org/sleep", b }, myList.Documents.Select(d => d.FileName));

            myList.SelectedIndex = 0;
            // Delete removes the selected row, which is row 0 (a).
            Press(Keys.Delete);
            Assert.Equal(2, myRows.Items.Count);
            // Switching the filter back and forth rebuilds the rows from Documents. The check that
            // follows then shows a is gone from the list itself, not only from the rows.
            Click("tsmiFileTagFilterYes");
            Click("tsmiFileTagFilterNone");
            Assert.Equal(new[] { "http://example.org/sleep", b }, myList.Documents.Select(d => d.FileName));
            // Adding a again afterwards gives three rows.
            myList.AddFiles(new[] { a });
            Assert.Equal(3, myRows.Items.Count);
        }

        [Fact]
        public void RightExpandsFoldersAndPdfsAndLeftCollapses()
        {
            // A folder holding two files and a three-page PDF built with PdfSharp give two rows
            // that can be expanded.
            string folder = MakeDir("boom/map");
            MakeFile("boom/map/1.txt");
            MakeFile("boom/map/2.txt");
            string pdf = Path.Combine(Root, "boom", "drie.pdf");
            PdfDocument doc = new PdfDocument();
            for (int i = 0; i < 3; i++) doc.AddPage();
            doc.Save(pdf);
            myList.AddFiles(new[] { folder, pdf });

            myList.SelectedIndex = 0;
            // Right on the folder inserts its entries directly after it, indented one level. Left
            // collapses them, leaving the two top rows.
            Press(Keys.Right);
            Assert.Equal(new[] { "map", "1.txt", "2.txt", "drie.pdf" }, myRows.Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.Equal(1, myRows.Items[1].IndentCount);
            Press(Keys.Left);
            Assert.Equal(2, myRows.Items.Count);

            // The selection is cleared before row 1 is chosen, so only the PDF row is selected
            // when Right is pressed.
            myList.SelectedIndex = -1;
            myList.SelectedIndex = 1;
            Press(Keys.Right);
            // Right on a PDF inserts one row per page after it, labelled pagina with a page number
            // that starts at 1.
            Assert.Equal(new[] { "map", "drie.pdf", "pagina 1", "pagina 2", "pagina 3" }, myRows.Items.Cast<ListViewItem>().Select(i => i.Text));
            Press(Keys.Left);
            Assert.Equal(2, myRows.Items.Count);
        }

        [Fact]
        public void ContextMenuRotatesOnlySinglePagePdfs()
        {
            // Page count is 1 + 2n: n = 0 gives a one-page file and n = 1 gives a three-page file.
            string[] pdfs = { Path.Combine(Root, "een.pdf"), Path.Combine(Root, "drie.pdf") };
            for (int n = 0; n < 2; n++)
            {
                PdfDocument doc = new PdfDocument();
                for (int i = 0; i < 1 + 2 * n; i++) doc.AddPage();
                doc.Save(pdfs[n]);
            }
            myList.AddFiles(pdfs);
            ContextMenuStrip menu = Field<ContextMenuStrip>(myList, "contextMenuStrip1");
            ToolStripItem rotate = Field<ToolStripItem>(myList, "tsmiRotatePDF");

            // The rotate item's availability is checked while the context menu is open, once for
            // each selection. It is hidden for the three-page PDF.
            myList.SelectedIndex = 1;
            menu.Show(myRows, 10, 10);
            Assert.False(rotate.Available);
            menu.Close();
            myList.SelectedIndex = -1;
            myList.SelectedIndex = 0;
            menu.Show(myRows, 10, 10);
            Assert.True(rotate.Available);
            rotate.PerformClick();
            menu.Close();
            // Clicking rotate on the one-page PDF writes a 90-degree rotation into the file, which
            // is read back here with PdfSharp.
            Assert.Equal(90, PdfSharp.Pdf.IO.PdfReader.Open(pdfs[0], PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import).Pages[0].Rotate);
        }

        [Fact]
        public void LabelEditRenamesTheFile()
        {
            myList.AddFiles(new[] { MakeFile("naam/oud.txt") });
            // Calls the after-label-edit handler directly with a new label for row 0. The file on
            // disk is renamed and the row shows the new name.
            Call(myList, "lstIcons_AfterLabelEdit", myRows, new LabelEditEventArgs(0, "nieuw.txt"));
            Assert.Equal("nieuw.txt", myRows.Items[0].Text);
            Assert.True(System.IO.File.Exists(Path.Combine(Root, "naam", "nieuw.txt")));

            // Renaming to a name that already exists in the folder leaves the row unchanged. With
            // groups turned off, rows show the full path, and renaming still works.
            string bezet = MakeFile("naam/bezet.txt");
            Rename(0, "bezet.txt");
            Assert.Equal("nieuw.txt", myRows.Items[0].Text);
            myList.ShowGroups = false;
            Rename(0, "anders.txt");
            Assert.Equal(Path.Combine(Root, "naam", "anders.txt"), myRows.Items[0].Text);
        }

        /// <summary>
        /// Edits a row the way a user would: it starts the label edit, types into the list view's
        /// private edit box and presses Return, so the list view raises its own after-label-edit
        /// event.
        /// </summary>
        private void Rename(int row, string label)
        {
            myRows.Items[row].BeginEdit();
            TextBox box = Field<TextBox>(Field<Control>(myRows, "item_control"), "edit_text_box");
            box.Text = label;
            Call(box, "OnKeyDown", new KeyEventArgs(Keys.Return));
        }

        [Fact]
        public void HistoryListsNewFilesOfMonitoredFolders()
        {
            // The hist folder is registered as monitored before vandaag.txt is created in it. The
            // vandaagToolStripMenuItem then replaces the list with that file, so elders.txt, which
            // lies outside the folder, drops out.
            Fr.Monitor.Add(Fr.DocumentIndex.GetOrCreateDocument(MakeDir("hist")));
            string file = MakeFile("hist/vandaag.txt");
            myList.AddFiles(new[] { MakeFile("elders.txt") });
            Field<ToolStripMenuItem>(myList, "vandaagToolStripMenuItem").PerformClick();
            Assert.Equal(new[] { file }, myList.Documents.Select(d => d.FileName));
        }
    }

    public class TagEditorTests : ControlTest
    {
        [Fact]
        public void EditorShowsWritesAndExtractsTags()
        {
            Document doc = Tagged("ed/a.txt", "edoud");
            TagEditor editor = Show(new TagEditor());
            editor.CurrentDocument = doc;
            TextBox text = Field<TextBox>(editor, "txtTags");
            Assert.Equal("edoud", text.Text);

            // Typing does not write the keywords at once. The editor's DelayedWrite holds the
            // change until Finish runs, and only then does doc.Keywords take the new text.
            text.Text = "ednieuw";
            Assert.Equal("edoud", doc.Keywords);
            Field<DelayedWrite>(editor, "delayedWrite").Finish();
            Assert.Equal("ednieuw", doc.Keywords);

            // The tsbtNameTags button appends the document's file-system tags to the current text,
            // separated by a space.
            Field<ToolStripButton>(editor, "tsbtNameTags").PerformClick();
            Assert.Equal("ednieuw " + doc.ExtractFileSystemTags(), text.Text);

            Document other = Tagged("ed/b.txt", "edander");
            TaggedFileList list = Show(new TaggedFileList());
            list.Documents = new List<Document> { doc, other };
            // With a source list attached, changing the list's selection first writes the pending
            // edit to the old document. Only then does the editor load the newly selected one.
            editor.Source = list;
            list.SelectedItem = doc;
            text.Text = "edbewaard";
            list.SelectedItem = other;
            Assert.Equal("edbewaard", doc.Keywords);
            Assert.Same(other, editor.CurrentDocument);
            Assert.Equal("edander", text.Text);
        }
    }

    public class FileTagTripleTests : ControlTest
    {
        [Fact]
        public void TripleShowsDocumentsTagsAndTakesPickedTags()
        {
            Document a = Tagged("tr/a.txt", "trrood trgroen"), b = Tagged("tr/b.txt", "trrood");
            FileTagTriple triple = Show(new FileTagTriple());
            TaggedFileList list = Field<TaggedFileList>(triple, "FileList");
            TagViewer viewer = Field<TagViewer>(triple, "tagViewer1");
            AllTagControl all = Field<AllTagControl>(triple, "allTagControl3");

            // CurrentTags is set before Documents. The triple then selects the first document and
            // its viewer lists that document's tags in keyword order.
            triple.CurrentTags = "trrood";
            triple.Documents = new List<Document> { a, b };
            Assert.Same(a, list.SelectedItem);
            Assert.Same(a, viewer.CurrentDocument);
            Assert.Equal(new[] { "trrood", "trgroen" }, viewer.lstTags.Items.Cast<string>());

            // EditTags alone leaves the tag tree disabled. The tree is enabled only once the
            // viewer's edit button puts it in Edit mode.
            triple.EditTags = true;
            Assert.False(all.Enabled);
            viewer.tsbtnEdit.PerformClick();
            Assert.Equal(TagViewer.TagViewerMode.Edit, viewer.Mode);
            Assert.True(all.Enabled);
            // c.txt brings in a new tag type. The loop searches the children of every top-level
            // group for the node shown as trblauw (1) whose NodeView wraps the type named trblauw.
            TreeNode blauw = null;
            Tagged("tr/c.txt", "trblauw");
            foreach (TreeNode group in all.tvTags.Nodes)
                blauw = blauw ?? group.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == "trblauw (1)" && ((NodeView)n.Tag).Node.Name == "trblauw");
            // PickTag adds the picked tag to the document being edited. Ending the edit returns to
            // View mode, disables the tree and appends the tag after the existing keywords.
            Call(all, "PickTag", blauw);
            viewer.tagEditor.tsbtnEndEdit.PerformClick();
            Assert.Equal(TagViewer.TagViewerMode.View, viewer.Mode);
            Assert.False(all.Enabled);
            Assert.Equal("trrood trgroen trblauw", a.Keywords);
            Assert.Contains("trblauw", viewer.lstTags.Items.Cast<string>());

            // When CurrentTags is a single space, the list ends up empty even though both
            // documents are passed in.
            triple.CurrentTags = " ";
            triple.Documents = new List<Document> { a, b };
            Assert.Empty(list.Documents);
        }

        [Fact]
        public void FolderTreeSelectsAndMarksDocuments()
        {
            Document a = Tagged("ft/een/a.txt", "ftx fty"), b = Tagged("ft/twee/b.txt", "ftx");
            TaggedFolderTree tree = Show(new TaggedFolderTree());
            // ShowDocument selects the document's node under its folder node. With ShowMarks on,
            // b, which lacks fty, keeps the default font, while a, which carries every current
            // tag, is shown bold.
            tree.TaggedFilesAndFolders = new List<Document> { a, b };
            tree.ShowMarks = true;
            tree.CurrentTags = "ftx fty";
            tree.ShowDocument(b);
            TreeNode selected = tree.tvFolders.SelectedNode;
            Assert.Same(b, selected.Tag);
            Assert.Equal("twee", selected.Parent.Text);
            Assert.Null(selected.NodeFont);
            tree.ShowDocument(a);
            Assert.True(tree.tvFolders.SelectedNode.NodeFont.Bold);
        }
    }
}
