using System;
using System.Collections.Generic;
using Velnolix.datastructure;

namespace Velnolix
{
    /// <summary>
    /// Represents a keyword class which groups child keywords.
    /// </summary>
    public class TagClass : IComparable, INode
    {
        /// <summary>
        /// This is zero until it is set, because the constructor only takes a name.
        /// </summary>
        private int myID;
        private string myName;

        public TagClass(string name)
        {
            myName = name;
        }

        public int ID
        {
            get { return myID; }
            set { myID = value; }
        }

        public string Name
        {
            get { return myName; }
            set { myName = value; }
        }

        #region INode Members

        /// <summary>
        /// Check if equal to another INode object.
        /// </summary>
        /// <param name="node">Other object.</param>
        /// <returns>True if the two obects are equal.</returns>
        public bool EqualName(INode node)
        {
            return FileReader.EqualName(this, node);
        }

        #endregion

        /// <summary>
        /// Returns all other nodes that are conected to this node.
        /// </summary>
        public List<INode> RelatedNodes
        {
            get
            {
                List<INode> result = new List<INode>();
                // The result is a new list, so changing it leaves TagTypes untouched.
                foreach (TagType type in TagTypes)
                {
                    result.Add(type);
                }
                return result;
            }
        }

        List<TagType> myTagTypes = new List<TagType>();
        public List<TagType> TagTypes
        {
            get { return myTagTypes; }
            set { myTagTypes = value; }
        }         

        #region IComparable Members

        /// <summary>
        /// An object that is not an INode is treated as null, so this instance sorts after it and
        /// the result is 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return Compare(this, obj as INode);
        }

        public static int Compare(INode x, INode y)
        {
            // Nulls sort before every non-null node.
            if (x == null && y == null) return 0;
            if (x == null) return -1;
            if (y == null) return 1;
  
            // This uses a culture-sensitive string comparison. A node with a null Name throws
            // here.
            return x.Name.CompareTo(y.Name);
        }

        #endregion
    }
}
