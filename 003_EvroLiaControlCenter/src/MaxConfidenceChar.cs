using EvroLia.Graph;
using EvroLia.DocumentObjects;

namespace EvroLia.ControlCenter
{
    /// <summary>
    /// Class for the calculation of a calc judgement (Info) of a path (through the character graph in the textline graph),
    /// when all choice of the paths to the end has been made. Here, the judgement is based on the total confidence (Max).
    /// </summary>
    public class MaxConfidenceChar : IPathInformation<Character, int>
    {
        private int _max;

        /// <summary>
        /// Constructor for MaxConfidenceChar
        /// </summary>
        public MaxConfidenceChar()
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
        public IPathInformation<Character, int> GetInfoOfExtensionWith(Character data, int costs)
        {
            // Only the largest single cost is kept; the quality of a path is its best character,
            // not its sum.
            MaxConfidenceChar extended = new MaxConfidenceChar();
            extended._max = this._max;
            if (costs > extended._max)
            {
                extended._max = costs;
            }
            // Returns a new instance, so each extension keeps its own max.
            return extended;
        }
    }
}
