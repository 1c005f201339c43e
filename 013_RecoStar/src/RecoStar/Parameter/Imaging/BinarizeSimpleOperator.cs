/*
 * Binarization operator node that exposes a region-of-interest zone and two boolean flags,
 * IgnorePeaks and FindGap, all read by parameter name from the underlying node. The flags default
 * to false when absent. The zone comes back null when it is absent or is not a PZone.
 */
namespace RecoStar.Parameter.Imaging
{
    public class BinarizeSimpleOperator : PBinarizeOperator
    {
        internal override PObject CloneWrapper()
        {
            return new BinarizeSimpleOperator();
        }

        internal unsafe BinarizeSimpleOperator ()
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

        public static new BinarizeSimpleOperator FromString(string serial)
        {
            return (BinarizeSimpleOperator)PFolder.FromString(serial);
        }

        public virtual RecoStar.Parameter.PZone RegionOfInterest
        {
            get
            {
                // The as-cast turns an entry of another type into null instead of throwing, so
                // callers must check for null.
                return base["RegionOfInterest"] as RecoStar.Parameter.PZone;
            }
        }

        public bool IgnorePeaks
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                var result = this.GetParameter("IgnorePeaks");
                if (result == null)
                {
                    return false;
                }

                return ((RecoStar.Parameter.PBool)result).Value;
            }
        }

        public bool FindGap
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                var result = this.GetParameter("FindGap");
                // Follows the same pattern as IgnorePeaks: an absent parameter means false, and a
                // non-PBool value throws on the cast.
                if (result == null)
                {
                    return false;
                }

                return ((RecoStar.Parameter.PBool)result).Value;
            }
        }
    }
}
