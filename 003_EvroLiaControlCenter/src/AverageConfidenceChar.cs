using EvroLia.Graph;
using EvroLia.DocumentObjects;

namespace EvroLia.ControlCenter
{
    /// <summary>
    /// Class for the calculation of a calc judgement (Info) of a path (through the character graph in the textline graph),
    /// when all choice of the path to the end has been made. 
    /// The judgement of the average of the confidences at the current point is adopted.
    /// </summary>
    public class AverageConfidenceChar : IPathInformation<Character, int>
    {

        private int _costs;
        private int _length;

        public AverageConfidenceChar()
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
            // Mean confidence scaled by 1000, with 0.5 added before integer truncation. Example:
            // costs 80 and 90 give (170000 + 0.5) / 2, which is 85000. An empty path divides by
            // zero, giving Infinity or NaN, and the cast to int then gives an unspecified value.
            return (int)(((double)this._costs + 0.5) / this._length);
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
            // A new object is returned, so the current path's information stays valid for other
            // branches that share its prefix.
            AverageConfidenceChar pathInformation = new AverageConfidenceChar();
            // Each cost is scaled by 1000 so that the averaged result keeps three decimal digits
            // after truncation to int.
            pathInformation._costs = this._costs + costs * 1000;
            pathInformation._length = data != null ? this._length + 1 : this._length;
            return pathInformation;
        }
    }
}
