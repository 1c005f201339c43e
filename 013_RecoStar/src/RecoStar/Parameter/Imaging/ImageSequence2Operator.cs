/*
 * Image operator describing a full processing chain. It has child nodes for the image source,
 * color, color filter, gray, binarization, binary and result stages, plus a geometry, a
 * RegisterImage flag and two file-name strings. Every accessor reads by name from the underlying
 * node and none writes. Boolean and string parameters default to false and an empty string when
 * absent. Child nodes are returned with as-casts, so a missing or wrongly typed entry yields null.
 * DiagnosticsFileName and EDiagnosticsMode are marked obsolete, so any use produces a compiler
 * warning.
 */
namespace RecoStar.Parameter.Imaging
{
    public class ImageSequence2Operator : PImageOperator
    {
        internal override PObject CloneWrapper()
        {
            // Returns a fresh wrapper of this exact type with a null pointer; it copies no
            // parameter values itself.
            return new ImageSequence2Operator();
        }

        internal unsafe ImageSequence2Operator ()
        {
            try
            {
                this.m_Pointer = null;
            }
            catch (System.Exception)
            {
                this.Dispose(true);
                throw;
            }
        }

        public static new ImageSequence2Operator FromString(string serial)
        {
            // A null result from PFolder.FromString passes through as null. A node of another type
            // throws InvalidCastException.
            return (ImageSequence2Operator)PFolder.FromString(serial);
        }

        public bool RegisterImage
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                var result = this.GetParameter("RegisterImage");
                // An absent RegisterImage reads as false. A value that is not a PBool throws on
                // the cast below.
                if (result == null)
                {
                    return false;
                }

                return ((RecoStar.Parameter.PBool)result).Value;
            }
        }

        /// <summary>
        /// FileNameEditor lets a PropertyGrid edit this string through a file dialog. Obsolete
        /// gives every caller a compiler warning.
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ObsoleteAttribute("This property is obsolete.")]
        public virtual string DiagnosticsFileName
        {
            get
            {
                PParameter result = this.GetParameter("DiagnosticsFileName");
                if (result == null)
                {
                    // An absent parameter gives string.Empty rather than null.
                    return string.Empty;
                }

                // StringValue is read through the PParameter base type, so any parameter kind
                // stored under this name is accepted.
                return ((RecoStar.Parameter.PParameter)result).StringValue;
            }
        }

        [System.ComponentModel.Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public virtual string SetupImageFileName
        {
            get
            {
                PParameter result = this.GetParameter("SetupImageFileName");
                if (result == null)
                {
                    // Uses the same default as DiagnosticsFileName: an empty string when the
                    // parameter is missing.
                    return string.Empty;
                }

                return ((RecoStar.Parameter.PParameter)result).StringValue;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public virtual RecoStar.Parameter.Imaging.PImageSourceOperator ImageSourceOperator
        {
            [System.ComponentModel.TypeConverter(typeof(PObjectToStringConverter))]
            get
            {
                // The as-cast turns a missing or differently typed entry into null, so the caller
                // must null-check every child accessor.
                return base["ImageSourceOperator"] as PImageSourceOperator;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public virtual RecoStar.Parameter.Imaging.PColorImageOperatorCollection ColorImageSequence
        {
            [System.ComponentModel.TypeConverter(typeof(PObjectToStringConverter))]
            get
            {
                return base["ColorImageSequence"] as PColorImageOperatorCollection;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public virtual RecoStar.Parameter.Imaging.PColorFilterOperator ColorFilterOperator
        {
            [System.ComponentModel.TypeConverter(typeof(PObjectToStringConverter))]
            get
            {
                return base["ColorFilterOperator"] as PColorFilterOperator;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public virtual RecoStar.Parameter.Imaging.PGrayImageOperatorCollection GrayImageSequence
        {
            [System.ComponentModel.TypeConverter(typeof(PObjectToStringConverter))]
            get
            {
                return base["GrayImageSequence"] as PGrayImageOperatorCollection;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public virtual RecoStar.Parameter.Imaging.PBinarizeOperator BinarizeOperator
        {
            [System.ComponentModel.TypeConverter(typeof(PObjectToStringConverter))]
            get
            {
                // Any PBinarizeOperator subclass instance, such as BinarizeTextOperator, passes
                // this as-cast. Callers must downcast to reach subclass properties.
                return base["BinarizeOperator"] as PBinarizeOperator;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public virtual RecoStar.Parameter.Imaging.PBinaryImageOperatorCollection BinaryImageSequence
        {
            [System.ComponentModel.TypeConverter(typeof(PObjectToStringConverter))]
            get
            {
                return base["BinaryImageSequence"] as PBinaryImageOperatorCollection;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public virtual RecoStar.Parameter.Imaging.PImageResultOperator SaveImageOperator
        {
            [System.ComponentModel.TypeConverter(typeof(PObjectToStringConverter))]
            get
            {
                return base["SaveImageOperator"] as PImageResultOperator;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public virtual RecoStar.Parameter.PGeometry Geometry
        {
            [System.ComponentModel.TypeConverter(typeof(PObjectToStringConverter))]
            get
            {
                // Geometry comes from the RecoStar.Parameter namespace rather than Imaging. It
                // follows the same as-cast rule and may be null.
                return base["Geometry"] as RecoStar.Parameter.PGeometry;
            }
        }

        /// <summary>
        /// This enum is obsolete, with values Never = 0, OnError = 1, Always = 2 and Debug = 3. Any
        /// reference triggers a compiler warning.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
        [System.ObsoleteAttribute("This type is obsolete.")]
        public enum EDiagnosticsMode : int
        {
            Never,
            OnError,
            Always,
            Debug,
        }
    }
}
