using System;
using System.Diagnostics;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// This class represents a compile dependency created as a result of a user defined class error.
    /// </summary>
    [DebuggerDisplay("DependeeName = {DependeeName}, Signature = {Signature}")]
    public class UserDefinedClassIdentityCompileSignatureDependency : CompileInvalidationDfirDependency, IEquatable<UserDefinedClassIdentityCompileSignatureDependency>
    {
        /// <summary>
        /// Must match the factory attribute on Create and the DependencyType value, or persisted
        /// dependencies of this kind cannot be recreated.
        /// </summary>
        internal const string DependencyTypeName = "NI.Dfir.UserDefinedClassIdentityCompileSignatureDependency";
        /// <inheritdoc />
        public override string DependencyType { get; } = "NI.Dfir.UserDefinedClassIdentityCompileSignatureDependency";

        /// <summary>
        /// Initializes an instance of the <see cref="UserDefinedClassIdentityCompileSignatureDependency"/> class.
        /// </summary>
        /// <param name="dependeeName">Name of the dependee.</param>
        /// <param name="compileSignature">The compile signature of the class that we are depending on.</param>
        public UserDefinedClassIdentityCompileSignatureDependency(DfirDependencyName dependeeName, CompileSignature compileSignature)
            : base(dependeeName, compileSignature == null ? ValriTor.Unset : compileSignature.SignatureType, false)
        {
            // May be null; a null signature was already mapped to ValriTor.Unset for the base
            // signature above.
            CompileSignature = compileSignature;
        }

        /// <inheritdoc />
        public override object GetPersistedInformation(DfirDependencyPersistenceArguments persistenceArguments)
        {
            // The whole signature is persisted so that Create can rebuild the dependency from it
            // alone.
            return CompileSignature;
        }

        /// <summary>
        /// Creates a <see cref="UserDefinedClassIdentityCompileSignatureDependency"/> using a <see cref="DfirDependencyCreationArguments"/>.
        /// </summary>
        /// <param name="args">The creation args to use.</param>
        [DfirDependencyFactoryMethod(DependencyTypeName)]
        public static DfirDependency Create(DfirDependencyCreationArguments args)
        {
            // The persisted value is the object returned by GetPersistedInformation, so this cast
            // assumes that pairing; a null value gives a null signature.
            var compileSig = (CompileSignature)args.PersistedInformation;
            return new UserDefinedClassIdentityCompileSignatureDependency(args.DependeeName, compileSig);
        }

        private CompileSignature CompileSignature { get; }

        /// <inheritdoc />
        public override bool IsUpToDateWithRefee(SemanticCacheEntry entry)
        {
            // Staleness is judged only against compile signature cache entries, in the overload
            // below.
            return true; // At the blueprint level this is always considered valid.  It gets invalidated at the compile signature level.
        }

        /// <inheritdoc />
        public override bool IsUpToDateWithRefee(CompileSignatureCacheEntry entry)
        {
            // A missing entry or missing signature matches only when this dependency also holds no
            // signature.
            if (entry?.CompileSignature is null && CompileSignature is null)
            {
                return true;
            }

            // Otherwise the entry needs a signature whose type is equivalent to the stored one; a
            // null entry is always out of date here.
            return entry?.CompileSignature != null && UserDefinedClassIdentityDependency.AreSignaturesEquivalent(entry.CompileSignature.SignatureType, Signature);
        }

        /// <inheritdoc />
        /// <inheritdoc cref="NationalInstruments.Dfir.DfirDependency.CloneWithNewBuildSpec(NationalInstruments.Dfir.BuildSpec)"/>
        internal override DfirDependency CloneWithNewBuildSpec(BuildSpec buildSpec)
        {
            return new UserDefinedClassIdentityCompileSignatureDependency(DependeeName.CloneWithNewBuildSpec(buildSpec), CompileSignature);
        }

        public bool Equals(UserDefinedClassIdentityCompileSignatureDependency other)
        {
            // Equal dependencies need equal base state and an equal signature type, not just an
            // equal dependee.
            return EqualsCore(other) && Signature == other.Signature;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            return (obj is UserDefinedClassIdentityCompileSignatureDependency) && Equals((UserDefinedClassIdentityCompileSignatureDependency)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Uses only the base hash, which stays consistent with Equals because equal objects
            // also satisfy EqualsCore.
            return base.GetHashCode();
        }
    }
}
