using System;
using System.Diagnostics;
using System.Linq;
using System.Xml.XPath;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// This class represents a dependency on the signature of a VI whose definition can be found in a compile cache.
    /// </summary>
    [DebuggerDisplay("DependeeName = {DependeeName}, Signature = {Signature}")]
    public class SignatureDependency : CompileInvalidationDfirDependency, IEquatable<SignatureDependency>
    {
        /// <summary>
        /// Dependency type name
        /// </summary>
        internal const string DependencyTypeName = "NI.Dfir.SignatureDependency";

        /// <inhertitdoc cref="NationalInstruments.Dfir.DfirDependency.DependencyType"/>
        public override string DependencyType { get; } = DependencyTypeName;

        /// <summary>
        /// Initializes a new instance of the <see cref="SignatureDependency"/> class.
        /// </summary>
        /// <param name="dependeeName">Represents the dependee name for the signature dependency.</param>
        /// <param name="signature">Represents the signature for the signature dependency.</param>
        public SignatureDependency(DfirDependencyName dependeeName, ValriTor signature) 
        : base(dependeeName, signature, true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SignatureDependency"/> class.
        /// </summary>
        /// <param name="dependeeName">Represents the dependee name for the signature dependency.</param>
        /// <param name="signature">Represents the signature for the signature dependency.</param>
        /// <param name="mustBeDeployed"><c>true</c> if the dependency must be deployed; otherwise, <c>false</c>.</param>
        public SignatureDependency(DfirDependencyName dependeeName, ValriTor signature, bool mustBeDeployed) 
        : base(dependeeName, signature, mustBeDeployed)
        {
            // A dependency built through this overload must name its owning component; the shorter
            // overload goes straight to the base without this check.
            Log.Assert(2361205544, dependeeName.OwningComponentRuntimeName != null, "ComponentName must be specified.");
        }

        /// <inheritdoc cref="NationalInstruments.Dfir.DfirDependency.CloneWithNewBuildSpec(NationalInstruments.Dfir.BuildSpec)"/>
        internal override DfirDependency CloneWithNewBuildSpec(BuildSpec buildSpec)
        {
            // The copy keeps the signature and runtime flag, and only the dependee name is rebound
            // to the new build spec.
            return new SignatureDependency(DependeeName.CloneWithNewBuildSpec(buildSpec), Signature, IsDependencyNeededAtRuntime);
        }

        /// <summary>
        /// Gets the information about the dependency that should be persisted so that the dependency
        /// can be serialized in an RTIMPL file.
        /// </summary>
        /// <param name="persistenceArguments">Arguments for getting persisted information about dependencies.</param>
        /// <returns>
        /// An instance of a object that contains information serialized via the RIS protocol.
        /// That is, the set of all types that may be serialized is restricted.
        /// </returns>
        public override object? GetPersistedInformation(DfirDependencyPersistenceArguments persistenceArguments)
        {
            // The signature alone is persisted; Create casts it back to ValriTor, so the two must
            // stay in step.
            return Signature;
        }

        /// <summary>
        /// Factory method for creating a signature dependency from a RTIMPL file.
        /// </summary>
        /// <param name="args">Arguments to create a dependency.</param>
        /// <returns>The new signature dependency.</returns>
        [DfirDependencyFactoryMethod(DependencyTypeName)]
        public static DfirDependency Create(DfirDependencyCreationArguments args)
        {
            // The persisted information is assumed to be the ValriTor written by
            // GetPersistedInformation; any other value makes the cast throw.
            var signature = (ValriTor)args.PersistedInformation!;
            return new SignatureDependency(args.DependeeName, signature, args.IsDependencyNeededAtRuntime);
        }

        #region IEquatable<SignatureDependency> Members

        /// <summary>
        ///    <para>
        ///       Check equality with another object.
        ///    </para>
        /// </summary>
        /// <param name="other">
        ///    <para>
        ///       Object to check.
        ///    </para>
        /// </param>
        /// <returns>
        ///    <para>
        ///       true if
        ///       <paramref name="other" />
        ///       equals this object.
        ///    </para>
        /// </returns>
        public bool Equals(SignatureDependency? other)
        {
            // EqualsCore is expected to reject null before other is dereferenced.
            return EqualsCore(other) && AreSignaturesEquivalent(Signature, other!.Signature);
        }

        #endregion
        
        /// <summary>
        ///    <para>
        ///       Check equality with another object.
        ///    </para>
        /// </summary>
        /// <param name="obj">
        ///    <para>
        ///       Object to check.
        ///    </para>
        /// </param>
        /// <returns>
        ///    <para>
        ///       true if
        ///       <paramref name="obj" />
        ///       equals this object.
        ///    </para>
        /// </returns>
        public override bool Equals(object? obj)
        {
            if (obj == null)
            {
                return false;
            }
            return obj is SignatureDependency && Equals((SignatureDependency)obj);
        }

        /// <summary>
        /// Returns the hashcode of the object.
        /// </summary>
        public override int GetHashCode()
        {
            // Hashing uses only the base state; signatures that are equivalent but not identical
            // must still hash alike, so the signature is left out.
            return base.GetHashCode();
        }

        /// <summary>
        /// Checks for signature equality
        /// </summary>
        public static bool AreSignaturesEquivalent(ValriTor firstSignature, ValriTor secondSignature)
        {
            // A function signature is never equivalent to a signature that is not a function.
            if (firstSignature.IsFunction() != secondSignature.IsFunction())
            {
                return false;
            }

            // Signatures are equivalent if they all of the following are true
            // 1. All type references are equal. Unlike CompileSignatureCacheEntry.Equals,
            //    we don't care whether modifiers on type references are equivalent.
            // 2. All modifiers on the type references are equal except for Source and
            //    SourceUrl modifiers, which are compared for string (case sensitive) equality.
            if (firstSignature == secondSignature)
            {
                return true;
            }

            // Typedefs take no part in the relaxed attribute comparison; both must be typedefs and
            // fully equal.
            if (firstSignature.IsTypedef())
            {
                return secondSignature.IsTypedef() && firstSignature.Equals(secondSignature);
            }

            if (!firstSignature.EqualsWithoutModifiers(secondSignature))
            {
                return false;
            }
            // Only attribute values that implement IMethodAttributeComparable are compared; all
            // other attributes are ignored.
            var firstAttributes = firstSignature.GetAttributeValues().Select(p => p.Value).OfType<IMethodAttributeComparable>();
            var secondAttributes = secondSignature.GetAttributeValues().Select(p => p.Value).OfType<IMethodAttributeComparable>();

            // Special case for Source and SourceUrl modifiers. Although we currently require their
            // equality, '.ctl' symbology panel name access references don't have either of them,
            // so we don't warn about their test mode source getting out of sync. Annoyingly,
            // designers occasionally change this mid-development and it just results in confusing
            // DLL errors.
            //
            // We could probably removed this since we also pass thisVIShouldBeDeployed.
            // CAR 131623 exists for this.
            return firstAttributes.UnorderedEquals(secondAttributes);
        }

        #region CompileInvalidationDependency Members

        /// <summary>
        /// Determines whether the dependency is up-to-date with its <see cref="SemanticCacheEntry"/> refee.
        /// </summary>
        /// <remarks>
        /// If the cache entry is null, then it's considered out-of-date. An out-of-date determination means
        /// that <see cref="CompileInvalidationDfirDependency.AreInvalidationPropertiesTrue"/> will return
        /// <c>true</c> for at least one invalidation property.
        /// </remarks>
        /// <param name="entry">A semantic cache entry. Must not be <c>null</c>.</param>
        /// <returns><c>true</c> if the dependency is valid; otherwise, <c>false</c>.</returns>
        public override bool IsUpToDateWithRefee(SemanticCacheEntry entry)
        {
            // A missing entry counts as out of date, so the signature property is reported as
            // invalidated.
            if (entry == null)
            {
                return false;
            }

            // Up to date when any of the entry's signatures matches, not only the first.
            if (entry.Signatures.Any(s => AreSignaturesEquivalent(s, Signature)))
            {
                return true;
            }

            // An entry with no signatures at all counts as up to date; an entry whose signatures
            // all differ does not.
            return !entry.Signatures.Any();
        }

        /// <summary>
        /// Determines whether the dependency is valid with its <see cref="CompileSignatureCacheEntry"/> refee.
        /// </summary>
        /// <remarks>
        /// Always returns <c>true</c>.
        /// </remarks>
        /// <param name="entry">A compile signature cache entry. Must not be <c>null</c>.</param>
        /// <returns><c>true</c> if the dependency is valid; otherwise, <c>false</c>.</returns>
        public override bool IsUpToDateWithRefee(CompileSignatureCacheEntry entry)
        {
            // Signature changes are judged only against the semantic cache entry, so this overload
            // never invalidates.
            return true;
        }

        /// <summary>
        ///  Gets invalidation properties that this dependency supports.
        /// </summary>
        public override InvalidationProperties InvalidationProperties { get; } = InvalidationProperties.Signature;
        #endregion
    }
}
