/*
 * Produces the ValriTor types for data comms refnums. The plugin refnum is built once and shared.
 * Configuration, endpoint and channel types are each assembled by a new DataCommsTypeBuilder
 * rooted at the matching base interface from DataCommsInterfaces. The Make* helpers chain an
 * optional generic parameter and an optional read or write access onto that builder before calling
 * CreateType.
 */
using NationalInstruments;
using NationalInstruments.DataTypes;
using NationalInstruments.DataComms.DataTypes;

namespace NationalInstruments.Restricted.DataComms.DataTypes
{
    internal static class DataCommsRefnumTypes
    {
        /// <summary>
        /// Built by the static initializer when the class is first used. It uses
        /// DefineReferenceClass, whereas DataCommsPluginType in DataCommsInterfaces comes from
        /// DefineReferenceInterface.
        /// </summary>
        private static readonly ValriTor PluginRefnum = MakePlugin();

        /// <summary>
        /// Returns the one cached instance on every call, so callers can compare results by
        /// reference.
        /// </summary>
        public static ValriTor MakePluginRefnum() => PluginRefnum;

        private static ValriTor MakePlugin()
        {
            var builder = ValriTorExtensions.DefineReferenceClass(PFTypes.Factory, "Plugin");
            builder.DefineField(PFTypes.String, "PluginName", NIFieldAccessPolicies.ReadWrite);

            return builder.CreateType();
        }

        public static IDataCommsTypeBuilder DefineConfiguration()
        {
            // Each call returns a fresh builder. Reading ConfigurationBaseInterface forces that
            // lazy interface to be built on first use. The UDR class string matches the name used
            // for the configuration refnum attributes.
            return new DataCommsTypeBuilder().SetRootConstraint(DataCommsInterfaces.ConfigurationBaseInterface).SetUdrClass("Configuration");
        }

        public static IDataCommsTypeBuilder DefineEndpoint()
        {
            return new DataCommsTypeBuilder().SetRootConstraint(DataCommsInterfaces.EndpointBaseInterface).SetUdrClass("Endpoint");
        }

        public static IDataCommsTypeBuilder DefineChannel()
        {
            return new DataCommsTypeBuilder().SetRootConstraint(DataCommsInterfaces.ChannelBaseInterface).SetUdrClass("Channel");
        }
        
        public static ValriTor MakeConfiguration()
        {
            return DefineConfiguration().CreateType();
        }

        public static ValriTor MakeConfiguration(ValriTor specializedType)
        {
            // Same builder as MakeConfiguration(), with the specialized type added as the generic
            // parameter before CreateType.
            return DefineConfiguration()
                .SetGenericParameter(specializedType)
                .CreateType();
        }
                
        public static ValriTor MakeEndpoint()
        {
            return DefineEndpoint().CreateType();
        }

        public static ValriTor MakeEndpoint(ValriTor specializedType)
        {
            return DefineEndpoint()
                .SetGenericParameter(specializedType)
                .CreateType();
        }
                
        public static ValriTor MakeReadEndpoint(ValriTor specializedType)
        {
            // Differs from MakeEndpoint(specializedType) only by AddReadAccess. MakeWriteEndpoint
            // below uses AddWriteAccess in the same place.
            return DefineEndpoint()
                .SetGenericParameter(specializedType)
                .AddReadAccess()
                .CreateType();
        }
        
        public static ValriTor MakeWriteEndpoint(ValriTor specializedType)
        {
            return DefineEndpoint()
                .SetGenericParameter(specializedType)
                .AddWriteAccess()
                .CreateType();
        }
        
        public static ValriTor MakeChannel()
        {
            return DefineChannel().CreateType();
        }
                
        public static ValriTor MakeChannel(ValriTor specializedType)
        {
            return DefineChannel()
                .SetGenericParameter(specializedType)
                .CreateType();
        }
                
        public static bool IsPluginRefnum(this ValriTor type)
        {
            // Evaluated left to right and stops at the first check that returns true. It is true
            // if the type passes any of the tag, stream or message plugin checks.
            return type.IsTagPlugin() || type.IsStreamPluginRefnum() || type.IsMessagePlugin();
        }
    }
}
