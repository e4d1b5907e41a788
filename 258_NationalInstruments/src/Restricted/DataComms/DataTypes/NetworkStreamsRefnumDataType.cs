/*
 * Defines the Network Streams refnum class, its generic variant and the read and write interfaces,
 * and gives ValriTor extension methods that test types against them. The base typedef builder is
 * built once at type initialization. The non-generic type and the generic class both come from it,
 * so the three static fields must stay in their current order. The Define methods hand out fresh
 * NetworkStreamsTypeBuilder chains rooted at either type.
 */
using System;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataComms.DataTypes
{
    internal static class NetworkStreamsRefnumDataType
    {
        public const string Name = "NetworkStream";
        private const string NetworkStreamsReadInterfaceName = "INetworkStreamsRead";
        private const string NetworkStreamsWriteInterfaceName = "INetworkStreamsWrite";

        /// <summary>
        /// Static initializers run in textual order: the two fields below read this one, and would
        /// see null if it were moved after them.
        /// </summary>
        private static readonly NITypedefBuilder _networkStreamsTypedefBuilder = BuildNetworkStreamsType();
        private static readonly ValriTor _networkStreamsType = _networkStreamsTypedefBuilder.CreateType();
        private static readonly ValriTor _networkStreamsGenericType = BuildNetworkStreamsGenericType();

        /// <summary>
        /// Built on first use; Lazy defaults to thread-safe creation, so all callers share one
        /// instance.
        /// </summary>
        private static Lazy<ValriTor> _readInterface = new Lazy<ValriTor>(() =>
        {
            return DataTypesUtilities.BuildInterface(NetworkStreamsReadInterfaceName);
        });

        private static Lazy<ValriTor> _writeInterface = new Lazy<ValriTor>(() =>
        {
            return DataTypesUtilities.BuildInterface(NetworkStreamsWriteInterfaceName);
        });

        /// <summary>
        /// Declares a reference class named NetworkStream with thirteen read-write fields and adds
        /// the refnum attributes. It then wraps the class in a typedef placed in the
        /// BeginningSegment of NetworkStreamsQualifiedName.
        /// </summary>
        private static NITypedefBuilder BuildNetworkStreamsType()
        {
            var networkStreamClassBuilder = PFTypes.Factory.DefineReferenceClass(Name);

            networkStreamClassBuilder.DefineField(PFTypes.String, "Name", NIFieldAccessPolicies.ReadWrite);
            networkStreamClassBuilder.DefineField(PFTypes.String, "URL", NIFieldAccessPolicies.ReadWrite);
            networkStreamClassBuilder.DefineField(PFTypes.Boolean, "Readable", NIFieldAccessPolicies.ReadWrite);
            networkStreamClassBuilder.DefineField(PFTypes.Boolean, "Writable", NIFieldAccessPolicies.ReadWrite);
            networkStreamClassBuilder.DefineField(PFTypes.Variant, "DataType", NIFieldAccessPolicies.ReadWrite);
            networkStreamClassBuilder.DefineField(PFTypes.Int32, "BufferSize", NIFieldAccessPolicies.ReadWrite);
            networkStreamClassBuilder.DefineField(PFTypes.Int32, "AvailElmntsForWrite", NIFieldAccessPolicies.ReadWrite);
            networkStreamClassBuilder.DefineField(PFTypes.Int32, "AvailElmntsForRead", NIFieldAccessPolicies.ReadWrite);
            networkStreamClassBuilder.DefineField(PFTypes.Boolean, "Connected", NIFieldAccessPolicies.ReadWrite);
            networkStreamClassBuilder.DefineField(PFTypes.UInt32, "NumDisconnects", NIFieldAccessPolicies.ReadWrite);
            networkStreamClassBuilder.DefineField(PFTypes.Boolean, "RemoteEndptDestroyed", NIFieldAccessPolicies.ReadWrite);
            networkStreamClassBuilder.DefineField(PFTypes.UInt64, "TotalElmntsWritten", NIFieldAccessPolicies.ReadWrite);
            networkStreamClassBuilder.DefineField(PFTypes.UInt64, "TotalElmntsRead", NIFieldAccessPolicies.ReadWrite);

            AddNetworkStreamsRefnumAttributesToBuilder(networkStreamClassBuilder);

            var networkStreamTypedefBuilder = networkStreamClassBuilder.DefineTypedef(Name);
            networkStreamTypedefBuilder.DefineNamespaceName(NetworkStreamsRefnumInformation.NetworkStreamsQualifiedName.BeginningSegment);

            return networkStreamTypedefBuilder;
        }

        /// <summary>
        /// Creates a class named NetworkStreamGeneric whose base is the typedef above, with one
        /// generic parameter, DataType. It gets the same refnum attributes as the base.
        /// </summary>
        private static ValriTor BuildNetworkStreamsGenericType()
        {
            var networkStreamGenericClassBuilder = PFTypes.Factory.DefineReferenceClass(Name + "Generic");
            networkStreamGenericClassBuilder.DefineBaseClassFromExisting(_networkStreamsTypedefBuilder);
            networkStreamGenericClassBuilder.MakeGenericParameters("DataType");
            AddNetworkStreamsRefnumAttributesToBuilder(networkStreamGenericClassBuilder);
            return networkStreamGenericClassBuilder.CreateType();
        }

        public static bool IsNetworkStreamsGenericType(this ValriTor type)
        {
            return type.IsOrInheritsOpenGenericClass(_networkStreamsGenericType);
        }

        public static bool IsNetworkStreamsType(this ValriTor type)
        {
            // Unset types are rejected first; otherwise any class that is or inherits the
            // non-generic type matches.
            return !type.IsUnset() && type.IsOrInheritsAnyClass(_networkStreamsType);
        }

        public static bool IsNetworkStreamsAcceptedReadDataType(this ValriTor type)
        {
            // Rejects only write-only streams. A stream with neither interface passes, and so does
            // one with both. For example, read-only gives true and write-only gives false.
            return type.IsNetworkStreamsType() && (type.IsNetworkStreamsReadInterface() || !type.IsNetworkStreamsWriteInterface());
        }

        public static bool IsNetworkStreamsAcceptedWriteDataType(this ValriTor type)
        {
            // Mirror of the read test: it rejects only read-only streams, so a plain stream with
            // no access interface is accepted for both reading and writing.
            return type.IsNetworkStreamsType() && (type.IsNetworkStreamsWriteInterface() || !type.IsNetworkStreamsReadInterface());
        }

        public static bool IsNetworkStreamsReadOrWriteInterface(this ValriTor type)
        {
            return type.IsNetworkStreamsReadInterface() || type.IsNetworkStreamsWriteInterface();
        }

        /// <summary>
        /// Applied to both the base and the generic class, so each carries the refnum attributes,
        /// the "DataExchange" UDR namespace and the NetworkStream UDR class.
        /// </summary>
        private static void AddNetworkStreamsRefnumAttributesToBuilder(NIAttributedBaseBuilder typeBuilder)
        {
            RefnumAttributes.AddRefnumAttributes(typeBuilder, RefnumOrTag.Refnum);
            RefnumAttributes.AddRefnumUdrNamespace(typeBuilder, "DataExchange");
            RefnumAttributes.AddRefnumUdrClass(typeBuilder, Name);
        }

        /// <summary>
        /// Each call returns a new builder rooted at the non-generic type; the next method roots
        /// its builder at the generic one.
        /// </summary>
        public static DataCommsTypeBuilderBase DefineNetworkStreamsType()
        {
            return new NetworkStreamsTypeBuilder().SetRootConstraint(_networkStreamsType);
        }

        public static DataCommsTypeBuilderBase DefineNetworkStreamsGenericType()
        {
            return new NetworkStreamsTypeBuilder().SetRootConstraint(_networkStreamsGenericType);
        }

        public static ValriTor NetworkStreamsReadInterface
        {
            get
            {
                return _readInterface.Value;
            }
        }

        public static ValriTor NetworkStreamsWriteInterface
        {
            get
            {
                return _writeInterface.Value;
            }
        }

        public static bool IsNetworkStreamsReadInterface(this ValriTor type)
        {
            // Interface checks short-circuit to false for unset types before calling
            // IsOrImplements.
            return !type.IsUnset() && type.IsOrImplements(NetworkStreamsReadInterface);
        }

        public static bool IsNetworkStreamsWriteInterface(this ValriTor type)
        {
            return !type.IsUnset() && type.IsOrImplements(NetworkStreamsWriteInterface);
        }
    }
}
