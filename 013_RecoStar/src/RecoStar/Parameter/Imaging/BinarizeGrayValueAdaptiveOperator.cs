/*
 * Adds no parameters of its own to PBinarizeOperator. It only supplies a same-type clone and a
 * FromString that casts the parsed folder to this type.
 */
namespace RecoStar.Parameter.Imaging
{
    public class BinarizeGrayValueAdaptiveOperator : PBinarizeOperator
    {
        internal override PObject CloneWrapper()
        {
            return new BinarizeGrayValueAdaptiveOperator();
        }

        internal unsafe BinarizeGrayValueAdaptiveOperator ()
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

        public static new BinarizeGrayValueAdaptiveOperator FromString(string serial)
        {
            // Throws InvalidCastException when the serialized text describes a different type.
            return (BinarizeGrayValueAdaptiveOperator)PFolder.FromString(serial);
        }
    }
}
