#region


#endregion

namespace EvroLia.DocumentObjects.Generic {
    /// <summary>
    /// A list of alternatives for a DocumentObject type, managing uniqueness.
    /// </summary>
    public class AlternativeDocumentObjectList<T>:DocumentObjectList<T>
        where T : IDocumentObjectWithDataComparisonAndSource {
        public const int Limit = 10;

        /// <summary>
        /// Merges exactly two AlternativeDocumentObjectLists, trying to update existing equal elements' source information.
        /// </summary>
        public AlternativeDocumentObjectList<T> Merge(AlternativeDocumentObjectList<T> other, MergeStrategy strategy) {
            // create result object
            var mergedList = new AlternativeDocumentObjectList<T>();

            // implement desired merge behaviour into new list
            switch(strategy) {
                // Result is a copy of other alone; this list's elements are dropped.
                case MergeStrategy.EnforceOther:
                    mergedList.AddRange(other);
                    break;
                case MergeStrategy.ExtendAndUpdateSourceInfo:
                    ExtendAndUpdateSourceInfo(other, mergedList);
                    break;
                case MergeStrategy.ExtendAndKeepSourcesSeparately:
                    ExtendAndKeepSourcesSeparately(other, mergedList);
                    break;
                // The other's elements come first, then this list's; equal data from another
                // source stays a separate element.
                case MergeStrategy.TakeOnly:
                    other.ExtendAndKeepSourcesSeparately(this, mergedList);
                    break;
                // The other's elements come first and cover this list's elements of equal data.
                case MergeStrategy.twin_overlays_char:
                    mergedList.AddRange(other);
                    mergedList.AddRange(FindAll(a => !other.Exists(b => b.HasEqualDataAs(a))));
                    break;
                default:
                    // Unlisted strategies keep only this list's elements.
                    mergedList.AddRange(this);
                    break;
            }

            return mergedList;
        }

        /// <summary>
        /// Merges exactly two AlternativeDocumentObjectLists, trying to update existing equal elements' source information.
        /// </summary>
        private void ExtendAndUpdateSourceInfo(AlternativeDocumentObjectList<T> other,
                                               AlternativeDocumentObjectList<T> mergedList) {
            // copy this
            foreach(T a in this) {
                mergedList.Add(a);
            }

            // add other's elements
            foreach(T b in other) {
                bool foundInList = false;
                // The scan covers elements already appended from other, so duplicates within other
                // are merged too.
                for(int i = 0; i < mergedList.Count; i++) {
                    T ol = mergedList[i];
                    if(ol.HasEqualDataAs(b)) {
                        // The element already in the list gains the other source, so a match is
                        // mutated in place and is shared with this list rather than copied.
                        mergedList[i].AddSource(b.CodeSource);
                        foundInList = true;
                        break;
                    }
                }
                if(!foundInList) {
                    mergedList.Add(b);
                }
            }
        }

        /// <summary>
        /// Merges exactly two AlternativeDocumentObjectLists, trying to keep existing equal elements' source information separate
        /// </summary>
        private void ExtendAndKeepSourcesSeparately(AlternativeDocumentObjectList<T> other,
                                                    AlternativeDocumentObjectList<T> mergedList) {
            // copy this
            foreach(T a in this) {
                mergedList.Add(a);
            }

            // add other's elements
            foreach(T b in other) {
                bool foundInList = false;
                for(int i = 0; i < mergedList.Count; i++) {
                    T ol = mergedList[i];
                    if(ol.HasEqualDataAs(b)) {
                        // An equal element with a different source is kept as an extra entry; only
                        // identical data with an identical source is skipped.
                        if(mergedList[i].CodeSource == b.CodeSource) {
                            foundInList = true;
                            break;
                        }
                    }
                }
                if(!foundInList) {
                    mergedList.Add(b);
                }
            }
        }
    }
}
