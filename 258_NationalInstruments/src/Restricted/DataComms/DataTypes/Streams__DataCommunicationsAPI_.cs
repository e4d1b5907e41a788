/*
 * Builds the stream flavors of DataComms refnum types. Each configuration or endpoint definition
 * starts from a new StreamTypeBuilder and sets a stream root constraint, a UDR class name, the
 * general DataComms base interface and the stream paradigm interface. Callers can then add read or
 * write access and a generic element type before creating the type. StreamTypeBuilder overrides
 * the interface lookups so that stream base interfaces resolve to stream-specific forms, and it
 * defers to DataCommsTypeBuilder for everything else. A single StreamPlugin reference class is
 * built once and used for identity checks.
 */
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.DataComms.DataTypes;

namespace NationalInstruments.Restricted.DataComms.DataTypes
{
    static class StreamRefnumTypes
    {
        /// <summary>
        /// Returns the one StreamPlugin type built during static initialization, so every call
        /// yields the same instance.
        /// </summary>
        public static ValriTor MakeStreamPluginRefnum()
        {
            return _streamPluginRefnum;
        }

        private static ValriTor MakeStreamPlugin()
        {
            // Defines a reference class named StreamPlugin whose base class is the DataComms
            // plugin refnum type.
            var streamReferenceClassBuilder = PFTypes.Factory.DefineReferenceClass("StreamPlugin");
            streamReferenceClassBuilder.DefineBaseClassFromExisting(DataCommsRefnumTypes.MakePluginRefnum());
            return streamReferenceClassBuilder.CreateType();
        }

        public static IDataCommsTypeBuilder DefineStreamConfiguration()
        {
            // Each Define call returns a new builder, so chaining access or generic settings onto
            // one result never alters another.
            return new StreamTypeBuilder()
                .SetRootConstraint(StreamInterfaces.StreamConfigurationBaseInterface)
                .SetUdrClass("StreamConfiguration")
                .AddConstraint(DataCommsInterfaces.ConfigurationBaseInterface)
                .AddStreamParadigm();
        }

        public static IDataCommsTypeBuilder DefineStreamEndpoint()
        {
            return new StreamTypeBuilder()
                .SetRootConstraint(StreamInterfaces.StreamEndpointBaseInterface)
                .SetUdrClass("StreamEndpoint")
                .AddConstraint(DataCommsInterfaces.EndpointBaseInterface)
                .AddStreamParadigm();
        }

        public static ValriTor MakeStreamConfiguration()
        {
            return DefineStreamConfiguration().CreateType();
        }

        /// <summary>
        /// specializedType becomes the generic parameter of the configuration, for example its
        /// element type.
        /// </summary>
        public static ValriTor MakeStreamConfiguration(ValriTor specializedType)
        {
            return DefineStreamConfiguration().SetGenericParameter(specializedType).CreateType();
        }

        public static ValriTor MakeStreamEndpoint()
        {
            return DefineStreamEndpoint().CreateType();
        }

        public static ValriTor MakeStreamEndpoint(ValriTor specializedType)
        {
            return DefineStreamEndpoint().SetGenericParameter(specializedType).CreateType();
        }

        public static ValriTor MakeStreamReadEndpoint()
        {
            return DefineStreamEndpoint().AddReadAccess().CreateType();
        }

        /// <summary>
        /// Identical to MakeStreamEndpoint(specializedType) except that the read access constraint
        /// is added before the generic parameter is set.
        /// </summary>
        public static ValriTor MakeStreamReadEndpoint(ValriTor specializedType)
        {
            return DefineStreamEndpoint().AddReadAccess().SetGenericParameter(specializedType).CreateType();
        }

        public static ValriTor MakeStreamWriteEndpoint()
        {
            return DefineStreamEndpoint().AddWriteAccess().CreateType();
        }

        public static ValriTor MakeStreamWriteEndpoint(ValriTor specializedType)
        {
            return DefineStreamEndpoint().AddWriteAccess().SetGenericParameter(specializedType).CreateType();
        }

        public static bool IsStreamPluginRefnum(this ValriTor type)
        {
            // Only typedefs qualify. An unset or non-typedef type returns false before its
            // underlying type is examined.
            if (type.IsUnset() || !type.IsTypedef())
            {
                return false;
            }

            // Matches when the attributed underlying type is StreamPlugin itself, or when
            // StreamPlugin appears anywhere among its ancestor interfaces and classes.
            return type.GetUnderlyingType().GetAttributedType() == _streamPluginRefnum ||
                   type.GetAllAncestorInterfacesAndClasses().Any(baseType => baseType == _streamPluginRefnum);
        }

        /// <summary>
        /// Built once at class initialization. Both MakeStreamPluginRefnum and IsStreamPluginRefnum
        /// use this single instance.
        /// </summary>
        static readonly ValriTor _streamPluginRefnum = MakeStreamPlugin();
    }

    sealed class StreamTypeBuilder : DataCommsTypeBuilder
    {
        public StreamTypeBuilder()
        {
        }

        public StreamTypeBuilder(ValriTor type)
            : base(type)
        {
        }

        /// <summary>
        /// For a stream configuration or endpoint base interface, substitutes elementType into the
        /// matching generic stream interface. Any other interface goes to the DataComms base logic.
        /// </summary>
        protected override ValriTor GetSpecializedInterface(ValriTor interfaceType, ValriTor elementType)
        {
            if (interfaceType.IsStreamConfigurationBaseInterface())
            {
                return StreamInterfaces.StreamConfigurationInterface.ReplaceGenericParameters(elementType);
            }

            if (interfaceType.IsStreamEndpointBaseInterface())
            {
                return StreamInterfaces.StreamEndpointInterface.ReplaceGenericParameters(elementType);
            }

            return base.GetSpecializedInterface(interfaceType, elementType);
        }

        /// <summary>
        /// Returns the stream base interface when the type tests as one, and otherwise defers to
        /// the base class.
        /// </summary>
        protected override ValriTor GetBaseInterface(ValriTor interfaceType)
        {
            if (interfaceType.IsStreamConfigurationBaseInterface())
            {
                return StreamInterfaces.StreamConfigurationBaseInterface;
            }

            if (interfaceType.IsStreamEndpointBaseInterface())
            {
                return StreamInterfaces.StreamEndpointBaseInterface;
            }

            return base.GetBaseInterface(interfaceType);
        }
    }

    static class StreamTypeBuilderExtensions
    {
        /// <summary>
        /// Adds the stream paradigm interface as a constraint and returns what AddConstraint
        /// returns, which keeps the chain going.
        /// </summary>
        public static IDataCommsTypeBuilder AddStreamParadigm(this IDataCommsTypeBuilder builder)
        {
            return builder.AddConstraint(StreamInterfaces.ParadigmStreamInterface);
        }
    }
}
