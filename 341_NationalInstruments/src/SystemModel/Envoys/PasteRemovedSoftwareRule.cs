/*
 * After a paste into a system diagram definition, removes from the project the envoys of pasted
 * software content whose file is new and unsaved or missing. It acts only when the transaction
 * carries an interactive operation tag with the Paste flag, then walks each superimposition owner
 * change target with all its descendant software content.
 */
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemModel.Envoys
{
    [Export(typeof(FilteredRule))]
    [BindsToKeyword("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal sealed class PasteRemovedSoftwareRule : FilteredRule
    {
        public override void Execute(IProvideFilteredTransactionCaches provider)
        {
            var interactiveOperationTag = provider.Context.GetFirstTag<InteractiveOperationTag>();
            if (interactiveOperationTag == null
                || !interactiveOperationTag.Kind.HasFlag(InteractiveOperationKind.Paste))
            {
                return;
            }

            var changes = provider.QueryFilter<SuperimpositionOwnerChangeFilteredTransactionCache>().Changes;
            foreach (var change in changes)
            {
                var softwareContents = change.Target.SelfAndDescendantContent.OfKind<SoftwareKind>();
                foreach (var content in softwareContents)
                {
                    var envoy = content.GetAssociatedEnvoy();
                    if (envoy == null)
                    {
                        continue;
                    }

                    // Envoys linked to more than one envoy are kept, since other links still use
                    // them.
                    if (envoy.LinkedEnvoys.HasMoreThan(1))
                    {
                        continue;
                    }

                    // Envoys that reference no file are kept.
                    var fileService = envoy.QueryService<IReferencedFileService>().FirstOrDefault();
                    if (fileService == null)
                    {
                        continue;
                    }

                    var storageManager = fileService.Envoy.GetStorageManager();
                    // An envoy is kept only when it was saved before and its file exists at the
                    // storage path; a new unsaved envoy, or one whose file is absent, falls
                    // through to removal.
                    if (!fileService.Envoy.IsNewAndUnsaved && storageManager.FileExists(fileService.StoragePath, string.Empty))
                    {
                        continue;
                    }

                    envoy.RemoveFromProject();
                }
            }
        }
    }
}
