/*
 * Image operator holding the full chain of child nodes: image source, color collection, color
 * filter, gray collection, binarize operator, binary collection and result operator. Each getter
 * fetches one child by a fixed key from the base indexer and as-casts it, giving null when the
 * entry is missing or of another type. The collections it returns provide the typed Insert
 * methods, such as PGrayImageOperatorCollection.InsertGrayCutOperator.
 */
namespace RecoStar.Parameter.Imaging
{
    public class ImageSequenceOperator : PImageOperator
    {
        internal override PObject CloneWrapper()
        {
            // Returns a same-type clone with a null pointer; parameter values are not copied here.
            return new ImageSequenceOperator();
        }

        internal unsafe ImageSequenceOperator ()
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

        public static new ImageSequenceOperator FromString(string serial)
        {
            // Casts whatever PFolder.FromString returns. Serial text for another type throws
            // InvalidCastException.
            return (ImageSequenceOperator)PFolder.FromString(serial);
        }

        [System.ComponentModel.Browsable(false)]
        public virtual RecoStar.Parameter.Imaging.PImageSourceOperator ImageSourceOperator
        {
            [System.ComponentModel.TypeConverter(typeof(PObjectToStringConverter))]
            get
            {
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
                // The property is typed as the PBinarizeOperator base, so any subclass instance
                // such as BinarizeSimpleOperator satisfies the as-cast. Downcast it to reach
                // RegionOfInterest or IgnorePeaks.
                return base["BinarizeOperator"] as PBinarizeOperator;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public virtual RecoStar.Parameter.Imaging.PBinaryImageOperatorCollection BinaryImageSequence
        {
            [System.ComponentModel.TypeConverter(typeof(PObjectToStringConverter))]
            get
            {
                // Returns the collection whose Insert methods add binary steps by type name, such
                // as BinaryCutOperator or BinaryScaleOperator.
                return base["BinaryImageSequence"] as PBinaryImageOperatorCollection;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public virtual RecoStar.Parameter.Imaging.PImageResultOperator SaveImageOperator
        {
            [System.ComponentModel.TypeConverter(typeof(PObjectToStringConverter))]
            get
            {
                // Returns null when no SaveImageOperator entry exists or when the entry is not a
                // PImageResultOperator.
                return base["SaveImageOperator"] as PImageResultOperator;
            }
        }
    }
}
