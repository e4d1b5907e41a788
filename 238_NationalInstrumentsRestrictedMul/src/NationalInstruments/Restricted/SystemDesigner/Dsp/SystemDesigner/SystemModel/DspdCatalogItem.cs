using System;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDesigner.Dsp.SystemDesigner.SystemModel
{
    // Expose DSP software kind and namespace schema
    #region Catalog item

    /// <summary>
    /// Catalog item export for DSD executables
    /// </summary>
    [ExportItemToCatalog(typeof(DspdCatalogItem), AccessModifier = CatalogAccessModifier.SpecArchitecture)]
    [WithSoftwareMetadata(
        modelDefinitionTypeLocalName: "NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel",
        qualifiedName: "Function.gmrd",
        alwaysCreateProcess: false)]
    public class DspdCatalogItem : ICatalogItemExport<DspdKind>
    {
        /// <summary>
        /// One local name is shared by the catalog entry, the root process name and the kind name,
        /// so changing it changes all three.
        /// </summary>
        internal const string LocalName = "Process.Dspd";
        /// <summary>
        /// Qualified with the DSP System Model namespace, the same namespace the process service
        /// builders bind to.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, DspSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            var onlineCodeEntry = builder.CreateCatalogItem(LocalName);
            // The root process is of the DSP kind and takes the catalog entry's name.
            var spdProcess = builder.CreateRootProcess<DspdKind>(onlineCodeEntry, onlineCodeEntry.Name);
            // This document type string must match the model type named in the software metadata,
            // the name-scoping binding and the display info export.
            builder.SetValue(spdProcess, Symbols.DocumentType, (BindingKeyword)"NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel");
        }
    }

    #endregion

    #region KindType

    /// <summary>
    /// Model element for the DSP software kind
    /// </summary>
    [ExportKind(typeof(DspdKind))]
    public class DspdKind : SoftwareKind
    {
        /// <summary>
        /// Kind name to be used.
        /// </summary>
        public static readonly KindName Name = KindName.Get(DspdCatalogItem.LocalName, DspSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    #endregion

    /// <summary>
    /// Namespace schema for the DSP System Model namespace
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    public sealed class DspSystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// Consume this item to create an DSP namespace schema.
        /// </summary>
        public DspSystemModelNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // The version comes from CurrentVersion, so changing that constant also changes the
            // attribute and this value together.
            Version = CurrentVersion.Parse();
            // The oldest version accepted as compatible is lower than the current version,
            // 4.5.0f0.
            OldestCompatibleVersion = "4.5.0d0".Parse();
        }

        /// <summary>
        /// The dsp namespace in XML form.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/SystemDesigner/Dsp";

        /// <summary>
        /// The xml form of the namespace
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(ParsableNamespaceName);

        /// <summary>
        /// The current version of the namespace.
        /// </summary>
        public const string CurrentVersion = "4.5.0f0";

        /// <summary>
        /// Return a human-readable name for the namespace schema.
        /// </summary>
        public override string FeatureSetName => "Multirate Diagram SystemDesigner Plugin";

        /// <summary>
        /// Return the namespace of this schema.
        /// </summary>
        public override string NamespaceName => ParsableNamespaceName;
    }
}
