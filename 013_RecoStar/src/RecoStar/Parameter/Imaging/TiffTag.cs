namespace RecoStar.Parameter.Imaging
{
    /// <summary>
    /// One Tiff tag written to the Tiff meta information of a saved image.
    /// </summary>
    public class TiffTag : PFolder
    {
        internal override PObject CloneWrapper()
        {
            return new TiffTag();
        }

        internal TiffTag()
        {
        }
    }
}
