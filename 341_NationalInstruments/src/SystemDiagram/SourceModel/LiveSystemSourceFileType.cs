/*
 * Creates and looks up the source file type bound to the SystemManagementDefinition keyword; both
 * methods use the same keyword, so the lookup finds the type whose method creates the definition.
 */
using NationalInstruments.Core;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal class LiveSystemSourceFileType : SourceFileType
    {
        public void CreateLiveSystemDefinition(Envoy envoy)
        {
            var createInfo = EnvoyCreateInfo.CreateForNew((BindingKeyword)"SystemManagementDefinition", LocalizedStrings.LiveSystemDocumentName);
            // With Uniqueness set to None, the localized default name is not made unique against
            // other items.
            createInfo.Uniqueness = NameUniqueness.None;
            using (var transaction = envoy.TransactionManager.BeginTransaction("Create LiveSystemDefinition.", TransactionPurpose.Setup))
            {
                InitializeNewReference(envoy, createInfo);
                transaction.CommitAndDiscardUnsafely();
            }
        }

        public static LiveSystemSourceFileType GetLiveSystemSourceFileType(Project project)
        {
            // The cast throws InvalidCastException if the type registered under the keyword is not
            // a LiveSystemSourceFileType.
            return (LiveSystemSourceFileType)project.Host.GetSharedExportedValue<IFileTypeManager>().GetFileTypeAndInfo((BindingKeyword)"SystemManagementDefinition").Value;
        }
    }
}
