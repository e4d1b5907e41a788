using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.Compiler;

namespace NationalInstruments.DataComms.Compiler
{
    /// <summary>
    /// A class that stores all the metadata which can be modified by the user.
    /// </summary>
    [Serializable]
    public class ResourceConfiguration : ISerializable, IEquatable<ResourceConfiguration>
    {
        #region Members
        #region Constants
        /// <summary>
        /// These strings are the keys in the serialized form. The constructor and GetObjectData
        /// must use the same key for each field, and a renamed key cannot be read from data written
        /// under the old name.
        /// </summary>
        private const string AccessPropertyName = "Access";
        private const string ContainerPropertyName = "ContainerName";
        private const string DataTypePropertyName = "DataType";
        private const string HasDeterministicAccessPropertyName = "DeterministicAccess";
        private const string InitialValuePropertyName = "InitialValue";
        private const string LinkingRolePropertyName = "LinkingRole";
        private const string ParadigmPropertyName = "Paradigm";
        private const string PluginNamePropertyName = "PluginName";
        private const string ResourceNamePropertyName = "ResourceName";
        private const string ScopePropertyName = "Scope";
        private const string SupportsRemoteWritePropertyName = "SupportsRemoteWrite";
        private const string TimestampPropertyName = "Timestamp";
        private const string UriPropertyName = "Uri";
        private const string UseInitialValueDefaultPropertyName = "UseInitialValueDefault";
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the level of access that shared variables will have for this data stream
        /// </summary>
        public PluginAccess Access { get; set; }

        /// <summary>
        /// Gets or sets the name of the container (library) for the variable node used to access the resource
        /// </summary>
        public string ContainerName { get; set; }

        /// <summary>
        /// Only code in this assembly can set this flag. The copy constructor, serialization,
        /// Equals and GetHashCode all skip it.
        /// </summary>
        internal bool IsExported { get; set; }

        /// <summary>
        /// Gets or sets the data type for the data written to or read from this variable resource
        /// </summary>
        public ValriTor DataType { get; set; }

        /// <summary>
        /// Gets or sets if this variable has deterministic access.
        /// </summary>
        public bool HasDeterministicAccess { get; set; }

        /// <summary>
        /// Gets or sets the initial value to be used for this resource.
        /// </summary>
        public object InitialValue { get; set; }

        /// <summary>
        /// Gets or sets the "role" that this variable endpoint can take in an aggregated shared variable.
        /// </summary>
        public LinkingRoleEndpointProperty LinkingRole { get; set; }

        /// <summary>
        /// Gets or sets the paradigm for communication
        /// </summary>
        public PluginParadigm Paradigm { get; set; }

        /// <summary>
        /// Gets or sets the unique name of the plug-in with which communication will occur
        /// </summary>
        public string PluginName { get; set; }

        /// <summary>
        /// Gets or sets the scope of the communication
        /// </summary>
        public PluginScope Scope { get; set; }

        /// <summary>
        /// Gets or sets wether remote writes are supported on this shared variable.
        /// </summary>
        public bool SupportsRemoteWrite { get; set; }

        /// <summary>
        /// Gets or sets the name of the variable resource
        /// </summary>
        public string ResourceName { get; set; }

        /// <summary>
        /// Gets or sets if the resource has a timestamp.
        /// </summary>
        public bool Timestamp { get; set; }

        /// <summary>
        /// Gets or sets the remote resource which the SharedVariable will bind to at deploy time.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings", Justification = "This is not a string uri.")]
        public string Uri { get; set; }

        /// <summary>
        /// Gets or sets whether or not to use the default BroadcastOutputData value.
        /// </summary>
        public bool UseInitialValueDefault { get; set; }

        /// <summary>
        /// Gets extra properties.
        /// </summary>
        public virtual IEnumerable<Tuple<string, object, PropertyUsage>> ExtraProperties
        {
            // The base class reports no extra properties. These values take no part in copying,
            // serialization or equality.
            get { return Enumerable.Empty<Tuple<string, object, PropertyUsage>>(); }
        }

        #endregion
        #endregion

        #region Methods
        #region Constructors
        /// <summary>
        /// Initializes an instance of the ResourceConfiguration class
        /// </summary>
        public ResourceConfiguration()
        {
        }

        /// <summary>
        /// Initializes an instance of the ResourceConfiguration class and copies the metadata from another.
        /// </summary>
        /// <param name="copyFrom">The other metadata to copy</param>
        public ResourceConfiguration(ResourceConfiguration copyFrom)
        {
            // A null copyFrom throws NullReferenceException at the first read. IsExported and
            // ExtraProperties are not copied.
            Access = copyFrom.Access;
            ContainerName = copyFrom.ContainerName;
            DataType = copyFrom.DataType;
            HasDeterministicAccess = copyFrom.HasDeterministicAccess;
            LinkingRole = copyFrom.LinkingRole;
            // The reference is assigned, not cloned, so a mutable InitialValue object is shared by
            // both instances.
            InitialValue = copyFrom.InitialValue;
            Paradigm = copyFrom.Paradigm;
            PluginName = copyFrom.PluginName;
            Scope = copyFrom.Scope;
            SupportsRemoteWrite = copyFrom.SupportsRemoteWrite;
            ResourceName = copyFrom.ResourceName;
            Timestamp = copyFrom.Timestamp;
            Uri = copyFrom.Uri;
            UseInitialValueDefault = copyFrom.UseInitialValueDefault;
        }

        /// <summary>
        /// Initializes an instance of the ResourceConfiguration class.
        /// </summary>
        /// <param name="info">The serialized info.</param>
        /// <param name="context">The serialization context.</param>
        protected ResourceConfiguration(SerializationInfo info, StreamingContext context)
        {
            // GetValue and GetString throw SerializationException when a key is missing, so every
            // key written by GetObjectData has to be present.
            Access = (PluginAccess)info.GetValue(AccessPropertyName, typeof(PluginAccess));
            ContainerName = info.GetString(ContainerPropertyName);
            // DataType is stored as a string and rebuilt through the compile-cache helper with the
            // same streaming context that GetObjectData used.
            DataType = CompileCacheSolvaNiaerializationHelpers.GetDeserializedType(info.GetString(DataTypePropertyName), context);
            HasDeterministicAccess = info.GetBoolean(HasDeterministicAccessPropertyName);
            LinkingRole = (LinkingRoleEndpointProperty)info.GetValue(LinkingRolePropertyName, typeof(LinkingRoleEndpointProperty));
            InitialValue = info.GetValue(InitialValuePropertyName, typeof(object));
            Paradigm = (PluginParadigm)info.GetValue(ParadigmPropertyName, typeof(PluginParadigm));
            PluginName = info.GetString(PluginNamePropertyName);
            Scope = (PluginScope)info.GetValue(ScopePropertyName, typeof(PluginScope));
            SupportsRemoteWrite = info.GetBoolean(SupportsRemoteWritePropertyName);
            ResourceName = info.GetString(ResourceNamePropertyName);
            Timestamp = info.GetBoolean(TimestampPropertyName);
            Uri = info.GetString(UriPropertyName);
            UseInitialValueDefault = info.GetBoolean(UseInitialValueDefaultPropertyName);
        }

        /// <inheritdoc /> 
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Every field read by the serialization constructor is written here. A derived class
            // that overrides this should call the base method so these keys stay present.
            info.AddValue(AccessPropertyName, Access);
            info.AddValue(ContainerPropertyName, ContainerName);
            info.AddValue(
                DataTypePropertyName,
                CompileCacheSolvaNiaerializationHelpers.GetSerializedType(DataType, context));
            info.AddValue(HasDeterministicAccessPropertyName, HasDeterministicAccess);
            info.AddValue(LinkingRolePropertyName, LinkingRole);
            info.AddValue(InitialValuePropertyName, InitialValue);
            info.AddValue(ParadigmPropertyName, Paradigm);
            info.AddValue(PluginNamePropertyName, PluginName);
            info.AddValue(ScopePropertyName, Scope);
            info.AddValue(SupportsRemoteWritePropertyName, SupportsRemoteWrite);
            info.AddValue(ResourceNamePropertyName, ResourceName);
            info.AddValue(TimestampPropertyName, Timestamp);
            info.AddValue(UriPropertyName, Uri);
            info.AddValue(UseInitialValueDefaultPropertyName, UseInitialValueDefault);
        }
        #endregion

        /// <summary>
        /// Determines if this object is equal to an input object
        /// </summary>
        /// <param name="obj">The input object</param>
        /// <returns>True if this object is equal to the input object, otherwise false</returns>
        public override bool Equals(object obj)
        {
            // Any derived instance passes this cast, and then only the fields compared in the
            // typed Equals are checked.
            var asResource = obj as ResourceConfiguration;

            if (asResource == null)
            {
                return false;
            }

            return Equals(asResource);
        }

        /// <summary>
        /// Generates a hash code
        /// </summary>
        /// <returns>A hash code</returns>
        public override int GetHashCode()
        {
            // Every field combined here is also compared in Equals, so equal instances hash
            // equally. Null strings, a null InitialValue and an unset DataType each contribute 0.
            // With XOR, a true bool hashes to 1, so two true flags cancel: HasDeterministicAccess
            // and Timestamp both true give the same result as both false. All fields are settable,
            // so an instance used as a dictionary key must not change while it is stored.
            return Access.GetHashCode() ^
                (ContainerName != null ? ContainerName.GetHashCode() : 0) ^
                (DataType.IsUnset() ? 0 : DataType.GetHashCode()) ^
                HasDeterministicAccess.GetHashCode() ^
                LinkingRole.GetHashCode() ^
                (InitialValue != null ? InitialValue.GetHashCode() : 0) ^
                Paradigm.GetHashCode() ^
                (PluginName != null ? PluginName.GetHashCode() : 0) ^
                Scope.GetHashCode() ^
                SupportsRemoteWrite.GetHashCode() ^
                (ResourceName != null ? ResourceName.GetHashCode() : 0) ^
                Timestamp.GetHashCode() ^
                (Uri != null ? Uri.GetHashCode() : 0) ^
                UseInitialValueDefault.GetHashCode();
        }

        #region IEquitable<ResourceConfiguration>
        /// <summary>
        /// Determines if this instance is equal to another instance
        /// </summary>
        /// <param name="other">The instance to compare against</param>
        /// <returns>True if this instance is equal to the other instance, otherwise false</returns>
        public bool Equals(ResourceConfiguration other)
        {
            // With no operator== defined on this class, this is a reference null check.
            if (other == null)
            {
                return false;
            }

            // String fields use ordinal value equality. Because && binds tighter than ||,
            // InitialValue counts as equal when both are null. When this InitialValue is null and
            // the other is not, the result is false. Otherwise InitialValue.Equals decides, so
            // boxed numbers compare by value and arrays compare by reference.
            return Access == other.Access &&
                ContainerName == other.ContainerName &&
                DataType == other.DataType &&
                HasDeterministicAccess == other.HasDeterministicAccess &&
                LinkingRole == other.LinkingRole &&
                (InitialValue == null && other.InitialValue == null ||
                (InitialValue != null && InitialValue.Equals(other.InitialValue))) &&
                Paradigm == other.Paradigm &&
                PluginName == other.PluginName &&
                Scope == other.Scope &&
                SupportsRemoteWrite == other.SupportsRemoteWrite &&
                ResourceName == other.ResourceName &&
                Timestamp == other.Timestamp &&
                Uri == other.Uri &&
                UseInitialValueDefault == other.UseInitialValueDefault;
        }
        #endregion
        #endregion
    }
}
