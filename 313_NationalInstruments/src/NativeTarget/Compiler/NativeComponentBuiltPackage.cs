/*
 * Records where a compiled component's output lives and what it was built from, so the package can
 * be serialized, compared and hashed as an IBuiltPackage. The public constructors copy the file
 * path and dependency sequences into lists, and the serialization constructor and GetObjectData
 * round-trip each stored value under the same fixed keys. Equality treats the path and dependency
 * collections as unordered, and the hash code folds their elements in with an order-invariant
 * combine so packages that compare equal hash alike. There is no binary form, so GetBinary throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.NativeTarget.Compiler;

[Serializable]
public class NativeComponentBuiltPackage : INativeBuiltPackage, IBuiltPackage, ISerializable, IEquatable<NativeComponentBuiltPackage>
{
    /// <summary>
    /// Kept as CompileSpecification so it serializes under the Dependencies key, and cast up to
    /// IRuntimeEntityIdentity in GetDependencies.
    /// </summary>
    private IEnumerable<CompileSpecification> _dependencies;

    private const string AbsoluteDirectoryForComponentMemberName = "AbsoluteDirectoryForComponent";

    private const string RelativePathsForFilesMemberName = "RelativePathsForFiles";

    private const string RuntimeEntityIdentityMemberName = "RuntimeEntityIdentity";

    private const string DependenciesMemberName = "Dependencies";

    private const string TokenMemberName = "Token";

    private const string TargetIdentityMemberName = "TargetIdentity";

    private const string CompilerVersionMemberName = "CompilerVersion";

    private const string BuildHierarchySignatureMemberName = "BuildHierarchySignature";

    private const string MetadataMemberName = "Metadata";

    public string AbsoluteDirectoryForComponent { get; }

    public IEnumerable<string> RelativePathsForFiles { get; }

    public string BuildHierarchySignature { get; }

    public IRuntimeEntityIdentity RuntimeEntityIdentity { get; }

    /// <summary>
    /// The only settable property; it is serialized, compared in Equals and hashed, so setting it
    /// after construction changes equality and the hash code.
    /// </summary>
    public BuiltPackageToken Token { get; set; }

    public QualifiedName TargetIdentity { get; }

    public uint CompilerVersion { get; }

    public ObjectTypeInExecutionSystem ObjType => ObjectTypeInExecutionSystem.Component;

    public bool IsPackageValid => true;

    public CompileMetadata Metadata { get; }

    /// <summary>
    /// Passes an empty build hierarchy signature, which satisfies the non-null check in the main
    /// constructor.
    /// </summary>
    public NativeComponentBuiltPackage(CompileSpecification identity, QualifiedName targetIdentity, string absoluteDirectoryForComponent, IEnumerable<string> relativePathsForFiles, uint compilerVersion, IEnumerable<CompileSpecification> dependencies, CompileMetadata metadata)
        : this(identity, targetIdentity, absoluteDirectoryForComponent, relativePathsForFiles, compilerVersion, dependencies, string.Empty, metadata)
    {
    }

    public NativeComponentBuiltPackage(CompileSpecification identity, QualifiedName targetIdentity, string absoluteDirectoryForComponent, IEnumerable<string> relativePathsForFiles, uint compilerVersion, IEnumerable<CompileSpecification> dependencies, string buildHierarchySignature, CompileMetadata metadata)
    {
        // Only the signature is checked here; a null relativePathsForFiles or dependencies makes
        // ToList throw ArgumentNullException below.
        Verifier.VerifyArgumentIsNotNull(buildHierarchySignature, "buildHierarchySignature");
        RuntimeEntityIdentity = identity;
        TargetIdentity = targetIdentity;
        AbsoluteDirectoryForComponent = absoluteDirectoryForComponent;
        // ToList takes a snapshot, so a lazy source such as the Select in the compile handler is
        // evaluated once and later changes to it don't reach the package.
        RelativePathsForFiles = relativePathsForFiles.ToList();
        CompilerVersion = compilerVersion;
        _dependencies = dependencies.ToList();
        BuildHierarchySignature = buildHierarchySignature;
        Metadata = metadata;
    }

    /// <summary>
    /// Always throws NotSupportedException; the package exposes its output only through
    /// AbsoluteDirectoryForComponent and RelativePathsForFiles.
    /// </summary>
    public byte[] GetBinary()
    {
        throw new NotSupportedException();
    }

    public IEnumerable<IRuntimeEntityIdentity> GetDependencies()
    {
        return _dependencies.Cast<IRuntimeEntityIdentity>();
    }

    /// <summary>
    /// Keys must match those written by GetObjectData; RuntimeEntityIdentity is read back as
    /// CompileSpecification, the type the public constructors accept.
    /// </summary>
    protected NativeComponentBuiltPackage(SerializationInfo info, StreamingContext context)
    {
        AbsoluteDirectoryForComponent = info.GetString("AbsoluteDirectoryForComponent");
        RelativePathsForFiles = (IEnumerable<string>)info.GetValue("RelativePathsForFiles", typeof(IEnumerable<string>));
        RuntimeEntityIdentity = (CompileSpecification)info.GetValue("RuntimeEntityIdentity", typeof(CompileSpecification));
        _dependencies = (IEnumerable<CompileSpecification>)info.GetValue("Dependencies", typeof(IEnumerable<CompileSpecification>));
        Token = (BuiltPackageToken)info.GetValue("Token", typeof(BuiltPackageToken));
        TargetIdentity = (QualifiedName)info.GetValue("TargetIdentity", typeof(QualifiedName));
        CompilerVersion = info.GetUInt32("CompilerVersion");
        BuildHierarchySignature = info.GetString("BuildHierarchySignature");
        Metadata = (CompileMetadata)info.GetValue("Metadata", typeof(CompileMetadata));
    }

    /// <summary>
    /// Virtual so a derived package can add its own values; the literal keys equal the values of
    /// the member-name constants above.
    /// </summary>
    public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        info.AddValue("AbsoluteDirectoryForComponent", AbsoluteDirectoryForComponent);
        info.AddValue("RelativePathsForFiles", RelativePathsForFiles);
        info.AddValue("RuntimeEntityIdentity", RuntimeEntityIdentity);
        info.AddValue("Dependencies", _dependencies);
        info.AddValue("Token", Token);
        info.AddValue("TargetIdentity", TargetIdentity);
        info.AddValue("CompilerVersion", CompilerVersion);
        info.AddValue("BuildHierarchySignature", BuildHierarchySignature);
        info.AddValue("Metadata", Metadata);
    }

    public bool Equals(NativeComponentBuiltPackage other)
    {
        if ((object)other == null)
        {
            return false;
        }

        if ((object)this == other)
        {
            return true;
        }

        // Each collection is equal if it is the same reference or, after sorting both sides,
        // matches element by element, so {b, a} equals {a, b}, but duplicates count, so {a, a}
        // differs from {a}.
        if (AbsoluteDirectoryForComponent.Equals(other.AbsoluteDirectoryForComponent) && (RelativePathsForFiles == other.RelativePathsForFiles || RelativePathsForFiles.OrderBy((string s) => s).SequenceEqual(other.RelativePathsForFiles.OrderBy((string s) => s))) && RuntimeEntityIdentity.Equals(other.RuntimeEntityIdentity) && (GetDependencies() == other.GetDependencies() || GetDependencies().OrderBy((IRuntimeEntityIdentity s) => s).SequenceEqual(other.GetDependencies().OrderBy((IRuntimeEntityIdentity s) => s))) && Token.Equals(other.Token) && TargetIdentity.Equals(other.TargetIdentity) && CompilerVersion.Equals(other.CompilerVersion) && BuildHierarchySignature.Equals(other.BuildHierarchySignature))
        {
            // Metadata is compared last, only after every other value has matched.
            return Metadata.Equals(other.Metadata);
        }

        return false;
    }

    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }

        if ((object)this == obj)
        {
            return true;
        }

        // The exact runtime types must match, so a derived package never equals a base instance
        // through this overload.
        if (obj.GetType() != GetType())
        {
            return false;
        }

        return Equals((NativeComponentBuiltPackage)obj);
    }

    public override int GetHashCode()
    {
        // Dependencies and file paths use the order-invariant combine to agree with Equals
        // ignoring their order; every other value uses the ordered combine.
        int hashCode = ((object)RuntimeEntityIdentity).GetHashCode();
        // Only the directory is null-guarded here; a null directory contributes 0.
        hashCode = HashCodeHelper.CombineHashCodes(hashCode, AbsoluteDirectoryForComponent?.GetHashCode() ?? 0);
        foreach (IRuntimeEntityIdentity dependency in _dependencies)
        {
            hashCode = HashCodeHelper.CombineHashCodesOrderInvariant(hashCode, ((object)dependency).GetHashCode());
        }

        foreach (string relativePathsForFile in RelativePathsForFiles)
        {
            hashCode = HashCodeHelper.CombineHashCodesOrderInvariant(hashCode, relativePathsForFile.GetHashCode());
        }

        hashCode = HashCodeHelper.CombineHashCodes(hashCode, Token.GetHashCode());
        hashCode = HashCodeHelper.CombineHashCodes(hashCode, TargetIdentity.GetHashCode());
        hashCode = HashCodeHelper.CombineHashCodes(hashCode, CompilerVersion.GetHashCode());
        hashCode = HashCodeHelper.CombineHashCodes(hashCode, BuildHierarchySignature.GetHashCode());
        return HashCodeHelper.CombineHashCodes(hashCode, ((object)Metadata).GetHashCode());
    }

    /// <summary>
    /// object.Equals returns true for two nulls and false for one null, and otherwise calls the
    /// virtual Equals(object).
    /// </summary>
    public static bool operator ==(NativeComponentBuiltPackage left, NativeComponentBuiltPackage right)
    {
        return object.Equals(left, right);
    }

    public static bool operator !=(NativeComponentBuiltPackage left, NativeComponentBuiltPackage right)
    {
        return !object.Equals(left, right);
    }
}
