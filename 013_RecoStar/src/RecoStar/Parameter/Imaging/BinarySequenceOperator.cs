/*
 * Image operator that groups three child nodes: a source operator, a collection of binary image
 * operators and a result operator. Each is reached through the base indexer by a fixed key. All
 * three are hidden from property grids and come back null when the entry is missing or of another
 * type.
 */
namespace RecoStar.Parameter.Imaging
{
    public class BinarySequenceOperator : PImageOperator
    {
        internal override PObject CloneWrapper()
        {
            return new BinarySequenceOperator();
        }

        internal unsafe BinarySequenceOperator ()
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

        public static new BinarySequenceOperator FromString(string serial)
        {
            return (BinarySequenceOperator)PFolder.FromString(serial);
        }

        /// <summary>
        /// Browsable(false) keeps these child nodes out of a PropertyGrid. The getter carries
        /// PObjectToStringConverter as its type converter.
        /// </summary>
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
        public virtual RecoStar.Parameter.Imaging.PBinaryImageOperatorCollection BinaryImageSequence
        {
            [System.ComponentModel.TypeConverter(typeof(PObjectToStringConverter))]
            get
            {
                // The key string must match the node name exactly. Lookup of an unknown key is
                // left to the base indexer.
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
    }
}
