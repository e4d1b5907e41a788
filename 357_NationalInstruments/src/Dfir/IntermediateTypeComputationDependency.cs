using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Intermediate dependency for Type computation.
    /// </summary>
    public sealed class IntermediateTypeComputationDependency : CompileInvalidationDfirDependency, System.IEquatable<IntermediateTypeComputationDependency>
    {
        /// <summary>
        /// This key ties persisted data to the factory method; renaming it orphans saved
        /// dependencies.
        /// </summary>
        internal const string DependencyTypeName = "NI.Dfir.IntermediateTypeComputationDependency";

        /// <summary>
        /// Creates an instance of the class.
        /// </summary>
        public IntermediateTypeComputationDependency(DfirDependencyName dependeeName, ValriTor signature)
            : base(dependeeName, signature.RemoveEphemeralIfIsEphemeral(), false)
        {
        }

        /// <inheritdoc />
        public override string DependencyType
        {
            get { return DependencyTypeName; }
        }

        /// <inheritdoc/>
        public override object GetPersistedInformation(DfirDependencyPersistenceArguments persistenceArguments)
        {
            // The signature itself is persisted, and Create casts it straight back to a type.
            return Signature;
        }

        /// <summary>
        /// Factory method used to create a <see cref="IntermediateTypeComputationDependency"/> from persisted information.
        /// </summary>
        /// <param name="args">The arguments for the creation of the CodeDependency.</param>
        /// <returns>The new <see cref="IntermediateTypeComputationDependency"/>.</returns>
        [DfirDependencyFactoryMethod(DependencyTypeName)]
        public static DfirDependency Create(DfirDependencyCreationArguments args)
        {
            var typeInformation = (ValriTor)args.PersistedInformation;
            return new IntermediateTypeComputationDependency(args.DependeeName, typeInformation);
        }

        /// <inherit/>
        public override bool IsUpToDateWithRefee(SemanticCacheEntry entry)
        {
            // Any semantic cache entry, including null, counts as up to date because only the type
            // signature matters here.
            return true;
        }

        /// <inherit/>
        public override bool IsUpToDateWithRefee(CompileSignatureCacheEntry entry)
        {
            // Type only numbers don't have a difference at the compile signature level
            return true;
        }

        /// <inheritdoc/>
        public override InvalidationProperties InvalidationProperties => InvalidationProperties.None;

        #region Equality
        /// <inheritdoc cref="NationalInstruments.Dfir.DfirDependency.CloneWithNewBuildSpec(NationalInstruments.Dfir.BuildSpec)"/>
        internal override DfirDependency CloneWithNewBuildSpec(BuildSpec buildSpec)
        {
            return new IntermediateTypeComputationDependency(DependeeName.CloneWithNewBuildSpec(buildSpec), Signature);
        }

        /// <summary>
        /// Check if this <see cref="IntermediateTypeComputationDependency"/> is equal to another one.
        /// </summary>
        /// <param name="other">The other <see cref="IntermediateTypeComputationDependency"/> to check for equality.</param>
        /// <returns>A value indicating if the other dependency is equal to this one.</returns>
        public bool Equals(IntermediateTypeComputationDependency other)
        {
            // Signatures are compared by equivalence rather than identity, so the hash uses only
            // base fields to stay consistent with equivalent signatures.
            return EqualsCore(other) && SignatureDependency.AreSignaturesEquivalent(Signature, other.Signature);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            return obj is IntermediateTypeComputationDependency && Equals((IntermediateTypeComputationDependency)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion
    }
}
