using System;
using System.Diagnostics.CodeAnalysis;
using Foundation;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents Protected VIs entities within a project.
    /// </summary>
    [Export(typeof(ProtectedVIDocument))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ProtectedVIDocument : VIDocument
    {
        /// <exclude />
        /// <summary>Creates a new protected VI document</summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "This class is required by MEF to run methods in the constructor.")]
        public ProtectedVIDocument() { }

        /// <inheritdoc/>
        public override bool IsLocked
        {
            get
            {
                // The document counts as locked when any protection check reports missing Modify
                // permission, so read-only access still locks editing.
                return Envoy.QueryService<IProtectedDocument>().AnyLackPermission(EnvoyPermissions.Modify);
            }
        }
    }

    #region Document Type

    /// <summary>
    /// Factory to create protected vi document instances.
    /// </summary>
    [Preserve(AllMembers = true)]
    [PartMetadata("ExportIdentifier", ExportIdentifierKey)]
    [AllowAsTypeMember]
    [AllowableAsTypeFriend(true)]
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Document type needs to be nested within document class.")]
    public sealed class ProtectedVIDocumentType : SourceFileDocumentType
    {
        /// <summary>
        /// The export identifier of the protected VI document type.
        /// </summary>
        public const string ExportIdentifierKey = "{C63E782C-C341-4637-A5C4-6153549774A9}";

        /// <summary>
        /// The model definition key for the ProtectedVI model.
        /// </summary>
        public const string ProtectedVIModelDefinitionType = "NationalInstruments.LabVIEW.VI.Modeling.ProtectedVirtualInstrument";

        /// <summary>
        /// Creates a new instance of the document class.
        /// </summary>
        /// <param name="envoy">The envoy file repersenting with the document</param>
        /// <returns>Returns the protected VI.</returns>
        [SuppressMessage("Microsoft.Interoperability", "CA1409:ComVisibleTypesShouldBeCreatable", Justification = "Dang, is this real???")]
        public override NationalInstruments.Shell.Document CreateDocument(Envoy envoy) => new ProtectedVIDocument() { Host = Host };
    }
    #endregion
}
