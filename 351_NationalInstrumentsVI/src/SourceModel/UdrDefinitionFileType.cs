/*
 * Registers the .udr file type and seeds every new document. After the base creates the envoy and
 * locked source file, AddNewEnvoyCore adds an untitled class and the default argument list. Both
 * additions happen inside one transaction, so they commit as a single change.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Export for the user-defined refnum file type.
    /// </summary>
    [ExportFileType("User Defined Refnum", UdrDefinition.ModelDefinitionTypeLocalName, "Untitled.udr", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
    [PartMetadata("ExportIdentifier", ExportIdentifierKey)]
    public sealed class UdrDefinitionFileType : EnvoyManagerFileType
    {
        /// <summary>
        /// The export identifier key
        /// </summary>
        public const string ExportIdentifierKey = "{4A429415-25E9-41A6-924F-73E466900731}";
        /// <summary>
        /// This extension is also the key that UdrFileLocatorDynamicComposition registers under.
        /// </summary>
        public const string FileExtension = ".udr";

        protected override ILockedSourceFile AddNewEnvoyCore(Element parent, EnvoyCreateInfo createInfo)
        {
            ILockedSourceFile lockedSourceFile = base.AddNewEnvoyCore(parent, createInfo);
            // The cast holds because this file type is exported for the UdrDefinition model type.
            var udrDefinition = (UdrDefinition)lockedSourceFile.Envoy.ReferenceDefinition;
            // Commit is reached only if both additions succeed.
            using (var transaction = udrDefinition.TransactionManager.BeginTransaction("Add untitled class"))
            {
                udrDefinition.AddNewUntitledClass();
                udrDefinition.AddDefaultArgumentList();
                transaction.Commit();
            }
            return lockedSourceFile;
        }
    }
}
