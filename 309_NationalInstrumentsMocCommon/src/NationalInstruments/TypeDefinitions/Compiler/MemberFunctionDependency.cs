using System;
using System.Diagnostics;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.TypeDefinitions.Compiler
{
    /// <summary>
    /// Dependency due to the signature of a member function having a specified data type.
    /// </summary>
    [DebuggerDisplay("DependeeName = {DependeeName}, Signature = {Signature}")]
    public class MemberFunctionDependency : CompileInvalidationDfirDependency, IEquatable<MemberFunctionDependency>
    {
        /// <summary>
        /// This string is the persisted type key used by the factory method; it must stay stable
        /// across saved data.
        /// </summary>
        internal const string DependencyTypeName = "NI.TypeDefinitions.Compiler.MemberFunctionDependency";

        public override string DependencyType { get; } = DependencyTypeName;

        /// <summary>
        /// Creates a DfirDependency for a method with the specified name and signature
        /// </summary>
        /// <param name="dependeeName">The data node identifier for the referenced member function</param>
        /// <param name="signature">The expected function type signature of the referenced member function</param>
        public MemberFunctionDependency(DfirDependencyName dependeeName, ValriTor signature)
            : base(dependeeName, signature, mustBeDeployed: true)
        {
            // A dependee name that has no owning component name is reported when this is
            // constructed.
            Log.Assert(844034379, DfirDependencyNameStagingUtilities.ConvertToCompilableDefinitionNameDuringMigration(dependeeName).OwningComponentRuntimeName != null, "ComponentName must be specified.");
        }

        /// <inheritdoc />
        public override object GetPersistedInformation(DfirDependencyPersistenceArguments persistenceArguments)
        {
            return Signature;
        }

        /// <summary>
        /// Creates a MemberFunctionDependency from a persisted DfirDependency
        /// </summary>
        [DfirDependencyFactoryMethod(DependencyTypeName)]
        public static DfirDependency Create(DfirDependencyCreationArguments args)
        {
            var signature = (ValriTor)args.PersistedInformation;
            return new MemberFunctionDependency(args.DependeeName, signature);
        }

        public bool Equals(MemberFunctionDependency other)
        {
            if (EqualsCore(other))
            {
                return Signature.Equals(other.Signature);
            }
            return false;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj is MemberFunctionDependency dependency)
            {
                return Equals(dependency);
            }
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool IsUpToDateWithRefee(SemanticCacheEntry entry)
        {
            // A null entry counts as stale. Otherwise it is enough for any one of the cached
            // signatures to be equivalent.
            return entry != null && entry.Signatures.Any(s => AreSignaturesEquivalent(s, Signature));
        }

        public override bool IsUpToDateWithRefee(CompileSignatureCacheEntry entry)
        {
            return true;
        }

        /// <summary>
        /// Equivalence checks only whether each side is a function and whether both agree on being
        /// static; parameter types are never compared. For example, two static functions with
        /// different parameters count as equal, while a static and an instance function do not.
        /// </summary>
        internal static bool AreSignaturesEquivalent(ValriTor firstSignature, ValriTor secondSignature)
        {
            // If neither is a function, they can be ignored.
            if (!firstSignature.IsFunction() && !secondSignature.IsFunction())
            {
                return true;
            }
            // This is only used in cases where we are dealing with a single node,
            // so we don't get pain from having a definite and inderminite SubVI node being the same.
            if (firstSignature.IsFunction() != secondSignature.IsFunction())
            {
                return false;
            }
            return firstSignature.GetIsStatic() == secondSignature.GetIsStatic();
        }

        public override InvalidationProperties InvalidationProperties => InvalidationProperties.InvalidateOnAddOrRemove;
    }
}
