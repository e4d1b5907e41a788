using System;
using System.Diagnostics;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.TypeDefinitions.Compiler
{
    /// <summary>
    /// Dependency due to the optimistic compiled type of the member function
    /// has a specified data type.
    /// <para/>
    /// The most common use of the complied type is to compute a member function's
    /// dispatch info and signature.
    /// </summary>
    [DebuggerDisplay("DependeeName = {DependeeName}, Signature = {Signature}")]
    public class MemberFunctionCompileSignatureDependency
        : CompileInvalidationDfirDependency, IEquatable<MemberFunctionCompileSignatureDependency>
    {
        /// <summary>
        /// This string is both the persisted dependency type and the key for the factory method
        /// below, so changing it breaks loading of dependencies that were already persisted.
        /// </summary>
        internal const string DependencyTypeName = "NI.Dfir.MemberFunctionCompileSignatureDependency";

        public override string DependencyType { get; } = DependencyTypeName;

        /// <summary>
        /// Creates a DfirDependency for a method which has been desribed for compilation.
        /// </summary>
        public MemberFunctionCompileSignatureDependency(DfirDependencyName dependeeName, CompileSignature compileSignature)
            : base(dependeeName, compileSignature == null ? ValriTor.Unset : compileSignature.SignatureType, mustBeDeployed: false)
        {
            CompileSignature = compileSignature;
        }

        /// <inheritdoc />
        public override object GetPersistedInformation(DfirDependencyPersistenceArguments persistenceArguments)
        {
           return CompileSignature;
        }

        /// <summary>
        /// Creates a MemberFunctionCompileSignatureDependency from a persisted DfirDependency
        /// </summary>
        [DfirDependencyFactoryMethod(DependencyTypeName)]
        public static DfirDependency Create(DfirDependencyCreationArguments args)
        {
           var signature = (CompileSignature)args.PersistedInformation;
            return new MemberFunctionCompileSignatureDependency(args.DependeeName, signature);
        }

        private CompileSignature CompileSignature { get; }

        /// <summary>
        /// Semantic cache changes never make this dependency stale; only the compile signature
        /// cache entry is compared.
        /// </summary>
        public override bool IsUpToDateWithRefee(SemanticCacheEntry entry)
        {
            return true;
        }

        public override bool IsUpToDateWithRefee(CompileSignatureCacheEntry entry)
        {
            // The dependency is up to date when both sides lack a signature. It is stale when only
            // the cache entry lacks one. When only this side lacks one, Unset is compared by
            // AreSignaturesEquivalent.
            if (entry?.CompileSignature == null && CompileSignature == null)
            {
                return true;
            }
            if (entry?.CompileSignature == null)
            {
                return false;
            }
            return MemberFunctionDependency.AreSignaturesEquivalent(entry.CompileSignature.SignatureType, Signature);
        }

        public override InvalidationProperties InvalidationProperties => InvalidationProperties.InvalidateOnAddOrRemove;

        public bool Equals(MemberFunctionCompileSignatureDependency other)
        {
            // CompileSignature is compared by reference here, so two equal-valued signatures held
            // in different instances do not count as equal.
            return EqualsCore(other) && CompileSignature == other.CompileSignature;
        }

        public override bool Equals(object obj)
        {
            var signatureDependency = obj as MemberFunctionCompileSignatureDependency;
            return (signatureDependency != null) && Equals(signatureDependency);
        }

        public override int GetHashCode()
        {
            // Only the base fields go into the hash. That is consistent with Equals, because
            // objects that are equal also have equal base fields.
            return base.GetHashCode();
        }
    }
}
