/*
 * Holds the compiled description of a native component: its identity, target, directory on disk,
 * member name lists, compiler version, dependencies and metadata, with no in-memory binary. The
 * public constructor copies the caller's sequences into lists. The serialization constructor and
 * GetObjectData restore and store every field, Token included, under matching string keys.
 * Equality compares all of these fields and treats the four name and dependency collections as
 * unordered by sorting them first. The hash code combines the same fields, so equal packages hash
 * alike.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Represents a built component package for native.
    /// </summary>
    [Serializable]
    public class NativeInteractiveComponentBuiltPackage : INativeBuiltPackage, ISerializable, IEquatable<NativeInteractiveComponentBuiltPackage>
    {
        /// <summary>
        /// Typed as IRuntimeEntityIdentity so GetDependencies can return it directly, although the
        /// public constructor fills it from CompileSpecification values.
        /// </summary>
        private readonly IEnumerable<IRuntimeEntityIdentity> _dependencies;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="NativeInteractiveComponentBuiltPackage"/> class.
        /// </summary>
        /// <param name="identity">The identity.</param>
        /// <param name="targetIdentity">The target identity.</param>
        /// <param name="componentName">Name of the component.</param>
        /// <param name="componentDirectory">The component directory.</param>
        /// <param name="memberNames">An IEnumerable containing the code gen definition names of all members of the component.</param>
        /// <param name="topLevelMemberNames">An IEnumerable containing the code gen definition names of all top-level members of the component.</param>
        /// <param name="exportedMemberNames">An IEnumerable containing the code gen definition names of all exported members of the component.</param>
        /// <param name="compilerVersion">Version number associated with the compiler.</param>
        /// <param name="dependencies">The dependencies.</param>
        /// <param name="metadata">The metadata of the package.</param>
        public NativeInteractiveComponentBuiltPackage(CompileSpecification identity, 
                                           QualifiedName targetIdentity, 
                                           string componentName, 
                                           string componentDirectory, 
                                           IEnumerable<CompilableDefinitionName> memberNames,
                                           IEnumerable<CompilableDefinitionName> topLevelMemberNames,
                                           IEnumerable<CompilableDefinitionName> exportedMemberNames,
                                           uint compilerVersion,
                                           IEnumerable<CompileSpecification> dependencies,
                                           CompileMetadata metadata
                                           )
        {
            // Token is not set by this constructor; it keeps its default until it is assigned
            // through its public setter.
            RuntimeEntityIdentity = identity;
            TargetIdentity = targetIdentity;
            ComponentName = componentName;
            ComponentDirectory = componentDirectory;
            // ToList copies each sequence once, so later changes to the caller's collection, or
            // re-running a lazy query, do not alter the package; a null argument throws
            // ArgumentNullException here.
            MemberNames = memberNames.ToList();
            TopLevelMemberNames = topLevelMemberNames.ToList();
            ExportedMemberNames = exportedMemberNames.ToList();
            CompilerVersion = compilerVersion;
            // Cast treats each CompileSpecification as IRuntimeEntityIdentity, and ToList
            // evaluates it at once, so the field holds a fixed list rather than a deferred query.
            _dependencies = dependencies.Cast<IRuntimeEntityIdentity>().ToList();
            Metadata = metadata;
        }

        /// <inheritdoc cref="IBuiltPackage"/>
        public string ComponentName { get; }
        
        /// <inheritdoc cref="IBuiltPackage"/>
        public string ComponentDirectory { get; }
        
        /// <inheritdoc cref="IBuiltPackage"/>
        public IEnumerable<CompilableDefinitionName> MemberNames { get; }
        
        /// <inheritdoc cref="IBuiltPackage"/>
        public IEnumerable<CompilableDefinitionName> TopLevelMemberNames { get; }
        
        /// <inheritdoc cref="IBuiltPackage"/>
        public IEnumerable<CompilableDefinitionName> ExportedMemberNames { get; }
        
        /// <inheritdoc />
        public IEnumerable<IRuntimeEntityIdentity> GetDependencies()
        {
            // Returns the same collection built in the constructor or restored by deserialization,
            // not a fresh copy.
            return _dependencies;
        }

        /// <summary>
        /// There is no in-memory binary for this package; its output is the component's files on disk.
        /// </summary>
        public byte[] GetBinary()
        {
            throw new NotSupportedException();
        }
        
        /// <inheritdoc />
        public IRuntimeEntityIdentity RuntimeEntityIdentity { get; }
        
        /// <inheritdoc />
        public BuiltPackageToken Token { get; set; }
        
        /// <inheritdoc />
        public QualifiedName TargetIdentity { get; }

        /// <inheritdoc />
        public uint CompilerVersion { get; }

        /// <inheritdoc />
        public ObjectTypeInExecutionSystem ObjType => ObjectTypeInExecutionSystem.Component;

        /// <inheritdoc />
        public bool IsPackageValid => true;

        /// <inheritdoc />
        public CompileMetadata Metadata { get; }

        #region ISerializable

        /// <summary>
        /// Deserialization ctor.
        /// </summary>
        protected NativeInteractiveComponentBuiltPackage(SerializationInfo info, StreamingContext context)
        {
            // Each key read here must match the one written in GetObjectData, or reading packages
            // serialized earlier breaks; RuntimeEntityIdentity is read back as
            // CompileSpecification, the type the public constructor accepts.
            RuntimeEntityIdentity = (CompileSpecification)info.GetValue("RuntimeEntityIdentity", typeof(CompileSpecification));
            TargetIdentity = (QualifiedName)info.GetValue("TargetIdentity", typeof(QualifiedName));
            // Token is restored here even though the public constructor never sets it, so a
            // deserialized package keeps whatever token it had when it was written.
            Token = (BuiltPackageToken)info.GetValue("Token", typeof(BuiltPackageToken));
            ComponentName = info.GetString("ComponentName");
            ComponentDirectory = info.GetString("ComponentDirectory");
            MemberNames = (IEnumerable<CompilableDefinitionName>)info.GetValue("MemberNames", typeof(IEnumerable<CompilableDefinitionName>));
            TopLevelMemberNames = (IEnumerable<CompilableDefinitionName>)info.GetValue("TopLevelMemberNames", typeof(IEnumerable<CompilableDefinitionName>));
            ExportedMemberNames = (IEnumerable<CompilableDefinitionName>)info.GetValue("ExportedMemberNames", typeof(IEnumerable<CompilableDefinitionName>));
            // CompilerVersion was written as a uint, so it is read with GetUInt32 to match.
            CompilerVersion = info.GetUInt32("CompilerVersion");
            // Dependencies is the key GetObjectData writes for _dependencies; the two spellings
            // must stay identical.
            _dependencies = (IEnumerable<IRuntimeEntityIdentity>)info.GetValue("Dependencies", typeof(IEnumerable<IRuntimeEntityIdentity>));
            Metadata = (CompileMetadata)info.GetValue("Metadata", typeof(CompileMetadata));
        }

        /// <inheritdoc />
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes every field, including the settable Token, so a round trip through the
            // deserialization constructor yields a package that Equals the original.
            info.AddValue("RuntimeEntityIdentity", RuntimeEntityIdentity);
            info.AddValue("TargetIdentity", TargetIdentity);
            info.AddValue("Token", Token);
            info.AddValue("ComponentName", ComponentName);
            info.AddValue("ComponentDirectory", ComponentDirectory);
            info.AddValue("MemberNames", MemberNames);
            info.AddValue("TopLevelMemberNames", TopLevelMemberNames);
            info.AddValue("ExportedMemberNames", ExportedMemberNames);
            info.AddValue("CompilerVersion", CompilerVersion);
            info.AddValue("Dependencies", _dependencies);
            info.AddValue("Metadata", Metadata);
        }

        #endregion

        #region Equality and HashCode

        /// <inheritdoc />
        public bool Equals(NativeInteractiveComponentBuiltPackage other)
        {
            if (other is null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Scalar fields are compared with Equals, while each of the four collections is sorted
            // with OrderBy before SequenceEqual. For example, members listed as B, A on one side
            // and A, B on the other compare equal, while a different count or a duplicate on only
            // one side makes the packages unequal.
            return RuntimeEntityIdentity.Equals(other.RuntimeEntityIdentity) && TargetIdentity.Equals(other.TargetIdentity) && Token.Equals(other.Token) &&
                ComponentName.Equals(other.ComponentName) && ComponentDirectory.Equals(other.ComponentDirectory) &&
                MemberNames.OrderBy(s => s).SequenceEqual(other.MemberNames.OrderBy(s => s)) &&
                TopLevelMemberNames.OrderBy(s => s).SequenceEqual(other.TopLevelMemberNames.OrderBy(s => s)) &&
                ExportedMemberNames.OrderBy(s => s).SequenceEqual(other.ExportedMemberNames.OrderBy(s => s)) &&
                CompilerVersion.Equals(other.CompilerVersion) &&
                _dependencies.OrderBy(s => s).SequenceEqual(other._dependencies.OrderBy(s => s)) &&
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
            // Requiring identical runtime types keeps a derived package from comparing equal to a
            // base instance, which keeps Equals symmetric.
            return obj.GetType() == this.GetType() && Equals((NativeInteractiveComponentBuiltPackage)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Folds in the same fields that Equals compares. The collections use
            // CombineHashCodesOrderInvariant, matching the unordered comparison in Equals, while
            // the single-valued fields use CombineHashCodes.
            int hashCode = RuntimeEntityIdentity.GetHashCode();
            hashCode = HashCodeHelper.CombineHashCodes(hashCode, TargetIdentity.GetHashCode());
            hashCode = HashCodeHelper.CombineHashCodes(hashCode, Token.GetHashCode());
            hashCode = HashCodeHelper.CombineHashCodes(hashCode, ComponentName.GetHashCode());
            hashCode = HashCodeHelper.CombineHashCodes(hashCode, ComponentDirectory.GetHashCode());
            foreach (var s in MemberNames)
            {
                hashCode = HashCodeHelper.CombineHashCodesOrderInvariant(hashCode, s.GetHashCode());
            }
            foreach (var s in TopLevelMemberNames)
            {
                hashCode = HashCodeHelper.CombineHashCodesOrderInvariant(hashCode, s.GetHashCode());
            }
            foreach (var s in ExportedMemberNames)
            {
                hashCode = HashCodeHelper.CombineHashCodesOrderInvariant(hashCode, s.GetHashCode());
            }
            hashCode = HashCodeHelper.CombineHashCodes(hashCode, CompilerVersion.GetHashCode());
            foreach (var i in _dependencies)
            {
                hashCode = HashCodeHelper.CombineHashCodesOrderInvariant(hashCode, i.GetHashCode());
            }
            hashCode = HashCodeHelper.CombineHashCodes(hashCode, Metadata.GetHashCode());
            return hashCode;
        }

        /// <inheritdoc />
        public static bool operator ==(NativeInteractiveComponentBuiltPackage left, NativeInteractiveComponentBuiltPackage right)
        {
            // Calls the static object.Equals, which returns true for two nulls, false when only
            // one side is null, and otherwise dispatches to the overridden Equals(object).
            return Equals(left, right);
        }

        /// <inheritdoc />
        public static bool operator !=(NativeInteractiveComponentBuiltPackage left, NativeInteractiveComponentBuiltPackage right)
        {
            return !Equals(left, right);
        }

        #endregion
    }
}
