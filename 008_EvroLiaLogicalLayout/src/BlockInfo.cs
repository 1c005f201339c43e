namespace EvroLia.LogicalLayout
{
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using EvroLia.DocumentObjects;

    /// <summary>
    /// Class to store information about a block.
    /// </summary>
    public class BlockInfo
    {
        #region Fields (4) 

        /// <summary>
        /// The block.
        /// </summary>
        protected TextBlock _block;

        /// <summary>
        /// Instance containing measured feature values.
        /// </summary>
        public LineStructureStatistics LineStructureStatistics;

        /// <summary>
        /// Key: zero-based line number, value: item symbol found.
        /// </summary>
        public Dictionary<int, List<Match>> LineNumber_ItemSymbol = new Dictionary<int, List<Match>>();

        /// <summary>
        /// Contains possible block types of the given block.
        /// </summary>
        public List<BlockType> BlockTypeProposals = new List<BlockType>();

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// Initializes a new instance of the <see cref="BlockInfo"/> class.
        /// </summary>
        /// <param name="block">The <see cref="TextBlock"/> instance to set.</param>
        public BlockInfo(TextBlock block)
        {
            // The block is set only here, and only read from then on.
            _block = block;
        }

        #endregion Constructors 

        #region Properties (1) 

        /// <summary>
        /// Gets the block.
        /// </summary>
        /// <value>The <see cref="TextBlock"/> instance.</value>
        public TextBlock Block
        {
            get
            {
                return _block;
            }
        }

        #endregion Properties 
    }
}
