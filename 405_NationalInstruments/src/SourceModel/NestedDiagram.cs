using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A diagram inside a structure.
    /// </summary>
    public abstract class NestedDiagram : Diagram
    {
        /// <summary>Gets the structure that holds the diagram.</summary>
        public Structure Structure => Owner as Structure;

        /// <summary>Gets the bounds of the diagram in its structure, where it is a view element (else empty).</summary>
        public SMRect Bounds => (this as IViewElement)?.Bounds ?? default(SMRect);
    }
}
