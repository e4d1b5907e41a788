/*
 * Registers the type definition document type with the shell through its export attributes, which
 * set its binding keyword, the .gtype extension, icons and permission to create new files. Opening
 * an envoy yields a TypeDefinitionDocument that shares this type's Host. Adding a new type
 * definition file works in three steps: the base class creates the locked source file, an embedded
 * control is added to the new definition inside an internal transaction, and the still-locked file
 * is returned for the caller to dispose.
 */
namespace NationalInstruments.MocCommon.Design
{
    using NationalInstruments.Core;
    using NationalInstruments.MocCommon.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Envoys;
    using NationalInstruments.Shell;
    using System.ComponentModel.Composition;
    using System.Diagnostics.CodeAnalysis;
    
    /// <summary>
    /// A typedef document type that exports its ability to create new typedefs and to open existing typedefs.
    /// </summary>
    [PartMetadata("ExportIdentifier", TypeDefinitionDocumentType.ExportIdentifierKey)]
    [ExportDocumentAndFileType(
        typeof(TypeDefinitionDocument),
        "NationalInstruments.MocCommon.Modeling.TypeDefinition",
        typeof(TypeDefinitionDocumentType),
        DefaultExtension = ".gtype",
        DefaultFileNameFormat = "{1}",
        DefaultTargetIconSmallUri = @"Icons/NationalInstruments.LabVIEW.TypeDefinition.ico",
        DefaultTargetIconLargeUri = null,
        ResolvedGrowthFactor = 0.75,
        AllowCreateNew = true,
        DefaultOpenExpression = "openDocument {0}",
        DefaultIconScalableUri = "Resources/TypeDefinitionIcon.xml",
        DefaultIconLargeScalableUri = "Resources/TypeDefinition_32x32.png",
        DefaultIconSmallScalableUri = "Resources/TypeDefinition_40x40.xml",
        AllowForProjectOrganization = true,
        AllowForLibraryOrganization = true,
        IconSmallScalableUri ="Resources/TypeDefinitionIcon.xml",
        IconLargeScalableUri = "Resources/TypeDefinition_32x32.png",
        UseBuildSoulFileStateOnIcons = true,
        TakesStrongLockOnAssociatedSoulFile = true)]
    [RequiresItemFolder]
    [ChildFileTypeCreationPolicy(FileTypeCreationPolicy.ForAnyDependents)]
    [DisallowAsProjectMember]
    public sealed class TypeDefinitionDocumentType : EnvoyManagerDocumentType
    {
        /// <summary>
        /// The public export identifier for the type definition document type.
        /// </summary>
        public const string ExportIdentifierKey = "{8743E22D-704C-4944-94BB-70EE3793F561}";

        /// <summary>
        /// Creates a document instance for the specified envoy.
        /// </summary>
        protected override Document CreateDocumentCore(Envoy envoy)
        {
            // The envoy argument is not read here; the new document only receives this document
            // type's Host.
            return new TypeDefinitionDocument { Host = this.Host };
        }

        /// <summary>
        /// Core implementation of the AddNewEnvoy method.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Calling method is expected to dispose")]
        protected override ILockedSourceFile AddNewEnvoyCore(Element parent, EnvoyCreateInfo createInfo)
        {
            // Embed controls
            var newSourceFile = base.AddNewEnvoyCore(parent, createInfo);
            // The cast requires the new envoy's reference definition to be a GTypeDefinition; if
            // it is anything else, the cast throws InvalidCastException.
            var typeDef = (GTypeDefinition)newSourceFile.Envoy.ReferenceDefinition;

            // The edit goes through the definition's own transaction manager, and the transaction
            // is marked Internal.
            using (var dtm = typeDef.TransactionManager.BeginTransaction($"Init Embedded Control", TransactionPurpose.Internal))
            {
                // Each new type definition therefore starts with one embedded control of the
                // GTypeControlDefinition model type.
                typeDef.AddEmbeddedControl(GTypeControlDefinition.ModelDefinitionTypeBindingKeyword);
                // The commit happens inside the using block, so the addition is applied before the
                // transaction is disposed.
                dtm.Commit();
            }

            // The source file stays locked and is not disposed here; as the suppression attribute
            // states, the calling method is expected to dispose it.
            return newSourceFile;
        }
    }
}
