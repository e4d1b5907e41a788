/*
 * Records a dependency on DFIR code that is inlined into the dependent, keyed by the dependee's
 * name, semantic revision id and compile specification. Persisting stores only a revision token
 * and URI together with the compile specification, not the revision id. Because of this, Create
 * rebuilds the dependency with SemanticRevisionId.InitialValue, and VerifyPersistedInformation
 * compares revision tokens instead of revision ids. The dependency counts as up to date when the
 * semantic revision matches, and it ignores the compile signature entirely.
 */
using System;
using System.Diagnostics;
using NationalInstruments.Compiler;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Dependency on code that is inlined into the dependent.
    /// </summary>
    [DebuggerDisplay("DependeeName = {DependeeName}, RevisionId = {RevisionId}")]
    public class InlinedCodeDependency : CompileInvalidationDfirDependency, IEquatable<InlinedCodeDependency>
    {
        /// <summary>
        /// The same string is used for DependencyType and for the factory attribute on Create.
        /// Changing one without the other would break the link between persisted data and the
        /// factory that rebuilds it.
        /// </summary>
        internal const string DependencyTypeName = "NI.Dfir.InlinedCodeDependency";

        /// <summary>
        /// Constructor.
        /// </summary>
        public InlinedCodeDependency(DfirRoot dependentDfir)
            : this(
                dependentDfir.NameAsDependencyName,
                SemanticRevisionIdHelper.GetSemanticRevisionId(dependentDfir),
                dependentDfir.CompileSpecification)
        {
        }

        /// <inheritdoc />
        public override string DependencyType { get; } = DependencyTypeName;

        /// <summary>
        /// Gets the compile specification of the dependee.
        /// </summary>
        public CompileSpecification DependeeCompileSpecification { get; }

        /// <summary>
        /// Inlined code is never marked as needing deployment (mustBeDeployed is false).
        /// </summary>
        private InlinedCodeDependency(
            DfirDependencyName dependeeName,
            SemanticRevisionId revisionId,
            CompileSpecification dependeeCompileSpecification)
            : base(dependeeName,
                   mustBeDeployed: false,
                   revisionId: revisionId)
        {
            DependeeCompileSpecification = dependeeCompileSpecification;
        }

        /// <inheritdoc/>
        public override bool CanBePersisted(DfirDependencyCanBePersistedArguments canBePersistedArguments)
        {
            // A null compile specification or an invalid revision id makes the dependency
            // non-persistable.
            if ((DependeeCompileSpecification != null) && (RevisionId != SemanticRevisionId.Invalid))
            {
                var savedSemanticRevisionId = canBePersistedArguments.GetLastSavedSemanticRevisionId(DependeeCompileSpecification);
                // Persistable only if the revision id equals the last saved one and the dependee's
                // document revision token is still valid. For example, an id of 5 against a saved
                // id of 4 returns false.
                return RevisionId == savedSemanticRevisionId
                       && canBePersistedArguments.GetIsDocumentRevisionTokenValid(DependeeCompileSpecification.EnvoyName);
            }

            return false;
        }

        /// <inheritdoc/>
        public override object GetPersistedInformation(DfirDependencyPersistenceArguments persistenceArguments)
        {
            // When the specification is null, the signature carries a default token-and-URI value.
            var revisionTokenAndUri = default(Compiler.Database.RevisionTokenAndUri);
            if (DependeeCompileSpecification != null)
            {
                revisionTokenAndUri = Compiler.Database.RevisionTokenAndUri.Create(DependeeCompileSpecification.EnvoyName, persistenceArguments.GetRevisionTokenFunction);
            }

            return new CodeDependencySignature(
                revisionTokenAndUri,
                DependeeCompileSpecification);
        }

        /// <inheritdoc/>
        public override PersistentInformationValidity VerifyPersistedInformation(
            DfirDependencyPersistenceArguments persistenceArguments,
            object persistedInformation)
        {
            // We can't check the revision id on InlinedCodeDependency because it is not stored.
            var epName = DependeeName.ConvertToCompilableDefinitionNameDuringMigration().GetCompilableEnvoyName();
            Uri observedUri = null;
            // The callback fills observedUri through ref. Both the token and the URI are then
            // compared against the persisted pair.
            var revisionToken = persistenceArguments.GetRevisionTokenFunction(epName, ref observedUri);
            var revisionTokenAndUri = new Compiler.Database.RevisionTokenAndUri(revisionToken, observedUri);

            if (((CodeDependencySignature)persistedInformation).RevisionTokenAndUri != revisionTokenAndUri)
            {
                return PersistentInformationValidity.Invalid;
            }

            // When the base reports the dependency is needed at runtime, the result tells the
            // caller it must also check the dependencies.
            if (IsDependencyNeededAtRuntime)
            {
                return PersistentInformationValidity.ValidButDependenciesNeedToBeChecked;
            }

            return PersistentInformationValidity.Valid;
        }

        /// <summary>
        /// Factory method used to create a <see cref="InlinedCodeDependency"/> from persisted information.
        /// </summary>
        /// <param name="args">The arguments for the creation of the CodeDependency.</param>
        /// <returns>The new <see cref="InlinedCodeDependency"/>.</returns>
        [DfirDependencyFactoryMethod(DependencyTypeName)]
        public static DfirDependency Create(DfirDependencyCreationArguments args)
        {
            // This cast throws if the persisted object is not a CodeDependencySignature.
            var peristedInformation = (CodeDependencySignature)args.PersistedInformation;

            var codeSignature = peristedInformation.DependeeCompileSpecification;
            // The revision id is not persisted, so InitialValue is used here. IsUpToDateWithRefee
            // then compares entries against that initial value.
            return new InlinedCodeDependency(args.DependeeName, SemanticRevisionId.InitialValue, codeSignature);
        }

        /// <inherit/>
        public override bool IsUpToDateWithRefee(Compiler.SemanticCacheEntry entry)
        {
            // A null cache entry is always treated as out of date.
            return entry != null && RevisionId == entry.SemanticRevisionId;
        }

        /// <inherit/>
        public override bool IsUpToDateWithRefee(CompileSignatureCacheEntry entry)
        {
            // Inlined code should not care what the compiled output is
            return true;
        }

        /// <inheritdoc/>
        public override InvalidationProperties InvalidationProperties => InvalidationProperties.SemanticRevisionId;

        /// <inheritdoc cref="NationalInstruments.Dfir.DfirDependency.CloneWithNewBuildSpec(NationalInstruments.Dfir.BuildSpec)"/>
        internal override DfirDependency CloneWithNewBuildSpec(BuildSpec buildSpec)
        {
            // A null compile specification stays null in the clone, and the revision id is carried
            // over unchanged.
            return new InlinedCodeDependency(DependeeName.CloneWithNewBuildSpec(buildSpec), RevisionId, DependeeCompileSpecification?.CloneWithNewBuildSpec(buildSpec));
        }

        /// <summary>
        /// Check for equality.
        /// </summary>
        /// <param name="other">The other CodeDependency to check for equality.</param>
        /// <returns>A value indicating if the other codeDependency is equal to this one.</returns>
        public bool Equals(InlinedCodeDependency other)
        {
            // Adds the compile specification, compared with ==, to the base equality check.
            return EqualsCore(other)
                    && DependeeCompileSpecification == other.DependeeCompileSpecification;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return obj is InlinedCodeDependency && Equals((InlinedCodeDependency)obj);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // A null specification contributes a null hash, which keeps the hash consistent with
            // Equals, since Equals also includes the specification.
            return HashCodeHelper.CombineHashCodes(base.GetHashCode(), DependeeCompileSpecification?.GetHashCode());
        }
    }
}
