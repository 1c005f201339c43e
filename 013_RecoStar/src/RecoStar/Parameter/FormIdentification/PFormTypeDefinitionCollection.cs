using System.Runtime.CompilerServices;

namespace RecoStar.Parameter.FormIdentification
{
    /// <summary>
    /// A collection of FormTypeDefinition.
    /// </summary>
    public class PFormTypeDefinitionCollection : PCollection
    {
        /// <summary>
        /// *INTERNAL* Used internally to process external operations.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            // Returns a collection wrapper for clone operations.
            return new PFormTypeDefinitionCollection();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        internal PFormTypeDefinitionCollection()
        {
            // Do nothing
        }

        /// <summary>
        /// Build a FormTypeDefinitionCollection operator from  PFolder object.
        /// PFolder.sToString operation builds a string serialization of a PFolder.
        /// *This is a hidden constructor for internal use only.*
        /// </summary>
        ///<param name="serial"> The string serialization used to build the object. </param>
        ///<returns> A valid PFormTypeDefinitionCollection if the collection is well built, a null PFormTypeDefinitionCollection otherwise. </returns>
        public static new PFormTypeDefinitionCollection FromString(string serial)
        {
            // The cast throws if the serialization is not this collection type.
            return (PFormTypeDefinitionCollection)PFolder.FromString(serial);
        }

        /// <summary>
        /// Access items in the collection by name. 
        /// </summary>
        /// <returns>The FormTypeDefinition with the given name, or null if no FormTypeDefinition exists with that name</returns>
        [IndexerName("FormTypeDefinition")]
        public new FormTypeDefinition this[string itemName]
        {
            get
            {
                // The cast throws if the named entry is not a FormTypeDefinition.
                return (FormTypeDefinition)base[itemName];
            }
        }

        /// <summary>
        /// Access items in the collection by index. 
        /// </summary>
        /// <returns>The FormTypeDefinition at the specified index</returns>
        [IndexerName("FormTypeDefinition")]
        public new FormTypeDefinition this[int index]
        {
            get
            {
                // The index range check is left to the base indexer.
                return (FormTypeDefinition)base[index];
            }
        }
    }
}
