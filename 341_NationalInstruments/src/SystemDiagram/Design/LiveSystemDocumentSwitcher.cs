/*
 * Registers the live system as a switchable document that binds to the LiveSystemDefinition
 * keyword, has weight 0.3 and a localized display name. Its envoy comes from
 * FindOrCreateLiveSystem, so switching to it creates the live system in the project if there is
 * none.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    [Export(typeof(DocumentSwitcher))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "{D6F66B7F-F614-42FB-93C3-3C1A5D5DBD29}")]
    internal sealed class LiveSystemDocumentSwitcher : DocumentSwitcher
    {
        public override BindingKeyword ModelDefinitionType =>
            LiveSystemDefinition.ModelDefinitionTypeKeyword;

        public override string DisplayName => LocalizedStrings.LiveSystemSwitchableDocumentDisplayName;
        public override double Weight => 0.3;
        protected override Envoy GetEnvoy(Project project)
            => LiveSystemDefinition.FindOrCreateLiveSystem(project);
    }
}
