using System.Collections.Generic;
using System.Text.RegularExpressions;
using RecoStar.Parameter.Recognition;
using System.Diagnostics.CodeAnalysis;

namespace RecoStar.Parameter.FormIdentification
{
    /// <summary>
    /// FormTypeFeature used for form identification.
    /// </summary>
    /// <remarks>
    /// FormType features may be selected for form identification they
    /// are automatically calculated when and if needed.
    /// </remarks>
    public class PFormTypeFeature : POperator
    {
        /// <summary>
        /// *INTERNAL* Used internally to process external operations.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            // Returns a blank wrapper of the base feature type for clone operations.
            return new PFormTypeFeature();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        internal PFormTypeFeature()
        {
            // Do nothing
        }

        /// <summary>
        /// Build a PFormTypeFeature object from a PFolder object.
        /// PFolder.sToString operation builds a string serialization of a PFolder.
        /// *This is a hidden constructor for internal use only.*
        /// </summary>
        ///<param name="serial">The string serialization used to build the object. </param>
        ///<returns>A valid PFormTypeFeature if the form is well built, a null PFormTypeFeature otherwise. </returns>
        public static new PFormTypeFeature FromString(string serial)
        {
            // The cast throws if the serialization is not a PFormTypeFeature or subclass.
            return (PFormTypeFeature)PFolder.FromString(serial);
        }

        /// <summary>
        /// Return the names of subfeatures for this feature
        /// </summary>
        public string[] GetSubfeatureNames()
        {
            // Names are collected depth-first in member order, parent before children.
            List<string> fields = new List<string>();
            ListFields(this, fields);

            // Copies the list into an array; with no reco or registration operators in the tree
            // the result is empty.
            string[] arr = new string[fields.Count];
            for (int i = 0; i < fields.Count; ++i)
                arr[i] = fields[i];

            return arr;
        }

        /// <summary>
        /// List subfields of IcrField object
        /// </summary>
        private static void ListSubfields(IcrField field, List<string> fields)
        {
            // Precondition: the caller has just added the field's own path, so the last entry is
            // its prefix. Called with an empty list, this throws.
            string prefix = fields[fields.Count - 1];
            // The field's pattern is compiled as a .NET regex; an invalid pattern throws
            // ArgumentException here.
            Regex regex = new Regex(field.Pattern);

            // GetGroupNames includes unnamed groups as numbers such as "0", so those are filtered
            // out below.
            string[] names = regex.GetGroupNames();
            for (int i = 0; i < names.Length; ++i)
            {
                string n = names[i];
                // For prefix "Form.Date" and named group "day", this adds "Form.Date.day"; group
                // "0" is skipped.
                if (!IsNumber(n))
                    fields.Add(string.Format("{0}.{1}", prefix, n));
            }
        }

        /// <summary>
        /// Automatic building of feature list
        /// </summary>
        private static void ListFields(PFolder root, List<string> fields)
        {
            PRecoOperator asRecoOperator = null;
            // IsSubclassOf excludes the exact base type, so a folder that is exactly PRecoOperator
            // is not listed.
            if (root.GetType().IsSubclassOf(typeof(PRecoOperator)))
                asRecoOperator = root as PRecoOperator;

            // Same strict subclass test for registration operators.
            PRegistrationOperator asRegistrationOperator = null;
            if (root.GetType().IsSubclassOf(typeof(PRegistrationOperator)))
                asRegistrationOperator = root as PRegistrationOperator;

            // Handle RecoOperator FieldName
            if (asRecoOperator != null)
            {
                // The full path name is used so entries from different branches stay distinct.
                string path = asRecoOperator.FullName;
                fields.Add(path);

                // The class test comes before the cast, so the as-cast is expected to yield an
                // IcrField.
                if (asRecoOperator.TestClass("IcrField"))
                    ListSubfields(asRecoOperator as IcrField, fields);
            }
            // Handle Registration FieldName
            else if (asRegistrationOperator != null)
            {
                // Registration operators add only their own path, with no regex sub-names.
                string path = asRegistrationOperator.FullName;
                fields.Add(path);
            }

            // Find all children and recurse into PFolder types
            PInfo info = root.MemberInfo;
            // Recursion continues through every child folder, including those under reco and
            // registration operators.
            for (int i = 0; i < info.Count; ++i)
            {
                // Only entries that can be selected and are folders are visited; plain parameters
                // are skipped.
                if (info.SelectEntryByIndex(i) && info.EntryIsFolder)
                {
                    info.SelectEntryByIndex(i);

                    string name = info.EntryName;
                    // A child that is not a PFolder is skipped rather than cast.
                    PFolder child = root[name] as PFolder;
                    if (child != null)
                        ListFields(child, fields);
                }
            }
        }

        /// <summary>
        /// Matches digit-only names; null and empty return false before the regex runs.
        /// </summary>
        static bool IsNumber(string s)
        {
            if (string.IsNullOrEmpty(s))
                return false;
            else
                return g_TestNumber.IsMatch(s);
        }

        /// <summary>
        /// Pre-compiled regex.
        /// </summary>
        static Regex g_TestNumber = new Regex("^[0-9]*$");
    }
}
