using System.Runtime.CompilerServices;
using RecoStar.Parameter.Recognition;

namespace RecoStar.Parameter.FormIdentification
{
    /// <summary>
    /// A collection of PFormTypeFeatures.
    /// </summary>
    public class PFormTypeFeatureCollection : PCollection
    {
        /// <summary>
        /// *INTERNAL* Used internally to process external operations.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            // Returns a collection wrapper for clone operations.
            return new PFormTypeFeatureCollection();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        internal PFormTypeFeatureCollection()
        {
            // Do nothing
        }

        /// <summary>
        /// Build a PFormTypeFeatureCollection object from a PFolder object.
        /// PFolder.sToString operation builds a string serialization of a PFolder.
        /// *This is a hidden constructor for internal use only.*
        /// </summary>
        ///<param name="serial"> The string serialization used to build the object. </param>
        ///<returns> A valid PFormTypeFeatureCollection if the collection is well built, a null PFormTypeFeatureCollection otherwise. </returns>
        public static new PFormTypeFeatureCollection FromString(string serial)
        {
            // The cast throws if the serialization is not this collection type.
            return (PFormTypeFeatureCollection)PFolder.FromString(serial);
        }

        /// <summary>
        /// Access items in the collection by name. 
        /// </summary>
        /// <returns>The PFormTypeFeature with the given name, or null if no PFormTypeFeature exists with that name</returns>
        [IndexerName("PFormTypeFeature")]
        public new PFormTypeFeature this[string itemName]
        {
            get
            {
                // The cast throws if the named entry is not a PFormTypeFeature.
                return (PFormTypeFeature)base[itemName];
            }
        }

        /// <summary>
        /// Access items in the collection by index. 
        /// </summary>
        /// <returns>The PFormTypeFeature at the specified index</returns>
        [IndexerName("PFormTypeFeature")]
        public new PFormTypeFeature this[int index]
        {
            get
            {
                // The index range check is left to the base indexer.
                return (PFormTypeFeature)base[index];
            }
        }

        /// <summary>
        /// Inserts a PageWidth FormTypeFeature
        /// </summary>
        /// <returns>a newly allocated PageWidthFormTypeFeature.</returns>
        public PageWidthFormTypeFeature InsertPageWidthFormTypeFeature(string name)
        {
            // Each insert method passes a fixed class name matching its return type, so the cast
            // holds for the new member.
            return (PageWidthFormTypeFeature)InsertMember("PageWidthFormTypeFeature", name);
        }

        /// <summary>
        /// Inserts a PageHeight FormTypeFeature
        /// </summary>
        /// <returns>A newly allocated PageHeightFormTypeFeature.</returns>
        public PageHeightFormTypeFeature InsertPageHeightFormTypeFeature(string name)
        {
            return (PageHeightFormTypeFeature)InsertMember("PageHeightFormTypeFeature", name);
        }

        /// <summary>
        /// Inserts a GraphicLayout FormTypeFeature
        /// </summary>
        /// <returns>A newly allocated GraphicLayoutFormTypeFeature.</returns>
        public GraphicLayoutFormTypeFeature InsertGraphicLayoutFormTypeFeature(string name)
        {
            return (GraphicLayoutFormTypeFeature)InsertMember("GraphicLayoutFormTypeFeature", name);
        }

        /// <summary>
        /// Inserts a BlackPixelCount FormTypeFeature
        /// </summary>
        /// <returns>A newly allocated BlackPixelCountFormTypeFeature.</returns>
        public BlackPixelCountFormTypeFeature InsertBlackPixelCountFormTypeFeature(string name)
        {
            return (BlackPixelCountFormTypeFeature)InsertMember("BlackPixelCountFormTypeFeature", name);
        }

        /// <summary>
        /// Inserts a OrientationPixelCount FormTypeFeature
        /// </summary>
        /// <returns>A newly allocated OrientationPixelCountFormTypeFeature.</returns>
        public OrientationPixelCountFormTypeFeature InsertOrientationPixelCountFormTypeFeature(string name)
        {
            return (OrientationPixelCountFormTypeFeature)InsertMember("OrientationPixelCountFormTypeFeature", name);
        }

        /// <summary>
        /// Inserts a TiffTag FormTypeFeature
        /// </summary>
        /// <returns>A newly allocated TiffTagFormTypeFeature.</returns>
        public TiffTagFormTypeFeature InsertTiffTagFormTypeFeature(string name)
        {
            return (TiffTagFormTypeFeature)InsertMember("TiffTagFormTypeFeature", name);
        }

        public TextFormTypeFeature InsertTextFormTypeFeature(string name)
        {
            // Inserts a TextFormTypeFeature under the given name.
            return (TextFormTypeFeature)InsertMember("TextFormTypeFeature", name);
        }
    }
}
