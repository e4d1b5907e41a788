using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Base class that describes a dependency (either explicit or creational) from a Compile Specification to a DfirRoot
    /// </summary>
    /// <remarks>
    /// This has the additional information needed by the DfirBuildSpecification in order to create the correct Dependency
    /// objects that we put into the Dependency Framework for each DFIR related compile specification.
    /// </remarks>
    [DebuggerDisplay("DependeeName = {DependeeName}")]
    public abstract class DfirDependency
    {
        /// <summary>
        /// Constructor if you know the revision id of the item the dependency is on.
        /// </summary>
        protected DfirDependency(DfirDependencyName dependeeName, bool mustBeDeployed, SemanticRevisionId revisionId)
            : this(dependeeName, mustBeDeployed)
        {
            // RevisionId is only set by this constructor; every other one leaves it at its
            // default.
            RevisionId = revisionId;
        }

        /// <summary>
        /// Constructor if you only know the name of the item the dependency is on.
        /// </summary>
        protected DfirDependency(DfirDependencyName dependeeName)
        {
            // This constructor leaves IsDependencyNeededAtRuntime false and Signature at its
            // default.
            _dependeeName = dependeeName;
        }

        /// <summary>
        /// Constructor if you dont' know the signature or revision ID of the item the dependency is on.
        /// Subclsses may alter the signature or revision ID.
        /// </summary>
        protected DfirDependency(DfirDependencyName dependeeName, bool mustBeDeployed)
        {
            _dependeeName = dependeeName;
            IsDependencyNeededAtRuntime = mustBeDeployed;
        }

        /// <summary>
        /// Constructor if you know the signature but not the revision id of the item the dependency is on.
        /// </summary>
        protected DfirDependency(DfirDependencyName dependeeName, ValriTor signature, bool mustBeDeployed)
            : this(dependeeName, mustBeDeployed)
        {
            // An ephemeral signature is rejected with an argument exception before it can be
            // stored.
            Verifier.Verify(signature, !PFTypes.IsEphemeral(signature), ExceptionGenerator.ThrowArgument, nameof(signature), "Dependencies should not have ephemeral signatures.");
            Signature = signature;
        }

        /// <summary>
        /// Gets the build spec of the dependency.
        /// </summary>
        public BuildSpec BuildSpec => _dependeeName.BuildSpec;

        /// <summary>
        /// Gets the dependee name of the dependency.
        /// </summary>
        public DfirDependencyName DependeeName => _dependeeName;

        /// <summary>
        /// Gets the signature of the dependency.
        /// </summary>
        public ValriTor Signature { get; }

        /// <summary>
        /// Gets the revision id of the dependeee.
        /// </summary>
        internal SemanticRevisionId RevisionId { get; }

        /// <summary>
        /// Gets whether the dependee needs to be deployed for the depender at runtime.
        /// </summary>
        public bool IsDependencyNeededAtRuntime { get; }

        /// <summary>
        /// Gets the dependency type.
        /// This cannot be a enum because we may need to add new dependency types at runtime
        /// which would be impossible with an enum.  Recompiling code is not really a possibility
        /// for some of our customers.
        /// </summary>
        public abstract string DependencyType { get; }

        /// <summary>
        /// Creates a copy of the dependency with a new build spec. The compiler's own dependencies override it; the
        /// dependencies of other assemblies (the model's common layer) can't override an internal member, so they
        /// refuse.
        /// </summary>
        /// <param name="buildSpec"></param>
        /// <returns></returns>
        internal virtual DfirDependency CloneWithNewBuildSpec(BuildSpec buildSpec)
        {
            throw new NotSupportedException(GetType().Name + " can't be copied with another build spec.");
        }

        /// <summary>
        /// This <see cref="object"/> method is implemented by <see cref="DfirDependency"/> subclasses. 
        /// </summary>
        public abstract override bool Equals(object obj);

        /// <summary>
        /// Called to get the information that should be persisted for this dependency for the related compile spec.
        /// Null informatio save means that the dependent cannot be persisted.  Returns the information
        /// along with some verification information that gets verified if you request it against the revision id.
        /// </summary>
        public virtual object GetPersistedInformation(DfirDependencyPersistenceArguments persistenceArguments) => null;

        /// <summary>
        /// Called to verify persisted information.  If false then the compile spec has to be recompiled.
        /// </summary>
        /// <param name="persistedInformation"></param>
        /// <returns>Valid if persistent information is valid. Otherwise incomplete or invalid</returns>
        public virtual PersistentInformationValidity VerifyPersistedInformation(DfirDependencyPersistenceArguments persistenceArguments, object persistedInformation) => PersistentInformationValidity.Valid;

        /// <summary>
        /// Get the hash code for the dependency.
        /// </summary>
        /// <returns>Current hash code for the dependency.</returns>
        public override int GetHashCode()
        {
            // Uses the same four fields that EqualsCore compares, so equal dependencies hash the
            // same. Signature is left out of both.
            return HashCodeHelper.CombineHashCodes(
                HashCodeHelper.CombineHashCodes(
                    HashCodeHelper.CombineHashCodes(
                        DependeeName.GetHashCode(),
                        RevisionId.GetHashCode()),
                    IsDependencyNeededAtRuntime.GetHashCode()),
                DependencyType.GetHashCode());
        }

        /// <summary>
        /// Computes whether two <see cref="DfirDependency"/> objects are equal.
        /// </summary>
        /// <param name="other">The other object to check against for equality.</param>
        /// <returns><c>true</c> if the objects are equal; otherwise <c>false</c></returns>
        protected virtual bool EqualsCore([AllowNull] DfirDependency other)
        {
            // Assumes other is not null even though it is marked AllowNull, so callers must check
            // for null first.
            if (DependeeName.Equals(other.DependeeName))
            {
                if (RevisionId.Equals(other.RevisionId))
                {
                    if (IsDependencyNeededAtRuntime.Equals(other.IsDependencyNeededAtRuntime))
                    {
                        return DependencyType.Equals(other.DependencyType);
                    }
                }
            }

            return false;
        }

#region Equality Operators

#pragma warning disable RS0016
        /// <summary>
        /// Computes whether two <see cref="DfirDependency"/> objects are equal.
        /// </summary>
        /// <param name="left">The first object to check for equality.</param>
        /// <param name="right">The second object to check for equality.</param>
        /// <returns><c>true</c> if the objects are equal; otherwise <c>false</c></returns>
        public static bool operator ==([AllowNull] DfirDependency left, [AllowNull] DfirDependency right)
        {
            // Identity test, check if both references are null, or are the same
            if ((Object)left == null && (Object)right == null)
                return true;
            // Only one side is null at this point, so the two cannot be equal.
            if ((Object)left == null)
                return false;
            if ((Object)right == null)
                return false;
            // Goes to the abstract Equals that subclasses override, so the subclass decides what
            // counts as equal.
            return left.Equals(right);
        }
#pragma warning restore RS0016
        /// <summary>
        /// Computes whether two <see cref="DfirDependency"/> objects are not equal.
        /// </summary>
        /// <param name="left">The first object to test for inequality.</param>
        /// <param name="right">The second object to test for inequality.</param>
        /// <returns><c>true</c> if the objects are not equal; otherwise <c>false</c></returns>
        public static bool operator !=([AllowNull] DfirDependency left, [AllowNull] DfirDependency right)
        {
            return !(left == right);
        }
#endregion

        private readonly DfirDependencyName _dependeeName;
    }

    /// <summary>
    /// Dfir dependency persistence arguments.
    /// </summary>
    public sealed class DfirDependencyPersistenceArguments
    {
        /// <summary>
        /// Ctor.
        /// </summary>
        public DfirDependencyPersistenceArguments(GetRevisionTokenFunction getRevisionTokenFunction)
        {
            // The function is stored as given, and null is not checked.
            GetRevisionTokenFunction = getRevisionTokenFunction;
        }

        /// <summary>
        /// Gets the function to use to get revision tokens.
        /// </summary>
        public GetRevisionTokenFunction GetRevisionTokenFunction { get; }
    }
}
