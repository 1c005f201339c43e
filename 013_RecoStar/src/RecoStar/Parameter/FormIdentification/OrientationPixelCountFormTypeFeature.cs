/*
 * Exposes a float-valued form-identification feature with the same three settings as
 * BlackPixelCountFormTypeFeature: a zone, an image-processing sequence and a classifier file name.
 * Each setting is read by name from the underlying parameter folder on every access.
 */
using System.ComponentModel;
using RecoStar.Parameter.Imaging;

namespace RecoStar.Parameter.FormIdentification
{
    /// <summary>
    /// FormTypeFeature used for form identification (black pixel ratio).
    /// </summary>
    public class OrientationPixelCountFormTypeFeature : PFormTypeFeatureFloat
    {
        /// <summary>
        /// *INTERNAL*
        /// Used internally to process external operations.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            // Returns a new, empty instance of this exact type, so a copy keeps these typed
            // properties.
            return new OrientationPixelCountFormTypeFeature();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        internal OrientationPixelCountFormTypeFeature()
        {
            // Do nothing
        }

        public virtual PZone Zone
        {
            get
            {
                return (PZone)base["Zone"];
            }
        }

        [Browsable(false), TypeConverter(typeof(PObjectToStringConverter))]
        public virtual LocalImageSequenceOperator ImageProcessing
        {
            get
            {
                return (LocalImageSequenceOperator)base["ImageProcessing"];
            }
        }

        public virtual string ClassifierFileName
        {
            get
            {
                PParameter param = GetParameter("ClassifierFileName");
                // An absent parameter gives an empty string rather than null.
                if (param == null)
                    return string.Empty;
                else
                    return (param.StringValue);
            }
        }

    }
}
