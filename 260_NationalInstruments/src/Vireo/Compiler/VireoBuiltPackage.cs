/*
 * Holds the output of one Vireo compile: the VIA text and closing text, the front panel strings,
 * the data items, the identities and the dependency list. The public constructor builds it from a
 * compiled panel. GetObjectData writes named entries that the protected constructor reads back
 * under the same names, so the two must change together. The stored version string is compared
 * with CurrentPackageVersion to set IsPackageValid. Equals and GetHashCode cover the same fields,
 * so equal packages hash alike.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.HtmlVI.Server;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.VireoTarget.Compiler;

namespace NationalInstruments.Vireo.Compiler
{
    /// <summary>
    ///     VIA-specific implementation of <see cref="IBuiltPackage"/>
    /// </summary>
    [System.Serializable]
    public class VireoBuiltPackage : IFrontPanelBuiltPackage, IBuiltPackage, IVireoBuiltPackage, System.Runtime.Serialization.ISerializable, IEquatable<VireoBuiltPackage>
    {
        /// <summary>
        /// Stamped into each package the public constructor builds. A deserialized package is valid
        /// only if its stored version equals this value, so changing it makes every package
        /// serialized earlier report IsPackageValid as false.
        /// </summary>
        private const string CurrentPackageVersion = "4a02bac1-96c5-4dbf-b34d-5834d7002d18";
        /// <summary>
        /// Comes from CurrentPackageVersion when the package is built, or from the serialized data
        /// when it is read back; it is an empty string if that data has no "_version" entry.
        /// </summary>
        private readonly string _version;
        private readonly List<CompileSpecification> _dependencies;

        internal string VIName { get; }
        internal string ViaText { get; }
        internal string ViaClosingText { get; }
        public Dictionary<string, object> DataItems { get; }

        public VireoBuiltPackage(
            ICompiledPanel frontPanel,
            string via,
            string viaClosingText,
            CompileSpecification identity,
            QualifiedName targetIdentity,
            Dictionary<string, object> dataItems,
            IEnumerable<CompileSpecification> dependencies)
        {
            _version = CurrentPackageVersion;
            // With no panel, FrontPanel is an empty string and FrontPanelType falls back to Xaml.
            FrontPanel = frontPanel == null ? string.Empty : frontPanel.CompiledPanel;
            FrontPanelType = frontPanel == null ? NationalInstruments.Compiler.FrontPanelType.Xaml : frontPanel.CompiledPanelType;
            // Only an HTML panel supplies a deployed form. For any other panel DeployedFrontPanel
            // stays null, which is serialized as null and hashed as 0.
            var htmlPanel = frontPanel as ICompiledHtmlPanel;
            if (htmlPanel != null)
            {
                DeployedFrontPanel = htmlPanel.DeployedPanel;
            }
            ViaText = via;
            ViaClosingText = viaClosingText;
            RuntimeEntityIdentity = identity;
            TargetIdentity = targetIdentity;
            // Uses the last segment of the identity's source name, so identity must not be null.
            VIName = identity.Name.SourceName.Last;
            // Data items are kept only for HTML panels; other panels get a new empty dictionary.
            // For HTML panels the caller's dictionary is stored by reference, not copied.
            DataItems = htmlPanel != null ? dataItems : new Dictionary<string, object>();
            // Copies the dependencies so later changes to the caller's sequence do not affect this
            // package; a null sequence makes the List constructor throw ArgumentNullException.
            _dependencies = new List<CompileSpecification>(dependencies);
        }

        /// <summary>
        /// Generate script dependencies so that browsers can load dependencies before loading the main VI script.
        /// </summary>
        public string GenerateScriptDependenciesText(HtmlVIRunContext callingContext)
        {
            return JSLibraryDependencyHtmlGenerator.GenerateScriptDependenciesText(this, callingContext);
        }

        /// <summary>
        /// Returns the FrontPanel in serialized Fdom format
        /// </summary>
        public string FrontPanel { get; }

        /// <summary>
        /// Returns the FrontPanel in its post-deployment representation.
        /// </summary>
        public string DeployedFrontPanel { get; }

        /// <summary>
        /// Returns the type of front panel contained in this <see cref="IBuiltPackage"/>.
        /// </summary>
        public NationalInstruments.Compiler.FrontPanelType FrontPanelType { get; }

        /// <summary>
        /// Gets the identity of the built package
        /// </summary>
        public IRuntimeEntityIdentity RuntimeEntityIdentity { get; }

        /// <summary>
        /// Gets the binary contents of the build
        /// </summary>
        public byte[] GetBinary()
        {
            // Only ViaText is encoded; ViaClosingText is not part of the binary.
            return System.Text.Encoding.UTF8.GetBytes(ViaText);
        }

        /// <summary>
        /// Gets a collection of dependencies
        /// </summary>
        public IEnumerable<IRuntimeEntityIdentity> GetDependencies()
        {
            // Cast returns a lazy view over the internal list rather than a copy.
            return _dependencies.Cast<IRuntimeEntityIdentity>();
        }

        /// <summary>
        /// A <see cref="BuiltPackageToken"/> determines if a built package version is newer than another
        /// </summary>
        public BuiltPackageToken Token { get; set; }

        /// <summary>
        /// Returns the target identity for this built package.
        /// </summary>
        public QualifiedName TargetIdentity { get; }

        /// <summary>
        /// A <see cref="IBuiltPackage"/> may be not be valid if the compiled binary is no longer valid, e.g. calling convention changes
        /// </summary>
        public bool IsPackageValid
        {
            get { return _version == CurrentPackageVersion; }
        }

        /// <summary>
        /// Deserializes this <see cref="VireoBuiltPackage"/>
        /// </summary>
        protected VireoBuiltPackage(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Reads the version through DeSerializeStringIfExists, so data with no "_version"
            // entry gives an empty string, which never equals CurrentPackageVersion and marks the
            // package invalid.
            _version = DeSerializeStringIfExists(info, "_version");
            _dependencies = (List<CompileSpecification>)info.GetValue("_dependencies", typeof(List<CompileSpecification>));
            RuntimeEntityIdentity = (CompileSpecification)info.GetValue("RuntimeEntityIdentity", typeof(CompileSpecification));
            TargetIdentity = (QualifiedName)info.GetValue("TargetIdentity", typeof(QualifiedName));
            VIName = info.GetString("VIName");
            ViaText = info.GetString("ViaText");
            ViaClosingText = info.GetString("ViaClosingText");

            // DataItems were written as an array of key/value pairs and are rebuilt into a
            // dictionary here. The keys came from a dictionary, so ToDictionary finds no
            // duplicates. Entries that held an NIPath come back with a null value.
            var serializedDataItems = (KeyValuePair<string, object>[])info.GetValue("DataItems", typeof(KeyValuePair<string, object>[]));
            DataItems = serializedDataItems.ToDictionary(pair => pair.Key, pair => pair.Value);

            FrontPanel = info.GetString("FrontPanel");
            DeployedFrontPanel = info.GetString("DeployedFrontPanel");
            FrontPanelType = (NationalInstruments.Compiler.FrontPanelType)info.GetValue("FrontPanelType", typeof(NationalInstruments.Compiler.FrontPanelType));
            // Every name read here must match a name written in GetObjectData, or GetValue and
            // GetString throw.
            Token = (BuiltPackageToken)info.GetValue("Token", typeof(BuiltPackageToken));
        }

        /// <summary>
        /// Scans the entries instead of calling GetString directly, because GetString throws
        /// SerializationException when the name is missing. If the name is present it returns that
        /// value; otherwise it returns an empty string.
        /// </summary>
        private static string DeSerializeStringIfExists(System.Runtime.Serialization.SerializationInfo info, string name)
        {
            // Use string.Empty for the name of old packages without _version
            var version = string.Empty;
            foreach (var item in info)
            {
                if (item.Name == name)
                {
                    version = info.GetString(name);
                }
            }
            return version;
        }

        /// <summary>
        /// Serializes this <see cref="VireoBuiltPackage"/>
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The entry names written here are the ones the deserializing constructor reads.
            info.AddValue("_version", _version);
            info.AddValue("_dependencies", _dependencies);
            info.AddValue("RuntimeEntityIdentity", RuntimeEntityIdentity);
            info.AddValue("TargetIdentity", TargetIdentity);
            info.AddValue("VIName", VIName);

            info.AddValue("ViaText", ViaText);
            info.AddValue("ViaClosingText", ViaClosingText);

            // Works on an array copy, so nulling NIPath values below leaves the live DataItems
            // unchanged.
            var serializedDict = DataItems.ToArray();
            // NIPath values are not serializable, so clear out those values.
            for (int i = 0; i < serializedDict.Length; i++)
            {
                if (serializedDict[i].Value is DataValues.NIPath)
                {
                    // KeyValuePair is an immutable struct, so the whole element is replaced with
                    // one that has the same key and a null value.
                    serializedDict[i] = new KeyValuePair<string, object>(serializedDict[i].Key, null);
                }
            }
            info.AddValue("DataItems", serializedDict);

            info.AddValue("FrontPanel", FrontPanel);
            info.AddValue("DeployedFrontPanel", DeployedFrontPanel);
            info.AddValue("FrontPanelType", FrontPanelType);
            info.AddValue("Token", Token);
        }

        /// <summary>
        /// Return true if this instance is equal to the other
        /// </summary>
        public bool Equals(VireoBuiltPackage other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Compares every field that GetObjectData writes. Dependencies are compared in order,
            // so the same dependencies in a different order make two packages unequal.
            // GetDependencies wraps the private list, so for packages built by the public
            // constructor it is not null.
            return Equals(RuntimeEntityIdentity, other.RuntimeEntityIdentity) &&
                   TargetIdentity.Equals(other.TargetIdentity) &&
                   _version == other._version &&
                   string.Equals(VIName, other.VIName) &&
                   string.Equals(ViaText, other.ViaText) &&
                   string.Equals(ViaClosingText, other.ViaClosingText) &&
                   DataItemsEqual(DataItems, other.DataItems) &&
                   string.Equals(FrontPanel, other.FrontPanel) &&
                   string.Equals(DeployedFrontPanel, other.DeployedFrontPanel) &&
                   FrontPanelType == other.FrontPanelType &&
                   Token.Equals(other.Token) &&
                   (ReferenceEquals(GetDependencies(), other.GetDependencies()) || (GetDependencies() != null && other.GetDependencies() != null && GetDependencies().SequenceEqual(other.GetDependencies())));
        }

        /// <summary>
        /// Two maps are equal when they have the same count and every key on the left is on the
        /// right with an equal value. Together these mean the key sets match. For example, {a:1}
        /// against {a:1, b:2} fails the count check, and {a:1} against {a:2} fails the value check.
        /// </summary>
        private static bool DataItemsEqual(Dictionary<string, object> left, Dictionary<string, object> right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }
            if (left == null || right == null || left.Count != right.Count)
            {
                return false;
            }
            foreach (var pair in left)
            {
                object otherValue;
                // The static Equals accepts null values, so two null entries such as cleared
                // NIPath values compare equal, and boxed numbers compare by value.
                if (!right.TryGetValue(pair.Key, out otherValue) || !Equals(pair.Value, otherValue))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Return true if this instance is equal to argument obj
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // Requires exactly the same runtime type, so a derived-class instance never equals a
            // base VireoBuiltPackage.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((VireoBuiltPackage)obj);
        }

        /// <summary>
        /// Gets a hash code for this instance
        /// </summary>
        public override int GetHashCode()
        {
            // Note: using HashCodeHelper (Core), instead of combining hash codes by multiplication + XOR because
            //       multiplication alone does not generate long enough hash codes to avoid collisions
            // More information:
            // http://blogs.msdn.com/b/csharpfaq/archive/2004/03/26/97649.aspx
            // http://stackoverflow.com/questions/7666078/what-is-the-best-way-to-calculate-the-hash-for-a-list-of-string/24835396#24835396
            // https://en.m.wikipedia.org/wiki/List_of_hash_functions
            // https://en.m.wikipedia.org/wiki/Jenkins_hash_function
            // http://stackoverflow.com/questions/263400/what-is-the-best-algorithm-for-an-overridden-system-object-gethashcode

            var hash = RuntimeEntityIdentity != null ? RuntimeEntityIdentity.GetHashCode() : 0;
            // Combines fields in the same order on every call, so the result depends only on field
            // values. TargetIdentity and Token are hashed without null checks.
            hash = HashCodeHelper.CombineHashCodes(hash, TargetIdentity.GetHashCode());
            hash = HashCodeHelper.CombineHashCodes(hash, _version.GetHashCode());
            if (_dependencies != null)
            {
                foreach (var dependency in _dependencies)
                {
                    // The order-invariant combine gives the same hash for dependencies in any
                    // order. Equals is order-sensitive, so packages that differ only in dependency
                    // order are unequal but may share a hash, which is allowed.
                    hash = HashCodeHelper.CombineHashCodesOrderInvariant(hash, dependency.GetHashCode());
                }
            }

            hash = HashCodeHelper.CombineHashCodes(hash, VIName != null ? VIName.GetHashCode() : 0);
            hash = HashCodeHelper.CombineHashCodes(hash, ViaText != null ? ViaText.GetHashCode() : 0);
            hash = HashCodeHelper.CombineHashCodes(hash, ViaClosingText != null ? ViaClosingText.GetHashCode() : 0);
            // Only the number of data items enters the hash. Equal packages have dictionaries of
            // equal size, so this stays consistent with DataItemsEqual.
            hash = HashCodeHelper.CombineHashCodes(hash, DataItems != null ? DataItems.Count : 0);
            hash = HashCodeHelper.CombineHashCodes(hash, FrontPanel != null ? FrontPanel.GetHashCode() : 0);
            hash = HashCodeHelper.CombineHashCodes(hash, DeployedFrontPanel != null ? DeployedFrontPanel.GetHashCode() : 0);
            hash = HashCodeHelper.CombineHashCodes(hash, FrontPanelType.GetHashCode());
            hash = HashCodeHelper.CombineHashCodes(hash, Token.GetHashCode());
            return hash;
        }
    }
}
