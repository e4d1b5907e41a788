using NationalInstruments.DataTypes;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataComms.Compiler;
using NationalInstruments.Restricted.DataComms.DataTypes;

namespace NationalInstruments.DataComms.DataTypes
{
    /// <summary>
    /// Various utility methods for data types.
    /// </summary>
    public static class DataTypesUtilities
    {
        /// <summary>
        /// Gets a new builder that will create a new data comms type for the current reference type. The builder is
        /// initialized with the current type.
        /// </summary>
        /// <param name="type">The cluster comms data type</param>
        internal static DataCommsTypeBuilderBase GetDataCommsTypeBuilder(this ValriTor type)
        {
            // The first match wins, so tag types are tested before message, network stream and
            // shared variable types.
            if (TagInterfaces.IsTagConfiguration(type) || TagInterfaces.IsTagEndpoint(type))
                return new TagTypeBuilder(type);
            else if (MessageInterfaces.IsMessageConfiguration(type) || MessageInterfaces.IsMessageEndpoint(type))
                return new MessageTypeBuilder(type);
            else if (NetworkStreamsRefnumDataType.IsNetworkStreamsType(type))
                return new NetworkStreamsTypeBuilder(type);
            else if (SharedVariableRefnumDataType.IsSharedVariableClassHierarchyType(type))
                return new SharedVariableTypeBuilder(type);
            else
                throw new ArgumentException(
                    string.Format(CultureInfo.InvariantCulture, "Cannot handle the given data type: {0}", type));
        }

        /// <summary>
        /// Gets the base interface
        /// </summary>        
        internal static ValriTor GetBaseInterface(this ValriTor type)
        {
            // Only tag and message types have base interfaces here; network stream and shared
            // variable types throw even though a builder exists for them.
            if (TagInterfaces.IsTagConfiguration(type) || TagInterfaces.IsTagEndpoint(type))
                return TagInterfaces.GetBaseInterface(type);
            else if (MessageInterfaces.IsMessageConfiguration(type) || MessageInterfaces.IsMessageEndpoint(type))
                return MessageInterfaces.GetBaseInterface(type);
            else
                throw new ArgumentException(
                    string.Format(CultureInfo.InvariantCulture, "Cannot handle the given data type: {0}", type));
        }

        /// <summary>
        /// Gets the specialized interface
        /// </summary>
        internal static ValriTor GetSpecializedInterface(this ValriTor type)
        {
            if (TagInterfaces.IsTagConfiguration(type) || TagInterfaces.IsTagEndpoint(type))
                return TagInterfaces.GetSpecializedInterface(type);
            else if (MessageInterfaces.IsMessageConfiguration(type) || MessageInterfaces.IsMessageEndpoint(type))
                return MessageInterfaces.GetSpecializedInterface(type);
            else
                throw new ArgumentException(
                    string.Format(CultureInfo.InvariantCulture, "Cannot handle the given data type: {0}", type));
        }

        /// <summary>
        /// Gets the data comms base type for the given generic data comms type
        /// </summary>
        internal static ValriTor GetDataCommsBaseType(this ValriTor type)
        {
            // The builder is fetched before the check, so a type that no builder handles throws
            // from GetDataCommsTypeBuilder before the element-type check runs.
            DataCommsTypeBuilderBase builder = type.GetDataCommsTypeBuilder();
            // Only a type that has a reference element type can be turned into its base type;
            // GetDataCommsSpecializedType requires the opposite.
            if (!ReferencesTypeUtilities.HasReferenceElementType(type)) throw new ArgumentException(
            string.Format(CultureInfo.InvariantCulture, "Cannot handle the given data type: {0}", type));
            // The base type swaps the root constraint for its base interface and clears the
            // element with ValriTor.Unset.
            return builder.SetRootConstraint(builder.RootConstraint.GetBaseInterface())
                .SetGenericParameter(ValriTor.Unset).CreateType();
        }

        /// <summary>
        /// Gets the data comms specialized type for the given generic data comms type
        /// </summary>
        internal static ValriTor GetDataCommsSpecializedType(this ValriTor type, ValriTor dataType)
        {
            DataCommsTypeBuilderBase builder = type.GetDataCommsTypeBuilder();
            if (ReferencesTypeUtilities.HasReferenceElementType(type)) throw new ArgumentException(
            string.Format(CultureInfo.InvariantCulture, "Cannot handle the given data type: {0}", type));
            // The specialized type swaps the root constraint for its specialized interface and
            // binds the element to dataType.
            return builder.SetRootConstraint(builder.RootConstraint.GetSpecializedInterface())
                .SetGenericParameter(dataType).CreateType();
        }

        internal static ValriTor BuildInterface(this string name, params ValriTor[] implementedInterfaces)
        {
            NIClassBuilder builder = PFTypes.Factory.DefineReferenceInterface(name);
            foreach (var i in implementedInterfaces)
                builder.DefineImplementedInterfaceFromExisting(i);
            return builder.CreateType();
        }

        internal static ValriTor BuildBaseInterface(this string name, params ValriTor[] implementedInterfaces)
        {
            // For example, "Tag" becomes the interface "TagBase".
            return BuildInterface(name + "Base", implementedInterfaces);
        }

        internal static ValriTor BuildGenericInterface(this string name, params ValriTor[] implementedInterfaces)
        {
            NIClassBuilder builder = PFTypes.Factory.DefineReferenceInterface(name);
            // The new interface gets exactly one generic parameter, "Element".
            ValriTor genericParameter = builder.MakeGenericParameters("Element").ElementAt(0).CreateType();
            // Generic parents are rebound to this interface's own Element parameter so the element
            // type flows through; non-generic parents are added unchanged.
            foreach (var i in implementedInterfaces)
                builder.DefineImplementedInterfaceFromExisting(i.IsGenericType()
                    ? i.ReplaceGenericParameters(genericParameter)
                    : i);
            return builder.CreateType();
        }

        internal static IDataCommsTypeBuilder AddConstraintsForAccessValue(this IDataCommsTypeBuilder builder,
            PluginAccess access)
        {
            switch (access)
            {
                case PluginAccess.Read:
                    builder.AddReadAccess();
                    break;
                case PluginAccess.Write:
                    builder.AddWriteAccess();
                    break;
                // ReadWrite adds both constraints; any other value outside the three cases throws.
                case PluginAccess.ReadWrite:
                    builder.AddReadAccess();
                    builder.AddWriteAccess();
                    break;
                default:
                    throw new ArgumentException("Invalid access value");
            }
            return builder;
        }


        internal static readonly ValriTor AccessDataType = PFTypes.UInt16.MakeEnumeration("read", "write", "read&write");

        internal static readonly ValriTor MessageRoleDataType = PFTypes.UInt16.MakeEnumeration("send", "receive", "send and receive");

        internal static readonly ValriTor WaitConditionDataType = PFTypes.UInt16.MakeEnumeration("All Elements Read from Stream", "All Elements Available for Reading");
        internal static readonly ValriTor ElementAllocationModeType = PFTypes.UInt16.MakeEnumeration("Allocate as needed", "Pre-allocate");

        private static readonly string[] _messageAcknowledgementValues = new string[]{
            "Acknowledgements and Replies", "Acknowledgements Only", "Replies Only",
            "None"
        };

        internal static readonly ValriTor AcknowledgementDataType = PFTypes.UInt16.MakeEnumeration(_messageAcknowledgementValues);

        /// <summary>
        /// Items are the PluginParadigm member names in the order Tag, Stream, Message, whatever
        /// numeric values those members have.
        /// </summary>
        internal static readonly ValriTor ParadigmDataType =
            PFTypes.UInt16.MakeEnumeration(
                new[]
                {
                    ConvertValueToParadigm(PluginParadigm.Tag),
                    ConvertValueToParadigm(PluginParadigm.Stream),
                    ConvertValueToParadigm(PluginParadigm.Message)
                });

        internal static readonly ValriTor DeterministicAccessDataType = PFTypes.Boolean;
        /// <summary>
        /// The five states are wrapped in the DataCommsEndpointState typedef.
        /// </summary>
        internal static readonly ValriTor EndpointStateType = PFTypes.UInt16.MakeEnumeration(
                    "Inactive", "Active", "Linking", "Unresponsive", "Error")
                    .MakeTypedef("DataCommsEndpointState.gtype");
        private static ValriTor _endpointStateDataType = PFTypes.UInt16;

        /// <summary>
        /// Queries Resolve for the DataCommsEndpointState typedef.
        /// </summary>
        public static async Task<ValriTor> GetEndpointStateDataTypeAsync(NationalInstruments.Dfir.Diagram diagram)
        {
            // PFTypes.UInt16 marks "not yet resolved" as well as the fallback. A failed resolve
            // leaves it in place, so the next call queries Resolve again; once a typedef resolves,
            // later calls return the cached type without querying.
            if (_endpointStateDataType == PFTypes.UInt16)
            {
                ValriTor resolvedType = (await ResolveUtilities.ResolveDependencyAsync(diagram, DataCommsRefnumInformation.EndpointStateTypedefQualifiedName)).FirstOrDefault().Signature;
                if (resolvedType == ValriTor.Unset)
                {
                    _endpointStateDataType = PFTypes.UInt16;
                }
                else
                {
                    _endpointStateDataType = resolvedType;
                }
            }
            await AsyncHelpers.CompletedTask;
            return _endpointStateDataType;
        }

        private static ValriTor _scopeDataType = PFTypes.UInt16;

        /// <summary>
        /// Queries Resolve for the DataCommsScope typedef.
        /// </summary>
        public static async Task<ValriTor> GetScopeDataTypeAsync(this NationalInstruments.Dfir.Diagram diagram)
        {
            // Same caching rule as the endpoint state: UInt16 means unresolved, so the query
            // repeats until the scope typedef resolves.
            if (_scopeDataType == PFTypes.UInt16)
            {
                ValriTor resolvedType = (await ResolveUtilities.ResolveDependencyAsync(diagram, DataCommsRefnumInformation.ScopeTypedefQualifiedName)).FirstOrDefault().Signature;
                if (resolvedType == ValriTor.Unset)
                {
                    _scopeDataType = PFTypes.UInt16;
                }
                else
                {
                    _scopeDataType = resolvedType;
                }
            }
            await AsyncHelpers.CompletedTask;
            return _scopeDataType;
        }

        /// <summary>
        /// Enum.GetName returns null for a value that has no named member.
        /// </summary>
        internal static string ConvertValueToScope(PluginScope scope)
        {
            return Enum.GetName(typeof(PluginScope), scope);
        }

        internal static string ConvertValueToParadigm(PluginParadigm paradigm)
        {
            return Enum.GetName(typeof(PluginParadigm), paradigm);
        }

        /// <summary>
        /// Calls are removed in builds without DEBUG, so these checks run only in debug builds.
        /// </summary>
        [Conditional("DEBUG")]
        private static void DebugIsOpenGeneric(ValriTor type, string message, string argument)
        {
            if (!IsOpenGeneric(type)) throw new ArgumentException(message, argument);
        }

        [Conditional("DEBUG")]
        private static void DebugIsGeneric(ValriTor type, string message, string argument)
        {
            if (!type.IsGenericType()) throw new ArgumentException(message, argument);
        }

        /// <summary>
        /// Determines if the NI type is a data comms type
        /// </summary>
        public static bool IsDataCommsType(this ValriTor type)
        {
            return DataCommsInterfaces.IsDataCommsConfiguration(type) || DataCommsInterfaces.IsDataCommsEndpoint(type);
        }

        /// <summary>
        /// Determines if the NI type is a generic tag configuration or endpoint type
        /// </summary>
        public static bool IsDataCommsWithGenericType(this ValriTor type)
        {
            return TagInterfaces.IsTagConfigurationGeneric(type) || TagInterfaces.IsTagEndpointGeneric(type);
        }

        /// <summary>
        /// Returns whether the type is an open generic type.
        /// </summary>
        /// <param name="type">The type.</param>
        internal static bool IsOpenGeneric(this ValriTor type)
        {
            // Unset and non-generic types are never open generics.
            if (type.IsUnset() || !type.IsGenericType()) return false;
            // The attribute wrapper is removed first so the comparison with the generic definition
            // sees the bare type.
            ValriTor toCheck = type.IsAttributed() ? type.GetAttributedType() : type;
            // An open generic equals its own generic definition; a closed one differs in its bound
            // arguments.
            return toCheck.EqualsWithoutModifiers(toCheck.GetGenericTypeDefinition());
        }

        /// <summary>
        /// Gets the original open-generic type definition if the given type is a closed generic. If the type is an open generic,
        /// returns the type itself.
        /// </summary>
        /// <param name="type">The type.</param>
        internal static ValriTor GetOpenGenericTypeDefinition(this ValriTor type)
        {
            DebugIsGeneric(type, "Must be an open generic or a closed generic", "type");
            // An open generic is returned unchanged; otherwise its generic definition is returned.
            return type.IsOpenGeneric() ? type : type.GetGenericTypeDefinition();
        }

        /// <summary>
        /// Returns whether the <paramref name="type"/> is or implements any of the given open generic
        /// <paramref name="openGenericInterfaces"/>.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="openGenericInterfaces">The open generic interfaces to check.</param>
        internal static bool IsOrImplementsAnyOpenGenericInterface(this ValriTor type,
            params ValriTor[] openGenericInterfaces)
        {
            // In builds without DEBUG the lambda body is empty and this loop checks nothing.
            openGenericInterfaces.ForEach(i => DebugIsOpenGeneric(i, "Must be an open generic", "openGenericInterfaces"));

            // An interface matches if it or any interface it implements has one of the given
            // definitions.
            if (type.IsInterface())
                return type.IsGenericType() && openGenericInterfaces.Contains(type.GetOpenGenericTypeDefinition()) ||
                       type.GetInterfaces().Any(t => t.IsGenericType() && openGenericInterfaces.Contains(t.GetOpenGenericTypeDefinition()));
            // A composite type is matched only through the interfaces it implements, not by its
            // own definition.
            if (type.IsComposite())
            {
                foreach (ValriTor ifc in type.GetInterfaces().Where(t => t.IsGenericType()))
                {
                    ValriTor openGeneric = ifc.GetOpenGenericTypeDefinition();
                    for (int i = 0; i < openGenericInterfaces.Length; ++i)
                    {
                        if (openGeneric.Equals(openGenericInterfaces[i]))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            // A type parameter matches when any of its constraints does, checked recursively.
            if (type.IsGeneric())
                return type.GetConstraints().Any(c => c.IsOrImplementsAnyOpenGenericInterface(openGenericInterfaces));
            return false;
        }

        /// <summary>
        /// Returns whether the <paramref name="type"/> is or inherits the given open generic
        /// <paramref name="openGenericClass"/>.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="openGenericClass">The open generic class to check.</param>
        internal static bool IsOrInheritsOpenGenericClass(this ValriTor type, ValriTor openGenericClass)
        {
            if (type.IsComposite())
            {
                IEnumerable<ValriTor> ancestor = type.GetAllAncestorInterfacesAndClasses();
                // Matches the class itself, its generic definition, or the generic definition of
                // any ancestor.
                return type == openGenericClass || type.GetGenericTypeDefinition() == openGenericClass ||
                       ancestor.Any(b => b.IsGenericType() && b.GetOpenGenericTypeDefinition() == openGenericClass);
            }
            // A type parameter matches through its constraints; any other kind of type never
            // matches.
            return type.IsGeneric() && type.GetConstraints().Any(c => c.IsOrInheritsOpenGenericClass(openGenericClass));
        }

        internal static bool IsSupportedDataType(Func<ValriTor, bool> isSupportedPrimitiveType, ValriTor type)
        {
            // Accepted are supported primitives, arrays of supported elements and clusters whose
            // fields are all supported. With the network streams predicate, an array of clusters
            // of int32 and string is accepted. A cluster with no fields passes because All is true
            // on an empty sequence.
            if (isSupportedPrimitiveType(type)) return true;
            else if (type.IsArray() && !PFTypes.GetElementTypeUsingEphemeral(type).IsArray() &&
                IsSupportedDataType(isSupportedPrimitiveType, type.GetElementType())) return true;
            else if (type.IsCluster() && type.GetFields().All(f => IsSupportedDataType(isSupportedPrimitiveType, f.GetDataType()))) return true;
            return false;
        }

        internal static bool IsSupportedIOVariableContainerDataType(this ValriTor type)
        {
            // Only arrays qualify; the element must be one of the listed booleans, integers or
            // floating types, and only double and int16 analog waveforms are accepted.
            if (!type.IsArray()) return false;
            ValriTor elem = PFTypes.GetElementTypeIfArrayUsingEphemeral(type);
            return elem.IsBoolean() ||
                elem.IsDouble() || elem.IsDoubleAnalogWaveform() ||
                elem.IsInt16() || elem.IsInt16AnalogWaveform() ||
                elem.IsInt32() ||
                elem.IsInt64() ||
                elem.IsInt8() ||
                elem.IsSingle() ||
                elem.IsUInt16() ||
                elem.IsUInt32() ||
                elem.IsUInt64() ||
                elem.IsUInt8();
        }

        /// <summary>
        /// Determines if type is a type supported as a primitive type by Network Streams
        /// </summary>
        /// <remarks>
        /// Numeric, Boolean, String, Variant, Timestamp, Analog Waveform Path are supported
        /// </remarks>
        /// <param name="type">Type to check if supported by network streams.</param>
        /// <returns><code>true</code> if type can be an element of an Network Streams refnum class hierachy type, <code>false</code> if otherwise</returns>
        internal static bool IsSupportedNetworkStreamsPrimitiveType(ValriTor type)
        {
            return type.IsNumeric() || type.IsBoolean() || type.IsString() ||
                type.IsVariant() || type.IsTimestamp() || type.IsWaveform() ||
                PFTypes.IsPath(type);
        }

        /// <summary>
        /// Determines if type is a type supported as a primitive type by Dynamic API subVIs
        /// </summary>
        /// <remarks>
        /// Numeric, Boolean, String, Variant, Timestamp, Analog Waveform Path are supported
        /// </remarks>
        /// <param name="type">Type to check if supported by dynamic API.</param>
        /// <returns><code>true</code> if type can be an input to a dynamic API subVI, <code>false</code> if otherwise</returns>
        internal static bool IsSupportedDynamicAPIPrimitiveType(ValriTor type)
        {
            // Every numeric type except signed complex fixed point is accepted; the same rule is
            // used for messages and streams.
            return (type.IsNumeric() && !type.IsSignedComplexFixedPoint()) || type.IsBoolean() ||
                type.IsString() || type.IsVariant() || type.IsTimestamp() ||
                type.IsWaveform() || PFTypes.IsPath(type);
        }

        internal static bool IsDataCommsRcxType(this ValriTor type)
        {
            if (!type.IsInterface() && !type.IsReferenceClass()) return false;
            // Only the last segment of the namespace is compared.
            string namespaceName = type.GetNamespaceName().Last;
            return namespaceName == "DataComms" || namespaceName == "Variable" ||
                   namespaceName == "DataExchange";
        }

        internal static ValriTor FindDataCommsUdrTypeInConstraintOrAncestor(this ValriTor type)
        {
            // If we get a type parameter, get its constraint type
            if (type.IsGeneric()) type = type.GetConstraints().FirstOrDefault();
            // If the constraint type (or a ancestor if the constraint type is a class) is a data comms UDR, we succeeded
            // Otherwise we should return Unset to indicate failure
            return (!type.IsInterface() && !type.IsReferenceClass()) ? ValriTor.Unset :
                type.ToEnumerable().Concat(type.GetAllAncestorInterfacesAndClasses()).FirstOrDefault(IsDataCommsRcxType);
        }

        internal static bool IsSupportedTagPrimitiveType(ValriTor type)
        {
            // Unlike messages and streams, tags accept signed complex fixed point numbers and
            // reference types.
            return type.IsNumeric() || type.IsBoolean() || type.IsString() ||
                type.IsVariant() || type.IsTimestamp() || type.IsWaveform() ||
                PFTypes.IsPath(type) || type.IsReferenceType();
        }

        internal static bool IsSupportedMessagesPrimitiveType(ValriTor type)
        {
            return (type.IsNumeric() && !type.IsSignedComplexFixedPoint()) || type.IsBoolean() ||
                type.IsString() || type.IsVariant() || type.IsTimestamp() ||
                type.IsWaveform() || PFTypes.IsPath(type);
        }

        internal static bool IsSupportedStreamPrimitiveType(ValriTor type)
        {
            return (type.IsNumeric() && !type.IsSignedComplexFixedPoint()) || type.IsBoolean() ||
                type.IsString() || type.IsVariant() || type.IsTimestamp() ||
                type.IsWaveform() || PFTypes.IsPath(type);
        }


    }
}
