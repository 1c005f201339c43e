#pragma warning disable 1591

using System.Diagnostics.CodeAnalysis;

namespace RecoStar.Parameter.Imaging {
    /// <summary>
    ///Collection containing for lookups (e.g. Red, blue, etc.).
    /// </summary>
    public class PFilterColorCollection : PCollection {
        
        /// <summary>
        /// Returns an empty collection of this exact type for cloning.
        /// </summary>
        internal override PObject CloneWrapper() {
            return new PFilterColorCollection();
        }
        
        /// <devdoc>
        /// Member constructor.
        /// </devdoc>
        internal unsafe PFilterColorCollection() : 
                base() {
            // Starts unbound, with a zero pointer.
            this.m_Pointer = null;
        }
        
        /// <summary>
        /// Creates an operator instance from string serialization.
        /// </summary>
        /// <param name="serial">Operator instance serialization</param>
        /// <returns>The deserialized operator instance</returns>
        new public static PFilterColorCollection FromString(string serial) {
            // Null comes back if the serialization is of a different class.
            return PFolder.FromString(serial) as PFilterColorCollection;
        }
        
        /// <summary>
        /// Both indexers share the name FilterColor; lookup by name gives null when the member is
        /// missing or is not a FilterColor.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("FilterColor")]
        public FilterColor this[string itemName] {
            get {
                return base.get_Item(itemName) as FilterColor;
            }
        }
        
        /// <summary>
        /// Lookup by position uses a soft cast as well, so a member of another type reads as null
        /// rather than throwing.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("FilterColor")]
        public FilterColor this[int index] {
            get {
                return base.get_Item(index) as FilterColor;
            }
        }
    }
}
