/*
 * Registration operator subtype that adds a Zone accessor and a PassThrough string. It inherits
 * the reference-position logic, which reads the same "Zone" entry.
 */
namespace RecoStar.Parameter.Recognition
{
    public class PSearchOperator : PRegistrationOperator
    {

        #region Internal Methods

        internal override PObject CloneWrapper()
        {
            // Same-type clone with a null pointer, used in place of the PRegistrationOperator one.
            return new PSearchOperator();
        }

        internal unsafe PSearchOperator ()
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

        public static new PSearchOperator FromString(string serial)
        {
            return (PSearchOperator)PFolder.FromString(serial);
        }

        #endregion

        #region Public Methods

        new public virtual RecoStar.Parameter.PZone Zone
        {
            get
            {
                // Returns null when no Zone entry exists or when the entry is not a PZone.
                return base["Zone"] as RecoStar.Parameter.PZone;
            }
        }

        public virtual string PassThrough
        {
            get
            {
                PParameter result = this.GetParameter("PassThrough");
                if (result == null)
                {
                    // A missing PassThrough parameter yields string.Empty instead of null.
                    return System.String.Empty;
                }

                return ((RecoStar.Parameter.PParameter)result).StringValue;
            }
        }

        #endregion
    }
}
