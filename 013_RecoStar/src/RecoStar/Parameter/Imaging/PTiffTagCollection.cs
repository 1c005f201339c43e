#pragma warning disable 1591

using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace RecoStar.Parameter.Imaging {
    /// <summary>
    /// Each tag instance describes a Tiff tag. The tag will be written to the
    /// Tiff meta information section of the image during an image save operation.
    /// The tags are TagInfo derived instances.
    /// </summary>
    public class PTiffTagCollection : PCollection {
        /// <summary>
        /// Returns an empty collection of this exact type for cloning.
        /// </summary>
        internal override PObject CloneWrapper() {
            return new PTiffTagCollection();
        }
        
        /// <devdoc>
        /// Member constructor.
        /// </devdoc>
        internal unsafe PTiffTagCollection() : 
                base() {
            // Starts unbound, with a zero pointer.
            this.m_Pointer = null;
        }
        
        /// <summary>
        /// Creates an operator instance from string serialization.
        /// </summary>
        /// <param name="serial">Operator instance serialization</param>
        /// <returns>The deserialized operator instance</returns>
        new public static PTiffTagCollection FromString(string serial) {
            // Unlike most of these parsers, a direct cast is used here, so a serialization of
            // another type throws InvalidCastException instead of returning null.
            return (PTiffTagCollection)(PFolder.FromString(serial));
        }
        
        /// <summary>
        /// Both indexers share the name TiffTag, so languages that use named indexers see a single
        /// overloaded member.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("TiffTag")]
        public TiffTag this[string itemName] {
            get {
                // A direct cast is used, so a member that is not a TiffTag throws instead of
                // giving null.
                return ((TiffTag)(base.get_Item(itemName)));
            }
        }
        
        [System.Runtime.CompilerServices.IndexerNameAttribute("TiffTag")]
        public TiffTag this[int index] {
            get {
                // The same direct cast is applied for lookup by position.
                return ((TiffTag)(get_Item(index)));
            }
        }
        
        public TiffTag InsertTiffTag(string name) {
            // The type name "TiffTag" passed here decides what kind of member is created, and the
            // cast relies on it producing a TiffTag.
            return ((TiffTag)(base.InsertMember("TiffTag", name)));
        }
    }
}
