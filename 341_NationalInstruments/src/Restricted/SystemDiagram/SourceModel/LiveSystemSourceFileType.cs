using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    internal class LiveSystemSourceFileType : SourceFileType
    {
        public void CreateLiveSystemDefinition(Envoy envoy)
        {
            var info = EnvoyCreateInfo.CreateForNew(BindingKeywords.SystemManagementDefinition, LocalizedStrings.SystemExplorerDocumentName);
            // No name uniqueness is enforced for the new definition.
            info.Uniqueness = NameUniqueness.None;
            // When a transaction is already open, no new one is returned. The reference creation
            // then joins the outer transaction, and the commit below is skipped.
            using (var transaction = envoy.TransactionManager.BeginTransactionIfNecessary("Create LiveSystemDefinition.", TransactionPurpose.Internal))
            {
                InitializeNewReference(envoy, info);
                transaction?.CommitAndDiscardUnsafely();
            }
        }

        /// <summary>
        /// Gets the file type associated with the LiveSystemDefinition.
        /// </summary>
        /// <param name="project">The project to use for access to the file type manager.</param>
        /// <returns>The file type for the LiveSystemDefinition.</returns>
        public static LiveSystemSourceFileType GetLiveSystemSourceFileType(Project project)
        {
            // Throws InvalidCastException if the file type registered for this keyword is not a
            // LiveSystemSourceFileType.
            return (LiveSystemSourceFileType)project.Host.GetSharedExportedValue<IFileTypeManager>().GetFileTypeAndInfo(BindingKeywords.SystemManagementDefinition).Value;
        }
    }
}
