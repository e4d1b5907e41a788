using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it; 309's function definitions, 259's component definitions and exported
    // functions, 295's library entry points implement it, their signature caches take it): a function whose
    // signature a function signature cache holds.

    /// <summary>
    /// A function whose signature is cached: the envoy that scopes its services (and, as every diagram method, its parameters and connector pane).
    /// </summary>
    public interface ICacheableDiagramMethod : IDiagramMethod
    {
        /// <summary>Gets the envoy that scopes the function's services.</summary>
        Envoy ServiceScopingEnvoy { get; }
    }
}
