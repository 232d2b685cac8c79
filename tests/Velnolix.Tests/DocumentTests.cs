/*
 * These tests exercise Document and the Documents index on real files under Root. They cover
 * creation and removal with their events, renaming and moving files and folders with each
 * CopyResult, the tags derived from a path and the nodes related to a document. PDF paging,
 * splitting and rotation are checked with files written and read by PdfSharp.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Velnolix;
using Velnolix.datastructure;
using Xunit;

namespace Velnolix.Tests
{
    public class DocumentTests : ModelTest
    {
        [Fact]
        public void DocumentsCreateAndRemoveWithEvents()
        {
            Documents docs = new Documents();
            List<Document> added = new List<Document>(), removed = new List<Document>();
            // The handlers record every add and remove in order. Looking up the same path again as
            // a FileInfo, or the same URL again, returns the existing object and raises no event,
            // so each list ends with two entries.
            docs.OnDocumentAdded += added.Add;
            docs.OnDocumentRemoved += removed.Add;
            string path = MakeFile("d/a.txt");

            Document byPath = docs.GetOrCreateDocument(path);
            Assert.Same(byPath, docs.GetOrCreateDocument(new FileInfo(path)));
            Document site = docs.GetOrCreateDocument(new Uri("http://example.org/docpagina"));
            Assert.IsType<WebDocument>(site);
            Assert.Same(site, docs.GetOrCreateDocument(new Uri("http://example.org/docpagina")));
            Assert.False(docs.Contains(Path.Combine(Root, "d", "b.txt")));
            Assert.Equal(new[] { byPath, site }, added);

            docs.Remove(byPath);
            docs.Remove(site);
            Assert.Equal(new[] { byPath, site }, removed);
            Assert.Empty(docs);
            // A URL keeps its case in FileName, in both the path and the query.
            Assert.Equal("http://example.org/DocPagina?Id=A", docs.GetOrCreateDocument(new Uri("http://example.org/DocPagina?Id=A")).FileName);
        }

        [Fact]
        public void RenameMoveAndDeleteFilesAndFolders()
        {
            Document file = Tagged("r/a.txt", "rnx");
            // Rename takes a bare name and keeps the file in its folder. For a folder, the
            // contents move along with it.
            Assert.True(file.Rename("b.txt"));
            Assert.Equal(Path.Combine(Root, "r", "b.txt"), file.FileName);
            Assert.True(System.IO.File.Exists(file.FileName));

            Document folder = Fr.DocumentIndex.GetOrCreateDocument(MakeDir("r/map"));
            MakeFile("r/map/in.txt");
            Assert.True(folder.Rename("map2"));
            Assert.True(System.IO.File.Exists(Path.Combine(Root, "r", "map2", "in.txt")));

            string other = MakeFile("r/other.txt", "anders");
            // Move results: a different file already at the target gives TargetExistsAndNotEqual.
            // A target differing only in case counts as the same file. A free target moves the
            // file and updates FileName.
            Assert.Equal(Document.CopyResult.TargetExistsAndNotEqual, file.Move(other));
            Assert.Equal(Document.CopyResult.EqualSourceAndTarget, file.Move(file.FileName.ToUpper()));
            string target = Path.Combine(Root, "r", "moved.txt");
            Assert.Equal(Document.CopyResult.Succeeded, file.Move(target));
            Assert.Equal(target, file.FileName);
            Assert.False(System.IO.File.Exists(Path.Combine(Root, "r", "b.txt")));

            string folderTarget = Path.Combine(Root, "r", "map3");
            // A folder moves with its contents, and the old folder is gone afterwards.
            Assert.Equal(Document.CopyResult.Succeeded, folder.Move(folderTarget));
            Assert.True(System.IO.File.Exists(Path.Combine(folderTarget, "in.txt")));
            Assert.False(Directory.Exists(Path.Combine(Root, "r", "map2")));

            Document doomed = Tagged("r/weg.txt", "rnx");
            // DeleteFile removes both the file on disk and its index entry.
            Assert.True(doomed.DeleteFile());
            Assert.False(System.IO.File.Exists(doomed.FileName));
            Assert.False(Fr.DocumentIndex.DocumentExists(doomed.FileName));
        }

        [Fact]
        public void FileSystemTagsAndRelatedNodes()
        {
            Document doc = Tagged("rel/my docs/a.txt", "rlx");
            MakeFile("rel/my docs/b.txt");
            // The expected tags are each part of the path to rel, then the folder name quoted
            // because it has a space, then the file name, each preceded by a space. For example, a
            // Root of /tmp/t gives " tmp t rel \"my docs\" a.txt".
            string[] parts = Path.Combine(Root, "rel").Split('/').Where(p => p.Length > 0).ToArray();
            Assert.Equal(" " + string.Join(" ", parts) + " \"my docs\" a.txt", doc.ExtractFileSystemTags());

            // The related nodes come in this order: the document's tag type, its folder, then its
            // sibling file. The tag is the same object as the shared keyword type.
            List<INode> related = doc.RelatedNodes;
            Assert.Equal(new[] { "rlx", "my docs", "b.txt" }, related.Select(n => n.Name));
            Assert.Same(Fr.KeywordTypes.Find("rlx"), related[0]);
            // A name in the ::{...} form yields no related nodes.
            Assert.Empty(Fr.DocumentIndex.GetOrCreateDocument("::{20d04fe0-3aea-1069-a2d8-08002b30309d}").RelatedNodes);
        }

        [Fact]
        public void PdfExpandsSplitsAndRotates()
        {
            string path = Path.Combine(MakeDir("pdf"), "boek.pdf");
            PdfDocument pdf = new PdfDocument();
            for (int i = 0; i < 3; i++) pdf.AddPage();
            pdf.Save(path);
            Document doc = Fr.DocumentIndex.GetOrCreateDocument(path);
            doc.Keywords = "pdfx";

            // A three-page PDF expands into Page objects indexed from 0 and can be split, but it
            // cannot be rotated.
            Assert.True(doc.CanExpand());
            Assert.Equal(new[] { 0, 1, 2 }, doc.GetDocuments().Cast<Page>().Select(p => p.Index));
            Assert.True(doc.CanSplit());
            Assert.False(doc.CanRotate());
            List<Document> parts = doc.Split();
            // Split writes one file per page, with a suffix counting from 1, and each new file
            // copies the source's keywords.
            Assert.Equal(new[] { "boek_1.pdf", "boek_2.pdf", "boek_3.pdf" }, parts.Select(p => p.Name));
            Assert.All(parts, p => Assert.Equal("pdfx", p.Keywords));

            Document single = parts[0];
            // Each single-page part can be rotated but not expanded.
            Assert.False(single.CanExpand());
            Assert.True(single.CanRotate());
            // Rotate writes the 90-degree turn into the PDF file itself.
            single.Rotate();
            Assert.Equal(90, PdfReader.Open(single.FileName, PdfDocumentOpenMode.Import).Pages[0].Rotate);
        }
    }
}
