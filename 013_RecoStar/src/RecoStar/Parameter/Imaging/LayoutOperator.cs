/*
 * Operator node derived directly from POperator rather than from an image operator. It exposes one
 * boolean setting, FindTextBlocks, read by name from the underlying parameter node.
 */
namespace RecoStar.Parameter.Imaging
{
    public class LayoutOperator : POperator
    {
        internal override PObject CloneWrapper()
        {
            return new LayoutOperator();
        }

        internal unsafe LayoutOperator ()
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

        public static new LayoutOperator FromString(string serial)
        {
            return (LayoutOperator)PFolder.FromString(serial);
        }

        public bool FindTextBlocks
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                var result = this.GetParameter("FindTextBlocks");
                // A missing parameter reads as false. MarshalAs(U1) on the getter marshals the
                // result as a one-byte boolean across interop.
                if (result == null)
                {
                    return false;
                }

                return ((RecoStar.Parameter.PBool)result).Value;
            }
        }
    }
}
