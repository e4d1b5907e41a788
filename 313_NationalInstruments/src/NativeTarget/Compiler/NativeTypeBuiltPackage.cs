using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.Serialization;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// BuiltPackage for NativeTypes
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("NativeTypeBuiltPackage, Name = {_identity.Name}")]
    public class NativeTypeBuiltPackage : INativeBuiltPackage, ISerializable, IEquatable<NativeTypeBuiltPackage>
    {
        private readonly CompileSpecification _identity;
        private readonly List<CompileSpecification> _dependencies;
        private readonly List<CompileSpecification> _members;

        /// <summary>
        /// Read only enum to indicate the types of classes 
        /// </summary>
        public ObjectTypeInExecutionSystem ObjType => ObjectTypeInExecutionSystem.Class;

        /// <summary>
        /// The ManagedFlattenedObjectBuffer representing the native type
        /// </summary>
        public ManagedFlattenedObjectBuffer BuiltType { get; private set; }

        /// <summary>
        /// Gets the version of the compiler.
        /// </summary>
        public uint CompilerVersion { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="NativeTypeBuiltPackage"/> class.
        /// </summary>
        /// <param name="identity">Id for <seealso cref="CompileSpecification"/></param>
        /// <param name="targetIdentity">The target identity</param>
        /// <param name="builtType">A value or type represented with the target runtime type system</param>
        /// <param name="compilerVersion">The version of the compiler.</param>
        /// <param name="dependencies">other types that are required to successfully deploy or run this method.</param>
        /// <param name="members">The RuntimeEntityIdentities that this BuiltPackage is composed of</param>
        /// <param name="metadata">Metadata about this block, including things such as compile warnings or errors.</param>
        public NativeTypeBuiltPackage(
            CompileSpecification identity,
            QualifiedName targetIdentity,
            ManagedFlattenedObjectBuffer builtType,
            uint compilerVersion,
            IEnumerable<CompileSpecification> dependencies,
            IEnumerable<CompileSpecification> members,
            CompileMetadata metadata)
        {
            _identity = identity;
            TargetIdentity = targetIdentity;
            BuiltType = builtType;
            CompilerVersion = compilerVersion;
            // An empty dependency sequence is stored as null. GetDependencies turns null back into
            // an empty sequence, so an empty list and no list compare and hash the same.
            // Serialization writes the null as is. A null argument throws here.
            _dependencies = dependencies.Any() ? new List<CompileSpecification>(dependencies) : null;
            // Members are copied, so later changes to the caller's sequence do not reach this
            // package. An empty sequence is kept as an empty list, not null.
            _members = new List<CompileSpecification>(members);
            Metadata = metadata;
        }

        /// <inheritdoc/>
        public byte[] GetBinary()
        {
            return BuiltType.RawBytes();
        }

        /// <inheritdoc/>
        public IEnumerable<IRuntimeEntityIdentity> GetDependencies()
        {
            // Never returns null. The cast exposes the stored specifications only through the
            // runtime identity interface.
            return _dependencies == null ? Enumerable.Empty<IRuntimeEntityIdentity>() : _dependencies.Cast<IRuntimeEntityIdentity>();
        }

        /// <inheritdoc/>
        public IRuntimeEntityIdentity RuntimeEntityIdentity => _identity;

        /// <inheritdoc/>
        public BuiltPackageToken Token { get; set; }

        /// <inheritdoc/>
        public QualifiedName TargetIdentity { get; private set; }

        /// <summary>
        /// Returns true if the package is valid.
        /// </summary>
        public bool IsPackageValid => true;

        /// <summary>
        /// Gets the members.
        /// </summary>
        public IEnumerable<CompileSpecification> Members => _members;

        /// <summary>
        /// Gets the metadata.
        /// </summary>
        public CompileMetadata Metadata { get; }

        #region Serialization

        /// <inheritdoc/>
        protected NativeTypeBuiltPackage(SerializationInfo info, StreamingContext context)
        {
            // Each value is read by the key GetObjectData wrote, so the order of reads does not
            // matter. Because the keys come from nameof, renaming a field or property changes its
            // key, and data saved under the old name can no longer be read.
            BuiltType = (ManagedFlattenedObjectBuffer)info.GetValue(nameof(BuiltType), typeof(ManagedFlattenedObjectBuffer));
            _identity = (CompileSpecification)info.GetValue(nameof(_identity), typeof(CompileSpecification));
            _dependencies = (List<CompileSpecification>)info.GetValue(nameof(_dependencies), typeof(List<CompileSpecification>));
            _members = (List<CompileSpecification>)info.GetValue(nameof(_members), typeof(List<CompileSpecification>));
            Token = (BuiltPackageToken)info.GetValue(nameof(Token), typeof(BuiltPackageToken));
            TargetIdentity = (QualifiedName)info.GetValue(nameof(TargetIdentity), typeof(QualifiedName));
            CompilerVersion = info.GetUInt32(nameof(CompilerVersion));
            Metadata = (CompileMetadata)info.GetValue(nameof(Metadata), typeof(CompileMetadata));
        }

        /// <inheritdoc/>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(nameof(BuiltType), BuiltType);
            info.AddValue(nameof(_identity), _identity);
            info.AddValue(nameof(_dependencies), _dependencies);
            info.AddValue(nameof(_members), _members);
            info.AddValue(nameof(Token), Token);
            info.AddValue(nameof(TargetIdentity), TargetIdentity);
            info.AddValue(nameof(CompilerVersion), CompilerVersion);
            info.AddValue(nameof(Metadata), Metadata);
        }
        #endregion

        #region Equals & GetHashCode

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <param name="other">Another object to compare to.</param>
        /// <returns><see langword="true"/> if <paramref name="other"/> and this instance are the same type and represent the same value; otherwise, <see langword="false"/>.</returns>
        public bool Equals(NativeTypeBuiltPackage other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (!BuiltType.Equals(other.BuiltType) ||
                !RuntimeEntityIdentity.Equals(other.RuntimeEntityIdentity))
            {
                return false;
            }

            // Dependencies must match in the same order, while members below compare unordered.
            // The hash combines dependencies order-invariantly, so packages that are equal here
            // still get equal hashes.
            if (!ReferenceEquals(GetDependencies(), other.GetDependencies()) &&
                (GetDependencies() == null ||
                 other.GetDependencies() == null ||
                 !GetDependencies().SequenceEqual(other.GetDependencies())))
            {
                return false;
            }

            // Token is part of equality even though it has a public setter. Two packages with the
            // same compiled content but different tokens are not equal.
            if (!_members.UnorderedEquals(other._members) ||
                !Token.Equals(other.Token) ||
                !TargetIdentity.Equals(other.TargetIdentity) ||
                CompilerVersion != other.CompilerVersion ||
                !Metadata.Equals(other.Metadata))
            {
                return false;
            }

            return true;
        }

        /// <inheritdoc/>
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

            // The runtime types must match exactly, so an instance of a derived type never equals
            // a base instance. This keeps the comparison symmetric.
            return obj.GetType() == GetType() && Equals((NativeTypeBuiltPackage)obj);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // The identity seeds the hash. Dependencies and members are then folded in without
            // regard to order, and the remaining fields are combined in a fixed order.
            var hash = _identity.GetHashCode();

            // Multiple/different orders of the dependencies should be considered equal
            if (_dependencies != null)
            {
                foreach (var d in _dependencies)
                {
                    hash = HashCodeHelper.CombineHashCodesOrderInvariant(hash, d.GetHashCode());
                }
            }

            // Multiple/different orders of the members should be considered equal
            hash = HashCodeHelper.CombineHashCodesOrderInvariant(hash, _members);

            hash = HashCodeHelper.CombineHashCodes(hash, BuiltType?.GetHashCode() ?? 0);
            // Token can be set after construction. Setting it while the package is a dictionary
            // key or set entry changes its hash, and the entry can then no longer be found.
            hash = HashCodeHelper.CombineHashCodes(hash, Token.GetHashCode());
            hash = HashCodeHelper.CombineHashCodes(hash, TargetIdentity.GetHashCode());
            hash = HashCodeHelper.CombineHashCodes(hash, CompilerVersion.GetHashCode());
            hash = HashCodeHelper.CombineHashCodes(hash, Metadata.GetHashCode());
            return hash;
        }

        /// <summary>
        /// Is <paramref name="left"/> equal to <paramref name="right"/>?
        /// </summary>
        /// <param name="left">The left operand</param>
        /// <param name="right">The right operand</param>
        /// <returns>If the objects are equal</returns>
        public static bool operator ==(NativeTypeBuiltPackage left, NativeTypeBuiltPackage right)
        {
            // This goes through object.Equals, which handles null on either side before it reaches
            // the virtual Equals.
            return Equals(left, right);
        }

        /// <summary>
        /// Is <paramref name="left"/> not equal to <paramref name="right"/>?
        /// </summary>
        /// <param name="left">The left operand</param>
        /// <param name="right">The right operand</param>
        public static bool operator !=(NativeTypeBuiltPackage left, NativeTypeBuiltPackage right)
        {
            return !Equals(left, right);
        }
        #endregion
    }
}
