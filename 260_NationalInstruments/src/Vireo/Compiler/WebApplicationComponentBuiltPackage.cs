using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace NationalInstruments.Vireo.Compiler
{
    /// <summary>
    /// <see cref="WebApplicationComponentBuiltPackage"/> represents the build product from the per component reveal
    /// compile target <see cref="WebApplicationComponentMocPluginPlugin"/>.
    /// </summary>
    [Serializable]
    public class WebApplicationComponentBuiltPackage : IBuiltPackage, ISerializable, IEquatable<WebApplicationComponentBuiltPackage>
    {
        /// <summary>
        /// Version marker stored with each package. A package read back with any other value
        /// reports IsPackageValid as false, so changing this constant invalidates every stored
        /// package.
        /// </summary>
        private const string CurrentPackageVersion = "E5E2126E-E993-4586-9555-204567254F66";

        private readonly string _version;
        private readonly CompileSpecification _identity;
        private readonly List<CompileSpecification> _dependencies;

        /// <summary>
        /// <see cref="WebApplicationComponentBuiltPackage"/> constructor.
        /// </summary>
        /// <param name="identity">The globally unique runtime entity identity of this built package.</param>
        /// <param name="targetIdentity">Qualified name of the target being compiled for.</param>
        /// <param name="dependencies">Runtime entity identities for builds which are depended on.</param>
        /// <param name="toplevelVIsRelativeUrls">The toplevel VI relative Urls of the component.</param>
        public WebApplicationComponentBuiltPackage(CompileSpecification identity, QualifiedName targetIdentity, IEnumerable<CompileSpecification> dependencies, IDictionary<QualifiedName, string> toplevelVIsRelativeUrls)
        {
            _version = CurrentPackageVersion;
            _identity = identity;
            TargetIdentity = targetIdentity;
            // The dependencies are copied into a new list. The URL map is only wrapped, so later
            // changes to the passed dictionary stay visible.
            _dependencies = new List<CompileSpecification>(dependencies);
            TopLevelRelativeUrls = new ReadOnlyDictionary<QualifiedName, string>(toplevelVIsRelativeUrls);
        }

        /// <summary>
        /// Gets the Relative Urls of the top level VIs
        /// </summary>
        public IReadOnlyDictionary<QualifiedName, string> TopLevelRelativeUrls { get; }

        /// <summary>
        /// Built packages are cached to the ProjectCache folder, and the individual components of the package are stored on the file
        /// system. There is no file that represents the Built Package as a whole.
        /// </summary>
        public byte[] GetBinary()
        {
            // Always throws, so callers must not ask this package for a binary.
            throw new NotSupportedException();
        }

        /// <see cref="IBuiltPackage.GetDependencies"/>
        public IEnumerable<IRuntimeEntityIdentity> GetDependencies()
        {
            return _dependencies.Cast<IRuntimeEntityIdentity>();
        }

        /// <see cref="RuntimeEntityIdentity"/>
        public IRuntimeEntityIdentity RuntimeEntityIdentity => _identity;

        /// <see cref="Token"/>
        public BuiltPackageToken Token { get; set; }

        /// <summary>
        /// Qualified name of the target being compiled for.
        /// </summary>
        public QualifiedName TargetIdentity { get; }

        /// <summary>
        /// Is the target valid.
        /// </summary>
        public bool IsPackageValid => _version == CurrentPackageVersion;

        /// <summary>
        /// Custom deserialization constructor for <see cref="WebApplicationComponentBuiltPackage"/> which reads a deserialized
        /// object via the provided deserialization info object.
        /// </summary>
        /// <param name="info">Object that needs to be serialized.</param>
        /// <param name="context">The source and destination of the serialized stream associated with the
        /// SerializationInfoobject.
        /// </param>
        protected WebApplicationComponentBuiltPackage(SerializationInfo info, StreamingContext context)
        {
            // Read tolerantly so that a package stored without a version field loads with an empty
            // version and fails IsPackageValid instead of throwing. Every other field is required,
            // and GetValue throws if it is absent.
            _version = DeserializeStringIfExists(info, "_version");
            _identity = (CompileSpecification)info.GetValue("_identity", typeof(CompileSpecification));
            _dependencies = (List<CompileSpecification>)info.GetValue("_dependencies", typeof(List<CompileSpecification>));
            Token = (BuiltPackageToken)info.GetValue("Token", typeof(BuiltPackageToken));
            TargetIdentity = (QualifiedName)info.GetValue("TargetIdentity", typeof(QualifiedName));
            // URLs are stored as an array of pairs by GetObjectData and rebuilt here. The keys
            // came from a dictionary, so ToDictionary sees no duplicates.
            var keyValuePairs = (KeyValuePair<QualifiedName, string>[])info.GetValue("TopLevelUrls", typeof(KeyValuePair<QualifiedName, string>[]));
            TopLevelRelativeUrls = keyValuePairs.ToDictionary(pair => pair.Key, pair => pair.Value);
        }

        /// <summary>
        /// Allows the element to gracefully handle missing elements when loading packages on disk
        /// serialized with an old version
        /// </summary>
        /// <param name="info">The serialization library</param>
        /// <param name="name">The name of the property</param>
        /// <returns>The string value of property if it exists, and `String.Empty` if not</returns>
        private static string DeserializeStringIfExists(SerializationInfo info, string name)
        {
            string value = string.Empty;
            // Scans the entries first because SerializationInfo.GetString throws for a name that
            // is not present.
            foreach (var element in info)
            {
                if (element.Name == name)
                {
                    value = info.GetString(name);
                }
            }
            return value;
        }

        /// <see cref="ISerializable.GetObjectData"/>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // These names must match the ones read in the deserialization constructor.
            info.AddValue("_version", _version);
            info.AddValue("_identity", _identity);
            info.AddValue("_dependencies", _dependencies);
            info.AddValue("Token", Token);
            info.AddValue("TargetIdentity", TargetIdentity);
            info.AddValue("TopLevelUrls", TopLevelRelativeUrls.ToArray());
        }

        /// <see cref="IEquatable{T}"/>
        public bool Equals(WebApplicationComponentBuiltPackage other)
        {
            // Dependencies and URLs are compared regardless of order. Token must be set on this
            // instance, or the call throws.
            return other != null && (ReferenceEquals(this, other) || (Equals(RuntimeEntityIdentity, other.RuntimeEntityIdentity)
                    && _version == other._version
                    && _dependencies.UnorderedEquals(other._dependencies)
                    && Token.Equals(other.Token)
                    && TargetIdentity.Equals(other.TargetIdentity)
                    && TopLevelRelativeUrls.UnorderedEquals(other.TopLevelRelativeUrls)));
        }

        /// <see cref="Object.Equals(object)"/>
        public override bool Equals(object obj)
        {
            // Requires the exact same runtime type, so a derived package never equals a base one.
            return !(obj is null) && (ReferenceEquals(this, obj) || obj.GetType() == GetType() && Equals((WebApplicationComponentBuiltPackage)obj));
        }

        /// <see cref="Object.GetHashCode"/>
        public override int GetHashCode()
        {
            // Dependencies and URL pairs are combined order-invariantly to agree with the
            // unordered comparisons in Equals. Token must be set here as well.
            return HashCodeHelper.CombineHashCodesOrderInvariant<KeyValuePair<QualifiedName, string>>(
                    HashCodeHelper.CombineHashCodes(
                        HashCodeHelper.CombineHashCodes(
                           HashCodeHelper.CombineHashCodesOrderInvariant(HashCodeHelper.CombineHashCodes(_identity.GetHashCode(), _version.GetHashCode()), _dependencies), Token.GetHashCode()),
                           TargetIdentity.GetHashCode()),
                    TopLevelRelativeUrls);
        }

        /// <summary>
        /// Equality operator
        /// </summary>
        /// <param name="left">Left side</param>
        /// <param name="right">Right side</param>
        /// <returns>True if the objects are equal; false otherwise.</returns>
        public static bool operator ==(WebApplicationComponentBuiltPackage left, WebApplicationComponentBuiltPackage right)
        {
            return Equals(left, right);
        }

        /// <summary>
        /// Inequality operator
        /// </summary>
        /// <param name="left">Left side</param>
        /// <param name="right">Right side</param>
        /// <returns>True if the objects are not equal; false otherwise.</returns>
        public static bool operator !=(WebApplicationComponentBuiltPackage left, WebApplicationComponentBuiltPackage right)
        {
            return !Equals(left, right);
        }
    }
}
