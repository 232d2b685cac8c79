/*
 * Provides a base fixture for tests that touch the FileReader singleton. The constructor builds a
 * unique temp tree, moves the process into its work folder and swaps in empty index collections.
 * The helpers write files and the index under that tree. Dispose returns to the previous folder
 * and deletes the tree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Velnolix;
using Velnolix.datastructure;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Velnolix.Tests
{
    /// <summary>
    /// Gives each test a fresh lower-case folder whose child "work" is the working folder, so
    /// FileReader's ../index.xml and sister files land in it, and an empty document index.
    /// </summary>
    public abstract class ModelTest : IDisposable
    {
        protected readonly string Root;
        protected readonly FileReader Fr = FileReader.GetInstance();
        private readonly string myOldDirectory;

        protected ModelTest()
        {
            // A GUID without hyphens keeps each test's tree unique.
            Root = Path.Combine(Path.GetTempPath(), "velnolix" + Guid.NewGuid().ToString("N")).ToLower();
            Directory.CreateDirectory(Path.Combine(Root, "work"));
            myOldDirectory = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(Path.Combine(Root, "work"));
            // The reader instance is shared across tests, so its index, keyword list and monitor
            // list are replaced here rather than carried over from an earlier test.
            Fr.DocumentIndex = new Documents();
            Fr.KeywordInstances = new TagInstanceList();
            Fr.Monitor = new List<Document>();
        }

        protected string MakeFile(string relativePath, string text = "x")
        {
            string path = Path.Combine(Root, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            System.IO.File.WriteAllText(path, text);
            return path;
        }

        protected string MakeDir(string relativePath)
        {
            return Directory.CreateDirectory(Path.Combine(Root, relativePath)).FullName;
        }

        protected Document Tagged(string relativePath, string keywords)
        {
            Document doc = Fr.DocumentIndex.GetOrCreateDocument(MakeFile(relativePath));
            doc.Keywords = keywords;
            return doc;
        }

        protected void WriteIndex(string xml)
        {
            System.IO.File.WriteAllText(Path.Combine(Root, "index.xml"), xml);
        }

        public virtual void Dispose()
        {
            // The old folder is restored before deleting, so the tree is not the process's working
            // folder; delete failures are swallowed so cleanup cannot fail a test.
            Directory.SetCurrentDirectory(myOldDirectory);
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }
}
