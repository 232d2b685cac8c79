/*
 * These tests load index files in the unversioned, version 2 and version 3 layouts, keeping a
 * backup copy on each load. They also write version 3 and check that a file with a newer version
 * number is left as it was. Further tests cover keyword parsing into shared tag types, search
 * syntax, tag filters, tag trees with their counts, monitored folders and recent files, time
 * frames, cleanup of missing files, per-drive folder lists, the error log and the version text.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Velnolix;
using Velnolix.datastructure;
using Xunit;

namespace Velnolix.Tests
{
    public class IndexTests : ModelTest
    {
        [Fact]
        public void LoadReadsEveryVersionAndWriteIndexWritesVersionThree()
        {
            string a = MakeFile("docs/a.txt"), b = MakeFile("docs/b.txt"), c = MakeFile("docs/c.txt");
            // In the unversioned layout, file elements sit directly under index, with tags as a
            // space-separated attribute.
            WriteIndex("<index><file name=\"" + a + "\" tags=\"ixeen ixtwee\"/></index>");
            Fr.Load();
            Assert.Equal("ixeen ixtwee", Fr.DocumentIndex.GetDocument(a).Keywords);
            // Each Load first copies the index into the backup folder, so there is one copy after
            // this load and three after the third.
            Assert.Single(Directory.GetFiles(Path.Combine(Root, "backup")));

            // Version 2 adds keyword classes, and each type lists its classes. The link is then
            // held on both sides: on the type through Classes and on the class through TagTypes.
            WriteIndex("<?xml version=\"1.0\"?>\r\n<index version=\"2\"><files><file name=\"" + b + "\" tags=\"ixdrie\"/></files>"
                + "<keywordclasses><class name=\"ixklasse2\"/></keywordclasses>"
                + "<keywordtypes><type name=\"ixdrie\"><classes><class name=\"ixklasse2\"/></classes></type></keywordtypes></index>");
            Fr.Load();
            TagType drie = (TagType)Fr.KeywordTypes.Find("ixdrie");
            Assert.Equal("ixklasse2", Assert.Single(drie.Classes).Name);
            Assert.Contains(drie, Fr.KeywordClasses.Find("ixklasse2").TagTypes);

            // Version 3 adds sites, which load as WebDocument objects with a title and tags.
            WriteIndex("<?xml version=\"1.0\"?>\r\n<index version=\"3\"><files><file name=\"" + c + "\" tags=\"ixvier\"/></files>"
                + "<sites><site name=\"http://example.org/ixpagina\" title=\"Pagina\" tags=\"ixvijf\"/></sites>"
                + "<keywordclasses><class name=\"ixklasse3\"/></keywordclasses>"
                + "<keywordtypes><type name=\"ixvier\"><classes><class name=\"ixklasse3\"/></classes></type></keywordtypes></index>");
            Fr.Load();
            WebDocument site = (WebDocument)Fr.DocumentIndex.GetDocument("http://example.org/ixpagina");
            Assert.Equal("Pagina", site.Title);
            Assert.Equal("ixvijf", site.Keywords);
            Assert.Equal(3, Directory.GetFiles(Path.Combine(Root, "backup")).Length);

            // The entries from earlier loads stay in the index, so this write also contains a and
            // b. After clearing the documents and tag instances, a reload brings back all four
            // entries together with b's keywords, the site title and the class link.
            Fr.WriteIndex();
            Assert.Contains("version=\"3\"", System.IO.File.ReadAllText(Path.Combine(Root, "index.xml")));
            Fr.DocumentIndex = new Documents();
            Fr.KeywordInstances = new TagInstanceList();
            Fr.Load();
            Assert.Equal(new[] { a, b, c, "http://example.org/ixpagina" }.OrderBy(k => k), Fr.DocumentIndex.Keys.OrderBy(k => k));
            Assert.Equal("ixdrie", Fr.DocumentIndex.GetDocument(b).Keywords);
            Assert.Equal("Pagina", ((WebDocument)Fr.DocumentIndex.GetDocument("http://example.org/ixpagina")).Title);
            Assert.Contains(Fr.KeywordClasses.Find("ixklasse3"), ((TagType)Fr.KeywordTypes.Find("ixvier")).Classes);

            // An index without an index root element makes Load show a message box, and so does
            // one with a newer version; Answered closes the box each time.
            WriteIndex("<?xml version=\"1.0\"?>\r\n<files/>");
            Answered(Fr.Load);
            string newer = "<index version=\"4\"><files><file name=\"" + a + "\" tags=\"ixnieuw\"/></files></index>";
            WriteIndex(newer);
            Answered(Fr.Load);
            // After the load of a newer version, WriteIndex leaves the file exactly as it was.
            Fr.WriteIndex();
            Assert.Equal(newer, System.IO.File.ReadAllText(Path.Combine(Root, "index.xml")));
        }

        /// <summary>
        /// Runs a load that shows a message box, and closes the box.
        /// </summary>
        private static void Answered(System.Action load)
        {
            // This is a Windows Forms timer, so its ticks run on the UI thread while the message
            // box's own loop is running. Every 100 ms it closes all open forms, until the load
            // returns and the timer is disposed.
            Timer answer = new Timer { Interval = 100 };
            // ToList takes a copy because closing a form changes Application.OpenForms while the
            // loop is running.
            answer.Tick += delegate { foreach (Form box in Application.OpenForms.Cast<Form>().ToList()) box.Close(); };
            answer.Start();
            load();
            answer.Dispose();
        }

        [Fact]
        public void KeywordsMakeTagInstancesAndSharedTypes()
        {
            // The lone - stays in the keyword text but produces neither a tag instance nor a tag
            // type.
            Document doc = Tagged("k/a.txt", "kwrood kwgroen -");
            Assert.Equal(new[] { "kwrood", "kwgroen" }, doc.TagInstances.Select(t => t.Name));
            Assert.Null(Fr.KeywordTypes.Find("-"));

            // A keyword containing a space is stored in quotes. Adding a keyword that is already
            // present changes nothing.
            doc.AddKeyword("kw blauw");
            doc.AddKeyword("kwrood");
            Assert.Equal("kwrood kwgroen - \"kw blauw\"", doc.Keywords);
            Assert.Contains(doc.TagInstances, t => t.Name == "kw blauw");

            // Removing a keyword drops its instance from both the document and the type, but the
            // type itself stays in KeywordTypes.
            doc.RemoveKeyword("kwgroen");
            Assert.DoesNotContain(doc.TagInstances, t => t.Name == "kwgroen");
            Assert.Empty(((TagType)Fr.KeywordTypes.Find("kwgroen")).Instances);

            // Keyword names are matched without regard to case. KWROOD reuses the kwrood type, so
            // its usage count becomes 2.
            Document other = Tagged("k/b.txt", "KWROOD");
            TagType rood = (TagType)Fr.KeywordTypes.Find("kwrood");
            Assert.Single(Fr.KeywordTypes, t => t.EqualName(rood));
            Assert.Same(rood, other.TagInstances[0].RelatedType);
            Assert.Equal(2, rood.UsageCount);
        }

        [Fact]
        public void SearchNeedsEveryTermAndSkipsMissingFiles()
        {
            // gone is deleted from disk but stays in the index, and search leaves it out.
            Document a = Tagged("s/a.txt", "zkappel zkpeer");
            Document b = Tagged("s/b.doc", "zkappel");
            Document gone = Tagged("s/gone.txt", "zkappel");
            System.IO.File.Delete(gone.FileName);

            // Every term must match, regardless of case. ext= filters on the extension and fn= on
            // the file name. [0..0] returns nothing here, and a blank query returns an empty
            // result.
            Assert.Equal(new[] { a }, Fr.Search("ZKAPPEL zkpeer"));
            Assert.Equal(new[] { a }, Fr.Search("zkappel ext=txt"));
            Assert.Equal(new[] { b }, Fr.Search("zkappel fn=b.doc"));
            Assert.Empty(Fr.Search("zkappel [0..0]"));
            Assert.Empty(Fr.Search("  "));
            Assert.Equal(2, Fr.Search("zkappel").Count);

            // Search also accepts a list of tag types.
            TagTypeList peer = new TagTypeList();
            peer.Add(Fr.KeywordTypes.Find("zkpeer"));
            Assert.Equal(new[] { a }, Fr.Search(peer));

            // When folders are given, only documents inside them count, so t/c.txt is outside s.
            // *.* returns the two files in s that are still on disk.
            Tagged("t/c.txt", "zkappel");
            DirectoryInfo s = new DirectoryInfo(Path.Combine(Root, "s"));
            Assert.Equal(2, Fr.Search("zkappel", new[] { s }.ToList()).Count);
            Assert.Equal(new[] { a.FileName, b.FileName }, Fr.Search("*.*", new[] { s }.ToList()).Select(d => d.FileName).OrderBy(n => n));
        }

        [Fact]
        public void FiltersSplitTaggedAndUntagged()
        {
            Document tagged = Tagged("f/a.txt", "fltag");
            // A keyword string of a single space counts as untagged.
            Document untagged = Tagged("f/b.txt", " ");
            Assert.Equal(2, Fr.GetFilteredList(TagFilter.None).Count);
            Assert.Equal(new[] { tagged }, Fr.GetFilteredList(TagFilter.WithKeywords));
            Assert.Equal(new[] { untagged }, Fr.GetFilteredList(TagFilter.WithoutKeywords));

            var both = new[] { tagged, untagged }.ToList();
            // GetFilesOrFolders applies the same filter to a given list, keeping its order.
            Assert.Equal(both, Fr.GetFilesOrFolders(both, TagFilter.None));
            Assert.Equal(new[] { tagged }, Fr.GetFilesOrFolders(both, TagFilter.WithKeywords));
            Assert.Equal(new[] { untagged }, Fr.GetFilesOrFolders(both, TagFilter.WithoutKeywords));
        }

        [Fact]
        public void TreesGroupTagsAndNodeViewShowsCounts()
        {
            // The usage counts become bxboek 3, bxbrief 2 and cxkast 1.
            Tagged("t/1.txt", "bxboek bxbrief");
            Tagged("t/2.txt", "bxboek bxbrief");
            Tagged("t/3.txt", "bxboek cxkast");
            TagType boek = (TagType)Fr.KeywordTypes.Find("bxboek"), brief = (TagType)Fr.KeywordTypes.Find("bxbrief"), kast = (TagType)Fr.KeywordTypes.Find("cxkast");
            TagClass klasse = new TagClass("trklasse");
            Fr.KeywordClasses.Add(klasse);
            boek.Classes.Add(klasse);
            klasse.TagTypes.Add(boek);
            TagTypeList list = new TagTypeList { boek, brief, kast };

            // With both flags true, the result for folder t is just EmptyTag followed by AnyTag.
            Assert.Equal(new INode[] { TagTypeList.EmptyTag, TagTypeList.AnyTag }, Fr.GetKeywordTypesByFolder(new DirectoryInfo(Path.Combine(Root, "t")), true, true));

            // The alphabetical tree has one key per first letter, b and c. A fresh TagType named b
            // finds the same entry, so keys compare by name. The letter node's count adds up its
            // children's usages: 3 + 2 = 5.
            TagTypeTree alpha = list.GetAlphabeticalTree();
            Assert.Equal(2, alpha.Count);
            INode b = alpha.Keys.Single(k => k.Name == "b");
            Assert.Equal(new INode[] { boek, brief }, alpha[new TagType("b")]);
            Assert.Equal("b (5)", new NodeView(b, NodeView.ViewKind.TagAndCount).ToString());
            Assert.Equal("b", new NodeView(b, NodeView.ViewKind.Tag).ToString());

            // The cluster tree places every type under [Alle trefwoorden] and types with no class
            // under [Niet ingedeeld]. Each class sits over its own types, and a class's count is
            // its number of types, here 1.
            TagTypeTree cluster = list.GetClusterTree();
            Assert.Equal(new INode[] { boek, brief, kast }, cluster[new TagType("[Alle trefwoorden]")]);
            Assert.Equal(new INode[] { brief, kast }, cluster[new TagType("[Niet ingedeeld]")]);
            Assert.Equal(new INode[] { boek }, cluster[klasse]);
            Assert.Equal("trklasse (1)", new NodeView(klasse, NodeView.ViewKind.TagAndCount).ToString());
            Assert.Equal("bxboek (3)", new NodeView(boek, NodeView.ViewKind.TagAndCount).ToString());
            Assert.Equal(4, boek.RelatedNodes.Count);
        }

        [Fact]
        public void MonitoredFoldersAreKeptAndListRecentFilesNewestFirst()
        {
            string folder = MakeDir("bewaakt");
            // WriteMonitor and ReadMonitor round-trip the list of monitored folders.
            Fr.Monitor.Add(Fr.DocumentIndex.GetOrCreateDocument(folder));
            Fr.WriteMonitor();
            Fr.Monitor = new System.Collections.Generic.List<Document>();
            Fr.ReadMonitor();
            Assert.Equal(folder, Assert.Single(Fr.Monitor).FileName);

            string older = MakeFile("bewaakt/oud.txt");
            // The pause of over a second gives the two files different timestamps for the
            // newest-first check. Because nieuw.txt lies in a subfolder, the recent files are
            // shown to come from the whole subtree.
            System.Threading.Thread.Sleep(1100);
            string newer = MakeFile("bewaakt/sub/nieuw.txt");
            var recent = Fr.GetRecentFiles(TimeFrame.Create(TimeFrameEnum.Today)).Select(d => d.FileName).ToList();
            Assert.Contains(older, recent);
            Assert.True(recent.IndexOf(newer) < recent.IndexOf(older));
        }

        [Fact]
        public void TimeFramesHoldTheirInstants()
        {
            // sunday is the start of the current week, since DayOfWeek counts from Sunday = 0. On
            // a Wednesday, for example, DayOfWeek is 3 and sunday is three days back. first is the
            // first day of this month.
            System.DateTime today = System.DateTime.Today, sunday = today.AddDays(-(int)today.DayOfWeek), first = new System.DateTime(today.Year, today.Month, 1);
            TimeFrame t = TimeFrame.Create(TimeFrameEnum.Today);
            // Today starts at midnight, so one tick before midnight falls outside it. Yesterday
            // starts at the previous midnight and still matches today's midnight, which means its
            // end is included.
            Assert.True(t.match(today) && t.match(System.DateTime.Now.AddSeconds(-1)) && !t.match(today.AddTicks(-1)));
            TimeFrame y = TimeFrame.Create(TimeFrameEnum.Yesterday);
            Assert.True(y.match(today.AddDays(-1)) && y.match(today) && !y.match(today.AddDays(-1).AddTicks(-1)));
            TimeFrame w = TimeFrame.Create(TimeFrameEnum.ThisWeek);
            // Weeks run from Sunday to Sunday, and last week ends where this week begins. Months
            // likewise end on the first of the next month.
            Assert.Equal(sunday, w.From);
            TimeFrame lw = TimeFrame.Create(TimeFrameEnum.LastWeek);
            Assert.Equal(sunday.AddDays(-7), lw.From);
            Assert.Equal(sunday, lw.To);
            Assert.Equal(first, TimeFrame.Create(TimeFrameEnum.ThisMonth).From);
            TimeFrame lm = TimeFrame.Create(TimeFrameEnum.LastMonth);
            Assert.Equal(first.AddMonths(-1), lm.From);
            Assert.Equal(first, lm.To);
        }

        [Fact]
        public void CleanupFindsMissingFilesAndCleansThem()
        {
            string kept = MakeFile("c/kept.txt");
            string missing = Path.Combine(Root, "c", "missing.txt");
            // The index names a file that was never created. GetCleanupList then has that document
            // as its only key.
            WriteIndex("<index version=\"3\"><files><file name=\"" + kept + "\" tags=\"clx\"/><file name=\"" + missing + "\" tags=\"clx\"/></files></index>");
            Fr.Load();
            DocumentMap cleanup = Fr.GetCleanupList();
            Document lost = Fr.DocumentIndex.GetDocument(missing);
            Assert.Equal(new[] { lost }, cleanup.Keys);
            var obsolete = Fr.GetObsoleteFilesAndFolders(cleanup);
            Assert.Equal(new[] { lost }, obsolete);
            Assert.Empty(Fr.GetMovedFilesAndFolders(cleanup));

            // An entry with no target counts as obsolete. Once kept is added as a target for lost,
            // it counts as moved instead.
            cleanup.Add(lost, Fr.DocumentIndex.GetDocument(kept));
            Assert.Empty(Fr.GetObsoleteFilesAndFolders(cleanup));
            Assert.Equal(new[] { lost }, Fr.GetMovedFilesAndFolders(cleanup).Keys);

            // CleanKeywords drops the obsolete documents from the index and keeps the rest.
            Fr.CleanKeywords(obsolete);
            Assert.False(Fr.DocumentIndex.DocumentExists(missing));
            Assert.True(Fr.DocumentIndex.DocumentExists(kept));
        }

        [Fact]
        public void FolderIndexIsReadFromItsFileAndFiltered()
        {
            // The folder list file is named from the drive letter and volume label and sits one
            // level above the working folder. For example, drive C with label Data gives
            // folders_C_Data.xml.
            DriveInfo drive = Fr.GetDrives()[0];
            string id = drive.Name.Substring(0, 1) + "_" + drive.VolumeLabel;
            string file = Path.GetFullPath(string.Format("../folders_{0}.xml", id));
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            DirectoryInfo tagged = new DirectoryInfo(MakeDir("m/tagged")), plain = new DirectoryInfo(MakeDir("m/plain"));
            Fr.WriteFolders(new[] { tagged, plain }.ToList(), id);
            Assert.True(System.IO.File.Exists(file));
            // The tag is set only after the file is written, so the filters below must read
            // keywords from the index when folders are read back.
            Fr.DocumentIndex.GetOrCreateDocument(tagged).Keywords = "mapx";

            // Without a filter, the folders come back in the order they were written.
            Assert.Equal(new[] { tagged.FullName, plain.FullName }, Fr.GetDirectories(drive).Select(d => d.FullName));
            Assert.Equal(new[] { tagged.FullName }, Fr.GetDirectories(drive, FileReader.DirectoryFilter.Keywords).Select(d => d.FullName));
            Assert.Equal(new[] { plain.FullName }, Fr.GetDirectories(drive, FileReader.DirectoryFilter.NoKeywords).Select(d => d.FullName));
        }

        [Fact]
        public void ErrorsAreWrittenAndReadBack()
        {
            string issues = Path.Combine(Root, "issues.xml");
            // Each reported error is written with its location attribute and its message.
            Fr.ReportError("errplaats", new System.InvalidOperationException("errbericht"));
            Fr.WriteErrors();
            string text = System.IO.File.ReadAllText(issues);
            Assert.Contains("location=\"errplaats\"", text);
            Assert.Contains("errbericht", text);
            // The entry read back joins the one still held in memory, so the next write contains
            // it twice.
            Fr.ReadErrors();
            Fr.WriteErrors();
            Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(System.IO.File.ReadAllText(issues), "errplaats").Count);
        }

        [Fact]
        public void VersionTextWhenNotNetworkDeployed()
        {
            // When the program is not network-deployed, the text is 1.0.0.80.
            Assert.Equal("1.0.0.80", Fr.GetVersionText());
        }
    }
}
