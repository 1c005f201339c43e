/*
 * Wraps one binarization parameter node and adds a read-only DoubleResolution flag, which is
 * looked up by name and read as a boolean. Instances start with a null pointer and are produced
 * either by cloning or by parsing a serialized string.
 */
namespace RecoStar.Parameter.Imaging
{
    public class BinarizeEdgeAdaptiveOperator : PBinarizeOperator
    {
        internal override PObject CloneWrapper()
        {
            return new BinarizeEdgeAdaptiveOperator();
        }

        internal unsafe BinarizeEdgeAdaptiveOperator ()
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

        public static new BinarizeEdgeAdaptiveOperator FromString(string serial)
        {
            return (BinarizeEdgeAdaptiveOperator)PFolder.FromString(serial);
        }

        public bool DoubleResolution
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                var result = this.GetParameter("DoubleResolution");
                // A missing parameter reads as false. A value that is not a PBool makes the cast
                // below throw InvalidCastException.
                if (result == null)
                {
                    return false;
                }

                return ((RecoStar.Parameter.PBool)result).Value;
            }
        }
    }
}
