/*
 * These tests open the program's dialogs without blocking and drive them through their public
 * controls. The URL dialog returns the index's own entry, and the folder monitor stores the list
 * that ReadMonitor reloads. The multi-tagger writes its edit to the selected document on close,
 * and the network view places a document together with its tag and its folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Velnolix;
using Velnolix.datastructure;
using Velnolix.Forms;
using Xunit;

namespace Velnolix.Tests
{
    public class DialogTests : ControlTest
    {
        [Fact]
        public void UrlEditGivesTheWebDocument()
        {
            UrlEdit edit = new UrlEdit();
            edit.Show();
            edit.txtAddress.Text = "http://example.org/dialoog";
            edit.btnOk.PerformClick();
            Assert.Equal(DialogResult.OK, edit.DialogResult);
            // Result is the very entry the index holds for the URL.
            Assert.Same(Fr.DocumentIndex.GetDocument("http://example.org/dialoog"), edit.Result);
        }

        [Fact]
        public void FolderMonitorAddsRemovesAndStores()
        {
            string keep = MakeDir("mon/a"), drop = MakeDir("mon/b");
            FolderMonitor monitor = new FolderMonitor();
            monitor.Show();
            monitor.AddFolder(keep);
            monitor.AddFolder(drop);
            monitor.lstFolders.SelectedIndex = 1;
            // Only the folder at index 1 (drop) is removed before OK.
            monitor.RemoveSelectedFolder();
            monitor.btnOk.PerformClick();
            Assert.Equal(new[] { keep }, Fr.Monitor.Select(d => d.FileName));
            // Clearing Monitor and reading it back shows that OK also wrote the list to storage.
            Fr.Monitor = new List<Document>();
            Fr.ReadMonitor();
            Assert.Equal(new[] { keep }, Fr.Monitor.Select(d => d.FileName));
        }

        [Fact]
        public void MultiTaggerEditsTheSelectedDocument()
        {
            Document a = Tagged("mt/a.txt", "mtx"), b = Tagged("mt/b.txt", "mtx");
            MultiTagger tagger = new MultiTagger();
            tagger.fr = Fr;
            tagger.DataSource = new List<Document> { a, b };
            tagger.Show();
            // Selecting row 1 loads b into the embedded editor. The added tag reaches b's keywords
            // when the dialog closes, and a is left unchanged.
            tagger.SelectedIndex = 1;
            Assert.Same(b, tagger.tagEditor.CurrentDocument);
            tagger.tagEditor.AddTag(new TagType("mtnieuw"));
            tagger.Close();
            Assert.Equal("mtx mtnieuw", b.Keywords);
            Assert.Equal("mtx", a.Keywords);
        }

        [Fact]
        public void NetworkViewShowsTagsAndFolderOfItsCentre()
        {
            Document doc = Tagged("net/a.txt", "netx");
            NetworkView view = new NetworkView();
            view.Show();
            view.GraphControl.CenterNode = doc;
            Assert.Contains(Fr.KeywordTypes.Find("netx"), view.GraphControl.Positions.Keys);
            Assert.Contains(view.GraphControl.Positions.Keys, n => n.Name == "net");
            // Exactly three nodes are placed: the centre document, its netx tag type and its
            // folder named net.
            Assert.Equal(3, view.GraphControl.Positions.Count);
            view.Close();
        }
    }
}
