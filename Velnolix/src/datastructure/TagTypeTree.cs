using System.Collections.Generic;

namespace Velnolix.datastructure
{
    /// <summary>
    /// A grouping of tag types: each key (a group or class) with the nodes under it.
    /// </summary>
    public class TagTypeTree : Dictionary<INode, List<INode>>
    {
    }
}
