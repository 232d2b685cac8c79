/*
 * Keeps a list of tag instances that raises an added event and a removed event when its own add,
 * insert and remove methods change it. Each such method changes the underlying list first and then
 * calls the handlers once per affected instance, so a handler sees the list already updated. The
 * handlers sit in two private delegate fields reached through the event accessors at the end.
 * TagTypes derives the distinct tag types of the contained instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velnolix.datastructure
{
    public class TagInstanceList : List<TagInstance>  
    {
        private TagInstanceDelegate tagInstanceAdded;
        private TagInstanceDelegate tagInstanceRemoved;

        /// <summary>
        /// The TagTypes of the instances in this list.
        /// </summary>
        public TagTypeList TagTypes
        {
            // Walks the list in order and keeps the first occurrence of each RelatedType, so
            // instances of types A, B, A give [A, B].
            get 
            {
                TagTypeList result = new TagTypeList();
                foreach (TagInstance instance in this)
                {
                    if (!result.Contains(instance.RelatedType))
                        result.Add(instance.RelatedType);
                }
                return result;
            }
        }

        #region Member methods

        /// <summary>
        /// These methods hide rather than override the List&lt;TagInstance&gt; members, so the
        /// events fire only when they are called through a TagInstanceList reference.
        /// </summary>
        public void Add(TagInstance item)
        {
            base.Add(item);
            if (tagInstanceAdded != null) tagInstanceAdded(item);
        }

        public void AddRange(IEnumerable<TagInstance> collection)
        {
            base.AddRange(collection);
            if (tagInstanceAdded != null)
            {
                foreach (TagInstance instance in collection)
                {
                    tagInstanceAdded(instance);
                }
            }
        }

        public void Insert(int index, TagInstance item)
        {
            base.Insert(index, item);
            if (tagInstanceAdded != null) tagInstanceAdded(item);
        }

        public void InsertRange(int index, IEnumerable<TagInstance> collection)
        {
            base.InsertRange(index, collection);
            if (tagInstanceAdded != null)
            {
                foreach (TagInstance instance in collection)
                {
                    tagInstanceAdded(instance);
                }
            }
        }

        /// <summary>
        /// The removed handler is called even when base.Remove finds nothing and returns false.
        /// </summary>
        public bool Remove(TagInstance item)
        {           
            bool result = base.Remove(item);
            if (this.tagInstanceRemoved != null)
            {
                tagInstanceRemoved(item);
            }
            return result;
        }

        public int RemoveAll(Predicate<TagInstance> match)
        {
            // Matches are gathered before removal, because afterwards they can no longer be found
            // to report them.
            List<TagInstance> removed = this.FindAll(match);
            int result = base.RemoveAll(match);
            if (this.tagInstanceRemoved != null)
            {
                foreach (TagInstance instance in removed)
                {
                    tagInstanceRemoved(instance);
                }
            }

            return result;
        }

        public void RemoveAt(int index)
        {
            // Read before removal, since afterwards the index holds the next element or is out of
            // range.
            TagInstance instance = this[index];
            base.RemoveAt(index);
            if (this.tagInstanceRemoved != null) this.tagInstanceRemoved(instance);
        }

        public void RemoveRange(int index, int count)
        {
            List<TagInstance> removed = new List<TagInstance>();
            // Copies items index through index+count-1; index 2 and count 3 give items 2, 3 and 4.
            // A bad range throws here, before the list changes.
            for (int i = index; i < index + count; i++)
            {
                removed.Add(this[i]);
            }

            base.RemoveRange(index, count);

            if (tagInstanceRemoved != null)
            {
                foreach (TagInstance instance in removed)
                {
                    tagInstanceRemoved(instance);
                }
            }
        }
        #endregion

        public event TagInstanceDelegate OnTagInstanceAdded
        {
            add { tagInstanceAdded += value; }
            remove { tagInstanceAdded -= value; }
        }

        public event TagInstanceDelegate OnTagInstanceRemoved
        {
            add { tagInstanceRemoved += value; }
            remove { tagInstanceRemoved -= value; }
        }
    }
    
}
