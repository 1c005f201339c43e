/*
 * Typed wrapper over PCollection for operators that process color images. FromString rebuilds it
 * from a serialized string, the two indexers look members up by name or position and cast them to
 * PColorImageOperator, and each Insert method adds a member through InsertMember by passing a
 * type-name string and casting the result to the matching class.
 */
#pragma warning disable 1591


namespace RecoStar.Parameter.Imaging {
    /// <summary>
    /// Collection containing operator instances that process color images.
    /// </summary>
    public class PColorImageOperatorCollection : PCollection {
        
        /// <summary>
        /// Returns a new, empty wrapper of this exact type, so a clone keeps its collection type.
        /// </summary>
        internal override PObject CloneWrapper() {
            return new PColorImageOperatorCollection();
        }
        
        /// <devdoc>
        /// Member constructor.
        /// </devdoc>
        internal unsafe PColorImageOperatorCollection() : 
                base() {
            this.m_Pointer = null;
        }
        
        /// <summary>
        /// Creates an operator instance from string serialization.
        /// </summary>
        /// <param name="serial">Operator instance serialization</param>
        /// <returns>The deserialized operator instance</returns>
        new public static PColorImageOperatorCollection FromString(string serial) {
            // With "as", a serialization that parses to some other type gives null instead of an
            // exception.
            return PFolder.FromString(serial) as PColorImageOperatorCollection;
        }
        
        /// <summary>
        /// IndexerName sets the property name the indexer is exposed under in place of "Item"; both
        /// overloads must use the same name.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("PColorImageOperator")]
        public PColorImageOperator this[string itemName] {
            get {
                // Unlike FromString, this is a hard cast: a member of another type throws
                // InvalidCastException, while a null result stays null.
                return (PColorImageOperator)base.get_Item(itemName);
            }
        }
        
        [System.Runtime.CompilerServices.IndexerNameAttribute("PColorImageOperator")]
        public PColorImageOperator this[int index] {
            get {
                return ( PColorImageOperator) (base.get_Item(index));
            }
        }
        
        /// <summary>
        /// The string passed to InsertMember names the type to create and must agree with the cast,
        /// e.g. "ColorCutOperator" with ColorCutOperator; the same pairing holds for every Insert
        /// method below.
        /// </summary>
        public ColorCutOperator InsertColorCutOperator(string name) {
            return ( ColorCutOperator) (base.InsertMember("ColorCutOperator" , name));
        }
        
        public ColorRotateOperator InsertColorRotateOperator(string name) {
            return ( ColorRotateOperator) (base.InsertMember("ColorRotateOperator" , name));
        }
        
        public ColorDoubleResolutionOperator InsertColorDoubleResolutionOperator(string name) {
            return ( ColorDoubleResolutionOperator) (base.InsertMember("ColorDoubleResolutionOperator" , name));
        }
        
        public ColorFilterBackgroundColorsOperator InsertColorFilterBackgroundColorsOperator(string name) {
            return ( ColorFilterBackgroundColorsOperator) (base.InsertMember("ColorFilterBackgroundColorsOperator" , name));
        }
        
        public ColorJpegOperator InsertColorJpegOperator(string name) {
            return ( ColorJpegOperator) (base.InsertMember("ColorJpegOperator" , name));
        }
        
        public ColorScaleOperator InsertColorScaleOperator(string name) {
            return ( ColorScaleOperator) (base.InsertMember("ColorScaleOperator" , name));
        }
        
        public ColorHalveResolutionOperator InsertColorHalveResolutionOperator(string name) {
            return ( ColorHalveResolutionOperator) (base.InsertMember("ColorHalveResolutionOperator" , name));
        }
        
        public ColorLookupColorOperator InsertColorLookupColorOperator(string name) {
            return ( ColorLookupColorOperator) (base.InsertMember("ColorLookupColorOperator" , name));
        }
        
        public ColorSmoothOperator InsertColorSmoothOperator(string name) {
            return ( ColorSmoothOperator) (base.InsertMember("ColorSmoothOperator" , name));
        }
    }
}
