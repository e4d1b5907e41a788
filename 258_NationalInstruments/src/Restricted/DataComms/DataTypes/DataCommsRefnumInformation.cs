/*
 * Holds the string names and QualifiedName values that identify the DataComms refnum classes,
 * their fields and the related typedefs. The QualifiedName fields are composed from the string
 * constants, so changing a constant changes every qualified name built from it.
 */
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.DataComms.DataTypes
{
    /// <summary>
    /// Contains information about the data comms-family of the refnum classes.
    /// </summary>
    internal static class DataCommsRefnumInformation
    {
        public const string Namespace = "DataComms";
        public const string Base = "Base";
        public const string GenericTypeNameSuffix = "Generic";
        public const string ChannelClassName = "Channel";
        public const string MessageClassName = "Message";
        public const string PluginClassName = "Plugin";
        /// <summary>
        /// Composed at compile time, so this is "TagPlugin"; the two lines below give
        /// "StreamPlugin" and "MessagePlugin".
        /// </summary>
        public const string TagPluginClassName = "Tag" + PluginClassName;
        public const string StreamPluginClassName = "Stream" + PluginClassName;
        public const string MessagePluginClassName = "Message" + PluginClassName;
        public const string ConfigurationClassName = "Configuration";
        public const string TagConfigurationClassName = "TagConfiguration";
        public const string StreamConfigurationClassName = "StreamConfiguration";
        public const string MessageConfigurationClassName = "MessageConfiguration";
        public const string EndpointClassName = "Endpoint";
        public const string TagEndpointClassName = "TagEndpoint";
        public const string StreamEndpointClassName = "StreamEndpoint";
        public const string MessageEndpointClassName = "MessageEndpoint";
        /// <summary>
        /// Field names used on the refnum classes. TimestampsField holds "Timestamp" and
        /// MessageQueueSizeField holds "QueueSize", so match on the values, not the constant names.
        /// </summary>
        public const string PluginNameField = "PluginName";
        public const string TimestampsField = "Timestamp";
        public const string InitialValueField = "InitialValue";
        public const string ScopeField = "Scope";
        public const string StateField = "State";
        public const string MessageQueueSizeField = "QueueSize";
        /// <summary>
        /// Typedef file names; below they are used as single-segment qualified names with no
        /// namespace prefix.
        /// </summary>
        public const string EndpointStateTypedefName = "DataCommsEndpointState.gtype";
        public const string ScopeTypedefName = "DataCommsScope.gtype";
        /// <summary>
        /// Path segments for the Network Streams typedefs, joined in order: NI, G Core, Data
        /// Communications, Network Streams, then the typedef file name.
        /// </summary>
        public const string NetworkStreamsComponentNamespace = "Network Streams";
        public const string StreamElementAllocationModeTypedefName = "Allocation Mode.gtype";
        public const string FlushAndWaitEmptyConditionTypedefName = "Wait Condition.gtype";
        public const string NINamespace = "NI";
        public const string GCoreNamespace = "G Core";
        public const string DataCommunicationsNamespace = "Data Communications";

        /// <summary>
        /// A one-segment name holding only "DataComms", built from an explicit array rather than
        /// the two-argument form used for the class names below.
        /// </summary>
        public static readonly QualifiedName NamespaceQualifiedName = new QualifiedName(new string[] { Namespace });
        /// <summary>
        /// Each class name is qualified as two segments, the "DataComms" namespace followed by the
        /// class name, for example DataComms then Endpoint.
        /// </summary>
        public static readonly QualifiedName EndpointQualifiedName = new QualifiedName(Namespace, EndpointClassName);
        public static readonly QualifiedName TagEndpointQualifiedName = new QualifiedName(Namespace, TagEndpointClassName);
        public static readonly QualifiedName StreamEndpointQualifiedName = new QualifiedName(Namespace, StreamEndpointClassName);
        public static readonly QualifiedName MessageEndpointQualifiedName = new QualifiedName(Namespace, MessageEndpointClassName);
        public static readonly QualifiedName ChannelQualifiedName = new QualifiedName(Namespace, ChannelClassName);
        public static readonly QualifiedName MessageQualifiedName = new QualifiedName(Namespace, MessageClassName);
        public static readonly QualifiedName PluginQualifiedName = new QualifiedName(Namespace, PluginClassName);
        public static readonly QualifiedName ConfigurationQualifiedName = new QualifiedName(Namespace, ConfigurationClassName);
        public static readonly QualifiedName TagConfigurationQualifiedName = new QualifiedName(Namespace, TagConfigurationClassName);
        public static readonly QualifiedName StreamConfigurationQualifiedName = new QualifiedName(Namespace, StreamConfigurationClassName);
        public static readonly QualifiedName MessageConfigurationQualifiedName = new QualifiedName(Namespace, MessageConfigurationClassName);
        /// <summary>
        /// Holds only the typedef file name, so these differ from the namespaced class names above.
        /// </summary>
        public static readonly QualifiedName EndpointStateTypedefQualifiedName = new QualifiedName(EndpointStateTypedefName);
        public static readonly QualifiedName ScopeTypedefQualifiedName = new QualifiedName(ScopeTypedefName);
        /// <summary>
        /// Five segments: NI / G Core / Data Communications / Network Streams / Allocation
        /// Mode.gtype; the next line ends in Wait Condition.gtype instead.
        /// </summary>
        public static readonly QualifiedName NetworkStreamsElementAllocationModeTypedefQualifiedName = new QualifiedName(NINamespace, GCoreNamespace, DataCommunicationsNamespace, NetworkStreamsComponentNamespace, StreamElementAllocationModeTypedefName);
        public static readonly QualifiedName NetworkStreamsFlushAndWaitEmptyConditionTypedefQualifiedName = new QualifiedName(NINamespace, GCoreNamespace, DataCommunicationsNamespace, NetworkStreamsComponentNamespace, FlushAndWaitEmptyConditionTypedefName);
    }
}
