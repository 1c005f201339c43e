/*
 * Common base of binarize operators such as BinarizeSimpleOperator and BinarizeTextOperator. It
 * adds nothing beyond a same-type clone and a FromString that casts to this type.
 */
namespace RecoStar.Parameter.Imaging
{
    public class PBinarizeOperator : PImageOperator
    {
        internal override PObject CloneWrapper()
        {
            return new PBinarizeOperator();
        }

        internal unsafe PBinarizeOperator ()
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

        public static new PBinarizeOperator FromString(string serial)
        {
            return (PBinarizeOperator)PFolder.FromString(serial);
        }
    }
}
