using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    // Written new (PlatformFramework's form of the older generation's IPanningDiagram in part 094, with the newer
    // generation's SMRect): part 318's PanelViewModel implements it.

    /// <summary>
    /// A diagram that can be panned: it gives the rectangle that bounds its content, in its own coordinates.
    /// </summary>
    public interface IPanningDiagram
    {
        /// <summary>Gets the rectangle that bounds the diagram's content.</summary>
        SMRect ModelBoundingRect { get; }
    }
}
