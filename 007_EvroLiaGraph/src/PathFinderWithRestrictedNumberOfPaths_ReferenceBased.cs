using System.Collections.Generic;

namespace EvroLia.Graph
{
    /// <summary>
    /// Reference-based path finder that keeps at most _MaxPathNumber paths in a list.
    /// </summary>
    public abstract class PathFinderWithRestrictedNumberOfPaths_ReferenceBased<TNodeData, TNodeCosts, TPathInformation> : PathFinder_ReferenceBased<TNodeData, TNodeCosts, TPathInformation>
        where TPathInformation : IPathInformation<TNodeData, TNodeCosts>, new()
    {
        /// <summary>
        /// Inserts the path into a list ordered by total quality, best first; a path ties after
        /// those of equal quality already there. The worst path falls off when the list grows past
        /// _MaxPathNumber, and a path that would land behind that limit is not taken at all.
        /// </summary>
        protected void SortPathIntoLimitedList(Path_ReferenceBased<TNodeData, TNodeCosts, TPathInformation> path, List<Path_ReferenceBased<TNodeData, TNodeCosts, TPathInformation>> limitedList)
        {
            int quality = path.Infos.GetTotalQuality();
            int position = limitedList.Count;
            while (position > 0 && limitedList[position - 1].Infos.GetTotalQuality() < quality)
                position--;

            if (position >= _MaxPathNumber)
                return;

            limitedList.Insert(position, path);
            if (limitedList.Count > _MaxPathNumber)
                limitedList.RemoveAt(limitedList.Count - 1);
        }

        protected int _MaxPathNumber;
    }
}
