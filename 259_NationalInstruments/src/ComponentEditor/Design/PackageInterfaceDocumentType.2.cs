using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Annotation;
using NationalInstruments.Common;
using NationalInstruments.Composition;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DocumentModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VIPackageEditor.Resources;
using NationalInstruments.VIPackageEditor.SourceModel;
using Polenter.Serialization;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Both identifiers must stay identical: the metadata attribute and ExportIdentifierKey name
    /// the same MEF part.
    /// </summary>
    [EnvoyManagerContainer]
    [DisallowAsComponentMember]
    [PartMetadata("ExportIdentifier", "{FE6AAB82-5672-42E3-9EAA-C7A61ADEFA10}")]
    public class PackageInterfaceDocumentType : EnvoyManagerFileTypeDeprecated
    {
        /// <summary>
        /// The export identifier the is associated with this part in MEF
        /// </summary>
        public const string ExportIdentifierKey = "{FE6AAB82-5672-42E3-9EAA-C7A61ADEFA10}";

        /// <summary>
        /// Creates an instance of the component editing document that corresponds to the specified envoy.
        /// This is an internal part of the overridable <see cref="EnvoyManagerFileType.CreateEnvoy"/> method.
        /// You may want to override when there are special behaviors in how the document window is created for a type of envoy.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <seealso cref="EnvoyManagerFileType.CreateEnvoy"/>
        public override NationalInstruments.Shell.Document CreateDocument(NationalInstruments.SourceModel.Envoys.Envoy envoy)
        {
            // The envoy is ignored; every envoy of this type gets a new PackageInterfaceDocument
            // from the host.
            return Host.CreateInstance<PackageInterfaceDocument>();
        }

        /// <summary>
        /// Override this method to augment the parent environment element where an envoy will be placed.
        /// This will be before any warnings are applied about the Parent type.
        /// </summary>
        /// <param name="parent">The original parent of a new element in the target environment.</param>
        /// <param name="createInfo">Information about the envoy creation stage whether it is copying or creating.</param>
        /// <param name="secondaryParent">A secondarz parent to be placed by the caller.</param>
        /// <returns>
        /// The new parent (which may be the old parent).
        /// </returns>
        protected override NationalInstruments.SourceModel.Element GetPreferredParent(NationalInstruments.SourceModel.Element parent, EnvoyCreateInfo createInfo, out Envoy secondaryParent)
        {
            // Must be assigned first, since out parameters have to be set on every return path.
            secondaryParent = null;

            // if parent is an envoy, that means we are dropping a file on a folder or other such container
            var envoyParent = parent as Envoy;
            // A parent that is not an envoy is returned unchanged and gets no secondary parent.
            if (envoyParent == null)
            {
                return parent;
            }

            // When dropped on a package references definition that is not under the null target,
            // the matching definition under the null target is returned as a secondary parent for
            // the caller to use as well.
            if (envoyParent.IsPackageReferencesDefinition())
            {
                if(!envoyParent.IsUnderNullTarget())
                {
                    secondaryParent = envoyParent.Project.GetPackageReferencesEnvoyUnderNullTarget();
                }

                return envoyParent;
            }

            // All other envoy parents fall back to the base behavior, which also sets
            // secondaryParent.
            return base.GetPreferredParent(parent, createInfo, out secondaryParent);
        }
    }

    /// <summary>
    /// A user control for editing a <see cref="PackageInterfaceDescriptorDefinition"/> as part of a package.
    /// </summary>
    /// <seealso cref="DocumentEditControl"/>
    /// <seealso cref="System.Windows.Controls.UserControl"/>
    [Export(typeof(NationalInstruments.Shell.SourceFileDocument))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class PackageInterfaceDocument : SourceFileDocument
    {
        /// <inheritdoc/>
        protected override System.Collections.Generic.IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            //Until SourceModel declarative XSD editing is included in the box product, this interface will have no content.
            return Enumerable.Empty<IDocumentEditControlInfo>();
        }

        /// <summary>
        /// Returns the Package Interface definition that is contained in a manager file.
        /// </summary>
        /// <param name="envoyManagerFile">The manager file to search.</param>
        /// <returns>The <see cref="PackageInterfaceDescriptorDefinition"/> contained in the <see cref="EnvoyManagerFile"/>.</returns>
        public static PackageInterfaceDefinition GetPackageDefinitionFromEnvoyManager(EnvoyManagerFile envoyManagerFile)
        {
            // Returns null when the manager file holds no package interface definition.
            return envoyManagerFile.Envoys.Select(e => e.ReferenceDefinition).OfType<PackageInterfaceDefinition>().FirstOrDefault();
        }
    }
}
