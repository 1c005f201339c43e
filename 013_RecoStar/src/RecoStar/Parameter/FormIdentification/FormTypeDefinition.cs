using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace RecoStar.Parameter.FormIdentification
{
    /// <summary>
    /// A form type definition
    /// </summary>
    /// <remarks>
    /// Provides information on how to recognize a given form.
    /// This includes the feature tests for the form identification and the conditions for a feature test to succeed.
    /// </remarks>
    public class FormTypeDefinition : PFolder
    {
        /// <summary>
        /// *INTERNAL* Used internally to process external operations.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            // Returns a FormTypeDefinition wrapper for clone operations.
            return new FormTypeDefinition();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        internal FormTypeDefinition()
        {
            // Do nothing
        }

        /// <summary>
        /// Build a FormTypeDefinition operator from a PFolder object.
        /// PFolder.sToString operation builds a string serialization of a PFolder.
        /// *This is a hidden constructor for internal use only.*
        /// </summary>
        ///<param name="serial"> The string serialization used to build the object. </param>
        ///<returns> A valid FormTypeDefinition if the definition is well built, a null FormTypeDefinition otherwise. </returns>
        public static new FormTypeDefinition FromString(string serial)
        {
            // The cast throws if the serialization is not a FormTypeDefinition.
            return (FormTypeDefinition)PFolder.FromString(serial);
        }

        public virtual string Condition
        {
            get
            {
                // Returns an empty string when no condition is set.
                PParameter param = GetParameter("Condition");
                if (param == null)
                    return string.Empty;
                else
                    return (param.StringValue);
            }
        }

        /// <summary>
        /// the name of the form type
        /// </summary>
        public virtual string FormType
        {
            get
            {
                // Returns an empty string when no form type is set.
                PParameter param = GetParameter("FormType");
                if (param == null)
                    return string.Empty;
                else
                    return (param.StringValue);
            }
        }

        /// <summary>
        /// Specifies a blank image of the form
        /// </summary>
        [Editor(typeof(FileNameEditor), typeof(UITypeEditor))]
        public virtual string ImageFileName
        {
            get
            {
                // Returns an empty string when no image file is set.
                PParameter param = GetParameter("ImageFileName");
                if (param == null)
                    return string.Empty;
                else
                    return (param.StringValue);
            }
        }


        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
        public enum EPriority
        {
            /// <summary>
            /// -1 selects automatic priority.
            /// </summary>
            Automatic = -1
        }
    }
}
