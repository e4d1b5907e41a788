using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// This GUID must match ExportIdentifierKey below.
    /// </summary>
    [PartMetadata("ExportIdentifier", "{6C98A26F-5F68-4363-852A-A5C013419633}")]
    public class PackageReferencesDocumentType : SourceFileDocumentType
    {
        /// <summary>
        /// The export identifier the is associated with this part in MEF
        /// </summary>
        public const string ExportIdentifierKey = "{6C98A26F-5F68-4363-852A-A5C013419633}";

        /// <summary>
        /// Creates an instance of the component editing document that corresponds to the specified envoy.
        /// This is an internal part of the overridable <see cref="EnvoyManagerFileType.CreateEnvoy"/> method.
        /// You may want to override when there are special behaviors in how the document window is created for a type of envoy.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <seealso cref="EnvoyManagerFileType.CreateEnvoy"/>
        public override NationalInstruments.Shell.Document CreateDocument(NationalInstruments.SourceModel.Envoys.Envoy envoy)
        {
            // The envoy is not used; a new document is created for every call.
            return Host.CreateInstance<PackageReferencesDocument>();
        }
    }

    /// <summary>
    /// A user control for editing a <see cref="PackageReferencesDefinition"/> as part of a package.
    /// </summary>
    /// <seealso cref="NationalInstruments.Shell.DocumentEditControl"/>
    /// <seealso cref="System.Windows.Controls.UserControl"/>
    [Export(typeof(NationalInstruments.Shell.SourceFileDocument))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class PackageReferencesDocument : SourceFileDocument
    {
        /// <inheritdoc/>
        protected override System.Collections.Generic.IEnumerable<NationalInstruments.Shell.IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            // Produces no edit controls, so the document opens without an editor view.
            yield break;
        }
    }
}
