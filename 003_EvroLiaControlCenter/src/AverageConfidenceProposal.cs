using EvroLia.Graph;
using EvroLia.DocumentObjects;

namespace EvroLia.ControlCenter
{
    /// <summary>
    /// Class for the calculation of a calc judgement (Info) of a path (through the character graph in the textline graph),
    /// without considering the observed black coverage. 
    /// The judgement is based on the average of the confidences at the current point.
    /// </summary>
    public class AverageConfidenceProposal : IPathInformation<CharacterProposalWithGraphInfo, int>
    {
        private int _costs;
        private int _length;

        public AverageConfidenceProposal()
        {
            this._costs = 0;
            this._length = 0;
        }

        /// <summary>
        /// Return a quality figure for the path.
        /// </summary>
        /// <returns>A positive integer number indicating the quality of the path.</returns>
        public int GetTotalQuality()
        {
            // Same formula as AverageConfidenceChar: total cost × 1000 divided by length, with a
            // division by zero when no step has been added.
            return (int)(((double)this._costs + 0.5) / this._length);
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
            // A new instance per extension keeps sibling paths separate.
            AverageConfidenceProposal pathInformation = new AverageConfidenceProposal();
            pathInformation._costs = this._costs + costs * 1000;
            pathInformation._length = data != null ? this._length + 1 : this._length;
            return pathInformation;
        }
    }
}
