/*
 * Records that one DFIR graph's code depends on another graph's code, identified by the dependee's
 * name, semantic revision and compile specification. Constructors take these from a DfirRoot or
 * from explicit parts, and CloneWithNewBuildSpec rebuilds them against another build spec. For
 * caching, GetPersistedInformation stores a CodeDependencySignature holding the dependee's
 * revision token and URI. VerifyPersistedInformation later compares that stored pair with the
 * current one, and the factory method Create rebuilds a dependency from a stored signature.
 * Up-to-date checks look only at the semantic revision.
 */
using System;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.Database;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Provides a dependency from a DFIR graph's code to another DFIR graph's code.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("DependeeName = {DependeeName}, RevisionId = {RevisionId}")]
    public class CodeDependency : CompileInvalidationDfirDependency, System.IEquatable<CodeDependency>
    {
        /// <summary>
        /// Must match the string in the DfirDependencyFactoryMethod attribute on Create, which
        /// builds instances from persisted information of this type.
        /// </summary>
        internal const string DependencyTypeName = "NI.Dfir.CodeDependency";

        /// <summary>
        /// Creates a CodeDependency from a DfirRoot.
        /// </summary>
        public CodeDependency(DfirRoot dependentDfir)
            : this(dependentDfir, false)
        {
        }

        /// <summary>
        /// Gets the type of the dependency (e.g. CodeDependency).
        /// </summary>
        public override string DependencyType { get; } = DependencyTypeName;

        /// <summary>
        /// Initializes a new instance of the <see cref="CodeDependency"/> class.
        /// </summary>
        /// <param name="dependentDfir">The dfir root of the dependee.</param>
        public CodeDependency(DfirRoot dependentDfir, bool isDependencyNeededAtRuntime)
            : base(dependentDfir.NameAsDependencyName, isDependencyNeededAtRuntime, SemanticRevisionIdHelper.GetSemanticRevisionId(dependentDfir))
        {
            // The base receives the root's dependency name and its current semantic revision; only
            // the compile specification is kept on this class.
            DependeeCompileSpecification = dependentDfir.CompileSpecification;
        }

        /// <summary>
        /// Initializes a new instance of the CodeDependency class, specifying all pieces of information.
        /// </summary>
        public CodeDependency(DfirDependencyName dependeeName, SemanticRevisionId revisionId, CompileSpecification dependeeCompileSpecification)
            : this(dependeeName, false, revisionId, dependeeCompileSpecification)
        {
        }

        /// <summary>
        /// The dependee name is derived from the compile specification itself, so the specification
        /// must not be null here; the dependency is marked as not needed at runtime.
        /// </summary>
        public CodeDependency(CompileSpecification dependeeCompileSpecification, SemanticRevisionId revisionId)
            : this(dependeeCompileSpecification.AsDependencyName, false, revisionId, dependeeCompileSpecification)
        {
        }

        public CodeDependency(DfirDependencyName dependeeName, bool isDependencyNeededAtRuntime, SemanticRevisionId revisionId, CompileSpecification dependeeCompileSpecification)
            : base(dependeeName, isDependencyNeededAtRuntime, revisionId)
        {
            DependeeCompileSpecification = dependeeCompileSpecification;
        }

        internal override DfirDependency CloneWithNewBuildSpec(BuildSpec buildSpec)
        {
            // The name and the compile specification are both rebuilt for the new build spec,
            // while the runtime flag and the revision are carried over unchanged.
            return new CodeDependency(DependeeName.CloneWithNewBuildSpec(buildSpec), IsDependencyNeededAtRuntime, RevisionId, DependeeCompileSpecification.CloneWithNewBuildSpec(buildSpec));
        }

        /// <summary>
        /// Gets the <see cref="CompileSpecification"/> for the dependee of this dependency.
        /// </summary>
        /// <remarks>If this value is null for this dependency, it will be always valid. This value can only be null for a migrated dependency.
        /// If the DfirRoot of this dependency is moved to another location, this dependency will become invalid.</remarks>
        public CompileSpecification DependeeCompileSpecification { get; }

        /// <inheritdoc />
        public override bool CanBePersisted(DfirDependencyCanBePersistedArguments canBePersistedArguments)
        {
            // Persisting needs a dependee specification and a valid revision; without either, the
            // method falls through and returns false.
            if (DependeeCompileSpecification != null && !RevisionId.Equals(SemanticRevisionId.Invalid))
            {
                // Despite the variable name, this holds the dependee's envoy name, which is what
                // the token validity check takes.
                var currentDocumentRevision = DependeeCompileSpecification.EnvoyName;
                var lastSavedRevisionId = canBePersistedArguments.GetLastSavedSemanticRevisionId(DependeeCompileSpecification);
                // Both must hold: the revision held here equals the one last saved for the
                // dependee, and the dependee's revision token is still valid. A differing revision
                // gives false even when the token is valid.
                return RevisionId.Equals(lastSavedRevisionId)
                    && canBePersistedArguments.GetIsDocumentRevisionTokenValid(currentDocumentRevision);
            }

            return false;
        }

        /// <inheritdoc />
        public override object GetPersistedInformation(DfirDependencyPersistenceArguments persistenceArguments)
        {
            // With no compile specification, the signature keeps a default-constructed token and
            // URI and a null specification.
            RevisionTokenAndUri tokenAndUri = new RevisionTokenAndUri();
            if (DependeeCompileSpecification != null)
            {
                tokenAndUri = RevisionTokenAndUri.Create(DependeeCompileSpecification.EnvoyName, persistenceArguments.GetRevisionTokenFunction);
            }

            // This signature is what VerifyPersistedInformation and Create later receive back as
            // the persisted information.
            return new CodeDependencySignature(tokenAndUri, DependeeCompileSpecification);
        }

        /// <summary>
        /// Checks if the revision token of this dependency matches the given dependee revision token.
        /// </summary>
        public override PersistentInformationValidity VerifyPersistedInformation(DfirDependencyPersistenceArguments persistenceArguments, object persistedInformation)
        {
            // The current token is looked up by an envoy name derived from DependeeName through
            // the migration conversion, not from DependeeCompileSpecification.
            var envoyName = DfirDependencyNameStagingUtilities.ConvertToCompilableDefinitionNameDuringMigration(DependeeName).GetCompilableEnvoyName();

            Uri uriAsPersisted = null;
            // The token function also reports the URI through the ref argument; both are packed
            // into one value so they can be compared with the stored pair at once.
            var revisionToken = persistenceArguments.GetRevisionTokenFunction(envoyName, ref uriAsPersisted);
            var revisionTokenAndUri = new RevisionTokenAndUri(revisionToken, uriAsPersisted);

            // The cast throws if the persisted object is not a CodeDependencySignature; any
            // difference in token or URI makes the stored information unusable.
            if (((CodeDependencySignature)persistedInformation).RevisionTokenAndUri != revisionTokenAndUri)
            {
                return PersistentInformationValidity.Invalid;
            }

            // There are three outcomes: a mismatch gives Invalid, a match on a dependency not
            // needed at runtime gives Valid, and a match on a runtime dependency asks the caller
            // to check further dependencies as well.
            if (!IsDependencyNeededAtRuntime)
            {
                return PersistentInformationValidity.Valid;
            }

            return PersistentInformationValidity.ValidButDependenciesNeedToBeChecked;
        }

        /// <summary>
        /// Factory method for constructing DfirDependency of type CodeDependency.
        /// </summary>
        [DfirDependencyFactoryMethod("NI.Dfir.CodeDependency")]
        public static DfirDependency Create(DfirDependencyCreationArguments args)
        {
            // Only the compile specification is taken from the stored signature; the stored token
            // plays no part in the new instance.
            var dependeeCompileSpecification = ((CodeDependencySignature)args.PersistedInformation).DependeeCompileSpecification;
            // The revision starts at InitialValue, while the name and the runtime flag come from
            // the creation arguments.
            return new CodeDependency(args.DependeeName, args.IsDependencyNeededAtRuntime, SemanticRevisionId.InitialValue, dependeeCompileSpecification);
        }

        /// <inheritdoc />
        public override bool IsUpToDateWithRefee(SemanticCacheEntry entry)
        {
            // A null entry counts as out of date; otherwise the revision held here must equal the
            // entry's semantic revision.
            return entry != null && RevisionId == entry.SemanticRevisionId;
        }

        /// <inheritdoc />
        public override bool IsUpToDateWithRefee(CompileSignatureCacheEntry entry)
        {
            // Only the semantic revision is tracked, as InvalidationProperties states, so a
            // compile-signature entry never makes this dependency stale.
            return true;
        }

        /// <inheritdoc />
        public override InvalidationProperties InvalidationProperties => InvalidationProperties.SemanticRevisionId;

        /// <inheritdoc />
        public bool Equals(CodeDependency other)
        {
            // Extends the base equality with the compile specification, compared with its ==
            // operator, so dependencies with the same name but different specifications differ.
            return EqualsCore(other) && DependeeCompileSpecification == other.DependeeCompileSpecification;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            // A null obj is rejected above, and any object that is not a CodeDependency is
            // unequal.
            if (obj is CodeDependency code)
            {
                return Equals(code);
            }

            return false;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Combines the base hash with the specification's hash; a null specification
            // contributes null, so instances equal under Equals also hash alike.
            return HashCodeHelper.CombineHashCodes(base.GetHashCode(), DependeeCompileSpecification?.GetHashCode());
        }
    }

    /// <summary>
    /// Persisted form of a CodeDependency: the dependee's revision token with its URI, and the
    /// dependee's compile specification, marked serializable so instances can be serialized.
    /// </summary>
    [Serializable]
    internal sealed class CodeDependencySignature : System.IEquatable<CodeDependencySignature>
    {
        public CodeDependencySignature(RevisionTokenAndUri revisionTokenAndUri, CompileSpecification dependeeCompileSpecification)
        {
            RevisionTokenAndUri = revisionTokenAndUri;
            DependeeCompileSpecification = dependeeCompileSpecification;
        }

        public RevisionTokenAndUri RevisionTokenAndUri { get; private set; }
        public CompileSpecification DependeeCompileSpecification { get; private set; }

        public bool Equals(CodeDependencySignature other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other is null)
            {
                return false;
            }

            // Value equality over both parts; the static object.Equals used for the specification
            // handles a null on either side.
            return RevisionTokenAndUri.Equals(other.RevisionTokenAndUri) && Equals(DependeeCompileSpecification, other.DependeeCompileSpecification);
        }

        public override int GetHashCode()
        {
            return HashCodeHelper.CombineHashCodes(DependeeCompileSpecification?.GetHashCode(), RevisionTokenAndUri.GetHashCode());
        }

        /// <summary>
        /// Both operators use static object.Equals, which gives true for two nulls and false for
        /// one null and otherwise calls the Equals override, so comparing with null never throws.
        /// </summary>
        public static bool operator ==(CodeDependencySignature signature1, CodeDependencySignature signature2)
        {
            return Equals(signature1, signature2);
        }

        public static bool operator !=(CodeDependencySignature signature1, CodeDependencySignature signature2)
        {
            return !Equals(signature1, signature2);
        }

        public override bool Equals(object obj)
        {
            if (obj is CodeDependencySignature signature)
            {
                return Equals(signature);
            }

            return false;
        }
    }
}
