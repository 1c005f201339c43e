using System.Runtime.CompilerServices;

namespace RecoStar.Parameter.Recognition
{
    /// <summary>
    /// A collection of PFormRecoOperator.
    /// </summary>
    public class PFormRecoOperatorCollection : PCollection
    {
        /// <summary>
        /// *INTERNAL*
        /// Used internally to process external operations.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            // Returns a collection wrapper for clone operations.
            return new PFormRecoOperatorCollection();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        internal PFormRecoOperatorCollection()
        {
            // Do nothing
        }

        /// <summary>
        /// Build a PFormRecoOperatorCollection operator from a PFolder object.
        /// PFolder.sToString operation builds a string serialization of a PFolder.
        /// *This is a hidden constructor for internal use only.*
        /// </summary>
        ///<param name="serial"> The string serialization used to build the object. </param>
        ///<returns> A valid PFormRecoOperatorCollection if the collection is well built, a null PFormRecoOperatorCollection otherwise. </returns>
        public static new PFormRecoOperatorCollection FromString(string serial)
        {
            // The cast throws if the serialization is not this collection type.
            return (PFormRecoOperatorCollection)PFolder.FromString(serial);
        }

        /// <summary>
        /// Access items in the collection by name. 
        /// </summary>
        /// <param name="itemName"> the name of the parameter object</param>
        /// <returns> The FormRecoOperator with the given name, or null if no FormRecoOperator exists with that name </returns>
        [IndexerName("FormRecoOperator")]
        public new FormRecoOperator this[string itemName]
        {
            get
            {
                // The cast throws if the named entry is not a FormRecoOperator.
                return (FormRecoOperator)base[itemName];
            }
        }

        /// <summary>
        /// Access items in the collection by index. 
        /// </summary>
        /// <param name="index"> the index in the collection </param>
        /// <returns> The FormRecoOperator at the specified index </returns>
        [IndexerName("FormRecoOperator")]
        public new FormRecoOperator this[int index]
        {
            get
            {
                // The index range check is left to the base indexer.
                return (FormRecoOperator)base[index];
            }
        }

        /// <summary>
        /// Insert a new sub object into this object.
        /// </summary>
        /// <param name="name">Name to give to the operator.</param>
        /// <returns>A newly created FormRecoOperator.</returns>
        public FormRecoOperator InsertFormRecoOperator(string name)
        {
            // Inserts a FormRecoOperator under the given name.
            return (FormRecoOperator)InsertMember("FormRecoOperator", name);
        }
    }
}
