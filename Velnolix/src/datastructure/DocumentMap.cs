/*
 * DocumentMap maps each document to a list of related documents. Add(key) ignores keys that are
 * already present, and Add(key, value) creates the list on demand. The collection constructor
 * registers every document as a key with an empty list, and a null collection gives an empty map.
 */
using System.Collections.Generic;

namespace Velnolix.datastructure {
    public class DocumentMap : Dictionary<Document, List<Document>> {

        public new void Add(Document key) {
            if (!this.ContainsKey(key))
                base.Add(key, new List<Document>());
        }
        public void Add(Document key, Document value) {
            Add(key);
            this[key].Add(value);
        }
        public DocumentMap() : base() { }

        public DocumentMap(IEnumerable<Document> collection) {
            if (collection != null) {
                foreach (Document d in collection) {
                    Add(d);
                }
            }
        }
    }
}
