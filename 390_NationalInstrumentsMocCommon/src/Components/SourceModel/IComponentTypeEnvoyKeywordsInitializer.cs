using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Defines the initialization behaviors required by the component subtype to initialize envoy shared keywords.
    /// </summary>
    public interface IComponentTypeEnvoyKeywordsInitializer
    {
        /// <summary>
        /// Returns whether the <see cref="Envoy"/> was properly initialized with the component subtype keywords.
        /// </summary>
        bool IsEnvoyInitializedWithComponentTypeKeywords { get; }

        /// <summary>
        /// Set the envoy's component type <see cref="BindingKeyword"/>s for envoys that are of the component subtype.
        /// </summary>
        /// <param name="componentEnvoy">The component definition envoy.</param>
        void InitializeComponentTypeEnvoyKeywords(Envoy componentEnvoy);

        /// <summary>
        /// Called when a component had an error while loading
        /// </summary>
        /// <param name="envoyLoadException">The that caused the component to fail while loading</param>
        void ComponentEnvoyLoadFailed(EnvoyLoadException envoyLoadException);

        /// <summary>
        /// Returns whether the <see cref="Envoy"/> was properly initialized with the component subtype keywords asynchronously.
        /// </summary>
        Task<bool> GetIsEnvoyInitializedWithComponentKeywordsAsync();
    }
}
