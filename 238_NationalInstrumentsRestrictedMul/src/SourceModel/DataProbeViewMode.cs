/*
 * Chooses whether a data probe shows its values as numbers or as a graph.
 */
namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    public enum DataProbeViewMode
    {
        Numeric,
        Graph
    }
}
