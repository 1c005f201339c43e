/*
 * Image operator holding the full processing chain plus a layout step. It has child nodes for
 * image source, color and gray collections, color filter, binarize operator, binary collection,
 * layout operator and result operator, together with a geometry and a RegisterImage flag. Every
 * member is a read-only lookup by a fixed name on the underlying node. Child nodes are as-cast and
 * come back null when missing or mistyped, while RegisterImage defaults to false when absent. The
 * FindTextBlocks flag is reached through the LayoutOperator child returned here.
 */
namespace RecoStar.Parameter.Imaging
{
    public class LocalImageSequenceOperator : PImageOperator
    {
        internal override PObject CloneWrapper()
        {
            // Returns a new same-type wrapper with a null pointer; it carries no parameter values.
            return new LocalImageSequenceOperator();
        }

        internal unsafe LocalImageSequenceOperator ()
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

        public static new LocalImageSequenceOperator FromString(string serial)
        {
            // A null from PFolder.FromString stays null. A node of another type throws
            // InvalidCastException.
            return (LocalImageSequenceOperator)PFolder.FromString(serial);
        }

        [System.ComponentModel.Browsable(false)]
        public virtual RecoStar.Parameter.Imaging.PImageSourceOperator ImageSourceOperator
        {
            [System.ComponentModel.TypeConverter(typeof(PObjectToStringConverter))]
            get
            {
                // Each child getter reads the base indexer by a fixed key. A wrong key or type
                // gives null rather than an exception.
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
                // Any PBinarizeOperator subclass instance passes this as-cast. Downcast it to read
                // subclass flags, such as DoubleResolution on BinarizeEdgeAdaptiveOperator.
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

        /// <summary>
        /// Returns the LayoutOperator child, whose FindTextBlocks flag defaults to false. It is
        /// null when absent or of another type.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public virtual RecoStar.Parameter.Imaging.LayoutOperator LayoutOperator
        {
            [System.ComponentModel.TypeConverter(typeof(PObjectToStringConverter))]
            get
            {
                return base["LayoutOperator"] as RecoStar.Parameter.Imaging.LayoutOperator;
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

        public bool RegisterImage
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                var result = this.GetParameter("RegisterImage");
                // An absent RegisterImage reads as false. A stored value that is not a PBool
                // throws InvalidCastException.
                if (result == null)
                {
                    return false;
                }

                return ((RecoStar.Parameter.PBool)result).Value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public virtual RecoStar.Parameter.PGeometry Geometry
        {
            [System.ComponentModel.TypeConverter(typeof(PObjectToStringConverter))]
            get
            {
                // Geometry comes from RecoStar.Parameter, not from the Imaging namespace, and
                // follows the same null-on-mismatch rule.
                return base["Geometry"] as RecoStar.Parameter.PGeometry;
            }
        }
    }
}
