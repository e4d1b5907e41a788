using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A function shown on a diagram: its parameters and its connector pane. Written new (declared in no part): 295's
    /// library entry points implement its parameters, 313's native target reads an exported function's connector pane
    /// through it, and every <see cref="ICacheableDiagramMethod"/> is one.
    /// </summary>
    public interface IDiagramMethod
    {
        /// <summary>Gets the function's parameters.</summary>
        IEnumerable<IDiagramParameter> Parameters { get; }

        /// <summary>Gets the function's connector pane.</summary>
        ConnectorPane ConnectorPane { get; }
    }
}
