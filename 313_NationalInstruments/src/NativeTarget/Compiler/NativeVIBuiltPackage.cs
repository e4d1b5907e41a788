using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget.Compiler
{

    /// <summary>
    /// Built package for a LabVIEW native virtual instrument
    /// </summary>
    [Serializable]
    [DebuggerDisplay("NativeVIBuiltPackage, Name = {_identity.Name}")]
    public class NativeVIBuiltPackage : INativeBuiltPackage, IBuiltPackage, IFrontPanelBuiltPackage, System.Runtime.Serialization.ISerializable, IEquatable<NativeVIBuiltPackage>
    {
        /// <summary>
        /// The flattened object representing a loaded VI.
        /// </summary>
        public ManagedFlattenedObjectBuffer BuiltVI { get; private set; }
        /// <summary>
        /// A dictionary mapping a data item name to its index
        /// </summary>
        public Dictionary<string, int> DataItemNameToIndexMaps { get; private set; }
        /// <summary>
        /// An array of native data item storage items
        /// </summary>
        public INativeDataItemStorage[] DataItemStorageArray { get; private set; }
        /// <summary>
        /// The compiler version to use altogether in the runtime.
        /// </summary>
        public uint CompilerVersion { get; private set; }

        private readonly CompileSpecification _identity;

        /// <summary>
        /// The type of object in the Execution System this represents.
        /// </summary>
        public ObjectTypeInExecutionSystem ObjType
        {
            get { return ObjectTypeInExecutionSystem.VirtualInstrument; }
        }

        /// <summary>
        /// Both constructors overwrite this initial list.
        /// </summary>
        private List<CompileSpecification> _dependencies = new List<CompileSpecification>();

        /// <summary>
        /// Creates a new native virtual instrument built package
        /// </summary>
        public NativeVIBuiltPackage(
            CompileSpecification identity,
            QualifiedName targetIdentity,
            ManagedFlattenedObjectBuffer builtVI,
            ICompiledPanel frontPanel,
            Dictionary<string, int> mapFromDataItemNameToIndex,
            INativeDataItemStorage[] dataItemStorageArray,
            uint compilerVersion,
            IEnumerable<CompileSpecification> dependencies,
            Sha256Hash compiledCodeHash,
            CompileMetadata metadata)
        {
            _identity = identity;
            BuiltVI = builtVI;
            // frontPanel must be non-null. Only its panel text and panel type are kept.
            FrontPanel = frontPanel.CompiledPanel;
            FrontPanelType = frontPanel.CompiledPanelType;
            // The map and the storage array are stored by reference, not copied. Later changes by
            // the caller alter this package's equality and hash.
            DataItemNameToIndexMaps = mapFromDataItemNameToIndex;
            DataItemStorageArray = dataItemStorageArray;
            CompilerVersion = compilerVersion;
            TargetIdentity = targetIdentity;
            // The dependencies are copied into a new list, so the sequence is enumerated once
            // here. A null sequence throws.
            _dependencies = new List<CompileSpecification>(dependencies);
            CompiledCodeHash = compiledCodeHash;
            Metadata = metadata;
        }

        /// <summary>
        /// Serializes the VI.
        /// </summary>
        public byte[] GetBinary()
        {
            return BuiltVI.RawBytes();
        }

        /// <summary>
        /// Gets the dependent runtime entity identities.
        /// </summary>
        public IEnumerable<IRuntimeEntityIdentity> GetDependencies()
        {
            // This is evaluated lazily over the internal list, so each call reflects its current
            // contents.
            return _dependencies.Cast<IRuntimeEntityIdentity>();
        }

        /// <summary>
        /// The outer id.
        /// </summary>
        public IRuntimeEntityIdentity RuntimeEntityIdentity
        {
            get { return _identity; }
        }

        /// <summary>
        /// Token with provenance information
        /// </summary>
        public BuiltPackageToken Token { get; set; }

        /// <summary>
        /// Target identity.
        /// </summary>
        public QualifiedName TargetIdentity { get; private set; }

        /// <summary>
        /// The compiled front panel.
        /// </summary>
        public string FrontPanel { get; private set; }

        /// <summary>
        /// The system that the front panel repersentation is meant to executed in.
        /// </summary>
        public FrontPanelType FrontPanelType { get; private set; }

        /// <summary>
        /// There are no any statements that prevent us from executing the compiled code.
        /// So this package is always valid.
        /// </summary>
        public bool IsPackageValid
        {
            // Validity is constant. No condition in the compiled code blocks execution.
            get { return true; }
        }

        /// <summary>
        /// The full details of the compilation
        /// </summary>
        public CompileMetadata Metadata { get; }

        /// <summary>
        /// The hash of the compiled code performed by the compiler (before stripping off the first four bytes). 
        /// </summary>
        /// <remarks> 
        /// We shouldn't rely on byte signature and output VI size to identify
        /// compatibility of the code. In the case when we change compiled code and keep the same VI size
        /// we would not be able to load the file on other platforms.
        /// </remarks>
        internal Sha256Hash CompiledCodeHash { get; }

        /// <summary>
        /// Deserialization constructor -- used by serialization and remoting.
        /// </summary>
        /// <param name="info">Data for deserialization</param>
        /// <param name="context">Additional context info for deserialization</param>
        protected NativeVIBuiltPackage(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            BuiltVI = (ManagedFlattenedObjectBuffer)info.GetValue("BuiltVI", typeof(ManagedFlattenedObjectBuffer));
            FrontPanel = info.GetString("FrontPanel");
            FrontPanelType = (FrontPanelType)info.GetValue("FrontPanelType", typeof(FrontPanelType));
            // The dictionary was written as a key/value pair array. It is rebuilt here with the
            // default string comparer. Its keys were unique when written, so ToDictionary does not
            // throw on duplicates.
            var nameToIndexMaps = ((KeyValuePair<string, int>[])info.GetValue("DataItemNameToIndexMaps", typeof(KeyValuePair<string, int>[])));
            DataItemNameToIndexMaps = nameToIndexMaps.ToDictionary(pair => pair.Key, pair => pair.Value);
            DataItemStorageArray = (INativeDataItemStorage[])info.GetValue("DataItemStorageArray", typeof(INativeDataItemStorage[]));
            // These keys must match the names used in GetObjectData exactly, or deserialization
            // throws.
            _identity = (CompileSpecification)info.GetValue("_identity", typeof(CompileSpecification));
            _dependencies = (List<CompileSpecification>)info.GetValue("_dependencies", typeof(List<CompileSpecification>));
            Token = (BuiltPackageToken)info.GetValue("Token", typeof(BuiltPackageToken));
            TargetIdentity = (QualifiedName)info.GetValue("TargetIdentity", typeof(QualifiedName));
            CompilerVersion = info.GetUInt32("CompilerVersion");
            CompiledCodeHash = (Sha256Hash)info.GetValue("CompiledCodeHash", typeof(Sha256Hash));
            Metadata = (CompileMetadata)info.GetValue("Metadata", typeof(CompileMetadata));
        }

        /// <summary>
        /// Serialization method -- used by serialization and remoting
        /// </summary>
        /// <param name="info">Info to contain serialized data</param>
        /// <param name="context">Additional context info</param>
        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("BuiltVI", BuiltVI);
            info.AddValue("FrontPanel", FrontPanel);
            info.AddValue("FrontPanelType", FrontPanelType);
            // ToArray flattens the dictionary into pairs, matching the array type read back in the
            // deserialization constructor.
            info.AddValue("DataItemNameToIndexMaps", DataItemNameToIndexMaps.ToArray());
            info.AddValue("DataItemStorageArray", DataItemStorageArray);
            info.AddValue("_identity", _identity);
            info.AddValue("_dependencies", _dependencies);
            info.AddValue("Token", Token);
            info.AddValue("TargetIdentity", TargetIdentity);
            info.AddValue("CompilerVersion", CompilerVersion);
            info.AddValue("CompiledCodeHash", CompiledCodeHash);
            info.AddValue("Metadata", Metadata);
        }

        /// <inheritdoc />
        public bool Equals(NativeVIBuiltPackage other)
        {
            if (other is null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Every field is compared except CompiledCodeHash. Both sequences and both collections
            // are compared element by element in order. FrontPanel, Token and Metadata are
            // dereferenced, so a null value on this side throws.
            return BuiltVI.Equals(other.BuiltVI) && FrontPanel.Equals(other.FrontPanel) &&
                FrontPanelType.Equals(other.FrontPanelType) &&
                (ReferenceEquals(DataItemNameToIndexMaps, other.DataItemNameToIndexMaps) ||
                (DataItemNameToIndexMaps != null && other.DataItemNameToIndexMaps != null &&
                 DataItemNameToIndexMaps.SequenceEqual(other.DataItemNameToIndexMaps))) &&
                (ReferenceEquals(DataItemStorageArray, other.DataItemStorageArray) ||
                (DataItemStorageArray != null && other.DataItemStorageArray != null &&
                 DataItemStorageArray.SequenceEqual(other.DataItemStorageArray))) &&
                RuntimeEntityIdentity.Equals(other.RuntimeEntityIdentity) &&
                (ReferenceEquals(GetDependencies(), other.GetDependencies()) || (GetDependencies() != null &&
                other.GetDependencies() != null &&
                (GetDependencies().SequenceEqual(other.GetDependencies())))
            ) && Token.Equals(other.Token) && 
            TargetIdentity.Equals(other.TargetIdentity) && 
            CompilerVersion == other.CompilerVersion &&
            Metadata.Equals(other.Metadata);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // The exact runtime type must match, so derived packages never equal a base package.
            return obj.GetType() == this.GetType() && Equals((NativeVIBuiltPackage) obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // _identity is dereferenced here, so it must be non-null.
            var hash = _identity.GetHashCode();
            if (_dependencies != null)
            {
                foreach (var dependency in _dependencies)
                {
                    // Dependencies are combined order-invariantly, so reordering them leaves the
                    // hash unchanged. Equals still compares them in order, so equal packages
                    // always hash equal.
                    hash = HashCodeHelper.CombineHashCodesOrderInvariant(hash, dependency.GetHashCode());
                }
            }
            // Metadata and CompiledCodeHash are left out of the hash. Every hashed field is also
            // compared in Equals, so the hash stays consistent with equality.
            hash = HashCodeHelper.CombineHashCodes(hash,
                BuiltVI != null ? BuiltVI.GetHashCode() : 0);
            hash = HashCodeHelper.CombineHashCodes(hash, FrontPanel?.GetHashCode() ?? 0);
            hash = HashCodeHelper.CombineHashCodes(hash, FrontPanelType.GetHashCode());
            if (DataItemStorageArray != null)
            {
                foreach (var p in DataItemStorageArray)
                {
                    // Storage items are combined order-invariantly, like dependencies.
                    hash = HashCodeHelper.CombineHashCodesOrderInvariant(hash, p.GetHashCode());
                }
            }

            hash = HashCodeHelper.CombineHashCodes(hash, Token.GetHashCode());
            hash = HashCodeHelper.CombineHashCodes(hash, TargetIdentity.GetHashCode());
            if (DataItemNameToIndexMaps != null)
            {
                hash = HashCodeHelper.CombineHashCodesOrderInvariant(hash, DataItemNameToIndexMaps);
            }
            hash = HashCodeHelper.CombineHashCodes(hash, CompilerVersion.GetHashCode());
            return hash;
        }

        /// <summary>
        /// Equality operator.
        /// </summary>
        /// <param name="left">The left hand side.</param>
        /// <param name="right">The right hand side.</param>
        /// <returns>true if the packages are equal; otherwise false.</returns>
        public static bool operator ==(NativeVIBuiltPackage left, NativeVIBuiltPackage right)
        {
            // The static object.Equals handles nulls on either side before calling the virtual
            // Equals.
            return Equals(left, right);
        }

        /// <summary>
        /// Inequality operator.
        /// </summary>
        /// <param name="left">The left hand side.</param>
        /// <param name="right">The right hand side.</param>
        /// <returns>true if the packages are inequal; otherwise false.</returns>
        public static bool operator !=(NativeVIBuiltPackage left, NativeVIBuiltPackage right)
        {
            return !Equals(left, right);
        }
    }
}
