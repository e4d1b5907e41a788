/*
 * Chooses whether a graph axis scales automatically or manually.
 */
namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    public enum AxisScalingMode
    {
        Auto,
        Manual
    }
}
