using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The metadata an envoy service is bound under: the interfaces it provides and the envoys it binds to (written new
    /// from its implementer in the system designer; the envoy counterpart of <see cref="IProjectServiceMetadataView"/>).
    /// </summary>
    public interface IEnvoyServiceMetadataView : IServiceProviderMetadataView
    {
        /// <summary>Gets the full names of the interfaces the service provides.</summary>
        ISet<string> ProvidedInterface { get; }

        /// <summary>Gets whether the service is bound as soon as the envoy is, or null.</summary>
        IEnumerable<bool> ImmediateBind { get; }

        /// <summary>Gets whether the service must hear of the model's load on the UI thread, or null.</summary>
        IEnumerable<bool> MustSignalModelLoadedFromUIThread { get; }

        /// <summary>Gets the model definition types the service binds to.</summary>
        IEnumerable<BindingKeyword> BindsToModelDefinitionType { get; }

        /// <summary>Gets the keywords the envoy's owning target must have for the service to bind.</summary>
        IEnumerable<BindingKeyword> BindsIfOwningTargetHasKeyword { get; }

        /// <summary>Gets whether the service binds by keywords.</summary>
        bool UsesKeywordBinding { get; }
    }
}
