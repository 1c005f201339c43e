/*
 * Recognition operator wrapper that reports its full name and the character sets of its node. It
 * also offers a helper that turns any string collection into a sorted StringCollection. FullName
 * and GetCharacterSets each keep the wrapper alive with GC.KeepAlive until their pointer-based
 * call has finished. GetCharacterSet is a shortcut to the Default set.
 */
using System.Collections.Generic;
using RecoStar.Parameter.Imaging;
using System.Text;
using System.Collections.Specialized;

namespace RecoStar.Parameter.Recognition
{
    public partial class PRecoOperator : POperator
    {

        #region Internal Methods

        internal static List<string> g_InternalCountryList;

        internal override PObject CloneWrapper()
        {
            return new PRecoOperator();
        }

        internal unsafe PRecoOperator ()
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

        public static new PRecoOperator FromString(string serial)
        {
            return (PRecoOperator)PFolder.FromString(serial);
        }

        /// <summary>
        /// A null collection gives an empty StringCollection. Otherwise the items are copied,
        /// sorted with the default string comparer and added, so {"b","a"} becomes ["a","b"] and
        /// duplicates are kept.
        /// </summary>
        internal static StringCollection GetStringCollection(ICollection<string> collection)
        {
            string[] items;
            StringCollection stringCollection = new StringCollection();
            if (null != collection)
            {
                items = new string[collection.Count];
                collection.CopyTo(items, 0);
                System.Array.Sort(items);
                stringCollection.AddRange(items);
            }

            return stringCollection;
        }

        #endregion

        #region Public Methods

        public virtual string FullName
        {
            get
            {
                var sb = new StringBuilder();
                PRecognitionOperator.AddFullName(this, sb);
                // Keeps this wrapper reachable until AddFullName has returned, so it cannot be
                // finalized during the call.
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
            // Returns only the Default set; Maximum is ignored here.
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
