/*
 * Defines the types used by the Message messaging pattern: four acknowledgement and reply
 * interfaces, send and receive interfaces, and plugin, configuration and endpoint reference
 * interfaces, with the configuration and endpoint ones in both a base typedef form and a generic
 * form open on "DataType". Static field initializers run in the order they are written, so each
 * builder is created during type initialization and the generic builders can read the typedef
 * builders declared before them. The ValriTor types for plugin, configuration, endpoint, send and
 * receive are held in Lazy fields and built only on first property access. The Is extension
 * methods test a type with IsOrImplements, and the mapping methods convert between base and
 * generic forms or pick the matching typedef builder. MessageReference builds the typedef for a
 * message refnum and recognizes it and its generic instantiations.
 */
using NationalInstruments.DataComms.Compiler;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using System;
using NationalInstruments.DataComms;

namespace NationalInstruments.Restricted.DataComms.DataTypes
{
    /// <summary>
    /// Types used only by the Message messaging pattern.
    /// </summary>
    internal static class MessageInterfaces
    {
        /// <remarks>
        /// NOTE: These are to be internal only, can be accessed by a set of extensions
        /// </remarks>
        public static ValriTor NoAcknowledgementsInterface { get { return _noAcknowledgementsInterface; } }
        /// <summary>
        /// These three and NoAcknowledgementsInterface return fields built eagerly during static
        /// initialization, not through Lazy.
        /// </summary>
        public static ValriTor AcknowledgementsOnlyInterface { get { return _acknowledgementsOnlyInterface; } }
        public static ValriTor RepliesOnlyInterface { get { return _repliesOnlyInterface; } }
        public static ValriTor AcknowledgementsAndRepliesInterface { get { return _acknowledgementsAndRepliesInterface; } }

        /// <summary>
        /// Each predicate returns false for an unset type before calling IsOrImplements.
        /// </summary>
        public static bool IsNoAcknowledgementsInterface(this ValriTor type)
        {
            return !type.IsUnset() && type.IsOrImplements(NoAcknowledgementsInterface);
        }

        public static bool IsAcknowledgementsOnlyInterface(this ValriTor type)
        {
            return !type.IsUnset() && type.IsOrImplements(AcknowledgementsOnlyInterface);
        }

        public static bool IsRepliesOnlyInterface(this ValriTor type)
        {
            return !type.IsUnset() && type.IsOrImplements(RepliesOnlyInterface);
        }

        public static bool IsAcknowledgementsAndRepliesInterface(this ValriTor type)
        {
            return !type.IsUnset() && type.IsOrImplements(AcknowledgementsAndRepliesInterface);
        }

        // This is a hack around circular static constructors.
        private static NITypedefBuilder CreateMessagePluginTypdefBuilder()
        {
            // The fields are defined and the refnum attributes added on the class builder before
            // it is turned into a typedef builder.
            var builder = PFTypes.Factory.DefineReferenceInterface("MessagePlugin");
            DefineMessagePluginFields(builder);
            DataCommsInterfaces.AddDataCommsRefnumAttributesToBuilder(builder, "MessagePlugin");

            // The returned typedef builder is stored in a static field and turned into a type only
            // when MessagePluginType is first read.
            return DataCommsInterfaces.CreateDataCommsTypedefBuilder(builder, "MessagePlugin");
        }

        private static void DefineMessagePluginFields(this NIClassBuilder messagePluginBuilder)
        {
            DataCommsInterfaces.DefineDataCommsPluginFields(messagePluginBuilder);
        }

        /// <summary>
        /// Reading this property forces CreateType on the plugin typedef builder the first time,
        /// and later reads return that same instance.
        /// </summary>
        public static ValriTor MessagePluginType { get { return _messagePluginType.Value; } }

        public static bool IsMessagePlugin(this ValriTor type)
        {
            return !type.IsUnset() && type.IsOrImplements(MessagePluginType);
        }

        // This is a hack around circular static constructors.
        private static NITypedefBuilder CreateMessageConfigurationTypedefBuilder()
        {
            var builder = PFTypes.Factory.DefineReferenceInterface("MessageConfiguration");
            DefineMessageConfigurationFields(builder);
            DataCommsInterfaces.AddDataCommsRefnumAttributesToBuilder(builder, "MessageConfiguration");

            return DataCommsInterfaces.CreateDataCommsTypedefBuilder(builder, "MessageConfiguration");
        }

        private static void DefineMessageConfigurationFields(this NIClassBuilder messageConfigurationBuilder)
        {
            DataCommsInterfaces.DefineDataCommsConfigurationFields(messageConfigurationBuilder);
            // Called by both the base and the generic builder, so both forms get the same fields:
            // the common configuration fields plus a read-only Int32 QueueSize.
            messageConfigurationBuilder.DefineField(PFTypes.Int32, "QueueSize", NIFieldAccessPolicies.ReadOnly);
        }

        // This is a hack around circular static constructors.
        private static NIClassBuilder CreateMessageConfigurationGenericTypeBuilder()
        {
            var builder = PFTypes.Factory.DefineReferenceInterface("MessageConfigurationGeneric");
            // Needs _messageConfigurationTypedefBuilder to be assigned already; its field is
            // declared before the generic builder's field, so static initialization order provides
            // it.
            builder.DefineImplementedInterfaceFromExisting(_messageConfigurationTypedefBuilder);
            // The single generic parameter "DataType" is what IsMessageConfigurationGeneric
            // matches as an open generic interface.
            builder.MakeGenericParameters("DataType");
            DefineMessageConfigurationFields(builder);
            // The refnum attributes use "MessageConfiguration", the same name as the base form,
            // not "MessageConfigurationGeneric".
            DataCommsInterfaces.AddDataCommsRefnumAttributesToBuilder(builder, "MessageConfiguration");

            return builder;
        }

        /// <remarks>
        /// NOTE: These are to be internal only, can be accessed by a set of extensions
        /// </remarks>
        public static ValriTor MessageConfigurationType { get { return _messageConfigurationType.Value; } }
        public static ValriTor MessageConfigurationGenericType { get { return _messageConfigurationGenericType.Value; } }

        public static bool IsMessageConfiguration(this ValriTor type)
            => !type.IsUnset() && type.IsOrImplements(MessageConfigurationType);

        public static bool IsMessageConfigurationGeneric(this ValriTor type)
            => !type.IsUnset() && type.IsOrImplementsAnyOpenGenericInterface(MessageConfigurationGenericType);

        // This is a hack around circular static constructors.
        private static NITypedefBuilder CreateMessageEndpointTypedefBuilder()
        {
            var builder = PFTypes.Factory.DefineReferenceInterface("MessageEndpoint");
            DefineMessageEndpointFields(builder);
            DataCommsInterfaces.AddDataCommsRefnumAttributesToBuilder(builder, "MessageEndpoint");

            return DataCommsInterfaces.CreateDataCommsTypedefBuilder(builder, "MessageEndpoint");
        }

        private static void DefineMessageEndpointFields(this NIClassBuilder messageEndpointBuilder)
        {
            DataCommsInterfaces.DefineDataCommsEndpointFields(messageEndpointBuilder);
            messageEndpointBuilder.DefineField(PFTypes.Int32, "QueueSize", NIFieldAccessPolicies.ReadOnly);
            // Besides QueueSize, endpoints carry a read-only State field of the endpoint state
            // type; both forms get it through this method.
            messageEndpointBuilder.DefineField(DataTypesUtilities.EndpointStateType, "State", NIFieldAccessPolicies.ReadOnly);
        }

        // This is a hack around circular static constructors.
        private static NIClassBuilder CreateMessageEndpointGenericTypeBuilder()
        {
            var builder = PFTypes.Factory.DefineReferenceInterface("MessageEndpointGeneric");
            // As with configuration, this reads the endpoint typedef builder, so its field must
            // stay declared before _messageEndpointGenericTypeBuilder.
            builder.DefineImplementedInterfaceFromExisting(_messageEndpointTypedefBuilder);
            builder.MakeGenericParameters("DataType");
            DefineMessageEndpointFields(builder);
            DataCommsInterfaces.AddDataCommsRefnumAttributesToBuilder(builder, "MessageEndpoint");

            return builder;
        }

        /// <remarks>
        /// NOTE: These are to be internal only, can be accessed by a set of extensions
        /// </remarks>
        public static ValriTor MessageEndpointType => _messageEndpointType.Value;
        public static ValriTor MessageEndpointGenericType => _messageEndpointGenericType.Value;

        public static bool IsMessageEndpoint(this ValriTor type)
            => !type.IsUnset() && type.IsOrImplements(MessageEndpointType);

        public static bool IsMessageEndpointGeneric(this ValriTor type)
            => type.IsOrImplementsAnyOpenGenericInterface(MessageEndpointGenericType);

        // This is a hack around circular static constructors.
        private static readonly Lazy<ValriTor> _messageReceiveInterface = new Lazy<ValriTor>(() =>
            DataTypesUtilities.BuildInterface("IDataCommsMessageReceive"));

        /// <summary>
        /// The interface is built on the first read of this property and cached by the Lazy.
        /// </summary>
        public static ValriTor MessageReceiveInterface => _messageReceiveInterface.Value;

        public static bool IsMessageReceiveInterface(this ValriTor type)
            => !type.IsUnset() && type.IsOrImplements(MessageReceiveInterface);

        // This is a hack around circular static constructors.
        private static readonly Lazy<ValriTor> _messageSendInterface = new Lazy<ValriTor>(() =>
            DataTypesUtilities.BuildInterface("IDataCommsMessageSend"));

        public static ValriTor MessageSendInterface => _messageSendInterface.Value;

        public static bool IsMessageSendInterface(this ValriTor type)
            => !type.IsUnset() && type.IsOrImplements(MessageSendInterface);

        /// <remarks>
        /// NOTE: These are to be internal only, can be accessed by a set of extensions
        /// </remarks>
        public static ValriTor GetSpecializedInterface(ValriTor interfaceType)
        {
            if (interfaceType.IsMessageConfiguration())
            {
                return MessageConfigurationGenericType;
            }
            if (interfaceType.IsMessageEndpoint())
            {
                return MessageEndpointGenericType;
            }
            throw new ArgumentException($"Unsupported interface type: {interfaceType}");
        }

        /// <summary>
        /// Reverses GetSpecializedInterface: a generic configuration or endpoint maps to its base
        /// form, and any other type throws ArgumentException.
        /// </summary>
        public static ValriTor GetBaseInterface(ValriTor interfaceType)
        {
            if (interfaceType.IsMessageConfigurationGeneric())
            {
                return MessageConfigurationType;
            }
            if (interfaceType.IsMessageEndpointGeneric())
            {
                return MessageEndpointType;
            }
            throw new ArgumentException($"Unsupported interface type: {interfaceType}");
        }

        /// <summary>
        /// Unlike the two mapping methods this also accepts plugins; checks run in order, so
        /// configuration is tested before endpoint and plugin.
        /// </summary>
        public static NITypedefBuilder GetMessageTypedefBuilder(ValriTor interfaceType)
        {
            if (interfaceType.IsMessageConfiguration())
            {
                return _messageConfigurationTypedefBuilder;
            }
            if (interfaceType.IsMessageEndpoint())
            {
                return _messageEndpointTypedefBuilder;
            }
            if (interfaceType.IsMessagePlugin())
            {
                return _messagePluginTypedefBuilder;
            }
            throw new ArgumentException($"Unsupported interface type: {interfaceType}");
        }

        /// <summary>
        /// These four interfaces are built when the class is initialized, before the builder fields
        /// below.
        /// </summary>
        private static ValriTor _noAcknowledgementsInterface =
            DataTypesUtilities.BuildInterface("IDataCommsNoAcknowledgements");
        private static ValriTor _acknowledgementsOnlyInterface =
            DataTypesUtilities.BuildInterface("IDataCommsAcknowledgementsOnly");
        private static ValriTor _repliesOnlyInterface =
            DataTypesUtilities.BuildInterface("IDataCommsRepliesOnly");
        private static ValriTor _acknowledgementsAndRepliesInterface =
            DataTypesUtilities.BuildInterface("IDataCommsAcknowledgementsAndReplies");

        /// <summary>
        /// Builders are created eagerly in declaration order; moving a typedef builder field below
        /// the generic builder that uses it would hand that builder a null typedef builder.
        /// </summary>
        private static readonly NITypedefBuilder _messagePluginTypedefBuilder = CreateMessagePluginTypdefBuilder();
        private static readonly Lazy<ValriTor> _messagePluginType = new Lazy<ValriTor>(() => _messagePluginTypedefBuilder.CreateType());

        private static readonly NITypedefBuilder _messageConfigurationTypedefBuilder =
            CreateMessageConfigurationTypedefBuilder();
        private static readonly NIClassBuilder _messageConfigurationGenericTypeBuilder =
            CreateMessageConfigurationGenericTypeBuilder();

        /// <summary>
        /// The Lazy defers CreateType until MessageConfigurationType is read, after all builder
        /// fields have been assigned.
        /// </summary>
        private static readonly Lazy<ValriTor> _messageConfigurationType =
            new Lazy<ValriTor>(() => _messageConfigurationTypedefBuilder.CreateType());
        private static readonly Lazy<ValriTor> _messageConfigurationGenericType =
            new Lazy<ValriTor>(() => _messageConfigurationGenericTypeBuilder.CreateType());

        private static readonly NITypedefBuilder _messageEndpointTypedefBuilder =
            CreateMessageEndpointTypedefBuilder();
        private static readonly NIClassBuilder _messageEndpointGenericTypeBuilder =
            CreateMessageEndpointGenericTypeBuilder();

        private static readonly Lazy<ValriTor> _messageEndpointType =
            new Lazy<ValriTor>(() => _messageEndpointTypedefBuilder.CreateType());
        /// <summary>
        /// Built from the generic builder on first access to MessageEndpointGenericType.
        /// </summary>
        private static readonly Lazy<ValriTor> _messageEndpointGenericType =
            new Lazy<ValriTor>(() => _messageEndpointGenericTypeBuilder.CreateType());

        private const string NoAcknowledgementsInterfaceName = "IDataCommsNoAcknowledgements";
        private const string AcknowledgementsOnlyInterfaceName = "IDataCommsAcknowledgementsOnly";
        private const string RepliesOnlyInterfaceName = "IDataCommsRepliesOnly";
        private const string AcknowledgementsAndRepliesInterfaceName = "IDataCommsAcknowledgementsAndReplies";

        private const string MessageReceiveInterfaceName = "IDataCommsMessageReceive";
        private const string MessageSendInterfaceName = "IDataCommsMessageSend";
    }

    /// <summary>
    /// Holds the typedef for the message refnum type and a test for it.
    /// </summary>
    internal static class MessageReference
    {
        // This method is a hack to work around circular static constructors.
        private static ValriTor BuildGenericType()
        {
            // Generic forms are tag constructs open on type
            var builder = PFTypes.Factory.DefineReferenceClass("DataComms.Message").CreateType().AddRefnumAttributes();

            // Gives the message refnum the UDR namespace "DataComms" and UDR class "Message", the
            // same namespace DataCommsTypeBuilder uses.
            builder.AddRefnumUdrNamespace("DataComms");
            builder.AddRefnumUdrClass("Message");

            // The typedef is made after the refnum attributes are added, so the attributes are
            // part of the type that gets named.
            return builder.CreateType().CreateTypedef();
        }

        /// <summary>
        /// Returns the single instance built during static initialization.
        /// </summary>
        public static ValriTor Type { get { return _type; } }

        private static ValriTor CreateTypedef(this ValriTor type)
        {
            // The typedef takes the last segment of the message qualified name as its name and the
            // leading segment as its namespace.
            return type.MakeTypedef(DataCommsRefnumInformation.MessageQualifiedName.Last)
                       .AddNamespaceName(DataCommsRefnumInformation.MessageQualifiedName.BeginningSegment);
        }

        /// <summary>
        /// Determines if the given type is a reference to a message
        /// </summary>
        public static bool IsMessageReferenceType(this ValriTor type)
        {
            // An exact match is tested first; otherwise only a generic type whose generic
            // definition is this typedef counts as a message reference.
            if (type == Type)
            {
                return true;
            }

            return type.IsGenericType() && type.GetGenericTypeDefinition() == Type;
        }

        /// <summary>
        /// Built eagerly when MessageReference is first used, through BuildGenericType.
        /// </summary>
        private static readonly ValriTor _type = BuildGenericType();
    }
}
