#pragma warning disable 1591

using System.Diagnostics.CodeAnalysis;

namespace RecoStar.Parameter.Imaging {
    /// <summary>
    /// An Lookup entity allows user to configure color subspaces for which lookup is performed.
    /// </summary>
    public class FilterColor : PFolder {
        /// <summary>
        /// Class offering predefined colors.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
        public enum EColor {
            /// <summary>
            /// Pure red color.
            /// </summary>
            Red = 0,
            /// <summary>
            /// Pure yellow color.
            /// </summary>
            Yellow = 60,
            /// <summary>
            /// Pure green color.
            /// </summary>
            Green = 120,
            /// <summary>
            /// Pure cyan color.
            /// </summary>
            Cyan = 180,
            /// <summary>
            /// Pure blue color.
            /// </summary>
            Blue = 240,
            /// <summary>
            /// Pure magenta color.
            /// </summary>
            Magenta = 300
        };
        
        /// <summary>
        /// Returns an empty instance of this exact type for cloning.
        /// </summary>
        internal override PObject CloneWrapper() {
            return new FilterColor();
        }
        
        /// <devdoc>
        /// Member constructor.
        /// </devdoc>
        internal unsafe FilterColor() : 
                base() {
            // Starts unbound, with a zero pointer.
            this.m_Pointer = null;
        }
        
        /// <summary>
        /// Creates an operator instance from string serialization.
        /// </summary>
        /// <param name="serial">Operator instance serialization</param>
        /// <returns>The deserialized operator instance</returns>
        new public static FilterColor FromString(string serial) {
            // Null comes back if the serialization is of a different class.
            return PFolder.FromString(serial) as FilterColor;
        }
    }
}
