/*
 * TagTypeList holds tag nodes with lookup by exact name, and CreateOrGet, which adds a missing tag
 * and raises OnTagTypeAdded. It builds two grouping trees. One groups tags by lowercase first
 * letter and sums their usage counts per group. The other groups them by the TagClass list from
 * FileReader, plus buckets for all tags and for unclassified tags. DocumentMatcher, in the
 * datastructure namespace, is a predicate that matches File documents by path without regard to
 * case.
 */
using System;
using System.Collections.Generic;
using Velnolix.datastructure;

namespace Velnolix {
    /// <summary>
    /// The element type is INode, but the grouping methods loop with foreach over TagType, which
    /// casts each item, so every element must be a TagType there or an InvalidCastException is
    /// thrown.
    /// </summary>
    public class TagTypeList : List<INode> {
        public TagTypeList() { }

        /// <summary>
        /// Shared static tag instances, created once for the whole process.
        /// </summary>
        public static TagType EmptyTag = new TagType("[0..0]");
        public static TagType AnyTag = new TagType("[1..*]");

        /// <summary>
        /// Adds the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        public new void Add(INode item) {
            // The new keyword hides List.Add, so calls made through a List<INode> reference go to
            // the base method directly.
            base.Add(item);
        }

        /// <summary>
        /// Finds the specified tag name.
        /// </summary>
        /// <param name="name">The name.</param>
        public new INode Find(string name) {
            // Returns the first node whose Name equals the argument exactly, with case-sensitive
            // ordinal comparison, or null.
            return base.Find(new TagTypeMatcher(name).Match);
        }

        #region Methods

        /// <summary>
        /// Gets or sets the instance count.
        /// </summary>
        /// <value>The instance count.</value>
        public long InstanceCount {
            get {
                return myInstanceCount;
            }
            set {
                myInstanceCount = value;
            }
        }
        /// <summary>
        /// Only stored here; nothing in this class updates it.
        /// </summary>
        private long myInstanceCount = 0;

        /// <summary>
        /// Gets the alphabetical group.
        /// </summary>
        /// <param name="tagType">The tag type.</param>
        public TagType GetAlphabeticalGroup(TagType tagType) {
            // Null, a null name or an empty name gives null. Otherwise it returns a new TagType
            // named by the lowercase first character, so "Tax" gives "t".
            if (tagType == null) return null;
            if (tagType.Name == null) return null;
            if (tagType.Name.Length == 0) return null;

            return new TagType(tagType.Name.Substring(0, 1).ToLower());
        }

        /// <summary>
        /// Gets the alphabetical index.
        /// </summary>
        public List<string> GetAlphabeticalIndex() {
            // Collects distinct lowercase first letters in list order and skips empty names, so
            // "Tax", "tariff", "Bank" gives ["t", "b"].
            List<string> alphaIndex = new List<string>();
            string index;
            foreach (TagType t in this) {
                if (t.Name.Length > 0) {
                    index = t.Name.Substring(0, 1).ToLower();
                    if (!alphaIndex.Contains(index)) {
                        alphaIndex.Add(index);
                    }
                }
            }
            return alphaIndex;
        }

        /// <summary>
        /// Gets the alphabetical tree.
        /// </summary>
        public TagTypeTree GetAlphabeticalTree() {
            // One group key is made per letter, then each tag is filed under its group, then each
            // group's UsageCountOverride is raised by the UsageCount of its members. A group "t"
            // holding Tax with 3 and tariff with 2 gains 5.
            TagTypeTree tag2instance = new TagTypeTree();
            foreach (string tn in GetAlphabeticalIndex()) {
                TagType group = new TagType(tn);
                if (!tag2instance.ContainsKey(group)) {
                    tag2instance[group] = new List<INode>();
                }
            }
            foreach (TagType t in this) {
                TagType group = GetAlphabeticalGroup(t);
                if (group != null) {
                    tag2instance[group].Add(t);
                }
            }
            foreach (TagType t in tag2instance.Keys) {
                foreach (TagType c in tag2instance[t]) {
                    t.UsageCountOverride += c.UsageCount;
                }
            }
            return tag2instance;
        }

        /// <summary>
        /// Gets the cluster tree.
        /// </summary>
        public TagTypeTree GetClusterTree() {
            TagTypeTree tag2instance = new TagTypeTree();
            // These two buckets sit alongside one bucket per known TagClass; every tag goes into
            // the all bucket.
            TagType notClassified = new TagType("[Niet ingedeeld]");
            TagType all = new TagType("[Alle trefwoorden]");

            tag2instance.Add(all, new List<INode>());
            tag2instance.Add(notClassified, new List<INode>());
            foreach (TagClass tc in FileReader.GetInstance().KeywordClasses) {
                tag2instance.Add(tc, new List<INode>());
            }

            foreach (TagType t in this) {
                tag2instance[all].Add(t);
                // A tag with no classes goes to the unclassified bucket. Otherwise it goes to each
                // of its classes, so a tag with two classes appears in three buckets.
                if (t.Classes.Count == 0)
                    tag2instance[notClassified].Add(t);
                else {
                    foreach (TagClass c in t.Classes) {
                        tag2instance[c].Add(t);
                    }

                }
            }
            return tag2instance;
        }
        #endregion

        /// <summary>
        /// Creates or gets.
        /// </summary>
        /// <param name="tagName">Name of the tag.</param>
        public TagType CreateOrGet(string tagName) {
            // Find with a method group resolves to the base List.Find predicate overload. A match
            // returns the existing tag and discards the candidate; otherwise the candidate is
            // added and OnTagTypeAdded receives it.
            TagType tt = new TagType(tagName);
            TagType ttFound = Find(tt.EqualName) as TagType;
            if (ttFound == null) {
                Add(tt);
                ttFound = tt;
                if (OnTagTypeAdded != null)
                    OnTagTypeAdded(tt);
            }
            return ttFound;
        }
        #region TagTypeDelegate

        /// <summary>
        /// Occurs when [on tag type added].
        /// </summary>
        public event TagTypeDelegate OnTagTypeAdded;

        /// <summary>
        /// Occurs when [on tag type removed].
        /// </summary>
        public event TagTypeDelegate OnTagTypeRemoved;

        /// <summary>
        /// Holds the name so that its Match method can be passed where a Predicate&lt;INode&gt; is
        /// expected.
        /// </summary>
        private class TagTypeMatcher {
            private string _name;
            /// <summary>
            /// Initializes a new instance of the <see cref="TagTypeMatcher"/> class.
            /// </summary>
            /// <param name="name">The name.</param>
            public TagTypeMatcher(string name) {
                _name = name;
            }
            /// <summary>
            /// Matches the specified item.
            /// </summary>
            /// <param name="item">The item.</param>
            public bool Match(INode item) {
                return item.Name == _name;
            }
        }

        #endregion
    }
}

namespace Velnolix.datastructure {
    /// <summary>
    /// Used as a predicate to find a document by path.
    /// </summary>
    public class DocumentMatcher {
        private string myPath;

        public string Path {
            get {
                // Like Document.FileName, Path never returns null.
                if (myPath == null) myPath = string.Empty;
                return myPath;
            }
            set {
                myPath = value;
            }
        }

        public DocumentMatcher(string path) {
            myPath = path;
        }

        public bool Match(Document doc) {
            if (doc == null) return false;
            // An exact type test: only File instances can match, and subclasses and other Document
            // kinds return false.
            if (doc.GetType() != typeof(File)) return false;
            File fi = doc as File;
            // Both sides are lowercased, so "C:\A.pdf" matches "c:\a.PDF".
            return fi.FileName.ToLower().Equals(Path.ToLower());
        }
    }
}
