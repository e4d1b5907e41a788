using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Envoy references service, allows you to fine tune how an envoy is resolved.
    /// </summary>
    public interface IDefinitionReferenceService
    {
        /// <summary>
        /// Gets the envoy that the service is attached to.
        /// </summary>
        Envoy Envoy { get; }

        /// <summary>
        /// Modifies the model definition referenced by the overriding model definition type. 
        /// </summary>
        /// <param name="overridingModelDefinitionType">The overriding model definition type.</param>
        void SetOverridingModelDefinitionType(BindingKeyword overridingModelDefinitionType);
    }
}
