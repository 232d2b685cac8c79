using System.Collections.Generic;

namespace Velnolix.datastructure
{
    /// <summary>
    /// A node of the tag network: documents, tag types, tag classes and tag instances.
    /// </summary>
    public interface INode
    {
        string Name { get; }

        bool EqualName(INode node);

        List<INode> RelatedNodes { get; }
    }
}
