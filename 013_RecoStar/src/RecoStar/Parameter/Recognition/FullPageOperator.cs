using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace RecoStar.Parameter.Recognition
{
    /// <summary>
    /// Parameters used for fullpage recognition.
    /// </summary>
    public class FullPageOperator : POperator
    {
        /// <summary>
        /// *INTERNAL*
        /// Used internally to process external operations.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            // Returns a blank wrapper of the same type so a cloned native object gets a
            // FullPageOperator wrapper rather than a plain POperator one.
            return new FullPageOperator();
        }

        /// <summary>
        /// Build a FullPage operator
        /// </summary>
        internal FullPageOperator()
        {
            // Do nothing
        }

        /// <summary>
        /// Build an Page operator from a PFolder object.
        /// PFolder.sToString operation builds a string serialization of a PFolder.
        /// *This is a hidden constructor for internal use only.*
        /// </summary>
        ///<param name="serial"> The string serialization used to build the object. </param>
        ///<returns> A valid FullPageOperator if the operator is well built, a null FullPageOperator otherwise. </returns>
        public static new FullPageOperator FromString(string serial)
        {
            // The cast throws InvalidCastException when the serialization describes another folder
            // class, so callers must pass a FullPageOperator serialization.
            return (FullPageOperator)PFolder.FromString(serial);
        }


        // DiagnosticsFileName should be deprecated for 5.0 SP0
        /// <summary>Base name of diagnostics file</summary>
        /// <remarks>
        /// The basename is specified without extension because the recognition core will add .reL and .reV.
        /// </remarks>
        [Editor(typeof(FileNameEditor), typeof(UITypeEditor)), Obsolete("This property is obsolete.")]
        public virtual string DiagnosticsFileName
        {
            // An absent parameter yields an empty string rather than null, so callers can test for
            // length without a null check.
            get
            {
                // The stored value is a base name only; the recognition core appends the .reL and
                // .reV extensions itself.
                PParameter param = GetParameter("DiagnosticsFileName");
                if (param == null)
                    return string.Empty;
                else
                    return (param.StringValue);
            }
        }

        /// <summary>
        /// Specifies the location of a setup image
        /// </summary>
        [Editor(typeof(FileNameEditor), typeof(UITypeEditor))]
        public virtual string SetupImageFileName
        {
            get
            {
                // Empty when the parameter is not set, so a missing setup image and an empty path
                // look the same to callers.
                PParameter param = GetParameter("SetupImageFileName");
                if (param == null)
                    return string.Empty;
                else
                    return (param.StringValue);
            }
        }

        /// <summary>
        /// The sequence of image processing operations done before any other operation.
        /// </summary>
        [Browsable(false), TypeConverter(typeof(PObjectToStringConverter))]
        public virtual Imaging.ImageSequence2Operator ImageProcessing
        {
            get
            {
                // The cast throws if the member exists under another class; a missing member is
                // returned as whatever Members gives for an unknown name.
                return (Imaging.ImageSequence2Operator)this["ImageProcessing"];
            }
        }

        /// <summary>
        /// Insert a new ImageProcessing sub-object into this object.
        /// </summary>
        public Imaging.ImageSequence2Operator InsertImageProcessing(string className)
        {
            // The old member is removed first so the insert under the same name does not collide
            // with an existing ImageProcessing entry.
            this.RemoveMember("ImageProcessing");
            // className lets the caller pick any class deriving from ImageSequence2Operator; a
            // class that does not derive from it makes this cast throw.
            return (Imaging.ImageSequence2Operator)this.InsertMember(className, "ImageProcessing");
        }


        /// <summary>
        /// The parameters used in the Layout operation.
        /// </summary>
        [Browsable(false), TypeConverter(typeof(PObjectToStringConverter))]
        public virtual Imaging.LayoutOperator LayoutOperator
        {
            get
            {
                return (Imaging.LayoutOperator)this["LayoutOperator"];
            }
        }

        /// <summary>
        /// A collection of bar code field.
        /// </summary>
        [Browsable(false), TypeConverter(typeof(PObjectToStringConverter))]
        public virtual PBarCodeFieldCollection BarCodes
        {
            get
            {
                return (PBarCodeFieldCollection)this["BarCodes"];
            }
        }

        /// <summary>
        /// The text free area of the page. 
        /// It is used by image processing to locate skew angle.
        /// </summary>
        [Browsable(false), TypeConverter(typeof(PObjectToStringConverter))]
        public virtual FullPageField TextField
        {
            get
            {
                return (FullPageField)this["TextField"];
            }
        }

        /// <summary>
        /// Insert a new sub object into this object.
        /// </summary>
        /// <returns>A FullPageField object</returns>
        public FullPageField InsertFullPageField()
        {
            // Removing first keeps exactly one TextField member; any settings on the previous
            // field are discarded.
            this.RemoveMember("TextField");
            // The class name is fixed here, unlike InsertImageProcessing, so the result is always
            // a FullPageField.
            return (FullPageField)this.InsertMember("FullPageField", "TextField");
        }

        /// <summary>
        /// Access country property value. Used for DW compatibility.
        /// </summary>
        public virtual string Country
        {
            get
            {
                PParameter param = GetParameter("Country");
                if (param == null)
                    return string.Empty;
                else
                    return (param.StringValue);
            }
        }

        /// <summary>
        /// Indicates if text reading is done or not.
        /// </summary>
        public bool TextReading
        {
            get
            {
                // The cast assumes the parameter is stored as a PBool; another parameter type
                // under this name throws InvalidCastException.
                PBool param = (PBool)GetParameter("TextReading");
                if (param == null)
                    return false;
                else
                    return param.Value;
            }
        }

        /// <summary>
        /// Indicates if graphical objects are searched or not.
        /// </summary>
        public bool ResultGraphicalObjects
        {
            get
            {
                // Reports false both when the flag is unset and when it is explicitly false.
                PBool param = (PBool)GetParameter("ResultGraphicalObjects");
                if (param == null)
                    return false;
                else
                    return param.Value;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed"), Obsolete("This type is obsolete.")]
        public enum EDiagnosticsMode
        {
            /// <summary>
            /// Explicit values keep the numeric codes stable if members are reordered.
            /// </summary>
            Never = 0,
            OnError = 1,
            Always = 2,
            Debug = 3,
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
        public enum EResultImage
        {
            /// <summary>
            /// Values are implicit, so Off is 0 and RecoImage is 1; reordering changes the numbers.
            /// </summary>
            Off,
            RecoImage
        }
        private PImageWorkItem m_RecoImage;

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
        public enum EResultCoordinates
        {
            /// <summary>
            /// Implicit values: OriginalImage is 0 and ResultImage is 1.
            /// </summary>
            OriginalImage,
            ResultImage
        }

        /// <summary>
        /// Internal function allowing an ordered cleanup for external calls.
        /// </summary>
        internal override void CleanUp()
        {
            // The image is released before the base cleanup so it is gone before the rest of the
            // object is torn down, and nulling it makes a second CleanUp call a no-op here.
            this.m_RecoImage?.Dispose();
            this.m_RecoImage = null;
            base.CleanUp();
        }
    }
}
