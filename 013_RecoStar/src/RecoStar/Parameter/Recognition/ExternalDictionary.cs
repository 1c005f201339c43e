using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace RecoStar.Parameter.Recognition
{
    /// <summary>
    /// Parameters used by external morphology resources.
    /// </summary>
    public class ExternalDictionary : PDictionary
    {
        /// <summary>
        /// CodePages.
        /// </summary>
        public enum ECodePage
        {
            /// <summary>
            /// Automatic codepage.
            /// </summary>
            Automatic = 0,
        }

        /// <summary>
        /// *INTERNAL*
        /// Used internally to process external operations.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            // Returns a wrapper of the derived type so clones keep ExternalDictionary typing.
            return new ExternalDictionary();
        }

        /// <summary>
        /// Build an ExternalDictionary operator
        /// </summary>
        internal ExternalDictionary()
        {
            // Do nothing
        }

        /// <summary>
        /// Build an ExternalDictionary operator from a PFolder object.
        /// PFolder.sToString operation builds a string serialization of a PFolder.
        /// *This is a hidden constructor for internal use only.*
        /// </summary>
        ///<param name="serial">
        /// The string serialization used to build the object. 
        /// </param>
        ///<returns>
        /// A valid ExternalDictionary if the dictionary is well built, a null ExternalDictionary otherwise. 
        /// </returns>
        public static new ExternalDictionary FromString(string serial)
        {
            // The cast throws if the serialization describes a different folder class.
            return (ExternalDictionary)PFolder.FromString(serial);
        }

        [Editor(typeof(FileNameEditor), typeof(UITypeEditor))]
        public virtual string FileName
        {
            get
            {
                // Returns an empty string when no file name is set.
                PParameter param = GetParameter("FileName");
                if (param == null)
                    return string.Empty;
                else
                    return (param.StringValue);
            }
        }

        public virtual string Separator
        {
            get
            {
                // An unset separator is returned as an empty string, not null.
                PParameter param = GetParameter("Separator");
                if (param == null)
                    return string.Empty;
                else
                    return (param.StringValue);
            }
        }
    }
}
