using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace RecoStar.Parameter.Recognition
{
    /// <summary>
    /// A collection of Dictionaries.
    /// </summary>
    public class PDictionaryCollection : PCollection
    {
        /// <summary>
        /// *INTERNAL*
        /// Used internally to process external operations.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            // Returns a collection wrapper for clone operations.
            return new PDictionaryCollection();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        internal PDictionaryCollection()
        {
            // Do nothing
        }

        /// <summary>
        /// Build a PDictionaryCollection operator from a PFolder object.
        /// PFolder.sToString operation builds a string serialization of a PFolder.
        /// *This is a hidden constructor for internal use only.*
        /// </summary>
        ///<param name="serial">
        /// The string serialization used to build the object. 
        /// </param>
        ///<returns>
        /// A valid PDictionaryCollection if the collection is well built, a null PDictionaryCollection otherwise. 
        /// </returns>
        public static new PDictionaryCollection FromString(string serial)
        {
            // The cast throws if the serialization is not this collection type.
            return (PDictionaryCollection)PFolder.FromString(serial);
        }

        /// <summary>
        /// Inserts an ExternalDictionary under the given name.
        /// </summary>
        public ExternalDictionary InsertExternalDictionary(string name)
        {
            return (ExternalDictionary)InsertMember("ExternalDictionary", name);
        }

        /// <summary>
        /// Inserts an InternalDictionary under the given name.
        /// </summary>
        public InternalDictionary InsertInternalDictionary(string name)
        {
            return (InternalDictionary)InsertMember("InternalDictionary", name);
        }

        /// <summary>
        /// Access items in the collection by name. 
        /// </summary>
        /// <returns>The PDictionary with the given name, or null if no PDictionary exists with that name</returns>
        [IndexerName("PDictionary")]
        public new PDictionary this[string itemName]
        {
            get
            {
                // Entries may be either dictionary subclass, so the result is typed as the shared
                // base.
                return (PDictionary)base[itemName];
            }
        }

        /// <summary>
        /// Access items in the collection by index. 
        /// </summary>
        /// <returns>The PDictionary at the specified index</returns>
        [IndexerName("PDictionary")]
        public new PDictionary this[int index]
        {
            get
            {
                // The index range check is left to the base indexer.
                return (PDictionary)base[index];
            }
        }
    }
}
