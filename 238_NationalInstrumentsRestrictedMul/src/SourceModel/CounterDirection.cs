/*
 * Chooses whether a counter counts up or down.
 */
namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    public enum CounterDirection
    {
        Up,
        Down
    }
}
