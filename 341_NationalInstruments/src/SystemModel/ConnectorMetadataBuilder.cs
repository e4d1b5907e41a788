using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using System;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Used to describe connector-specific metadata.
    /// </summary>
    public sealed class ConnectorMetadata
    {
        /// <summary>
        /// The kind of connector port.
        /// </summary>
        public KindInfo ConnectorPortKind { get; }

        /// <summary>
        /// Constructs a <see cref="ConnectorMetadata"/> given the input values.
        /// </summary>
        /// <param name="connectorPortKind">The kind of connector port.</param>
        private ConnectorMetadata(KindInfo connectorPortKind)
        {
            // The check is made on the kind itself, so a kind derived from ConnectorPortKind is
            // accepted as well as the exact kind.
            if (!connectorPortKind.IsKind<ConnectorPortKind>())
            {
                // The constructor is private and only GetFrom calls it, so this throws only when
                // the metadata holds a kind that is not a connector port kind.
                throw new ArgumentException($"The value {nameof(ConnectorPortKind)} should be {nameof(ConnectorPortKind)} or a kind derived from that.", nameof(connectorPortKind));
            }
            ConnectorPortKind = connectorPortKind;
        }

        /// <summary>
        /// Returns an instance of <see cref="ConnectorMetadata"/> describing the connector metadata if it can be found
        /// within the metadata dictionary provided.
        /// </summary>
        public static ConnectorMetadata GetFrom(IMetadataDictionary metadata)
        {
            // A null dictionary and a dictionary without the key both give null, so callers must
            // treat null as "not a connector" rather than as an error.
            if (metadata is null)
            {
                // Nothing set; can't construct metadata about something that doesn't exist.
                return null;
            }
            if (!metadata.TryGetKind(ConnectorMetadataKeys.ConnectorPortKind, out KindInfo connectorKind))
            {
                // No connector port kind set. 
                return null;
            }

            // The kind read under ConnectorMetadataKeys.ConnectorPortKind is still validated by
            // the constructor and can throw here.
            return new ConnectorMetadata(connectorKind);
        }

    }

    /// <summary>
    /// Writers and readers share this one key; AddConnectorMetadata, the obsolete builder and
    /// GetFrom must all use it, or the stored kind is never found.
    /// </summary>
    internal static class ConnectorMetadataKeys
    {
        /// <summary>
        /// The local name is built from nameof, so renaming ConnectorMetadata or its property
        /// changes the stored key and older metadata no longer matches.
        /// </summary>
        public static readonly XName ConnectorPortKind = XName.Get(nameof(ConnectorMetadata) + "." + nameof(ConnectorMetadata.ConnectorPortKind), "http://www.ni.com/SystemDesigner/SystemModel");
    }

    /// <summary>
    /// On construction, sets value for ConnectorPortKind to the kind with MetadataKey and MetadataValue, that is passed to the constructor.
    /// </summary>
    [Obsolete("2016-08-04: ConnectorMetadataBuilder is obsolete. The metadata should be exported using WithConnectorMetadataAttribute.", error: false)]
    public class ConnectorMetadataBuilder : CatalogMetadataBuilder
    {
        /// <summary>
        /// Creates a new instance of <see cref="ConnectorMetadataBuilder"/>.
        /// </summary>
        /// <param name="connectorPortKind">The kind of the object that represents this connector. The kind values can be found in
        /// NationalInstruments.SystemModel.System assembly.</param>
        public ConnectorMetadataBuilder(KindName connectorPortKind) : base(ConnectorKind.Name, CatalogAccessModifier.Unpublished)
        {
            // The kind is stored as its string form; GetFrom later reads it back through
            // TryGetKind.
            AddMetadataValue(ConnectorMetadataKeys.ConnectorPortKind, connectorPortKind.ToString());
        }
    }

    /// <summary>
    /// Extension methods for <see cref="IMetadataCacheBuilder"/> that add connector-specific metadata on a declared connector.
    /// </summary>
    public static class ConnectorMetadataExtensions
    {
        /// <summary>
        /// Adds metadata about a connector to an <see cref="IMetadataCacheBuilder"/>.
        /// </summary>
        /// <param name="builder">The metadata cache to add the connector metadata to.</param>
        /// <param name="connectorPortKind">The <see cref="PortKind"/> that defines what this connector is.</param>
        public static void AddConnectorMetadata(this IMetadataCacheBuilder builder, Type connectorPortKind)
        {
            // The type is rejected when it does not derive from PortKind; the error goes to the
            // builder instead of an exception, and no value is written.
            if (!typeof(PortKind).IsAssignableFrom(connectorPortKind))
            {
                builder.AddErrorMessage(LocalizedStrings.ConnectorPortKindNotDerivedFromPortKindErrorMessage);
                return;
            }
            // Only the ExportKindAttribute declared on the type supplies the name, so a PortKind
            // subclass without its own export fails below.
            ExportKindAttribute kindInfo = connectorPortKind.GetCustomAttribute<ExportKindAttribute>();
            // A missing attribute and an empty kind name are reported with the same message, and
            // no metadata value is added in either case.
            if (kindInfo is null || String.IsNullOrEmpty(kindInfo.FullyQualifiedKindName))
            {
                builder.AddErrorMessage(LocalizedStrings.ConnectorPortKindMissingExportAttributeErrorMessage);
                return;
            }

            // The fully qualified kind name is the value GetFrom resolves back into a KindInfo.
            builder.AddMetadataValue(ConnectorMetadataKeys.ConnectorPortKind, kindInfo.FullyQualifiedKindName);
        }
    }
}
