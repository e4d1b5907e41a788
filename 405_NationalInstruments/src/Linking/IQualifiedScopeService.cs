using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Linking
{
    /// <summary>
    /// The service of an envoy that holds a scope of qualified names.
    /// </summary>
    public interface IQualifiedScopeService
    {
        /// <summary>Gets the envoy of the scope.</summary>
        Envoy Envoy { get; }

        /// <summary>Gets the scope the envoy's names are resolved in.</summary>
        IQualifiedScope Scope { get; }
    }
}
