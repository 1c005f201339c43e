namespace RecoStar.Parameter.Recognition
{
    /// <summary>
    /// Parameters used by internal morphology resources.
    /// </summary>
    public class InternalDictionary : PDictionary
    {
        /// <summary>
        /// *INTERNAL*
        /// Used internally to process external operations.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            // Returns a wrapper of the derived type so clones keep InternalDictionary typing.
            return new InternalDictionary();
        }

        /// <summary>
        /// Build an InternalDictionary operator
        /// </summary>
        internal InternalDictionary()
        {
            // Do nothing
        }

        /// <summary>
        /// Build an InternalDictionary operator from a PFolder object.
        /// PFolder.sToString operation builds a string serialization of a PFolder.
        /// *This is a hidden constructor for internal use only.*
        /// </summary>
        ///<param name="serial">
        /// The string serialization used to build the object. 
        /// </param>
        ///<returns>
        /// A valid InternalDictionary if the dictionary is well built, a null InternalDictionary otherwise. 
        /// </returns>
        public static new InternalDictionary FromString(string serial)
        {
            // The cast throws if the serialization is not an InternalDictionary.
            return (InternalDictionary)PFolder.FromString(serial);
        }

        public virtual string WordList
        {
            get
            {
                // An unset word list is returned as an empty string.
                PParameter param = GetParameter("WordList");
                if (param == null)
                    return string.Empty;
                else
                    return (param.StringValue);
            }
        }
    }
}
