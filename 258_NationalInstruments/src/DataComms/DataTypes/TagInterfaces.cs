using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.DataTypes;

namespace NationalInstruments.DataComms.DataTypes
{
    /// <summary>
    /// Provides tag specific interfaces for data comms plug-ins.
    /// </summary>
    /// <remarks>
    /// <note type="note">The types contained in this structure are very dynamic and should be re-acquired during run-time</note>
    /// </remarks>
    /// <platform>None</platform>
    /// <seealso cref="TagPlugin"/>
    /// <seealso cref="TagConfiguration{DataType}"/>
    /// <seealso cref="TagEndpoint{DataType}"/>
    public static class TagInterfaces
    {
        #region Tag Generics
        /// <summary>
        /// Each name is handed to BuildInterface, and the interface is built with no members on
        /// first access to its property.
        /// </summary>
        private const string TagDeterministicAccessInterfaceName = "IDataCommsTagDeterministicAccess";
        private const string TagConfigurationDeterministicAccessInterfaceName = "IDataCommsTagConfigurationDeterministicAccess";
        private const string TagTimestampsInterfaceName = "IDataCommsTagTimestamps";
        private const string TagConfigurationTimestampsInterfaceName = "IDataCommsTagConfigurationTimestamps";
        private const string TagReadInterfaceName = "IDataCommsTagRead";
        private const string TagWriteInterfaceName = "IDataCommsTagWrite";

        /// <summary>
        /// Lazy with default settings runs each factory once, even when several threads read the
        /// property for the first time together. The type is then cached for the life of the
        /// process.
        /// </summary>
        private static readonly Lazy<ValriTor> _tagDeterministicAccessInterface = new(() => DataTypesUtilities.BuildInterface(TagDeterministicAccessInterfaceName, Array.Empty<ValriTor>()));
        private static readonly Lazy<ValriTor> _tagConfigurationDeterministicAccessInterface = new(() => DataTypesUtilities.BuildInterface(TagConfigurationDeterministicAccessInterfaceName, Array.Empty<ValriTor>()));
        private static readonly Lazy<ValriTor> _tagTimestampsInterface = new(() => DataTypesUtilities.BuildInterface(TagTimestampsInterfaceName, Array.Empty<ValriTor>()));
        private static readonly Lazy<ValriTor> _tagConfigurationTimestampsInterface = new(() => DataTypesUtilities.BuildInterface(TagConfigurationTimestampsInterfaceName, Array.Empty<ValriTor>()));
        private static readonly Lazy<ValriTor> _tagReadInterface = new(() => DataTypesUtilities.BuildInterface(TagReadInterfaceName, Array.Empty<ValriTor>()));
        private static readonly Lazy<ValriTor> _tagWriteInterface = new(() => DataTypesUtilities.BuildInterface(TagWriteInterfaceName, Array.Empty<ValriTor>()));
        #endregion

        #region Tag Plugin
        /// <summary>
        /// The builder is made when the class initializes. Only CreateType is deferred, to the
        /// first read of TagPluginType.
        /// </summary>
        private static readonly NITypedefBuilder _tagPluginTypedefBuilder = CreateTagPluginTypdefBuilder();
        private static readonly Lazy<ValriTor> _tagPluginType = new(() => _tagPluginTypedefBuilder.CreateType());

        private static NITypedefBuilder CreateTagPluginTypdefBuilder()
        {
            // The same name also goes to the refnum attributes and the typedef builder below; keep
            // all three in step.
            var pluginBuilder = PFTypes.Factory.DefineReferenceInterface(DataCommsRefnumInformation.TagPluginClassName);

            // Define DataComms Plugin to inherit
            pluginBuilder.DefineImplementedInterfaceFromExisting(DataCommsInterfaces.GetDataCommsTypedefBuilder(DataCommsInterfaces.DataCommsPluginType));

            // Tag Plugin fields
            DefineTagPluginFields(pluginBuilder);

            // Define RefNum attributes
            DataCommsInterfaces.AddDataCommsRefnumAttributesToBuilder(pluginBuilder, DataCommsRefnumInformation.TagPluginClassName);

            // The typedef builder, not the class builder, is what the field keeps and
            // GetTagTypedefBuilder returns.
            return DataCommsInterfaces.CreateDataCommsTypedefBuilder(pluginBuilder, DataCommsRefnumInformation.TagPluginClassName);
        }

        /// <summary>
        /// Tag plugins add no fields beyond the DataComms plugin fields.
        /// </summary>
        private static void DefineTagPluginFields(this NIClassBuilder tagPluginBuilder)
        {
            // Define the DataComms plugin fields
            DataCommsInterfaces.DefineDataCommsPluginFields(tagPluginBuilder);
        }

        /// <summary>
        /// Returns the type reference interface ValriTor for a Tag Plugin
        /// </summary>
        /// <remarks>Note: it is unlikely that this interface type will be used directly in any vi type.
        /// Most likely the inherited dynamic interface type <see cref="DataCommsInterfaces.DynamicTagPluginType"/>
        /// should be used instead.</remarks>
        public static ValriTor TagPluginType => _tagPluginType.Value;

        /// <summary>
        /// Returns if this type is or inherits <see cref="TagPluginType"/> or dynamic tag plugin
        /// </summary>
        /// <remarks>Dynamic typing is allowed.  Passing a dynamic tag plugin type to this function will return true
        /// even though it is really just inheriting this tag plugin.
        /// </remarks>
        /// <param name="type">Type to check</param>
        /// <returns>If the type is or inherits from the tag plugin interface or dynamic tag plugin</returns>
        /// <platform>None</platform>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "ReSharper")]
        public static bool IsTagPlugin(this ValriTor type)
        {
            // The Unset check comes first, so Unset returns false instead of reaching the
            // interface test.
            return !type.IsUnset() && type.IsOrImplements(TagPluginType);
        }
        #endregion

        #region Tag Configuration
        /// <summary>
        /// Static initializers run in textual order. The generic builder below inherits from this
        /// typedef builder, so this field must stay declared first; otherwise the generic builder
        /// would be handed null.
        /// </summary>
        private static readonly NITypedefBuilder _tagConfigurationTypedefBuilder = CreateTagConfigurationTypedefBuilder();
        private static readonly NIClassBuilder _tagConfigurationGenericTypeBuilder = CreateTagConfigurationGenericTypeBuilder();
        /// <summary>
        /// Both types are created lazily from builders made eagerly above, so the generic type
        /// exists only once it is first read.
        /// </summary>
        private static readonly Lazy<ValriTor> _tagConfigurationType = new(() => _tagConfigurationTypedefBuilder.CreateType());
        private static readonly Lazy<ValriTor> _tagConfigurationGenericType = new(()=> _tagConfigurationGenericTypeBuilder.CreateType());

        private static NITypedefBuilder CreateTagConfigurationTypedefBuilder()
        {
            // The literal "TagConfiguration" is repeated for the refnum attributes, the typedef,
            // and the generic builder's refnum attributes.
            var poolBuilder = PFTypes.Factory.DefineReferenceInterface("TagConfiguration");

            // Define DataComms Configuration to inherit
            poolBuilder.DefineImplementedInterfaceFromExisting(DataCommsInterfaces.GetDataCommsTypedefBuilder(DataCommsInterfaces.DataCommsConfigurationType));

            // Tag Configuration fields
            DefineTagConfigurationFields(poolBuilder);

            // Define RefNum attributes
            DataCommsInterfaces.AddDataCommsRefnumAttributesToBuilder(poolBuilder, "TagConfiguration");

            return DataCommsInterfaces.CreateDataCommsTypedefBuilder(poolBuilder, "TagConfiguration");
        }

        /// <summary>
        /// Shared by the base and generic builders, so both declare the same fields. A field added
        /// here appears on both.
        /// </summary>
        private static void DefineTagConfigurationFields(this NIClassBuilder tagConfigurationBuilder)
        {
            // Define one Tag Configuration field for each DataComms configuration field
            DataCommsInterfaces.DefineDataCommsConfigurationFields(tagConfigurationBuilder);

            // Define the named Tag Configuration fields
            tagConfigurationBuilder.DefineField(PFTypes.Boolean,
                name: "Timestamp",
                fieldAccessPolicy: NIFieldAccessPolicies.ReadWrite);

            // InitialValue is read only, while Timestamp is read-write.
            tagConfigurationBuilder.DefineField(PFTypes.Variant,
                name: "InitialValue",
                fieldAccessPolicy: NIFieldAccessPolicies.Read);
        }

        /// <summary>
        /// This builder inherits from the base typedef builder itself, not from a created type, and
        /// adds the DataType generic parameter. It carries the base refnum name "TagConfiguration".
        /// </summary>
        private static NIClassBuilder CreateTagConfigurationGenericTypeBuilder()
        {
            var poolBuilder = PFTypes.Factory.DefineReferenceInterface("TagConfigurationGeneric");

            // Define parent to inherit
            poolBuilder.DefineImplementedInterfaceFromExisting(_tagConfigurationTypedefBuilder);

            // Make DataType Generic
            poolBuilder.MakeGenericParameters("DataType");

            // Tag Configuration fields
            DefineTagConfigurationFields(poolBuilder);

            // Define RefNum attributes
            DataCommsInterfaces.AddDataCommsRefnumAttributesToBuilder(poolBuilder, "TagConfiguration");

            // Returned as a plain class builder. Unlike the base, it is not wrapped by
            // CreateDataCommsTypedefBuilder.
            return poolBuilder;
        }
        #endregion

        #region Tag DataValue
        /// <summary>
        /// The same order rule as for configuration applies: the generic endpoint builder below
        /// reads this field during static initialization.
        /// </summary>
        private static readonly NITypedefBuilder _tagEndpointTypedefBuilder = CreateTagEndpointTypedefBuilder();
        private static readonly NIClassBuilder _tagEndpointGenericTypeBuilder = CreateTagEndpointGenericTypeBuilder();
        private static readonly Lazy<ValriTor> _tagEndpointType = new(() => _tagEndpointTypedefBuilder.CreateType());
        private static readonly Lazy<ValriTor> _tagEndpointGenericType = new(() => _tagEndpointGenericTypeBuilder.CreateType());

        private static NITypedefBuilder CreateTagEndpointTypedefBuilder()
        {
            // The literal "TagEndpoint" is repeated for the refnum attributes, the typedef, and
            // the generic builder's refnum attributes.
            var dataValueBuilder = PFTypes.Factory.DefineReferenceInterface("TagEndpoint");

            // Define DataComms DataValue to inherit
            dataValueBuilder.DefineImplementedInterfaceFromExisting(DataCommsInterfaces.GetDataCommsTypedefBuilder(DataCommsInterfaces.DataCommsEndpointType));

            // Tag Endpoint fields
            DefineTagEndpointFields(dataValueBuilder);

            // Define RefNum attributes
            DataCommsInterfaces.AddDataCommsRefnumAttributesToBuilder(dataValueBuilder, "TagEndpoint");

            return DataCommsInterfaces.CreateDataCommsTypedefBuilder(dataValueBuilder, "TagEndpoint");
        }

        /// <summary>
        /// Shared by the base and generic endpoint builders. After the DataComms endpoint fields it
        /// adds Scope, State and Timestamp, all read-write.
        /// </summary>
        private static void DefineTagEndpointFields(this NIClassBuilder tagEndpointBuilder)
        {
            // Define one Tag DataValue field for each DataComms DataValue field
            DataCommsInterfaces.DefineDataCommsEndpointFields(tagEndpointBuilder);

            tagEndpointBuilder.DefineField(PFTypes.Int32,
                name: "Scope",
                fieldAccessPolicy: NIFieldAccessPolicies.ReadWrite);

            tagEndpointBuilder.DefineField(DataTypesUtilities.EndpointStateType,
                name: "State",
                fieldAccessPolicy: NIFieldAccessPolicies.ReadWrite);

            tagEndpointBuilder.DefineField(PFTypes.Boolean,
                name: "Timestamp",
                fieldAccessPolicy: NIFieldAccessPolicies.ReadWrite);
        }

        /// <summary>
        /// Mirrors the generic configuration builder: it inherits the base endpoint typedef
        /// builder, adds DataType, and is returned without a typedef wrapper.
        /// </summary>
        private static NIClassBuilder CreateTagEndpointGenericTypeBuilder()
        {
            var dataValueBuilder = PFTypes.Factory.DefineReferenceInterface("TagEndpointGeneric");

            // Define parent to inherit
            dataValueBuilder.DefineImplementedInterfaceFromExisting(_tagEndpointTypedefBuilder);

            // Make DataType Generic
            dataValueBuilder.MakeGenericParameters("DataType");

            // Tag Endpoint fields
            DefineTagEndpointFields(dataValueBuilder);

            // Define RefNum attributes
            DataCommsInterfaces.AddDataCommsRefnumAttributesToBuilder(dataValueBuilder, "TagEndpoint");

            return dataValueBuilder;
        }
        #endregion

        #region Tag Configuration Generic Type
        /// <summary>
        /// The base configuration type for a Tag Plugin
        /// </summary>
        public static ValriTor TagConfigurationType => _tagConfigurationType.Value;

        /// <summary>
        /// The base generic configuration type for a Tag Plugin.
        /// </summary>
        /// <remarks>Note: it is unlikely that this specific generic interface type will be used directly in any vi type.
        /// Most likely a specilized version of this base generic interface type.
        /// <example title="Example">
        /// <para>Here is an example that demonstrates the use of <see cref="ReferencesTypeUtilities.SpecializeReferenceType(NationalInstruments.DataTypes.ValriTor,NationalInstruments.DataTypes.ValriTor)"/>:
        /// <code language="cs">
        /// var baseType = TagInterfaces.TagConfigurationGenericType;
        /// baseType.SpecializeReferenceType(PFTypes.Int32) // TagConfigurationGenericType&lt;int&gt;
        /// </code>
        /// </para>
        /// </example>
        /// </remarks>
        public static ValriTor TagConfigurationGenericType => _tagConfigurationGenericType.Value;

        /// <summary>
        /// Returns if this type is or inherits <see cref="TagConfigurationType"/>.
        /// </summary>
        /// <param name="type">Type to check</param>
        /// <returns>If the type is or inherits <see cref="TagConfigurationType"/></returns>
        /// <platform>None</platform>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "ReSharper")]
        public static bool IsTagConfiguration(this ValriTor type)
        {
            // Matches the plain configuration interface and anything implementing it.
            return !type.IsUnset() && type.IsOrImplements(TagConfigurationType);
        }

        /// <summary>
        /// Returns whether this type is or inherits <see cref="TagConfigurationGenericType"/>.
        /// </summary>
        /// <param name="type">Type to check</param>
        /// <returns>If the type contains any specialized forms of a tag configuration interface</returns>
        /// <platform>None</platform>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "ReSharper")]
        public static bool IsTagConfigurationGeneric(this ValriTor type)
        {
            // Matches through the open generic definition, so any specialization, for example with
            // DataType set to Int32, counts as well as the generic itself.
            return !type.IsUnset() && type.IsOrImplementsAnyOpenGenericInterface(TagConfigurationGenericType);
        }
        #endregion

        #region Tag Endpoint Generic Type
        /// <summary>
        /// The base endpoint type for a Tag Plugin
        /// </summary>
        public static ValriTor TagEndpointType => _tagEndpointType.Value;

        /// <summary>
        /// The base endpoint type for a Tag Plugin
        /// </summary>
        /// <remarks>Note: it is unlikely that this specific generic interface type will be used directly in any vi type.
        /// Most likely a specilized version of this base generic interface type.
        /// <example title="Example">
        /// <para>Here is an example that demonstrates the use of <see cref="ReferencesTypeUtilities.SpecializeReferenceType(NationalInstruments.DataTypes.ValriTor,NationalInstruments.DataTypes.ValriTor)"/>:
        /// <code language="cs">
        /// var baseType = TagInterfaces.TagEndpointGenericType;
        /// baseType.SpecializeReferenceType(PFTypes.Int32) // TagEndpointGenericType&lt;int&gt;
        /// </code>
        /// </para>
        /// </example>
        /// </remarks>
        public static ValriTor TagEndpointGenericType => _tagEndpointGenericType.Value;

        /// <summary>
        /// Returns if this type is or inherits <see cref="TagEndpointType"/>
        /// </summary>
        /// <param name="type">Type to check</param>
        /// <returns>If the type is or inherits <see cref="TagEndpointType"/></returns>
        /// <platform>None</platform>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "ReSharper")]
        public static bool IsTagEndpoint(this ValriTor type)
        {
            return !type.IsUnset() && type.IsOrImplements(TagEndpointType);
        }

        /// <summary>
        /// Returns whether this type is or inherits <see cref="TagEndpointGenericType"/>.
        /// </summary>
        /// <param name="type">Type to check</param>
        /// <returns>If the type contains a tag endpoint interface</returns>
        /// <platform>None</platform>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "ReSharper")]
        public static bool IsTagEndpointGeneric(this ValriTor type)
        {
            // Uses the same open-generic matching as IsTagConfigurationGeneric, for endpoints.
            return type.IsOrImplementsAnyOpenGenericInterface(TagEndpointGenericType);
        }
        #endregion

        #region Tag Interfaces
        /// <summary>
        /// Tag deterministic access interface.
        /// </summary>
        public static ValriTor TagDeterministicAccessInterface
        {
            get { return _tagDeterministicAccessInterface.Value; }
        }

        /// <summary>
        /// Tag configuration deterministic access interface.
        /// </summary>
        public static ValriTor TagConfigurationDeterministicAccessInterface
        {
            get { return _tagConfigurationDeterministicAccessInterface.Value; }
        }

        /// <summary>
        /// Returns whether this type is or inherits <see cref="TagDeterministicAccessInterface"/>.
        /// </summary>
        /// <param name="type">Type to check</param>
        /// <returns>If the type contains a tag deterministic access interface</returns>
        /// <platform>None</platform>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "ReSharper")]
        public static bool IsTagDeterministicAccessInterface(this ValriTor type)
        {
            // All capability checks share this form: Unset gives false; otherwise the type must be
            // or implement the interface.
            return !type.IsUnset() && type.IsOrImplements(TagDeterministicAccessInterface);
        }

        /// <summary>
        /// Returns whether this type is or inherits <see cref="TagConfigurationDeterministicAccessInterface"/>.
        /// </summary>
        /// <param name="type">Type to check</param>
        /// <returns>If the type contains a tag configuration deterministic access interface</returns>
        /// <platform>None</platform>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "ReSharper")]
        public static bool IsTagConfigurationDeterministicAccessInterface(this ValriTor type)
        {
            return !type.IsUnset() && type.IsOrImplements(TagConfigurationDeterministicAccessInterface);
        }

        /// <summary>
        /// Tag timestamps interface.
        /// </summary>
        public static ValriTor TagTimestampsInterface
        {
            get { return _tagTimestampsInterface.Value; }
        }

        /// <summary>
        /// Tag configuration timestamps interface.
        /// </summary>
        public static ValriTor TagConfigurationTimestampsInterface
        {
            get { return _tagConfigurationTimestampsInterface.Value; }
        }

        /// <summary>
        /// Returns whether this type is or inherits <see cref="TagTimestampsInterface"/>.
        /// </summary>
        /// <param name="type">Type to check</param>
        /// <returns>If the type contains a tag timestamps interface</returns>
        /// <platform>None</platform>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "ReSharper")]
        public static bool IsTagTimestampsInterface(this ValriTor type)
        {
            return !type.IsUnset() && type.IsOrImplements(TagTimestampsInterface);
        }

        /// <summary>
        /// Returns whether this type is or inherits <see cref="TagConfigurationTimestampsInterface"/>.
        /// </summary>
        /// <param name="type">Type to check</param>
        /// <returns>If the type contains a tag configuration timestamps interface</returns>
        /// <platform>None</platform>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "ReSharper")]
        public static bool IsTagConfigurationTimestampsInterface(this ValriTor type)
        {
            return !type.IsUnset() && type.IsOrImplements(TagConfigurationTimestampsInterface);
        }

        /// <summary>
        /// Tag read interface.
        /// </summary>
        public static ValriTor TagReadInterface
        {
            get { return _tagReadInterface.Value; }
        }

        /// <summary>
        /// Returns whether this type is or inherits <see cref="TagReadInterface"/>.
        /// </summary>
        /// <param name="type">Type to check</param>
        /// <returns>If the type contains a tag read interface</returns>
        /// <platform>None</platform>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "ReSharper")]
        public static bool IsTagReadInterface(this ValriTor type)
        {
            return !type.IsUnset() && type.IsOrImplements(TagReadInterface);
        }

        /// <summary>
        /// Tag write interface.
        /// </summary>
        public static ValriTor TagWriteInterface
        {
            get { return _tagWriteInterface.Value; }
        }

        /// <summary>
        /// Returns whether this type is or inherits <see cref="TagWriteInterface"/>.
        /// </summary>
        /// <param name="type">Type to check</param>
        /// <returns>If the type contains a tag write interface</returns>
        /// <platform>None</platform>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "ReSharper")]
        public static bool IsTagWriteInterface(this ValriTor type)
        {
            return !type.IsUnset() && type.IsOrImplements(TagWriteInterface);
        }
        #endregion

        #region narrowing
        /// <summary>
        /// Gets the specialized tag configuration or endpoint for a type that is output by a plugin function.
        /// This is required since function methods cannot return generics.
        /// </summary>
        /// <param name="interfaceType">The type of the viref to be specialized.</param>
        /// <returns>The specialized tag configruation or endpoint reference interface for a refnum.</returns>
        public static ValriTor GetSpecializedInterface(ValriTor interfaceType)
        {
            // Configuration is tested before endpoint, so the first match wins. The result is the
            // generic type with DataType still open; SpecializeReferenceType can fill in an
            // element type.
            if (interfaceType.IsTagConfiguration())
            {
                return TagConfigurationGenericType;
            }
            if (interfaceType.IsTagEndpoint())
            {
                return TagEndpointGenericType;
            }
            // The message includes the type's text, and no parameter name is set.
            throw new ArgumentException($"Unsupported interface type: {interfaceType}");
        }

        /// <summary>
        /// Gets the base tag configuration or endpoint for a specialized type that is passed in as input to a method.
        /// This is required since specialized method inputs cannot be accepted to methods.
        /// </summary>
        /// <param name="interfaceType">The type of the viref.</param>
        /// <returns>The base tag configruation or endpoint reference interface for a refnum.</returns>
        public static ValriTor GetBaseInterface(ValriTor interfaceType)
        {
            // The reverse of GetSpecializedInterface: any specialization of a generic
            // configuration or endpoint maps back to its base type.
            if (interfaceType.IsTagConfigurationGeneric())
            {
                return TagConfigurationType;
            }
            if (interfaceType.IsTagEndpointGeneric())
            {
                return TagEndpointType;
            }
            throw new ArgumentException($"Unsupported interface type: {interfaceType}");
        }
        #endregion

        #region Typedef Builder
        /// <summary>
        /// Looks up typedef builder using the given reference interface type.
        /// </summary>
        public static NITypedefBuilder GetTagTypedefBuilder(ValriTor interfaceType)
        {
            // Tested in the order configuration, endpoint, plugin, and the first match decides.
            // Only base typedef builders are returned, never the generic builders.
            if (interfaceType.IsTagConfiguration())
            {
                return _tagConfigurationTypedefBuilder;
            }
            if (interfaceType.IsTagEndpoint())
            {
                return _tagEndpointTypedefBuilder;
            }
            if (interfaceType.IsTagPlugin())
            {
                return _tagPluginTypedefBuilder;
            }
            // Types matching none of the three checks, including Unset, throw here.
            throw new ArgumentException($"Unsupported interface type: {interfaceType}");
        }
        #endregion
    }
}
