/*
 * Declares a public enumeration of six named values, with no logic of its own.
 */
namespace EvroLia.Serialization
{
    public enum PickledGraphStyle
    {
        EdgeIndices,
        StartEndEdgeIndices,
        Indices,
        StartEndIndices,
        References,
        StartEndReferences,
    }
}
