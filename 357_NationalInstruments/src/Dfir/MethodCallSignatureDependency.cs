using System;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.PlatformFramework;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Represent a dependee/refee relationship between a method call and a method for invalidating based on signature.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("DependeeName = {DependeeName}, Signature = {Signature}")]
    public class MethodCallSignatureDependency : CompileInvalidationDfirDependency, IEquatable<MethodCallSignatureDependency>
    {
        /// <summary>
        /// Keys both the factory attribute and the persisted type; changing it orphans saved
        /// dependencies.
        /// </summary>
        internal const string DependencyTypeName = "NI.Dfir.MethodCallSignatureDependency";

        /// <summary>
        /// Gets the string dependency type for dependencies holding a persisted informmation
        /// that will be used to recreate the InvokeMethod via the static Create
        /// </summary>
        public override string DependencyType { get; } = DependencyTypeName;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dependeeName"></param>
        /// <param name="signature"></param>
        public MethodCallSignatureDependency(DfirDependencyName dependeeName, ValriTor signature)
          : base(dependeeName, signature, false)
        {
        }

        /// <inheritdoc />
        internal override DfirDependency CloneWithNewBuildSpec(BuildSpec buildSpec)
        {
            // Deep clone
            return new MethodCallSignatureDependency(DependeeName.CloneWithNewBuildSpec(buildSpec), Signature);
        }

        /// <summary>
        /// Gets some persisted information about the dependency.
        /// </summary>
        /// <param name="persistenceArguments"></param>
        /// <returns>the Arguments needed to repersist the dependency</returns>
        public override object GetPersistedInformation(DfirDependencyPersistenceArguments persistenceArguments)
        {
            // The ValriTor itself is persisted; Create unboxes it with a direct cast, so it must
            // always be an ValriTor.
            return Signature;
        }

        /// <summary>
        /// Recreates a DfirDependency based on the given arguments
        /// </summary>
        /// <param name="args"></param>
        /// <returns>newly created DfirDependency</returns>
        [DfirDependencyFactoryMethod(DependencyTypeName)]
        public static DfirDependency Create(DfirDependencyCreationArguments args)
        {
            var signature = (ValriTor)args.PersistedInformation;
            return new MethodCallSignatureDependency(args.DependeeName, signature);
        }

        /// <inheritdoc />
        public override bool IsUpToDateWithRefee(SemanticCacheEntry entry)
        {
            // An entry with no signatures is treated as up to date rather than invalidating the
            // caller.
            if (!entry.Signatures.Any())
            {
                // We don't support external symbols for compiled method calls
                return true;
            }

            // Modifiers are stripped on both sides so a change only in modifiers does not
            // invalidate; any one matching signature suffices.
            return entry.Signatures.Any(s => CompareMethodCallSignatures.Compare(s.GetTypeWithoutModifier(), Signature.GetTypeWithoutModifier()));
        }

        /// <inheritdoc />
        public override bool IsUpToDateWithRefee(CompileSignatureCacheEntry entry)
        {
            // This dependency invalidates only through semantic-cache signatures, never through
            // compile signatures.
            return true;
        }

        /// <inheritdoc />
        public override InvalidationProperties InvalidationProperties
        {
            get { return InvalidationProperties.Signature; }
        }

        /// <inheritdoc />
        public bool Equals(MethodCallSignatureDependency other)
        {
            if (!EqualsCore(other))
                return false;
            // EqualsCore runs first so the signature comparison only runs when the base fields
            // already match.
            return Signature.Equals(other.Signature);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            return obj is MethodCallSignatureDependency && this.Equals((MethodCallSignatureDependency)obj);
        }
        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Signature is not hashed, so instances differing only in signature share a hash code.
            return base.GetHashCode();
        }
    }
}
