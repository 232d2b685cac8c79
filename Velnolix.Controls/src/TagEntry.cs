using System.Collections.Generic;

namespace Velnolix.Controls
{
    /// <summary>
    /// A control that tags can be added to, such as the target of an AllTagControl.
    /// </summary>
    public interface TagEntry
    {
        void AddTag(TagType item);

        void Clear();

        List<TagType> Tags { get; }
    }
}
