using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Dfir
{
    /// <summary> DFIR dependency that considers only the signature of the referred-to top-level element.</summary>
    [DebuggerDisplay("DependeeName = {DependeeName}, Signature = {Signature}")]
    public class CompileSignatureDependency : CompileInvalidationDfirDependency, IEquatable<CompileSignatureDependency>
    {
        /// <summary> The persisted type name of this dependency type. </summary>
        internal const string DependencyTypeName = "NI.Dfir.CompileSignatureDependency";

        #region Constructors
        /// <summary> Constructor <see cref="CompileSignatureDependency"/>. </summary>
        /// <param name="dependeeName"> Name of the dependee of this dependency. </param>
        /// <param name="compileSignature"> The compiler-computed signature. </param>
        public CompileSignatureDependency(DfirDependencyName dependeeName, CompileSignature compileSignature)
            : base(dependeeName, compileSignature == null ? ValriTor.Unset : compileSignature.SignatureType, mustBeDeployed: true)
        {
            // A null compile signature is kept as null here while the base receives ValriTor.Unset
            // as the signature type.
            CompileSignature = compileSignature;
        }

        /// <inheritdoc/>
        internal override DfirDependency CloneWithNewBuildSpec(BuildSpec buildSpec)
        {
            // The stored CompileSignature is shared with the clone; only the dependee name changes
            // build spec.
            return new CompileSignatureDependency(DependeeName.CloneWithNewBuildSpec(buildSpec), CompileSignature);
        }
        #endregion

        #region Public methods

        /// <inheritdoc/>
        public override string DependencyType { get; } = DependencyTypeName;

        /// <inheritdoc/>
        public override object GetPersistedInformation(DfirDependencyPersistenceArguments persistenceArguments)
        {
            // The persisted payload is the CompileSignature itself, and Create casts it back, so
            // both must agree on the type.
            return CompileSignature;
        }

        /// <summary> Factory method for creating instances of <see cref="CompileSignatureDependency"/>. </summary>
        /// <param name="args"> The split dependency information. </param>
        [DfirDependencyFactoryMethod(DependencyTypeName)]
        public static DfirDependency Create(DfirDependencyCreationArguments args)
        {
            var signature = (CompileSignature)args.PersistedInformation;
            return new CompileSignatureDependency(args.DependeeName, signature);
        }
        #endregion

        #region Properties

        /// <summary> Gets the signature of this dependency. </summary>
        public CompileSignature CompileSignature { get; }

        /// <summary>Compile signature for logging scenarios (convert null to string)</summary>
        public string CompileSignatureForLog => CompileSignature?.ToString();
        #endregion

        /// <inheritdoc />
        public override bool IsUpToDateWithRefee(SemanticCacheEntry entry)
        {
            // This dependency tracks only the compiled signature, so semantic cache changes never
            // make it stale.
            return true;
        }

        /// <inheritdoc/>
        public override bool IsUpToDateWithRefee(CompileSignatureCacheEntry entry)
        {
            // A missing cache entry counts as out of date; otherwise the refee must still have the
            // same signature, compared with ==.
            return entry != null && entry.CompileSignature == CompileSignature;
        }

        /// <inheritdoc/>
        public override InvalidationProperties InvalidationProperties => InvalidationProperties.Signature;

        /// <summary> Creates a DfirDependencyEntry with this type as the dependency payload. </summary>
        /// <param name="dependeeName"> Name of the dependee of the dependency. </param>
        /// <param name="compileSignature"> The signature of the dependency. </param>
        /// <param name="dependencyStatus"> Has this dependency been validated w.r.t. its refee? </param>
        public static DfirDependencyEntry CreateEntry(
            DfirDependencyName dependeeName,
            CompileSignature compileSignature,
            DependencyStatus dependencyStatus)
        {
            return new DfirDependencyEntry(
                new CompileSignatureDependency(dependeeName, compileSignature),
                dependencyStatus);
        }

        #region IEquatable<CompileSignatureDependency>
        /// <inheritdoc/>
        public bool Equals(CompileSignatureDependency other)
        {
            // Equals(object, object) treats two null signatures as equal, so two dependencies
            // without a signature can compare equal.
            return EqualsCore(other) && Equals(CompileSignature, other.CompileSignature);
        }
        #endregion

        #region object
        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            return obj is CompileSignatureDependency && Equals((CompileSignatureDependency)obj);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // Only base fields feed the hash, which stays consistent with Equals because equal
            // objects also agree on those fields.
            return base.GetHashCode();
        }
        #endregion
    }
}
