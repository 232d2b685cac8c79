using System.Collections.Generic;
using Velnolix.datastructure;

namespace Velnolix
{
    /// <summary>
    /// Represents the instance of a tag in a document.
    /// </summary>
    public class TagInstance : INode
    {
        /// <summary>
        /// The document that holds this instance. It is fixed at construction and never changes.
        /// </summary>
        private Document myDocument;

        /// <summary>
        /// The type of the instance.
        /// </summary>
        internal TagType myRelatedType;

        /// <summary>
        /// The name of the instance.
        /// </summary>
        private string myName;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="pName">The name of the instance.</param>
        /// <param name="pDocument">The container of the instance.</param>
        public TagInstance(string pName, Document pDocument)
        {
            // The name must be set before SetTagType runs, because SetTagType looks up the type by
            // Name.
            myName = pName;
            myDocument = pDocument;

            // This registers the instance with its type. Each constructed instance is added once
            // to that type's Instances list.
            SetTagType();
        }

        /// <summary>
        /// The container of an instance.
        /// </summary>
        public Document Document
        {
            get { return myDocument; }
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

        /// <summary>
        /// Returns all other nodes that are conected to this node.
        /// </summary>
        public List<INode> RelatedNodes
        {
            get
            {
                List<INode> result = new List<INode>();
                // Document is always listed first and RelatedType second. Either entry can be null
                // if the constructor received a null document.
                result.Add(Document);
                result.Add(RelatedType);
                return result;
            }
        }

        #endregion

        /// <summary>
        /// The type of the instance.
        /// </summary>
        public TagType RelatedType
        {
            get
            {
                return myRelatedType;
            }
        }

        /// <summary>
        /// The other instances of the same document.
        /// </summary>
        public TagInstanceList Sibblings
        {
            get
            {
                // This builds a fresh copy, so removing this instance does not change
                // Document.TagInstances. No listener is attached to the copy, so no event fires.
                TagInstanceList result = new TagInstanceList();
                result.AddRange(Document.TagInstances);
                result.Remove(this);
                return result;
            }
        }

        /// <summary>
        /// Name of the instance.
        /// </summary>
        public string Name
        {
            get { return myName; }
        }

        /// <summary>
        /// Returns a  string representation of the instance.
        /// </summary>
        /// <returns>The name of the instance.</returns>
        public override string ToString()
        {
            return myName;
        }

        /// <summary>
        /// Set the refenrence to the type.
        /// </summary>
        private void SetTagType()
        {
            // CreateOrGet makes instances with the same name share one TagType.
            TagType type = FileReader.GetInstance().KeywordTypes.CreateOrGet(this.Name);
            myRelatedType = type;
            type.Instances.Add(this);
        }
    }
}
