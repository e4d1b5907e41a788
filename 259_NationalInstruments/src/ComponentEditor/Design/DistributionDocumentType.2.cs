using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Document type for editing distributions
    /// </summary>
    [ExportDocumentAndFileType(
        "DistributionDefinition",
        typeof(DistributionDocument),
        "DistributionDocument_DisplayName",
        typeof(DistributionDocument),
        "DistributionDocument_DisplayName",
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
    [PartMetadata("ExportIdentifier", ExportIdentifierGuid)]
    [PartMetadata("LicenseIdentifier", new string[]
    {
        "{90B4BACC-BC73-4770-91A3-51E09F77C6B8}",
        "{6453DFEC-63C8-43CF-96FB-4ABBE1AE8822}",
        "{7511AA76-B324-43E8-8974-E5F6A53A7B44}"
    })]
    [DisallowAsComponentMember]
    public class DistributionDocumentType : SourceFileDocumentType
    {
        // This value is exported as part metadata under "ExportIdentifier", so changing it changes
        // the identity other parts see.
        public const string ExportIdentifierGuid = "{7C2C827F-4A93-404A-9C31-55E993F29671}";

        /// <summary>
        /// Creates a document of this document type for the specified model of this file type
        /// </summary>
        /// <param name="envoy">Envoy of Model</param>
        /// <returns>Document</returns>
        public override Document CreateDocument(Envoy envoy)
        {
            // The envoy argument is not used; the document is created through the host so its
            // imports are satisfied.
            return (DistributionDocument)Host.CreateInstance<DistributionDocument>();
        }

        /// <summary>
        /// Determine a good parent to use when resolving the parent to add this entity to.
        /// This is also applicable for determining which entity should be the newly created one's parent.
        /// </summary>
        /// <param name="parent">Presented parent</param>
        /// <param name="createInfo">Create info for the envoy to be created under the parent.</param>
        /// <param name="secondaryParent">Secondary parent</param>
        /// <returns>Element representing the alias envoy for installation targets from the project's null target. </returns>
        protected override Element GetPreferredParent(Element parent, EnvoyCreateInfo createInfo, out Envoy secondaryParent)
        {
            // No secondary parent is used, so callers get null here on every call.
            secondaryParent = null;
            // Uses the parent's definition when it is the project itself, otherwise the project of
            // the envoy that references it, so a parent anywhere in the project tree resolves to
            // the same project.
            var project = parent.Definition as Project ?? parent.Definition.ReferencingEnvoy.Project;
            // New distributions always go under the project's null target, whatever parent was
            // presented; the presented parent only serves to find the project.
            return project.GetNullTarget().Envoy;
        }

        /// <summary>
        /// Adds a new distribution envoy to the project containing the specified element and
        /// returns a ILockedSourceFile interface to the distribution definition.
        /// </summary>
        /// <param name="parent">Element to parent the distribution envoy to.</param>
        /// <param name="createInfo">The create context being created and the name it will be given.</param>
        /// <returns>
        ///  ILockedSourceFile interface for the newly created distribution envoy definition.
        /// </returns>
        protected override ILockedSourceFile AddNewEnvoyCore(Element parent, EnvoyCreateInfo createInfo)
        {
            var newDistributionFile = base.AddNewEnvoyCore(parent, createInfo);
            // The cast assumes the base call created an envoy whose definition is a
            // DistributionDefinition; any other type throws InvalidCastException.
            var newDistributionDefinition = (DistributionDefinition)newDistributionFile.Envoy.ReferenceDefinition;
            // The default product is set inside its own top-level transaction so the assignment is
            // recorded as one undoable step, separate from creating the file.
            newDistributionDefinition.TransactionManager.TransactTopLevel("Setting default TargetedProduct",
                () => newDistributionDefinition.TargetedProduct = DistributionDefinition.GetCurrentTargetedProduct());
            return newDistributionFile;
        }
    }
}
