using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemModel
{
    #region Symbols Export Class

    /// <summary>
    /// Defines dynamic property symbols for the SystemModel namespace.
    /// </summary>
    [StableApi]
    [ExportSymbols(SystemModelNamespaceSchema.XmlNamespaceString)]
    public sealed class Symbols : SymbolsExport
    {
        #region Fields

        /// <summary>
        /// Every symbol below lives in the SystemModel XML namespace, so the names in quotes need
        /// to be unique only within it.
        /// </summary>
        private static readonly XNamespace XmlNamespace = SystemModelNamespaceSchema.XmlNamespace;

        // Placeholders
        private const string UnknownString = "Unknown";

        /// <summary>
        /// Defines a QualifiedName symbol that stores the value of the Software.QualifiedNameString.AnyValue.Value property.
        /// </summary>
        public static readonly DynamicPropertySymbol<QualifiedName> QualifiedName = DynamicPropertySymbol.CreateBuilder<QualifiedName>("Process.Qualifiedname", XmlNamespace).AsNonCopyable().AsNonPersistent().ToSymbol();

        /// <summary>
        /// Defines a symbol that stores the default value of the FPHP.Identifier.DefaultValue property.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> DefaultAliasName = DynamicPropertySymbol.CreateBuilder<string>("Process.DefaultAliasName", XmlNamespace).WithSerializer(PropertySerializers.StringSerializer).AsSealed().ToSymbol();

        /// <summary>
        /// Defines a symbol that stores the value of the FPHP.ContentIdEnvoy.Associated ContextHelpIdentifier property.
        /// </summary>
        public static readonly DynamicPropertySymbol<ContentId> EnvoyIdentifier = DynamicPropertySymbol.CreateBuilder<ContentId>("Process.AssociatedIdentifier", XmlNamespace).WithSerializer(IdFixupSerializer.Instance).ToSymbol();

        /// <summary>
        /// Defines a symbol that indicates that a process has had envoy creation suppressed.
        /// </summary>
        [Obsolete("2017-05-19: This is temporary.")]
        public static readonly DynamicPropertySymbol<bool> SuppressEnvoyCreation = DynamicPropertySymbol.CreateBuilder<bool>("Process.SuppressEnvoyCreation", XmlNamespace).WithDefaultValue(false).AsSealed().ToSymbol();

        /// <summary>
        /// Defines a AliasName symbol that stores the value of the InternalDisplayName.Value property.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> AliasName = DynamicPropertySymbol.CreateBuilder<string>("Process.AliasName", XmlNamespace).WithSerializer(PropertySerializers.StringSerializer).ToSymbol();

        /// <summary>
        /// Defines a ProductFamily symbol that is used to store the value of the 'Software.Qualifiedname.ProductFamily' property.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> ProductFamily = DynamicPropertySymbol.CreateBuilder<string>("Process.ProductFamily", XmlNamespace).WithSerializer(PropertySerializers.StringSerializer).AsSealed().ToSymbol();

        /// <summary>
        /// Defines a symbol that stores 'Hidden' property.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> Hidden = DynamicPropertySymbol.CreateBuilder<bool>("Process.Hidden", XmlNamespace).AsSealed().ToSymbol();

        /// <summary>
        /// Defines a symbol that stores 'Disabled' property.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> Disabled = DynamicPropertySymbol.CreateBuilder<bool>("Process.Disabled", XmlNamespace).WithSerializer(PropertySerializers.BooleanSerializer).ToSymbol();

        /// <summary>
        /// Defines a DataType symbol that stores the value of the Software.DataType.AnyValue.ANYVALUE.Value property.
        /// </summary>
        public static readonly DynamicPropertySymbol<ValriTor> DataType = DynamicPropertySymbol.CreateBuilder<ValriTor>("Process.DataType", XmlNamespace).WithSerializer(PropertySerializers.DataTypeSerializer).WithObserver(new TypeDefinitionDependencySymbolObserver()).ToSymbol();

        /// <summary>
        /// Defines an InitialValue symbol that stores the value of the Software.Value.AnyValue.ANYVALUE.Value property.
        /// </summary>
        public static readonly DynamicPropertySymbol<Object> InitialValue = DynamicPropertySymbol.CreateBuilder<Object>("Process.InitialValue", XmlNamespace).WithSerializer(SystemDiagramDataValueSerializer.Instance).WithPropertyAttributes(PropertySymbolAttributes.Serializable).ToSymbol();

        /// <summary>
        /// Defines a ModelName symbol that stores a user-friendly model name to describe custom software qualified names.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> ModelName = DynamicPropertySymbol.CreateBuilder<string>("Process.ModelName", XmlNamespace).WithDefaultValue(UnknownString).WithSerializer(PropertySerializers.StringSerializer).AsNonSemantic().ToSymbol();

        /// <summary>
        /// Defines a symbol that stores the value of the FPHP.CoreProperties.TopLevel property.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> TopLevel = DynamicPropertySymbol.CreateBuilder<bool>("Vi.TopLevel", XmlNamespace).WithSerializer(PropertySerializers.BooleanSerializer).ToSymbol();

        /// <summary>
        /// Defines a symbol that stores the value of the Software.Exported property.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> Exported = DynamicPropertySymbol.CreateBuilder<bool>("Software.Exported", XmlNamespace).WithSerializer(PropertySerializers.BooleanSerializer).ToSymbol();

        /// <summary>
        /// Defines a DocumentType symbol that stores the value of the Software.DocumentType property.
        /// </summary>
        public static readonly DynamicPropertySymbol<BindingKeyword> DocumentType = DynamicPropertySymbol.CreateBuilder<BindingKeyword>("Software.DocumentType", XmlNamespace).AsSealed().ToSymbol();

        /// <summary>
        /// Defines a symbol to see whether a component can be placed multiple places in the model.
        /// </summary>
        public static readonly DynamicPropertySymbol<Cardinality> TopLevelCardinality = DynamicPropertySymbol.CreateBuilder<Cardinality>("TargetBase.TopLevelCardinality", XmlNamespace).AsSealed().ToSymbol();

        /// <summary>
        /// Defines a symbol to control whether a host subtarget's mirrorabilty.
        /// This symbol is true if the host subtarget is of a subprocess type that mirrors another subprocess type.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> IsMirroringSubtarget = DynamicPropertySymbol.CreateBuilder<bool>("Subtarget.IsMirroringSubtarget", XmlNamespace).AsSealed().ToSymbol();

        /// <summary>
        /// Defines a Symbol to hold the compatible cable kinds on a connector processes.
        /// </summary>
        public static readonly DynamicPropertySymbol<IEnumerable<KindInfo>> CompatibleCableInterfaces = DynamicPropertySymbol.CreateBuilder<IEnumerable<KindInfo>>("Process.CompatibleCableInterfaces", XmlNamespace).AsNonSemantic().ToSymbol();

        /// <summary>
        /// Defines a Symbol to hold the cable kind associated with a product/backplane specific connector Port.
        /// </summary>
        public static readonly DynamicPropertySymbol<KindInfo> AssociatedCableKind = DynamicPropertySymbol.CreateBuilder<KindInfo>("ConnectorPortPoint.AssociatedCableKind", XmlNamespace).AsSealed().ToSymbol();

        /// <summary>
        /// Defines a Symbol to find controller slot port
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> IsControllerSlotPort = DynamicPropertySymbol.CreateBuilder<bool>("BackplaneInterconnect.IsControllerSlotPort", XmlNamespace).ToSymbol();

        /// <summary>
        /// Defines a Symbol to allow changing the default wire creation behavior for a <see cref="Channel"/> process.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> SuppressWireCreation = DynamicPropertySymbol.CreateBuilder<bool>("Channel.SuppressWireCreation", XmlNamespace).AsNonCopyable().ToSymbol();

        /// <summary>
        /// Defines a symbol that stores the value of the envoy identifier before a release upgrade process change.
        /// </summary>
        public static readonly DynamicPropertySymbol<object> OriginalEnvoyIdentifier = DynamicPropertySymbol.CreateBuilder<object>("Process.OriginalEnvoyIdentifier", XmlNamespace).WithSerializer(PropertySerializers.IdentifierSerializer).ToSymbol();

        /// <summary>
        /// Defines a symbol that stores the value of the Process.HardwareIdentifier.AnyValue property for hardware subprocess definitions.
        /// </summary>
        public static readonly DynamicPropertySymbol<HardwareIdentifier> HardwareIdentifier = DynamicPropertySymbol.CreateBuilder<HardwareIdentifier>("Process.HardwareIdentifier", XmlNamespace).AsNonSemantic().ToSymbol();

        /// <summary>
        /// Defines a symbol to store that connector is required.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> ConnectorIsRequired = DynamicPropertySymbol.CreateBuilder<bool>("Process.ConnectorIsRequired", XmlNamespace).WithSerializer(PropertySerializers.BooleanSerializer).AsNonSemantic().AsSealed().ToSymbol();

        /// <summary>
        /// Defines a symbol to store AccessoryTags property.
        /// </summary>
        public static readonly DynamicPropertySymbol<IEnumerable<string>> AccessoryTags = DynamicPropertySymbol.CreateBuilder<IEnumerable<string>>("Process.AccessoryTags", XmlNamespace).AsNonSemantic().AsSealed().AsNonPersistent().ToSymbol();

        /// <summary>
        /// Defines a symbol that stores the value of the FPHP.SlotNumber process property
        /// </summary>
        public static readonly DynamicPropertySymbol<int> SlotNumber = DynamicPropertySymbol.CreateBuilder<int>("Process.SlotNumber", XmlNamespace).WithSerializer(PropertySerializers.IntegerSerializer).AsNonSemantic().ToSymbol();

        /// <summary>
        /// Defines a symbol to store whether the connector is a communications connector.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> ConnectorIsCommunicationsConnector = DynamicPropertySymbol.CreateBuilder<bool>("Process.ConnectorIsCommunicationsConnector", XmlNamespace).WithSerializer(PropertySerializers.BooleanSerializer).AsNonSemantic().AsSealed().ToSymbol();

        /// <summary>
        /// Defines a symbol to store whether a port supports multiple IO resources.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> PinSupportsMultipleIOResources = DynamicPropertySymbol.CreateBuilder<bool>("Port.PinSupportsMultipleIOResources", XmlNamespace).WithSerializer(PropertySerializers.BooleanSerializer).AsNonSemantic().AsSealed().ToSymbol();

        /// <summary>
        /// Defines a Symbol to store software interfaces
        /// </summary>
        public static readonly DynamicPropertySymbol<IEnumerable<string>> SoftwareInterfaces = DynamicPropertySymbol.CreateBuilder<IEnumerable<string>>("Process.SoftwareInterfaces", XmlNamespace).WithDefaultValue(new List<string>()).WithSerializer(PropertySerializers.StringEnumerableSerializer).AsNonPersistent().ToSymbol();

        /// <summary>
        /// Defines a slot acceptable kind symbol that stores the acceptable kind for the slot process.
        /// </summary>
        public static readonly DynamicPropertySymbol<IEnumerable<KindInfo>> SlotAcceptableKinds = DynamicPropertySymbol.CreateBuilder<IEnumerable<KindInfo>>("Process.SlotAcceptableKinds", XmlNamespace).AsNonSemantic().AsSealed().ToSymbol();

        /// <summary>
        /// Defines a Symbol to store the Immovable property.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> Immovable = DynamicPropertySymbol.CreateBuilder<bool>("Process.Immovable", XmlNamespace).WithDefaultValue(false).AsSealed().ToSymbol();

        /// <summary>
        /// Defines a Symbol to to indicate whether the Process is Internals
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> IsInternals = DynamicPropertySymbol.CreateBuilder<bool>("Process.IsInternals", XmlNamespace).WithSerializer(PropertySerializers.BooleanSerializer).AsSealed().AsNonPersistent().ToSymbol();

        /// <summary>
        /// Defines a symbol to see whether connector has direction set
        /// </summary>
        public static readonly DynamicPropertySymbol<ConnectorDirection> ConnectorDirection = DynamicPropertySymbol.CreateBuilder<ConnectorDirection>("Process.ConnectorDirection", XmlNamespace).WithDefaultValue(SystemModel.ConnectorDirection.None).AsSealed().AsNonPersistent().ToSymbol();

        /// <summary>
        /// Defines a Symbol to contain context help properties.
        /// </summary>
        public static readonly DynamicPropertySymbol<ContextHelpProperty> ContextHelpInfo = DynamicPropertySymbol.CreateBuilder<ContextHelpProperty>("Content.ContextHelpIdentifiers", XmlNamespace).AsSealed().AsNonPersistent().ToSymbol();

        /// <summary>
        /// Defines a LabelName symbol that stores the value of the LabelName property.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> LabelName = DynamicPropertySymbol.CreateBuilder<string>("Process.LabelName", XmlNamespace).WithSerializer(PropertySerializers.StringSerializer).ToSymbol();

        #endregion
    }

    #endregion
}
