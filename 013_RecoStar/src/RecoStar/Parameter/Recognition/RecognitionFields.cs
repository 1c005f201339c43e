/*
 * Holds wrapper classes for recognition fields and collections. Each provides CloneWrapper, so
 * Wrap can build a fresh instance of the right type for an engine object. Also holds helpers that
 * recognition and registration operators share: building a dotted full name from the enclosing
 * operators, and reading country lists and character sets from the engine.
 */
using System.Collections.Specialized;
using System.Text;
using stdapi;

namespace RecoStar.Parameter.Recognition
{
    /// <summary>
    /// Base class of the recognition fields.
    /// </summary>
    public class PFieldOperator : PRecoOperator
    {
        /// <summary>
        /// Wrap calls this on a registered factory instance to get a new, unattached wrapper; each
        /// subclass overrides it to return its own type.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            return new PFieldOperator();
        }

        internal PFieldOperator()
        {
        }

        /// <summary>
        /// Gets the PassThrough setting; a missing one reads as an empty string.
        /// </summary>
        public virtual string PassThrough
        {
            get
            {
                PParameter p = GetParameter("PassThrough");
                return p == null ? string.Empty : p.StringValue;
            }
        }
    }

    /// <summary>
    /// Hand print (ICR) field; its Pattern is a regular expression whose named groups are its sub-fields.
    /// </summary>
    public class IcrField : PFieldOperator
    {
        internal override PObject CloneWrapper()
        {
            return new IcrField();
        }

        internal IcrField()
        {
        }

        public virtual string Pattern
        {
            get
            {
                PParameter p = GetParameter("Pattern");
                return p == null ? string.Empty : p.StringValue;
            }
        }
    }

    public class BoxReadField : PFieldOperator
    {
        internal override PObject CloneWrapper()
        {
            return new BoxReadField();
        }

        internal BoxReadField()
        {
        }
    }

    public class PIgnoreAreaCollection : PCollection
    {
        internal override PObject CloneWrapper()
        {
            return new PIgnoreAreaCollection();
        }

        internal PIgnoreAreaCollection()
        {
        }
    }

    internal static class PRecognitionOperator
    {
        /// <summary>
        /// Joins the names of the recognition and registration operators from the outermost down to op with '.'.
        /// </summary>
        internal static void AddFullName(PFolder op, StringBuilder sb)
        {
            // Only the nearest recognition or registration ancestor recurses, and folders between
            // them are skipped, e.g. operator A holding a plain folder holding field F gives
            // "A.F".
            for (PFolder parent = op.Parent; parent != null; parent = parent.Parent)
            {
                if (parent is PRecoOperator || parent is PRegistrationOperator)
                {
                    AddFullName(parent, sb);
                    sb.Append('.');
                    break;
                }
            }
            sb.Append(op.Name);
        }
    }

    public partial class PRecoOperator
    {
        public static StringCollection GetCountryList()
        {
            // Also keeps the list in g_InternalCountryList, which the CDR variant leaves
            // untouched.
            g_InternalCountryList = NativeMethods.GetCountryList(false);
            return GetStringCollection(g_InternalCountryList);
        }

        public static StringCollection GetCountryListCDR()
        {
            return GetStringCollection(NativeMethods.GetCountryList(true));
        }

        internal unsafe CharacterSets PRecoOperator_GetCharacterSets(IObject* pointer)
        {
            return RecoCharacterSets(CObject.From(pointer));
        }

        internal static CharacterSets RecoCharacterSets(CObject op)
        {
            CharacterSets sets = new CharacterSets();
            if (op != null)
            {
                string[] found = NativeMethods.GetCharacterSets(op);
                // The engine's answer holds the default set first and the maximum set second;
                // without an operator, both stay as a new CharacterSets has them.
                sets.Default = found[0];
                sets.Maximum = found[1];
            }
            return sets;
        }
    }

    public partial class PRegistrationOperator
    {
        /// <summary>
        /// Registration operators use the same engine query as recognition operators.
        /// </summary>
        internal unsafe CharacterSets PRecoOperator_GetCharacterSets(IObject* pointer)
        {
            return PRecoOperator.RecoCharacterSets(CObject.From(pointer));
        }
    }
}
