using System.Collections.Generic;
using EvroLia.DocumentObjects;

namespace EvroLia.ControlCenter
{
    /// <summary>
    /// Holds dictionary matches across processing. Entries are looked up by index, which is also
    /// stored in CharacterProposal.DictMatch, so entries must keep their order.
    /// </summary>
    public class IntermediateResults
    {
        /// <summary>
        /// Contains the original circumstances of segmentation and recognition results which may differ.
        /// </summary>
        public List<DictionaryMatch> DictionaryMatches
        {
            get { return _dictionaryMatches; }
        }

        /// <summary>
        /// Stores a dictionary match result in a returnable format.
        /// </summary>
        /// <param name="newMatch">The found dictionary match.</param>
        public void AddDictionaryMatch(DictionaryMatch newMatch)
        {
            // Matches are appended without checking for duplicates, so the same match can be
            // stored more than once.
            _dictionaryMatches.Add(newMatch);
        }

        private List<DictionaryMatch> _dictionaryMatches = new List<DictionaryMatch>();
   }
}
