/*
 * Image operator with three child nodes: an image source, a collection of color image operators
 * and a result operator. Each is looked up by a fixed key through the base indexer. It has no
 * gray, binarize or binary stages, and any child that is missing or of another type reads as null.
 */
namespace RecoStar.Parameter.Imaging
{
    public class ImageSequenceColorOperator : PImageOperator
    {
        internal override PObject CloneWrapper()
        {
            // Returns a new wrapper of this type with a null pointer and no copied parameters.
            return new ImageSequenceColorOperator();
        }

        internal unsafe ImageSequenceColorOperator ()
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

        public static new ImageSequenceColorOperator FromString(string serial)
        {
            return (ImageSequenceColorOperator)PFolder.FromString(serial);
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
                // The key is "ColorImageSequence". The stored node must be a
                // PColorImageOperatorCollection, or the result is null.
                return base["ColorImageSequence"] as PColorImageOperatorCollection;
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
