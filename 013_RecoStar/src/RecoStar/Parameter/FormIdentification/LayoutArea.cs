using System.Runtime.CompilerServices;

namespace RecoStar.Parameter.FormIdentification
{
    /// <summary>
    /// One area of a layout used for layout comparison
    /// </summary>
    public class LayoutArea : POperator
    {
        /// <summary>
        /// *INTERNAL*
        /// Used internally to process external operations.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            // Returns a LayoutArea wrapper for clone operations.
            return new LayoutArea();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        internal LayoutArea()
        {
            // Do nothing
        }

        /// <summary>
        /// Build a LayoutArea operator from a PFolder object.
        /// PFolder.sToString operation builds a string serialization of a PFolder.
        /// *This is a hidden constructor for internal use only.*
        /// </summary>
        ///<param name="serial">
        /// The string serialization used to build the object. 
        /// </param>
        ///<returns>
        /// A valid LayoutArea if the area is well built, a null LayoutArea otherwise. 
        /// </returns>
        public static new LayoutArea FromString(string serial)
        {
            // The cast throws if the serialization is not a LayoutArea.
            return (LayoutArea)PFolder.FromString(serial);
        }

        /// <summary>
        /// Zone of this area
        /// </summary>
        public virtual PZone Zone
        {
            get
            {
                // The cast throws if the Zone member has another class.
                return (PZone)this["Zone"];
            }
        }
    }

    /// <summary>
    /// A collection of LayoutAreas.
    /// </summary>
    public class PLayoutAreaCollection : PCollection
    {
        /// <summary>
        /// *INTERNAL*
        /// Used internally to process external operations.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            // Returns a collection wrapper for clone operations.
            return new PLayoutAreaCollection();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        internal PLayoutAreaCollection()
        {
            // Do nothing
        }

        /// <summary>
        /// Build a LayoutAreaCollection operator from a PFolder object.
        /// PFolder.sToString operation builds a string serialization of a PFolder.
        /// *This is a hidden constructor for internal use only.*
        /// </summary>
        ///<param name="serial"> The string serialization used to build the object. </param>
        ///<returns> A valid LayoutAreaCollection if the collection is well built, a null LayoutAreaCollection otherwise. </returns>
        public static new PLayoutAreaCollection FromString(string serial)
        {
            // The cast throws if the serialization is not this collection type.
            return (PLayoutAreaCollection)PFolder.FromString(serial);
        }

        /// <summary>
        /// Access items in the collection by name. 
        /// </summary>
        /// <returns>The LayoutArea with the given name, or null if no LayoutArea exists with that name</returns>
        [IndexerName("LayoutArea")]
        public new LayoutArea this[string itemName]
        {
            get
            {
                // Lookup by name goes through Members; the cast throws if the entry is not a
                // LayoutArea.
                return (LayoutArea)base[itemName];
            }
        }

        /// <summary>
        /// Access items in the collection by index. 
        /// </summary>
        /// <returns>The LayoutArea at the specified index</returns>
        [IndexerName("LayoutArea")]
        public new LayoutArea this[int index]
        {
            get
            {
                // The index range check is left to the base collection indexer.
                return (LayoutArea)base[index];
            }
        }

        /// <summary>
        /// Insert a new sub object into this object.
        /// </summary>
        /// <param name="name">Name to give to the operator.</param>
        /// <returns>A newly created LayoutArea.</returns>
        public LayoutArea InsertLayoutArea(string name)
        {
            // The class name is fixed, so the new member is always a LayoutArea; name clashes are
            // handled by InsertMember.
            return (LayoutArea)InsertMember("LayoutArea", name);
        }
    }
}
