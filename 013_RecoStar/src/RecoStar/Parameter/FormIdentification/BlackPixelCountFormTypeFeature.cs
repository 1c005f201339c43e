/*
 * Exposes a float-valued form-identification feature whose settings are stored as named members of
 * the underlying parameter folder. Each property looks its member up by name on every read and
 * casts it to the expected type. The class holds no state of its own.
 */
using System.ComponentModel;
using RecoStar.Parameter.Imaging;
using System.Diagnostics.CodeAnalysis;

namespace RecoStar.Parameter.FormIdentification
{
    /// <summary>
    /// FormTypeFeature used for form identification (black pixel ratio).
    /// </summary>
    public class BlackPixelCountFormTypeFeature : PFormTypeFeatureFloat
    {
        /// <summary>
        /// *INTERNAL*
        /// Used internally to process external operations.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            // Returns a new, empty instance of this exact type rather than of the base class, so
            // the copy keeps these typed properties.
            return new BlackPixelCountFormTypeFeature();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        internal BlackPixelCountFormTypeFeature()
        {
            // Do nothing
        }

        [Browsable(false), TypeConverter(typeof(PObjectToStringConverter))]
        public virtual LocalImageSequenceOperator ImageProcessing
        {
            get
            {
                return (LocalImageSequenceOperator)base["ImageProcessing"];
            }
        }

        public virtual PZone Zone
        {
            get
            {
                // A null lookup passes through the cast as null, while a member of another type
                // throws InvalidCastException.
                return (PZone)this["Zone"];
            }
        }

        public virtual string ClassifierFileName
        {
            get
            {
                PParameter param = GetParameter("ClassifierFileName");
                // A missing parameter yields an empty string instead of null, so callers need no
                // null check.
                if (param == null)
                    return string.Empty;
                else
                    return (param.StringValue);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
        public enum EMode
        {
            Manual = -1,
            Lin = 0,
            log = 1,
        }
    }
}
