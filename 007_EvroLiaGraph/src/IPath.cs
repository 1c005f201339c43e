/*
 * A found path exposes its accumulated information through Infos.
 */
namespace EvroLia.Graph
{
	public interface IPath<TNodeData, TNodeCosts, TPathInformation> where TPathInformation : IPathInformation<TNodeData, TNodeCosts>, new()
	{
		TPathInformation Infos
		{
			get;
		}
	}
}
