/*
 * Names the easing applied at a gesture's edges: ease in, ease out, or both.
 */
namespace NationalInstruments.Restricted.MultirateDiagram.VirtualCanvas.Gestures
{
    public enum EdgeBehavior
    {
        EaseIn,
        EaseOut,
        EaseInOut
    }
}
