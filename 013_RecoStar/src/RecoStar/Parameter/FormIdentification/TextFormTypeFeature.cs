using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using RecoStar.Parameter.Recognition;

namespace RecoStar.Parameter.FormIdentification
{
    /// <summary>
    /// FormTypeFeature used for form identification
    /// </summary>
    /// <remarks>
    /// FormType features may be selected for form identification they
    /// are automatically calculated when and if needed.
    /// </remarks>
    public class TextFormTypeFeature : PFormTypeFeature
    {
        /// <summary>
        /// *INTERNAL* Used internally to process external operations.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            // Returns a TextFormTypeFeature wrapper for clone operations.
            return new TextFormTypeFeature();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        internal TextFormTypeFeature()
        {
            // Do nothing
        }

        /// <summary>
        /// Build a TextFormTypeFeature object from a PFolder object.
        /// PFolder.sToString operation builds a string serialization of a PFolder.
        /// *This is a hidden constructor for internal use only.*
        /// </summary>
        ///<param name="serial">The string serialization used to build the object. </param>
        ///<returns>A valid TextFormTypeFeature if the feature is well built, a null TextFormTypeFeature otherwise. </returns>
        public static new TextFormTypeFeature FromString(string serial)
        {
            // The cast throws if the serialization is not a TextFormTypeFeature.
            return (TextFormTypeFeature)PFolder.FromString(serial);
        }

        /// <summary>
        /// Specifies the location of a setup image
        /// </summary>
        public virtual string SetupImageFileName
        {
            get
            {
                // Returns an empty string when no setup image is set.
                PParameter param = GetParameter("SetupImageFileName");
                if (param == null)
                    return string.Empty;
                else
                    return (param.StringValue);
            }
        }

        /// <summary>
        /// Default registration of the feature.
        /// </summary>
        [Browsable(false), TypeConverter(typeof(PObjectToStringConverter))]
        public virtual PRegistrationOperator FieldRegistration
        {
            get
            {
                // The cast throws if the member is stored under another class.
                return (PRegistrationOperator)base["FieldRegistration"];
            }
        }

        /// <summary>
        /// Used to access subfolder PRecoOperatorCollection
        /// </summary>
        [Browsable(false), TypeConverter(typeof(PObjectToStringConverter))]
        public virtual PRecoOperatorCollection RecoOperators
        {
            get
            {
                // ListFields in the base class walks into this collection to list reco operator
                // paths.
                return (PRecoOperatorCollection)this["RecoOperators"];
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
        public enum ESetupImageSize
        {
            /// <summary>
            /// -1 marks a size that is not known.
            /// </summary>
            Unknown = -1
        }
    }
}
