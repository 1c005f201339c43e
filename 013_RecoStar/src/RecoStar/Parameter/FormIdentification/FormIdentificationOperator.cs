using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using RecoStar.Parameter.Imaging;

namespace RecoStar.Parameter.FormIdentification
{
    /// <summary>
    /// Parameters used to initialize the form identification engine.
    /// It must be populated with a form type template 
    /// used by the form identification to tune its recognition process.
    /// </summary>
    /// <remarks>
    /// The actual content of Form Type Identification objects is highly dependent
    /// on the current project.
    /// </remarks>
    public class FormIdentificationOperator : POperator
    {
        /// <summary>
        /// *INTERNAL*
        /// Used internally to process external operations.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            // Returns a FormIdentificationOperator wrapper for clone operations.
            return new FormIdentificationOperator();
        }

        /// <summary>
        /// Build a FormIdentification operator
        /// </summary>
        internal FormIdentificationOperator()
        {
            // Do nothing
        }

        /// <summary>
        /// Build an Form operator from a PFolder object.
        /// PFolder.sToString operation builds a string serialization of a PFolder.
        /// *This is a hidden constructor for internal use only.*
        /// </summary>
        ///<param name="serial"> The string serialization used to build the object. </param>
        ///<returns> A valid Form if the form is well built, a null Form otherwise. </returns>
        public static new FormIdentificationOperator FromString(string serial)
        {
            // The cast throws if the serialization is not a FormIdentificationOperator.
            return (FormIdentificationOperator)PFolder.FromString(serial);
        }

        /// <summary>
        /// The form type family.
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
        /// Calculate all FormTypeFeatures of the form.
        /// </summary>
        public bool CalcAllFeatures
        {
            get
            {
                // The cast assumes a PBool parameter; an unset flag reads as false.
                PBool param = (PBool)GetParameter("CalcAllFeatures");
                if (param == null)
                    return false;
                else
                    return param.Value;
            }
        }

        /// <summary>
        /// The supported orientations of the document.
        /// </summary>
        public virtual string Orientations
        {
            get
            {
                // Returned as the raw stored string; an empty string means unset.
                PParameter param = GetParameter("Orientations");
                if (param == null)
                    return string.Empty;
                else
                    return (param.StringValue);
            }
        }

        /// <summary>
        /// Object defining the geometric size of the form.
        /// </summary>
        public virtual PGeometry Geometry
        {
            get
            {
                // The cast throws if the Geometry member has another class.
                return (PGeometry)this["Geometry"];
            }
        }

        /// <summary>
        /// Whether to register the image before feature recognition.
        /// </summary>
        public bool RegisterImage
        {
            get
            {
                // The cast assumes a PBool parameter; an unset flag reads as false.
                PBool param = (PBool)GetParameter("RegisterImage");
                if (param == null)
                    return false;
                else
                    return param.Value;
            }
        }

        /// <summary>
        /// Definitions available for form type identification.
        /// </summary>
        [Browsable(false), TypeConverter(typeof(PObjectToStringConverter))]
        public virtual PFormTypeDefinitionCollection Definitions
        {
            get
            {
                // The cast throws if the member is not a PFormTypeDefinitionCollection.
                return (PFormTypeDefinitionCollection)base["Definitions"];
            }
        }

        /// <summary>
        /// The FormTypeFeatures of the defintion.
        /// </summary>
        [Browsable(false), TypeConverter(typeof(PObjectToStringConverter))]
        public virtual PFormTypeFeatureCollection Features
        {
            get
            {
                // The cast throws if the member is not a PFormTypeFeatureCollection.
                return (PFormTypeFeatureCollection)this["Features"];
            }
        }

        /// <summary>
        /// Settings for training 
        /// </summary>
        [Browsable(false), TypeConverter(typeof(PObjectToStringConverter))]
        public virtual POperator Generator
        {
            get
            {
                // Exposed as plain POperator, so callers must cast it to reach a more specific
                // type.
                return (POperator)this["Generator"];
            }
        }

        /// <summary>
        /// The sequence of image processing operations done before any other operation.
        /// </summary>
        [Browsable(false), TypeConverter(typeof(PObjectToStringConverter))]
        public virtual ImageSequence2Operator ImageProcessing
        {
            get
            {
                // The cast throws if the member is not an ImageSequence2Operator.
                return (ImageSequence2Operator)this["ImageProcessing"];
            }
        }
    }
}
