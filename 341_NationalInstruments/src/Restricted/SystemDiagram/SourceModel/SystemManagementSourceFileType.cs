/*
 * A source file type that sets up an envoy as a new system management definition inside an
 * initialization transaction, and looks up its own registered instance from a project's file type
 * manager.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    internal class SystemManagementSourceFileType : SourceFileType
    {
        public void CreateSystemManagementDefinition(Envoy envoy)
        {
            var createInfo = EnvoyCreateInfo.CreateForNew(SystemManagementDefinitionConstants.SystemManagementDefinitionKeyword,
                Restricted.SystemDesigner.Resources.LocalizedStrings.SystemExplorerDocumentName);
            // With no uniqueness rule, the localized document name is used as it is.
            createInfo.Uniqueness = NameUniqueness.None;
            using (var transaction = envoy.TransactionManager.BeginTransactionIfNecessary(
                string.Format("Create {0}.", SystemManagementDefinitionConstants.SystemManagementDefinitionKeyword), TransactionPurpose.Initialization))
            {
                InitializeNewReference(envoy, createInfo);
                // A null transaction means none was started here, so nothing is committed.
                if (transaction == null) return;
                transaction.CommitAndDiscardUnsafely();
            }
        }

        public static SystemManagementSourceFileType GetSystemManagementSourceFileType(Project project)
        {
            // The cast throws if the type registered under this keyword is not this class.
            return (SystemManagementSourceFileType)project.Host.GetSharedExportedValue<IFileTypeManager>().GetFileTypeAndInfo(SystemManagementDefinitionConstants.SystemManagementDefinitionKeyword).Value;
        }
    }
}
