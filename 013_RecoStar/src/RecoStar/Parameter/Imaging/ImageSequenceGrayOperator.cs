/*
 * Image operator that chains an image source, a color image collection, a color filter, a gray
 * image collection and a result operator, each read as a child node by a fixed key. Unlike
 * ImageSequenceOperator, it exposes no binarize or binary stages. Every accessor is read-only and
 * returns null when the entry is absent or not of the expected type.
 */
namespace RecoStar.Parameter.Imaging
{
    public class ImageSequenceGrayOperator : PImageOperator
    {
        internal override PObject CloneWrapper()
        {
            return new ImageSequenceGrayOperator();
        }

        internal unsafe ImageSequenceGrayOperator ()
        {
            try
            {
                // The pointer starts null. If construction throws, Dispose(true) releases the
                // wrapper and the bare throw rethrows the original exception with its stack
                // intact.
                this.m_Pointer = null;
            }
            catch (System.Exception)
            {
                this.Dispose(true);
                throw;
            }
        }

        public static new ImageSequenceGrayOperator FromString(string serial)
        {
            // Serialized text describing another type makes this cast throw InvalidCastException.
            // A null result stays null.
            return (ImageSequenceGrayOperator)PFolder.FromString(serial);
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
                // This is a single PColorFilterOperator node, not a collection. It is null when
                // absent or of another type.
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
        public virtual RecoStar.Parameter.Imaging.PImageResultOperator SaveImageOperator
        {
            [System.ComponentModel.TypeConverter(typeof(PObjectToStringConverter))]
            get
            {
                return base["SaveImageOperator"] as PImageResultOperator;
            }
        }
    }
}
