using System.Collections.Generic;
using Velnolix.datastructure;

namespace Velnolix
{
    /// <summary>
    /// A keyword, shared by all its instances in documents. Tag types with equal names are equal.
    /// </summary>
    public class TagType : INode
    {
        private string myName;
        private TagInstanceList myInstances = new TagInstanceList();
        private List<TagClass> myClasses = new List<TagClass>();
        private int myUsageCountOverride = 0;

        public TagType(string name)
        {
            myName = name;
        }

        public string Name
        {
            get { return myName; }
        }

        public TagInstanceList Instances
        {
            get { return myInstances; }
        }

        public List<TagClass> Classes
        {
            get { return myClasses; }
        }

        /// <summary>
        /// The number of instances, or the override when one is set (an alphabetical group shows
        /// the summed count of its tags).
        /// </summary>
        public int UsageCount
        {
            get { return myUsageCountOverride != 0 ? myUsageCountOverride : myInstances.Count; }
        }

        public int UsageCountOverride
        {
            get { return myUsageCountOverride; }
            set { myUsageCountOverride = value; }
        }

        public bool EqualName(INode node)
        {
            return FileReader.EqualName(this, node);
        }

        /// <summary>
        /// The documents that carry this tag, then its classes.
        /// </summary>
        public List<INode> RelatedNodes
        {
            get
            {
                List<INode> result = new List<INode>();
                foreach (TagInstance ti in myInstances)
                {
                    if (!result.Contains(ti.Document))
                        result.Add(ti.Document);
                }
                result.AddRange(myClasses);
                return result;
            }
        }

        public override bool Equals(object obj)
        {
            return obj is TagType && EqualName(obj as INode);
        }

        public override int GetHashCode()
        {
            return myName == null ? 0 : myName.ToLower().GetHashCode();
        }
    }
}
