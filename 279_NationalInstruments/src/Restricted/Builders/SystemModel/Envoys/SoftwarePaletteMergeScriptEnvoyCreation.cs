/*
 * Transaction tag pairing an envoy identifier with its model definition type while palette
 * merge-script software is created; TagConsumed starts false and is set once the identifier is
 * claimed, so later lookups skip it.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Builders.SystemModel.Envoys
{
    internal class SoftwarePaletteMergeScriptEnvoyCreation : ITag
    {
        public SoftwarePaletteMergeScriptEnvoyCreation(ContentId envoyIdentifier, BindingKeyword modelDefinitionType)
        {
            EnvoyIdentifier = envoyIdentifier;
            ModelDefinitionType = modelDefinitionType;
            TagConsumed = false;
        }

        public ContentId EnvoyIdentifier { get; set; }
        public BindingKeyword ModelDefinitionType { get; private set; }
        public bool TagConsumed { get; set; }

        public string TagName => "SoftwarePaletteMergeScriptEnvoyCreation";

        public bool ParticipatesInUndoRedo => true;
    }
}
