using System;
using Velnolix.datastructure;

namespace Velnolix
{
    /// <summary>
    /// Ui representation of model.
    /// </summary>
    public class NodeView
    {
        private INode myNode;
        private ViewKind myViewKind;

        /// <summary>
        /// Two possible views on model.
        /// </summary>
        public enum ViewKind { Tag, TagAndCount }

        public NodeView(INode pNode, ViewKind pViewKind)
        {
            myNode = pNode;
            myViewKind = pViewKind;
        }

        /// <summary>
        /// Name in model.
        /// </summary>
        public string Name
        {
            get { return myNode.Name; }
        }

        /// <summary>
        /// Node in model.
        /// </summary>
        public INode Node
        {
            get { return myNode; }
        }

        /// <summary>
        /// Returns string representation of this view object. Is used in the UI.
        /// </summary>
        /// <returns>The text to display for the node.</returns>
        public override string ToString()
        {
            string result;
            switch (myViewKind)
            {
                case ViewKind.Tag:
                    result = myNode.Name;
                    break;
                case ViewKind.TagAndCount:
                    // TagAndCount expects either a TagClass or a TagType. Any other node leaves
                    // tagType null and throws on tagType.Name.
                    TagClass tagClass = myNode as TagClass;
                    TagType tagType = myNode as TagType;
                    // A class shows how many types it contains, for example "Colors (3)". A type
                    // shows its UsageCount.
                    if (tagClass != null)
                        result = string.Format("{0} ({1})", tagClass.Name, tagClass.TagTypes.Count);
                    else result = string.Format("{0} ({1})", tagType.Name, tagType.UsageCount);                        
                    break;
                default:
                    result = string.Empty;
                    break;
            }
            return result;
        }
    }
}
