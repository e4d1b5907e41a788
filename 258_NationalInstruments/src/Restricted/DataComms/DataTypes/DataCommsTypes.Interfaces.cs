/*
 * Builds and caches the data comms ValriTor types and interfaces that other code compares against.
 * Plugin, configuration and endpoint types each come from a typedef builder that is created when
 * the class is initialized. The type itself is made from that builder the first time its property
 * is read. Each interface is built from its name string, and each generic interface is built on
 * top of its base interface. Every Is* extension returns false for unset types and otherwise asks
 * whether the type is, or implements, the cached instance. GetDataCommsTypedefBuilder maps a type
 * back to the builder that produced it.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Runtime.CompilerServices;
using NationalInstruments;
using NationalInstruments.DataTypes;
using NationalInstruments.DataComms.DataTypes;

namespace NationalInstruments.Restricted.DataComms.DataTypes
{
    /// <summary>
    /// Central registry of the data comms SolvaNia. Each type is built once, on first access, and
    /// every Is* check compares against those cached instances. Repeated reads of a property
    /// therefore return the same type object.
    /// </summary>
    internal static class DataCommsInterfaces
    {
        /// <summary>
        /// Built eagerly in textual field order during static initialization, before any Lazy
        /// factory runs. The same builder instance is later handed out by
        /// GetDataCommsTypedefBuilder, so callers get the builder that made the cached type.
        /// </summary>
        private static readonly NITypedefBuilder _pluginTypedefBuilder = CreatePluginTypedefBuilder();
        /// <summary>
        /// A Lazy created with the default constructor uses thread-safe execution-and-publication
        /// mode. The factory runs at most once even under concurrent reads, so every reader sees
        /// one shared type object.
        /// </summary>
        private static Lazy<ValriTor> _dataCommsPluginType = new Lazy<ValriTor>(() => _pluginTypedefBuilder.CreateType());

        private static readonly NITypedefBuilder _configurationTypedefBuilder = CreateConfigurationTypedefBuilder();
        private static Lazy<ValriTor> _dataCommsConfigurationType = new Lazy<ValriTor>(() => _configurationTypedefBuilder.CreateType());
        private static Lazy<ValriTor> _configurationBaseInterface = new Lazy<ValriTor>(() => ConfigurationInterfaceName.BuildBaseInterface());
        /// <summary>
        /// The factory reads the ConfigurationBaseInterface property, so the first read of
        /// ConfigurationInterface also builds and caches the base interface. The generic interface
        /// therefore always wraps that same cached base instance.
        /// </summary>
        private static Lazy<ValriTor> _configurationInterface = new Lazy<ValriTor>(() => ConfigurationInterfaceName.BuildGenericInterface(ConfigurationBaseInterface));
        private static Lazy<ValriTor> _channelBaseInterface = new Lazy<ValriTor>(() => ChannelInterfaceName.BuildBaseInterface());
        private static Lazy<ValriTor> _channelInterface = new Lazy<ValriTor>(() => ChannelInterfaceName.BuildGenericInterface(ChannelBaseInterface));

        private static readonly NITypedefBuilder _endpointTypedefBuilder = CreateEndpointTypedefBuilder();
        private static Lazy<ValriTor> _dataCommsEndpointType = new Lazy<ValriTor>(() => _endpointTypedefBuilder.CreateType());
        private static Lazy<ValriTor> _endpointBaseInterface = new Lazy<ValriTor>(() => EndpointInterfaceName.BuildBaseInterface());
        private static Lazy<ValriTor> _endpointInterface = new Lazy<ValriTor>(() => EndpointInterfaceName.BuildGenericInterface(EndpointBaseInterface));
        /// <summary>
        /// These four interfaces come from BuildInterface and have no base/generic pair, so each is
        /// checked only with a plain IsOrImplements.
        /// </summary>
        private static Lazy<ValriTor> _deterministicAccessInterface = new Lazy<ValriTor>(() => DeterministicAccessInterfaceName.BuildInterface());
        private static Lazy<ValriTor> _timestampsInterface = new Lazy<ValriTor>(() => TimestampsInterfaceName.BuildInterface());
        private static Lazy<ValriTor> _scopeLocalInterface = new Lazy<ValriTor>(() => ScopeLocalInterfaceName.BuildInterface());
        private static Lazy<ValriTor> _scopeNetworkInterface = new Lazy<ValriTor>(() => ScopeNetworkInterfaceName.BuildInterface());
        private static Lazy<ValriTor> _readBaseInterface = new Lazy<ValriTor>(() => ReadInterfaceName.BuildBaseInterface());
        private static Lazy<ValriTor> _readInterface = new Lazy<ValriTor>(() => ReadInterfaceName.BuildGenericInterface(ReadBaseInterface));
        private static Lazy<ValriTor> _writeBaseInterface = new Lazy<ValriTor>(() => WriteInterfaceName.BuildBaseInterface());
        private static Lazy<ValriTor> _writeInterface = new Lazy<ValriTor>(() => WriteInterfaceName.BuildGenericInterface(WriteBaseInterface));
        /// <summary>
        /// These are constants, so the Lazy factories above can use them even though they are
        /// declared later. Constants are compile-time values and are not subject to static
        /// initializer order.
        /// </summary>
        private const string ConfigurationInterfaceName = "IDataCommsConfiguration";
        private const string ChannelInterfaceName = "IDataCommsChannel";
        private const string EndpointInterfaceName = "IDataCommsEndpoint";
        private const string DeterministicAccessInterfaceName = "IDataCommsDeterministicAccess";
        private const string TimestampsInterfaceName = "IDataCommsTimestamps";
        private const string ScopeLocalInterfaceName = "IDataCommsScopeLocal";
        private const string ScopeNetworkInterfaceName = "IDataCommsScopeNetwork";
        private const string ReadInterfaceName = "IDataCommsRead";
        private const string WriteInterfaceName = "IDataCommsWrite";

        private static NITypedefBuilder CreatePluginTypedefBuilder()
        {
            // The order is: define a reference interface, add its fields, attach the refnum
            // attributes, then wrap it in a typedef. The typedef builder is returned, and its
            // CreateType yields DataCommsPluginType.
            var builder = ValriTorExtensions.DefineReferenceInterface(PFTypes.Factory, "Plugin");
            builder.DefineDataCommsPluginFields();
            builder.AddDataCommsRefnumAttributesToBuilder("Plugin");
            return builder.CreateDataCommsTypedefBuilder("Plugin");
        }
 
        /// <summary>
        /// The configuration and endpoint helpers below define the same read-write string field
        /// "PluginName" on their own builders.
        /// </summary>
        internal static void DefineDataCommsPluginFields(this NIClassBuilder pluginBuilder)
        {
            pluginBuilder.DefineField(PFTypes.String, "PluginName", NIFieldAccessPolicies.ReadWrite);
        }

        public static ValriTor DataCommsPluginType
        {
            get
            {
                return _dataCommsPluginType.Value;
            }
        }
        /// <summary>
        /// Returns true if the data type is from the data comms namespace, and is a Plugin
        /// </summary>
        public static bool IsDataCommsPlugin(this ValriTor type)
        {
            // IsUnset is tested first, so the && short-circuits and IsOrImplements never sees an
            // unset type. The first call also forces the lazy plugin type to be built.
            return !type.IsUnset() && type.IsOrImplements(DataCommsPluginType);
        }

        /// <summary>
        /// Follows the same four steps as the plugin builder, with "Configuration" as both the
        /// interface name and the refnum class name.
        /// </summary>
        private static NITypedefBuilder CreateConfigurationTypedefBuilder()
        {
            var builder = ValriTorExtensions.DefineReferenceInterface(PFTypes.Factory, "Configuration");
            builder.DefineDataCommsConfigurationFields();
            builder.AddDataCommsRefnumAttributesToBuilder("Configuration");
            return builder.CreateDataCommsTypedefBuilder("Configuration");
        }


        internal static void DefineDataCommsConfigurationFields(this NIClassBuilder configurationBuilder)
        {
            configurationBuilder.DefineField(PFTypes.String, "PluginName", NIFieldAccessPolicies.ReadWrite);
        }

        public static ValriTor DataCommsConfigurationType
        {
            get
            {
                return _dataCommsConfigurationType.Value;
            }
        }
        /// <summary>
        /// Returns true if the data type is from the data comms namespace, and is a Configuration
        /// </summary>
        public static bool IsDataCommsConfiguration(this ValriTor type)
        {
            return !type.IsUnset() && type.IsOrImplements(DataCommsConfigurationType);
        }

        public static ValriTor ConfigurationBaseInterface
        {
            get
            {
                return _configurationBaseInterface.Value;
            }
        }
        public static ValriTor ConfigurationInterface
        {
            get
            {
                return _configurationInterface.Value;
            }
        }
        public static bool IsConfigurationBaseInterface(this ValriTor type)
        {
            return !type.IsUnset() && type.IsOrImplements(ConfigurationBaseInterface);
        }
        public static bool IsConfigurationInterface(this ValriTor type)
        {
            // Matches against the open generic interface through
            // IsOrImplementsAnyOpenGenericInterface. Any specialization built by
            // BuildGenericInterface can therefore match, not just one exact type as in the base
            // check above.
            return !type.IsUnset() && type.IsOrImplementsAnyOpenGenericInterface(ConfigurationInterface);
        }

        public static ValriTor ChannelBaseInterface
        {
            get
            {
                return _channelBaseInterface.Value;
            }
        }
        public static ValriTor ChannelInterface
        {
            get
            {
                return _channelInterface.Value;
            }
        }
        public static bool IsChannelBaseInterface(this ValriTor type)
        {
            return !type.IsUnset() && type.IsOrImplements(ChannelBaseInterface);
        }
        public static bool IsChannelInterface(this ValriTor type)
        {
            return !type.IsUnset() && type.IsOrImplementsAnyOpenGenericInterface(ChannelInterface);
        }

        /// <summary>
        /// Follows the same four steps as the plugin builder, with "Endpoint" as both the interface
        /// name and the refnum class name.
        /// </summary>
        private static NITypedefBuilder CreateEndpointTypedefBuilder()
        {
            var builder = ValriTorExtensions.DefineReferenceInterface(PFTypes.Factory, "Endpoint");
            builder.DefineDataCommsEndpointFields();
            builder.AddDataCommsRefnumAttributesToBuilder("Endpoint");
            return builder.CreateDataCommsTypedefBuilder("Endpoint");
        }

        internal static void DefineDataCommsEndpointFields(this NIClassBuilder endpointBuilder)
        {
            endpointBuilder.DefineField(PFTypes.String, "PluginName", NIFieldAccessPolicies.ReadWrite);
        }

        public static ValriTor DataCommsEndpointType
        {
            get
            {
                return _dataCommsEndpointType.Value;
            }
        }

        /// <summary>
        /// Returns true if the data type is from the data comms namespace, and is an Endpoint
        /// </summary>
        public static bool IsDataCommsEndpoint(this ValriTor type)
        {
            return !type.IsUnset() && type.IsOrImplements(DataCommsEndpointType);
        }

        public static ValriTor EndpointBaseInterface
        {
            get
            {
                return _endpointBaseInterface.Value;
            }
        }
        public static ValriTor EndpointInterface
        {
            get
            {
                return _endpointInterface.Value;
            }
        }
        public static bool IsEndpointBaseInterface(this ValriTor type)
        {
            return !type.IsUnset() && type.IsOrImplements(EndpointBaseInterface);
        }
        public static bool IsEndpointInterface(this ValriTor type)
        {
            return !type.IsUnset() && type.IsOrImplementsAnyOpenGenericInterface(EndpointInterface);
        }
        
        public static ValriTor DeterministicAccessInterface
        {
            get
            {
                return _deterministicAccessInterface.Value;
            }
        }
        public static bool IsDeterministicAccessInterface(this ValriTor type)
        {
            return !type.IsUnset() && type.IsOrImplements(DeterministicAccessInterface);
        }
        
        public static ValriTor TimestampsInterface
        {
            get
            {
                return _timestampsInterface.Value;
            }
        }
        public static bool IsTimestampsInterface(this ValriTor type)
        {
            return !type.IsUnset() && type.IsOrImplements(TimestampsInterface);
        }
        public static ValriTor ScopeLocalInterface
        {
            get
            {
                return _scopeLocalInterface.Value;
            }
        }
        public static ValriTor ScopeNetworkInterface
        {
            get
            {
                return _scopeNetworkInterface.Value;
            }
        }
        public static bool IsScopeLocalInterface(this ValriTor type)
        {
            return !type.IsUnset() && type.IsOrImplements(ScopeLocalInterface);
        }
        public static bool IsScopeNetworkInterface(this ValriTor type)
        {
            return !type.IsUnset() && type.IsOrImplements(ScopeNetworkInterface);
        }
        
        public static ValriTor ReadBaseInterface
        {
            get
            {
                return _readBaseInterface.Value;
            }
        }
        public static ValriTor ReadInterface
        {
            get
            {
                return _readInterface.Value;
            }
        }
        public static bool IsReadBaseInterface(this ValriTor type)
        {
            return !type.IsUnset() && type.IsOrImplements(ReadBaseInterface);
        }
        public static bool IsReadInterface(this ValriTor type)
        {
            return !type.IsUnset() && type.IsOrImplementsAnyOpenGenericInterface(ReadInterface);
        }
        
        public static ValriTor WriteBaseInterface
        {
            get
            {
                return _writeBaseInterface.Value;
            }
        }
        public static ValriTor WriteInterface
        {
            get
            {
                return _writeInterface.Value;
            }
        }
        public static bool IsWriteBaseInterface(this ValriTor type)
        {
            return !type.IsUnset() && type.IsOrImplements(WriteBaseInterface);
        }
        public static bool IsWriteInterface(this ValriTor type)
        {
            return !type.IsUnset() && type.IsOrImplementsAnyOpenGenericInterface(WriteInterface);
        }
        
        /// <summary>
        /// Marks the builder as a refnum rather than a tag, and files it under namespace
        /// "DataComms" with the given class name. The callers in this class pass the same string
        /// they gave to DefineReferenceInterface, for example "Endpoint".
        /// </summary>
        internal static void AddDataCommsRefnumAttributesToBuilder(this NIAttributedBaseBuilder typeBuilder, string className)
        {
            typeBuilder.AddRefnumAttributes(RefnumOrTag.Refnum);
            typeBuilder.AddRefnumUdrNamespace("DataComms");
            typeBuilder.AddRefnumUdrClass(className);
        }
        
        /// <summary>
        /// Wraps the class builder in a typedef named className and places it in the data comms
        /// refnum namespace. The caller builds its type from the returned typedef builder, not from
        /// the original class builder.
        /// </summary>
        internal static NITypedefBuilder CreateDataCommsTypedefBuilder(this NIClassBuilder typeBuilder, string className)
        {
             var result = typeBuilder.DefineTypedef(className);
             result.DefineNamespaceName(DataCommsRefnumInformation.NamespaceQualifiedName);
             return result;
        }
        
        /// <summary>
        /// The checks run in a fixed order and the first match wins. For example, a type that
        /// implements both the configuration and the endpoint type returns
        /// _configurationTypedefBuilder. Each check that runs also builds its lazy type if it has
        /// not been built yet.
        /// </summary>
        public static NITypedefBuilder GetDataCommsTypedefBuilder(ValriTor interfaceType)
        {
            if (interfaceType.IsDataCommsConfiguration()) return _configurationTypedefBuilder;
            if (interfaceType.IsDataCommsEndpoint()) return _endpointTypedefBuilder;
            if (interfaceType.IsDataCommsPlugin()) return _pluginTypedefBuilder;
            
            // Unset types fail all three checks, so they reach this throw as well. The message
            // embeds the type's string form.
            throw new ArgumentException("Unsupported interface type: " + interfaceType);
        }
    }
}
