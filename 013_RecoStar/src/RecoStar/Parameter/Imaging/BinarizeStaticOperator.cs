/*
 * Binarization operator with no parameters of its own; it adds only a same-type clone and a typed
 * FromString over PFolder.FromString.
 */
namespace RecoStar.Parameter.Imaging
{
    public class BinarizeStaticOperator : PBinarizeOperator
    {
        internal override PObject CloneWrapper()
        {
            return new BinarizeStaticOperator();
        }

        internal unsafe BinarizeStaticOperator ()
        {
            try
            {
                this.m_Pointer = null;
            }
            catch (System.Exception)
            {
                // If construction fails, the partly built wrapper is disposed before the exception
                // is rethrown unchanged.
                this.Dispose(true);
                throw;
            }
        }

        public static new BinarizeStaticOperator FromString(string serial)
        {
            return (BinarizeStaticOperator)PFolder.FromString(serial);
        }
    }
}
