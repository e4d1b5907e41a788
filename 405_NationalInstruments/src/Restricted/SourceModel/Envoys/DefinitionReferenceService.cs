/*
 * Wraps the envoy this project service is attached to, exposing it and passing requests to set an
 * overriding model definition type on to it as a definition reference.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.SourceModel.Envoys
{
    internal class DefinitionReferenceService : ProjectService, IDefinitionReferenceService
    {
        /// <summary>
        /// The cast throws if the attached envoy is not a DefinitionReference.
        /// </summary>
        private DefinitionReference DefinitionReference => (DefinitionReference) AssociatedItem;

        public Envoy Envoy => AssociatedItem;

        public void SetOverridingModelDefinitionType(BindingKeyword overridingModelDefinitionType)
        {
            DefinitionReference.SetOverridingModelDefinitionType(overridingModelDefinitionType);
        }
    }
}
