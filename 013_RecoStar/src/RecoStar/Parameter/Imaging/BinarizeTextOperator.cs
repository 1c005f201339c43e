/*
 * Binarization operator that adds no accessors but defines two enums for its settings.
 */
namespace RecoStar.Parameter.Imaging
{
    public class BinarizeTextOperator : PBinarizeOperator
    {
        internal override PObject CloneWrapper()
        {
            return new BinarizeTextOperator();
        }

        internal unsafe BinarizeTextOperator ()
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

        public static new BinarizeTextOperator FromString(string serial)
        {
            return (BinarizeTextOperator)PFolder.FromString(serial);
        }

        /// <summary>
        /// Members take the default values No = 0, Yes = 1 and Automatic = 2.
        /// </summary>
        public enum EDoubleResolution : int
        {
            No,
            Yes,
            Automatic,
        }

        /// <summary>
        /// Only Automatic is named, with the explicit value -1. Any other int can still be cast to
        /// EThreshold.
        /// </summary>
        public enum EThreshold : int
        {
            Automatic = -1,
        }
    }
}
