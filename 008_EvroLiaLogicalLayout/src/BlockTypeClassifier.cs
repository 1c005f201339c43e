namespace EvroLia.LogicalLayout
{
    using EvroLia.DocumentObjects;

    /// <summary>
    /// Class to classify a block based on stored measurements. 
    /// </summary>
    public class BlockTypeClassifier
    {
        #region Methods (1) 

        // Public Methods (1) 

        /// <summary>
        /// Classifies a <paramref name="blockInfo"/> based on measurements.
        /// </summary>
        /// <param name="blockInfo">The <see cref="BlockInfo"/> instance assigned to a block.</param>
        public void Classify(BlockInfo blockInfo)
        {
            // A null block is ignored and gets no proposal.
            if (blockInfo != null)
            {
                // A single line with an item symbol is enough for an Enumeration proposal. Calling
                // this twice adds Enumeration twice, because there is no duplicate check.
                if (blockInfo.LineNumber_ItemSymbol.Count > 0)
                {
                    blockInfo.BlockTypeProposals.Add(BlockType.Enumeration);
                }
            }
        }

        #endregion Methods 
    }
}
