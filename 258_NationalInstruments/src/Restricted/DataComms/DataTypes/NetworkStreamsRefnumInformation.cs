/*
 * Groups the Network Streams refnum qualified name with helpers for the DataComms stream interface
 * hierarchy. StreamInterfaces builds the paradigm interface eagerly at type initialization. It
 * builds the configuration and endpoint interfaces lazily, each as a base interface plus a generic
 * interface derived from it. The Is methods reject unset types and then test against one of these
 * interfaces.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataComms.DataTypes
{
    /// <summary>
    /// Contains information about the Network Streams related refnums.
    /// </summary>
    internal static class NetworkStreamsRefnumInformation
    {
        /// <summary>
        /// Network Streams Refnum Namespace
        /// </summary>
        public const string Namespace = "DataExchange";

        /// <summary>
        /// Network Streams Refnum Class Name
        /// </summary>
        public const string RefnumClassName = "NetworkStream";

        /// <summary>
        /// Two segments, DataExchange then NetworkStream; NetworkStreamsRefnumDataType uses its
        /// BeginningSegment as the typedef namespace.
        /// </summary>
        public static readonly QualifiedName NetworkStreamsQualifiedName = new QualifiedName(Namespace, RefnumClassName);
    }

    /// <summary>
    /// Helpers for interfaces in the data comms stream hierarchy.
    /// </summary>
    internal static class StreamInterfaces
    {
        private const string ParadigmStreamInterfaceName = "IDataCommsParadigmStream";
        private const string StreamConfigurationInterfaceName = "IDataCommsStreamConfiguration";
        private const string StreamEndpointInterfaceName = "IDataCommsStreamEndpoint";

        /// <summary>
        /// Built when StreamInterfaces is first initialized, unlike the Lazy fields below.
        /// </summary>
        private static ValriTor _paradigmStreamInterface = DataTypesUtilities.BuildInterface(ParadigmStreamInterfaceName);

        private static Lazy<ValriTor> _streamConfigurationBaseInterface = new Lazy<ValriTor>(() =>
        {
            return DataTypesUtilities.BuildBaseInterface(StreamConfigurationInterfaceName);
        });

        /// <summary>
        /// Reading this value forces the base interface to be built first, because the generic
        /// interface is created from StreamConfigurationBaseInterface.
        /// </summary>
        private static Lazy<ValriTor> _streamConfigurationInterface = new Lazy<ValriTor>(() =>
        {
            return DataTypesUtilities.BuildGenericInterface(StreamConfigurationInterfaceName, StreamConfigurationBaseInterface);
        });

        private static Lazy<ValriTor> _streamEndpointBaseInterface = new Lazy<ValriTor>(() =>
        {
            return DataTypesUtilities.BuildBaseInterface(StreamEndpointInterfaceName);
        });

        /// <summary>
        /// Same pattern for endpoints: the generic interface is derived from
        /// StreamEndpointBaseInterface, which this lambda builds on demand.
        /// </summary>
        private static Lazy<ValriTor> _streamEndpointInterface = new Lazy<ValriTor>(() =>
        {
            return DataTypesUtilities.BuildGenericInterface(StreamEndpointInterfaceName, StreamEndpointBaseInterface);
        });

        public static ValriTor ParadigmStreamInterface
        {
            get
            {
                return _paradigmStreamInterface;
            }
        }

        /// <summary>
        /// Checks to see if this is an IDataCommsParadigmStream
        /// </summary>
        public static bool IsParadigmStreamInterface(this ValriTor type)
        {
            // Uses the eagerly built paradigm interface; unset types return false.
            return !type.IsUnset() && type.IsOrImplements(ParadigmStreamInterface);
        }

        public static ValriTor StreamConfigurationBaseInterface
        {
            get
            {
                return _streamConfigurationBaseInterface.Value;
            }
        }

        public static ValriTor StreamConfigurationInterface
        {
            get
            {
                return _streamConfigurationInterface.Value;
            }
        }

        /// <summary>
        /// Checks to see if this is an IDataCommsStreamConfiguration
        /// </summary>
        public static bool IsStreamConfigurationBaseInterface(this ValriTor type)
        {
            // Tests against the non-generic base interface with IsOrImplements, unlike the open
            // generic match used below.
            return !type.IsUnset() && type.IsOrImplements(StreamConfigurationBaseInterface);
        }

        /// <summary>
        /// Checks to see if this is an IDataCommsStreamConfiguration(T)
        /// </summary>
        public static bool IsStreamConfigurationInterface(this ValriTor type)
        {
            // Uses the open generic form, so any specialization of the generic configuration
            // interface matches, whatever its type argument.
            return !type.IsUnset() && type.IsOrImplementsAnyOpenGenericInterface(StreamConfigurationInterface);
        }

        public static ValriTor StreamEndpointBaseInterface
        {
            get
            {
                return _streamEndpointBaseInterface.Value;
            }
        }

        public static ValriTor StreamEndpointInterface
        {
            get
            {
                return _streamEndpointInterface.Value;
            }
        }

        /// <summary>
        /// Checks to see if this is an IDataCommsStreamEndpoint
        /// </summary>
        public static bool IsStreamEndpointBaseInterface(this ValriTor type)
        {
            // As with the configuration checks, unset types return false before any interface
            // lookup.
            return !type.IsUnset() && type.IsOrImplements(StreamEndpointBaseInterface);
        }

        /// <summary>
        /// Checks to see if this is an IDataCommsStreamEndpoint(T)
        /// </summary>
        public static bool IsStreamEndpointInterface(this ValriTor type)
        {
            // Any closed form of the generic endpoint interface matches through the open generic
            // comparison.
            return !type.IsUnset() && type.IsOrImplementsAnyOpenGenericInterface(StreamEndpointInterface);
        }
    }
}
