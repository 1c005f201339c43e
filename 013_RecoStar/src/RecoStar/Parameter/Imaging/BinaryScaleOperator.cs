/*
 * Binary-image operator that adds only enums for its optimization mode, scale unit and scale
 * value, plus the usual same-type clone and FromString.
 */
namespace RecoStar.Parameter.Imaging
{
    public class BinaryScaleOperator : PBinaryImageOperator
    {
        internal override PObject CloneWrapper()
        {
            return new BinaryScaleOperator();
        }

        internal unsafe BinaryScaleOperator ()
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

        public static new BinaryScaleOperator FromString(string serial)
        {
            return (BinaryScaleOperator)PFolder.FromString(serial);
        }

        /// <summary>
        /// Implicit values are ArchiveImage = 0, OcrImage = 1 and Off = 2.
        /// </summary>
        public enum EOptimizationMode : int
        {
            ArchiveImage,
            OcrImage,
            Off,
        }

        /// <summary>
        /// Pixel = 0 and DotsPerInch = 1.
        /// </summary>
        public enum EScaleMode : int
        {
            Pixel,
            DotsPerInch,
        }

        /// <summary>
        /// The single member KeepAspectRatio has the value 0.
        /// </summary>
        public enum EScaleValue : int
        {
            KeepAspectRatio,
        }
    }
}
