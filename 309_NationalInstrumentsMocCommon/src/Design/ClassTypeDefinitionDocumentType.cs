/*
 * Registers, through its export attribute, a document type for class type definitions stored in
 * ".gtype" files, and shapes how a new one is created. AddNewEnvoyCore records a usage count and
 * swaps the model definition type in the creation info for TypeDefinition. It then lets the base
 * class create the file and, in a single transaction, adds an embedded control to the resulting
 * GTypeDefinition and sets its base type to the GObject qualified name before returning the locked
 * file.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// This class is the document type for the class type definition envoy.
    /// </summary>
    [ExportDocumentAndFileType(
        ModelDefinitionTypeString,
        typeof(ClassTypeDefinitionDocumentType),
        "ClassTypeDefinitionDocument_DisplayName",
        typeof(ClassTypeDefinitionDocumentType),
        "ClassTypeDefinitionDocument_DefaultFileName",
        null,
        null,
        "ClassTypeDefinitionDocument_MenuDisplayName",
        ".gtype",
        null,
        false,
        "{1}",
        0.751,
        "Icons/NationalInstruments.LabVIEW.TypeDefinition.ico",
        true,
        true,
        "openDocument {0}",
        "Resources/ClassIcon.xml",
        "Resources/Class_32x32.png",
        "",
        true,
        default(UserAddableState),
        true,
        false,
        "Resources/ClassIcon.xml",
        "Resources/Class_32x32.png",
        true,
        true,
        default(CodeReadiness),
        null,
        default(CodeReadiness),
        true,
        false)]
    [PartMetadata("ExportIdentifier", ExportIdentifierKey)]
    [ChildFileTypeCreationPolicy(FileTypeCreationPolicy.OfferDefaultDocument)]
    [RequiresItemFolder]
    public sealed class ClassTypeDefinitionDocumentType : EnvoyManagerDocumentType
    {
        /// <summary>
        /// Export identifier key.
        /// </summary>
        public const string ExportIdentifierKey = "{00F06E12-B888-4854-BCDE-80399C8F4585}";

        /// <summary>
        /// Model definition type of the class type definition.
        /// </summary>
        public const string ModelDefinitionTypeString = "NationalInstruments.MocCommon.Modeling.ClassTypeDefinition";

        /// <summary>
        /// Model definition type binding keyword.
        /// </summary>
        public static readonly BindingKeyword ModelDefinitionTypeKeyword = new BindingKeyword(ModelDefinitionTypeString);

        /// <inheritdoc/>
        protected override ILockedSourceFile AddNewEnvoyCore(Element parent, EnvoyCreateInfo createInfo)
        {
            // The count is recorded before anything is created, so it is logged even if creation
            // later throws.
            CoreEventSource.Log.RecordUsageCount("NG_NewClassGTypeCreated");

            // The base class receives the TypeDefinition model type instead of
            // ModelDefinitionTypeString, under which this document type is exported; newCreateInfo
            // is passed on in place of createInfo.
            var newCreateInfo = createInfo.ChangeModelDefinitionType((BindingKeyword)"NationalInstruments.MocCommon.Modeling.TypeDefinition");

            var lockedSourceFile = base.AddNewEnvoyCore(parent, newCreateInfo);

            // A reference definition of any other kind makes this cast throw InvalidCastException.
            var gtype = (GTypeDefinition)lockedSourceFile.Envoy.ReferenceDefinition;

            // Both edits share one transaction; if either throws, Commit is skipped and the using
            // block disposes the transaction uncommitted.
            using (var trans = gtype.TransactionManager.BeginTransaction("Init Embedded Control", TransactionPurpose.Other))
            {
                gtype.AddEmbeddedControl(GTypeControlDefinition.ModelDefinitionTypeBindingKeyword);
                gtype.BaseTypeQualifiedName = TargetCommonTypes.GObjectQualifiedName;

                trans.Commit();
            }

            // The caller gets the file the base class created, with the control and base type
            // already committed.
            return lockedSourceFile;
        }
    }
}
