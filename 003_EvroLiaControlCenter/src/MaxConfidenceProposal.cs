using EvroLia.Graph;
using EvroLia.DocumentObjects;

namespace EvroLia.ControlCenter
{
    /// <summary>
    /// Class for the calculation of a calc judgement (Info) of a path (through the character graph in the textline graph),
    /// without considering the observed black coverage.
    /// The judgement is based on the total confidence.
    /// </summary>
    public class MaxConfidenceProposal : IPathInformation<CharacterProposalWithGraphInfo, int>
    {
        private int _max;

        public MaxConfidenceProposal()
        {
            this._max = 0;
        }

        /// <summary>
        /// Return a quality figure for the path.
        /// </summary>
        /// <returns>A positive integer number indicating the quality of the path.</returns>
        public int GetTotalQuality()
        {
            return this._max;
        }

        /// <summary>
        /// Compute for a given extension of the path with node 'data' and weight 'costs', the total 
        /// costs for the extended path.
        /// </summary>
        /// <param name="data">Vertex of the extension.</param>
        /// <param name="costs">Weight of the extension.</param>
        /// <returns>An object describing the total costs of the extended path.</returns>
        public IPathInformation<CharacterProposalWithGraphInfo, int> GetInfoOfExtensionWith(CharacterProposalWithGraphInfo data, int costs)
        {
            // Keeps the highest cost seen along the path.
            MaxConfidenceProposal extended = new MaxConfidenceProposal();
            extended._max = costs > this._max ? costs : this._max;
            // Returns a new object; each branch extended from this one keeps its own
            // running maximum.
            return extended;
        }
    }
}
