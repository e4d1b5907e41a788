using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.Builders.SystemModel.Envoys
{
    // Written new (declared in no part; EnvoyManagementServiceBuilder, SoftwareMergeScriptUtilities and the build
    // specification cleanup rule name it): the envoy management of software processes that are project files (not components).

    /// <summary>
    /// Keeps a software process of the system diagram and the project item it stands for together: the process gets the
    /// envoy of the project item it was made from, and moves, leaves and is merged with it (the base service's behaviour).
    /// </summary>
    internal class LooseSoftwareEnvoyService : BaseEnvoyManagementService
    {
        /// <summary>
        /// Called when a software process is created: a process made from a project item (a palette merge script) or from a
        /// file (the Files pane) is mapped to that item's envoy, placed under its target.
        /// </summary>
        public override void OnCreated(ISystemModelContent content, IEnvoyFacadeHelper envoyFacadeHelper, FileStreamInfo info)
        {
            Envoy envoy = null;
            if (info != null)
            {
                var parentEnvoy = (content.Parent as ISystemModelContent)?.GetAssociatedEnvoy() ?? envoyFacadeHelper.RootEnvoy;
                envoy = parentEnvoy.Project.AddExistingFile(parentEnvoy, info.StorageName);
            }
            else
            {
                ContentId envoyIdentifier = SoftwareMergeScriptUtilities.GetEnvoyIdentifierForMergeScriptBasedSoftwareContent(content);
                if (envoyIdentifier != ContentId.EmptyId)
                {
                    SoftwareMergeScriptUtilities.TryGetEnvoyFromProcess(content, envoyIdentifier, out envoy);
                }
            }

            if (envoy == null)
            {
                return;
            }

            envoyFacadeHelper.AddEnvoyProcessMapping(envoy, content);
            OnParented(content, null, envoyFacadeHelper);
        }

        /// <inheritdoc />
        public override IEnumerable<MergeScriptData> PaletteMergeScript(Envoy associatedEnvoy, string clipboardDataFormat, string paletteIdentifier) =>
            SoftwareMergeScriptUtilities.GetSoftwareMergeScriptData(associatedEnvoy, clipboardDataFormat, paletteIdentifier);

        /// <inheritdoc />
        public override void AddEnvoyToMergeScript(ISystemModelContent contentMerged, MergeScriptApi api, IEnvoyFacadeHelper envoyFacadeHelper) =>
            SoftwareMergeScriptUtilities.AddSoftwareEnvoyToMergeScript(contentMerged, api, envoyFacadeHelper);

        /// <summary>
        /// Records, in the active transaction, that the software process about to be made from a palette merge script stands
        /// for the project item of the given identifier; the process's creation claims it.
        /// </summary>
        internal static void AddSoftwarePaletteMergeScriptTransactionTag(ITransactionManager transactionManager, ContentId projectDataItemId, BindingKeyword modelDefinitionType)
        {
            transactionManager.ActiveCompositeTransaction.AddTag(new SoftwarePaletteMergeScriptEnvoyCreation(projectDataItemId, modelDefinitionType));
        }

        /// <summary>
        /// Removes a build specification, with what it holds, from the project.
        /// </summary>
        internal static void RemoveBuildSpecFromProject(ITargetScopeService buildSpecificationScope)
        {
            buildSpecificationScope.Envoy.RemoveFromProject();
        }
    }
}
