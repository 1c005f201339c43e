/*
 * Registration operator that resolves a reference position by walking up its parent chain and
 * adding its own measured offsets. The offsets are stored in hundredths of a millimetre and
 * converted to millimetres. It also exposes the full name and character sets in the same way as
 * PRecoOperator.
 */
using System.Drawing;
using System.Text;
using RecoStar.Parameter.Imaging;

namespace RecoStar.Parameter.Recognition
{
    public partial class PRegistrationOperator : POperator
    {

        #region Internal Methods

        internal override PObject CloneWrapper()
        {
            return new PRegistrationOperator();
        }

        internal unsafe PRegistrationOperator ()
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

        public static new PRegistrationOperator FromString(string serial)
        {
            return (PRegistrationOperator)PFolder.FromString(serial);
        }

        /// <summary>
        /// Precedence is ResultGeometry first, then ResultPosition, else the parent's position
        /// unchanged; a Zone replaces the offset sent to the parent. Example with parent (10, 20),
        /// PositionX 250, PositionY 500, HorizontalX 1000, VerticalY 300 and offset 2: x = 10 + 2.5
        /// + 10 = 22.5, and y = 20 + 5 + 3 = 28.
        /// </summary>
        internal override PointF GetReferencePosition(PImageWorkItem setupImage, int offset)
        {
            if ((null == this.Parent))
            {
                throw new System.ArgumentNullException("RegistrationOperator has no parent");
            }


            var zoneOffset = offset;

            // When a Zone exists, its Offset, cast to int, is what the parent receives. The local
            // switch below still uses the caller's offset.
            var zone = this["Zone"] as PZone;

            if (null != zone)
            {
                zoneOffset = (int)zone.Offset;
            }

            // This is a direct cast, not an as-cast: an entry of another type throws
            // InvalidCastException, while null falls through to ResultPosition.
            var resultGeometry = (PGeometryMillimeter)this["ResultGeometry"];
            if (resultGeometry != null)
            {
                var parentPos = Parent.GetReferencePosition(setupImage, zoneOffset);

                var x = parentPos.X + GetMillimeter(resultGeometry.PositionX);
                var y = parentPos.Y + GetMillimeter(resultGeometry.PositionY);

                // Offset 1 adds the horizontal vector, 2 adds both vectors and 3 adds the vertical
                // one. Offset 0 or any other value keeps the origin position.
                switch (offset)
                {
                    case 1:
                        x += GetMillimeter(resultGeometry.HorizontalX);
                        break;
                    case 2:
                        x += GetMillimeter(resultGeometry.HorizontalX);
                        y += GetMillimeter(resultGeometry.VerticalY);
                        break;
                    case 3:
                        y += GetMillimeter(resultGeometry.VerticalY);
                        break;
                }

                return new PointF(x, y);
            }

            var resultPosition = this["ResultPosition"] as PPositionMillimeter;
            if (resultPosition != null)
            {
                var parentPos = Parent.GetReferencePosition(setupImage, zoneOffset);

                var x = parentPos.X + GetMillimeter(resultPosition.X);
                var y = parentPos.Y + GetMillimeter(resultPosition.Y);

                return new PointF(x, y);
            }

            return Parent.GetReferencePosition(setupImage, zoneOffset);
        }

        /// <summary>
        /// Integer hundredths are divided by 100f, so 250 becomes 2.5 and -75 becomes -0.75.
        /// </summary>
        private static float GetMillimeter(int HundredthOfMillimeter)
        {
            return HundredthOfMillimeter / 100f;
        }

        #endregion

        #region Public Methods

        public virtual string FullName
        {
            get
            {
                var sb = new StringBuilder();
                PRecognitionOperator.AddFullName(this, sb);
                System.GC.KeepAlive(this);
                return sb.ToString();
            }
        }

        public unsafe CharacterSets GetCharacterSets()
        {
            var result = this.PRecoOperator_GetCharacterSets(m_Pointer);
            System.GC.KeepAlive(this);
            return result;
        }

        public string GetCharacterSet()
        {
            return GetCharacterSets().Default;
        }

        #endregion

        #region Nested Types


        /// <summary>Pass through options</summary>
        public enum EPassThroughID : int
        {
            /// <summary>Never recognize pass through</summary>
            PassThroughID_None,
        }

        #endregion
    }
}
