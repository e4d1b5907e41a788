using System;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.PlatformFramework;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Represent a dependee/refee relationship between a method call and a method for invalidating based on CompileSignature.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("DependeeName = {DependeeName}, Signature = {Signature}")]
    public class MethodCallCompileSignatureDependency : CompileInvalidationDfirDependency, IEquatable<MethodCallCompileSignatureDependency>
    {
        /// <summary>
        /// This string keys both the factory attribute on Create and the persisted type, so
        /// changing it stops previously saved dependencies from being recreated.
        /// </summary>
        internal const string DependencyTypeName = "NI.Dfir.MethodCallCompileSignatureDependency";

        /// <summary>
        /// Gets the string dependency type for dependencies holding a persisted informmation
        /// that will be used to recreate the InvokeMethod via the static Create
        /// </summary>
        public override string DependencyType { get; } = DependencyTypeName;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dependeeName"></param>
        /// <param name="compileSignature"></param>
        public MethodCallCompileSignatureDependency(DfirDependencyName dependeeName, CompileSignature compileSignature)
          : base(dependeeName, compileSignature == null ? ValriTor.Unset : compileSignature.SignatureType, true)
        {
            // Kept alongside the base signature type because the null-versus-present distinction
            // is lost once it becomes ValriTor.Unset.
            CompileSignature = compileSignature;
        }

        /// <summary>
        /// Gets some persisted information about the dependency.
        /// </summary>
        /// <param name="persistenceArguments"></param>
        /// <returns>the Arguments needed to repersist the dependency</returns>
        public override object GetPersistedInformation(DfirDependencyPersistenceArguments persistenceArguments)
        {
            // The whole CompileSignature is persisted, possibly null, and Create casts it back
            // unchanged.
            return CompileSignature;
        }

        /// <summary>
        /// Recreates a DfirDependency based on the given arguments
        /// </summary>
        /// <param name="args"></param>
        /// <returns>newly created DfirDependency</returns>
        [DfirDependencyFactoryMethod(DependencyTypeName)]
        public static DfirDependency Create(DfirDependencyCreationArguments args)
        {
            // A null persisted value casts to a null signature, which the constructor maps to
            // ValriTor.Unset.
            var signature = (CompileSignature)args.PersistedInformation;
            return new MethodCallCompileSignatureDependency(args.DependeeName, signature);
        }

        private CompileSignature CompileSignature { get; }

        /// <inheritdoc />
        public override bool IsUpToDateWithRefee(SemanticCacheEntry entry)
        {
            // We don't support external symbols for compiled method calls
            return true;
        }

        /// <inheritdoc />
        public override bool IsUpToDateWithRefee(CompileSignatureCacheEntry entry)
        {
            // If both are null, they're the same, if only one is null, they're not.
            if (entry?.CompileSignature == null && CompileSignature == null)
            {
                // Both missing counts as up to date, so a method that never had a compile
                // signature does not force recompiles.
                return true;
            }
            // Only one side present yields false here: a null entry or entry signature
            // short-circuits to false, and a null local signature fails Equals.
            return entry?.CompileSignature?.Equals(CompileSignature, CompareTypeSignatures.Compare) ?? false;
        }

        /// <inheritdoc />
        public override InvalidationProperties InvalidationProperties
        {
            get { return InvalidationProperties.Signature; }
        }

        /// <inheritdoc />
        /// <inheritdoc cref="NationalInstruments.Dfir.DfirDependency.CloneWithNewBuildSpec(NationalInstruments.Dfir.BuildSpec)"/>
        internal override DfirDependency CloneWithNewBuildSpec(BuildSpec buildSpec)
        {
            return new MethodCallCompileSignatureDependency(DependeeName.CloneWithNewBuildSpec(buildSpec), CompileSignature);
        }

        public bool Equals(MethodCallCompileSignatureDependency other)
        {
            // Equality also compares the stored signature, yet GetHashCode uses only the base
            // hash; equal instances still hash alike, but differing signatures collide.
            return EqualsCore(other)
                && object.Equals(CompileSignature, other.CompileSignature);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            return obj is MethodCallCompileSignatureDependency && this.Equals((MethodCallCompileSignatureDependency)obj);
        }
        
        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Must stay consistent with Equals: any field added to the hash must also be compared
            // there.
            return base.GetHashCode();
        }
    }
}
