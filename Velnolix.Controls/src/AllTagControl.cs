/*
 * Builds a tree of tag groups from a TagTypeTree: the TagTree that was set, or else the cluster
 * tree of the FileReader's keyword types. Each tag is a child node labelled with its count, and
 * each tag can list beneath it the tags that share documents with it. ShowTree rebuilds the whole
 * view and runs in five cases: at construction, when TagTree, TreeKeys or RelatedTagVisibility is
 * set, and when a tag instance is added to the keyword instances. Picking a node passes its
 * TagType to the Target TagEntry, which is cleared first under Single selection, and then refills
 * the list of selected names from the Target.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Velnolix.datastructure;

namespace Velnolix.Controls
{
    /// <summary>
    /// Shows every tag in a tree of groups, kept current as tags are added. Picking a tag
    /// (double-click or Enter) adds it to the Target.
    /// </summary>
    public class AllTagControl : UserControl
    {
        private FileReader fr = FileReader.GetInstance();
        private TagTypeTree myTagTree;
        private List<INode> myTreeKeys;
        private TagEntry myTarget;
        /// <summary>
        /// With Multiple, each pick adds to the Target without clearing it first.
        /// </summary>
        private Cardinality mySelectionCardinality = Cardinality.Multiple;
        private Visibility myRelatedTagVisibility = Visibility.Hide;
        private bool myShowSelectedTags = false;
        internal TreeView tvTags = new TreeView();
        internal ListBox lstSelected = new ListBox();

        public AllTagControl()
        {
            tvTags.Dock = DockStyle.Fill;
            // A double-click on a group node also reaches PickTag, which ignores the node because
            // group nodes carry no Tag.
            tvTags.NodeMouseDoubleClick += delegate (object sender, TreeNodeMouseClickEventArgs e) { PickTag(e.Node); };
            tvTags.KeyUp += delegate (object sender, KeyEventArgs e)
            {
                // SelectedNode may be null when nothing is selected; PickTag returns early in that
                // case.
                if (e.KeyCode == Keys.Return)
                    PickTag(tvTags.SelectedNode);
            };
            lstSelected.Dock = DockStyle.Bottom;
            // The list stays hidden until ShowSelectedTags is set, but PickTag fills it either
            // way.
            lstSelected.Visible = false;
            Controls.Add(tvTags);
            Controls.Add(lstSelected);
            // New tags and the counts of the others change as tag instances are added.
            TagInstanceList instances = fr.KeywordInstances;
            // The handler is kept in a local so that Disposed can remove the same delegate
            // instance; if it stayed attached, the instance list would keep calling ShowTree on
            // this control after disposal.
            TagInstanceDelegate added = delegate { ShowTree(); };
            instances.OnTagInstanceAdded += added;
            Disposed += delegate { instances.OnTagInstanceAdded -= added; };
            ShowTree();
        }

        /// <summary>
        /// The grouping shown; null shows the keyword classes of all tags.
        /// </summary>
        public TagTypeTree TagTree
        {
            get { return myTagTree; }
            set
            {
                myTagTree = value;
                ShowTree();
            }
        }

        /// <summary>
        /// The groups of the tree that are shown; null shows them all.
        /// </summary>
        public List<INode> TreeKeys
        {
            get { return myTreeKeys; }
            set
            {
                myTreeKeys = value;
                ShowTree();
            }
        }

        /// <summary>
        /// Setting the Target does not rebuild anything, and picks are ignored while it is null.
        /// </summary>
        public TagEntry Target
        {
            get { return myTarget; }
            set { myTarget = value; }
        }

        /// <summary>
        /// The setting is read only when a pick happens, so a change applies from the next pick
        /// onward without a rebuild.
        /// </summary>
        public Cardinality SelectionCardinality
        {
            get { return mySelectionCardinality; }
            set { mySelectionCardinality = value; }
        }

        public Visibility RelatedTagVisibility
        {
            get { return myRelatedTagVisibility; }
            set
            {
                myRelatedTagVisibility = value;
                ShowTree();
            }
        }

        /// <summary>
        /// This only toggles visibility; the list keeps the names from the last pick.
        /// </summary>
        public bool ShowSelectedTags
        {
            get { return myShowSelectedTags; }
            set
            {
                myShowSelectedTags = value;
                lstSelected.Visible = value;
            }
        }

        private void ShowTree()
        {
            TagTypeTree tree = myTagTree ?? fr.KeywordTypes.GetClusterTree();
            tvTags.BeginUpdate();
            // BeginUpdate and EndUpdate around the clear-and-refill keep the tree from repainting
            // once per added node.
            tvTags.Nodes.Clear();
            foreach (INode key in tree.Keys)
            {
                // A null filter shows every key, while an empty list shows none. Keys are matched
                // with List.Contains, which uses the key's Equals.
                if (myTreeKeys != null && !myTreeKeys.Contains(key))
                    continue;
                // The group node gets no Tag, so it cannot be picked.
                TreeNode group = tvTags.Nodes.Add(new NodeView(key, NodeView.ViewKind.Tag).ToString());
                foreach (INode tag in tree[key])
                {
                    TreeNode node = AddTagNode(group.Nodes, tag);
                    if (myRelatedTagVisibility == Visibility.Show)
                    {
                        // Related tags sit one level deep under their tag. AddTagNode gives them a
                        // NodeView Tag, so they can be picked too.
                        foreach (INode related in GetRelatedTags(tag as TagType))
                            AddTagNode(node.Nodes, related);
                    }
                }
            }
            tvTags.EndUpdate();
        }

        private static TreeNode AddTagNode(TreeNodeCollection nodes, INode tag)
        {
            NodeView view = new NodeView(tag, NodeView.ViewKind.TagAndCount);
            TreeNode node = nodes.Add(view.ToString());
            // PickTag reads the INode back from this NodeView.
            node.Tag = view;
            return node;
        }

        /// <summary>
        /// The other tags found on the documents of the given tag.
        /// </summary>
        private static List<INode> GetRelatedTags(TagType tag)
        {
            // Each related type is added once, in the order it is first met, and the tag itself is
            // left out by the name-based Equals. For example, tag a on doc1 with a, b and on doc2
            // with b, c gives [b, c].
            List<INode> result = new List<INode>();
            foreach (TagInstance ti in tag.Instances)
            {
                foreach (TagInstance sibbling in ti.Sibblings)
                {
                    if (!sibbling.RelatedType.Equals(tag) && !result.Contains(sibbling.RelatedType))
                        result.Add(sibbling.RelatedType);
                }
            }
            return result;
        }

        private void PickTag(TreeNode node)
        {
            NodeView view = node == null ? null : node.Tag as NodeView;
            // The pick is ignored for an empty selection, an untagged group node, a missing
            // Target, or a node that is not a TagType.
            if (view == null || myTarget == null || !(view.Node is TagType))
                return;
            if (mySelectionCardinality == Cardinality.Single)
                myTarget.Clear();
            myTarget.AddTag(view.Node as TagType);
            // The list is refilled from the Target's own Tags rather than by appending the picked
            // name, so it shows whatever the Target holds.
            lstSelected.Items.Clear();
            foreach (TagType tag in myTarget.Tags)
                lstSelected.Items.Add(tag.Name);
        }
    }
}
