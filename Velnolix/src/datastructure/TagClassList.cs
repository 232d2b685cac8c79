using System.Collections.Generic;

namespace Velnolix.datastructure
{
    /// <summary>
    /// List of keyword classes. Sort orders them by name through TagClass.CompareTo.
    /// </summary>
    public class TagClassList : List<TagClass>
    {
        /// <summary>
        /// Finds the class with the specified name, or null.
        /// </summary>
        public TagClass Find(string name)
        {
            return base.Find(c => c.Name == name);
        }
    }
}
