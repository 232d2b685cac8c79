/*
 * Builds a tree of documents. Each local document sits under one node per folder level of its full
 * path, while WebDocuments and documents without Info go at the root. ShowTree rebuilds the nodes
 * and the document-to-node map each time the list is set, and GetFolderNode creates missing
 * ancestor folders recursively, caching them by path for that one build. Marking gives a bold font
 * to mapped nodes whose Keywords contain every space-separated word of CurrentTags. It runs after
 * each rebuild and whenever CurrentTags or ShowMarks changes.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Velnolix.Controls
{
    /// <summary>
    /// Shows documents in a tree under the chain of their folders. With ShowMarks, the documents
    /// whose keywords hold all of CurrentTags are drawn in bold.
    /// </summary>
    public class TaggedFolderTree : UserControl
    {
        private List<Document> myTaggedFilesAndFolders = new List<Document>();
        /// <summary>
        /// ShowDocument and the marking use this map to reach a document's node without walking the
        /// tree; it is rebuilt along with the tree.
        /// </summary>
        private Dictionary<Document, TreeNode> myDocumentNodes = new Dictionary<Document, TreeNode>();
        private string myCurrentTags;
        private bool myShowMarks = false;
        private bool myShowToolbar = true;
        internal TreeView tvFolders = new TreeView();
        private ToolStrip myToolStrip = new ToolStrip();

        public TaggedFolderTree()
        {
            tvFolders.Dock = DockStyle.Fill;
            tvFolders.HideSelection = false;
            myToolStrip.Items.Add("Alles uitklappen", null, delegate { tvFolders.ExpandAll(); });
            myToolStrip.Items.Add("Alles inklappen", null, delegate { tvFolders.CollapseAll(); });
            Controls.Add(tvFolders);
            Controls.Add(myToolStrip);
        }

        public List<Document> TaggedFilesAndFolders
        {
            get { return myTaggedFilesAndFolders; }
            set
            {
                // Null is stored as an empty list, so the getter and ShowTree never see null.
                myTaggedFilesAndFolders = value ?? new List<Document>();
                ShowTree();
            }
        }

        private void ShowTree()
        {
            tvFolders.BeginUpdate();
            tvFolders.Nodes.Clear();
            myDocumentNodes.Clear();
            // The folder cache lives only for one build, since the nodes of the previous build are
            // cleared.
            Dictionary<string, TreeNode> folders = new Dictionary<string, TreeNode>();
            foreach (Document doc in myTaggedFilesAndFolders)
            {
                TreeNodeCollection parent = tvFolders.Nodes;
                // This is an exact type check, so only WebDocument itself, not a subclass of it,
                // goes to the root.
                if (doc.GetType() != typeof(WebDocument) && doc.Info != null)
                    parent = GetFolderNode(Path.GetDirectoryName(doc.Info.FullName), folders);
                TreeNode node = parent.Add(doc.Name);
                node.Tag = doc;
                // A document listed twice gets two nodes, but the map keeps only the last one.
                myDocumentNodes[doc] = node;
            }
            tvFolders.EndUpdate();
            ShowMarksOnNodes();
        }

        /// <summary>
        /// The children of the node for the given folder, made with its parents when needed.
        /// </summary>
        private TreeNodeCollection GetFolderNode(string folder, Dictionary<string, TreeNode> folders)
        {
            // Path.GetDirectoryName returns null for a root such as C:\, which ends the recursion
            // at the tree's top.
            if (folder == null)
                return tvFolders.Nodes;
            if (!folders.ContainsKey(folder))
            {
                string name = Path.GetFileName(folder);
                TreeNodeCollection parent = GetFolderNode(Path.GetDirectoryName(folder), folders);
                // For C:\Docs\A, the node A goes under Docs, which goes under a node labelled C:\,
                // because GetFileName of a root is empty and the full path is used as the label
                // instead.
                folders[folder] = parent.Add(name.Length == 0 ? folder : name);
            }
            return folders[folder].Nodes;
        }

        public void ShowDocument(Document doc)
        {
            TreeNode node;
            if (doc != null && myDocumentNodes.TryGetValue(doc, out node))
            {
                tvFolders.SelectedNode = node;
                node.EnsureVisible();
            }
        }

        public string CurrentTags
        {
            get { return myCurrentTags; }
            set
            {
                myCurrentTags = value;
                ShowMarksOnNodes();
            }
        }

        public bool ShowMarks
        {
            get { return myShowMarks; }
            set
            {
                myShowMarks = value;
                ShowMarksOnNodes();
            }
        }

        private void ShowMarksOnNodes()
        {
            // One bold font is shared by all marked nodes. A null NodeFont falls back to the
            // tree's font.
            Font bold = new Font(tvFolders.Font, FontStyle.Bold);
            foreach (KeyValuePair<Document, TreeNode> pair in myDocumentNodes)
                pair.Value.NodeFont = ShowMarks && HasAllTags(pair.Key) ? bold : null;
        }

        private bool HasAllTags(Document doc)
        {
            // Blank tags mark nothing, rather than everything.
            if (myCurrentTags == null || myCurrentTags.Trim().Length == 0)
                return false;
            // Matching is case-insensitive and by substring, so "art" matches "party". The empty
            // strings produced by double spaces always match.
            foreach (string tag in myCurrentTags.Split(' '))
            {
                if (!doc.Keywords.ToLower().Contains(tag.ToLower()))
                    return false;
            }
            return true;
        }

        public bool CheckFiles
        {
            // Checkboxes appear on folder nodes as well as document nodes.
            get { return tvFolders.CheckBoxes; }
            set { tvFolders.CheckBoxes = value; }
        }

        public bool ShowToolbar
        {
            get { return myShowToolbar; }
            set
            {
                myShowToolbar = value;
                myToolStrip.Visible = value;
            }
        }
    }
}
