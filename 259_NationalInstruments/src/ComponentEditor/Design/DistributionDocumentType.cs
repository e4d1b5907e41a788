using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Describes the distribution document.
    /// </summary>
    [ExportDocumentAndFileType(
        "DistributionDefinition",
        typeof(DistributionDocument),
        "DistributionDocument_DisplayName",
        // Define an explicit file type to avoid conflict
        typeof(DistributionDocument),
        "DistributionDocument_DefaultFileName",
        typeof(DistributionDocument),
        "DistributionDocument_DisplayName",
        null,
        ".lvdist",
        null,
        false,
        "{0} for {1}",
        0.499,
        "Icons\\NationalInstruments.Distribution.ico",
        true,
        false,
        true,
        "openDocument {0}",
        "Resources/Distribution_16x16.xml",
        "Resources/Distribution_32x32.xml",
        "",
        true,
        default(UserAddableState),
        true,
        false,
        "Resources/Distribution_16x16.xml",
        "Resources/Distribution_32x32.xml",
        false,
        false,
        default(CodeReadiness),
        null,
        default(CodeReadiness),
        false,
        false)]
    [PartMetadata("ExportIdentifier", DistributionDocumentType.ExportIdentifierGuid)]
    [PartMetadata("LicenseIdentifier", new string[] { "{90B4BACC-BC73-4770-91A3-51E09F77C6B8}",
                                                      "{6453DFEC-63C8-43CF-96FB-4ABBE1AE8822}",
                                                      "{7511AA76-B324-43E8-8974-E5F6A53A7B44}"})]
    [NationalInstruments.ComponentEditor.SourceModel.DisallowAsComponentMember]
    public class DistributionDocumentType : SourceFileDocumentType
    {
        /// <summary>
        /// The guid corresponding to the governing interface for this document type.
        /// </summary>
        public const string ExportIdentifierGuid = "{7C2C827F-4A93-404A-9C31-55E993F29671}";

        #region DocumentType Implementation

        /// <summary>
        /// Creates a document.
        /// </summary>
        /// <param name="envoy">The envoy associated with the document, or null if none.</param>
        public override Document CreateDocument(Envoy envoy)
        {
            // The envoy argument is not used; every call returns a new instance from the host.
            return Host.CreateInstance<DistributionDocument>();
        }
        #endregion

        /// <summary>
        /// Gets the preferred parent envoy of the new distribution document.
        /// </summary>
        /// <param name="parent">The parent element.</param>
        /// <param name="createInfo">Additional create information.</param>
        /// <param name="secondaryParent">The preferred "secondary" parent envoy.</param>
        protected override Element GetPreferredParent(Element parent, EnvoyCreateInfo createInfo, out Envoy secondaryParent)
        {
            // No secondary parent is ever offered.
            secondaryParent = null;

            // Parent may be the project itself or an item inside one; in the latter case the
            // project is taken from the envoy that references the parent's definition.
            Project project = parent.Definition as Project;
            if (project == null)
            {
                project = parent.Definition.ReferencingEnvoy.Project;
            }

            // New distributions always go under the project's null target rather than under the
            // parent passed in, so that parent only decides which project is used.
            return ((IQualifiedScopeService)project.GetNullTarget()).Envoy;
        }

        protected override ILockedSourceFile AddNewEnvoyCore(Element parent, EnvoyCreateInfo createInfo)
        {
            var lockedSourceFile = base.AddNewEnvoyCore(parent, createInfo);
            // The cast assumes the base created a distribution definition; any other definition
            // type throws InvalidCastException here.
            var definition = (DistributionDefinition)lockedSourceFile.Envoy.ReferenceDefinition;

            // Need to set the targeted product explicitly because the new distribution property defaults are not configured yet.
            definition.TransactionManager.TransactTopLevel("Setting default TargetedProduct", TransactionPurpose.General, () =>
            {
                // Runs after the base call has created the file, as its own top-level transaction
                // on the definition's transaction manager.
                // The newer schema folds the readiness-level products into one value (DistributionTargetedProductMutation).
                definition.TargetedProduct = DistributionBuildProductTarget.LabVIEW;
            });

            return lockedSourceFile;
        }
    }
}
