using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Immutable and can be shared across threads. This object is a value type and should be compared using Equals() instead of ReferenceEquals().
    /// </summary>
    public sealed class SemanticCacheEntry : IEquatable<SemanticCacheEntry>
    {
        /// <summary>
        /// Every constructor path leaves this true, so an entry is never used until
        /// UpdateStalenessState clears it.
        /// </summary>
        internal bool IsStale { get; private set; }

        internal bool HasStale { get; private set; }

        internal bool HasPendingDependencyUpdates { get; private set; }

        /// <summary>
        /// An entry is trusted only when all three flags are false, which is the state
        /// SemanticCacheEntryStalenessState.Trusted carries.
        /// </summary>
        internal bool IsTrusted => !IsStale && !HasStale && !HasPendingDependencyUpdates;

        /// <summary>
        /// The collection of public signatures of the DiagramSource.
        /// </summary>
        public IEnumerable<ValriTor> Signatures { get; }

        internal SemanticRevisionId SemanticRevisionId { get; }

        /// <summary>
        /// This needs to be in sync with the data stored in the database - see <see cref="Dependencies"/>.
        /// </summary>
        internal IReadOnlyDictionary<CompileSpecification, DfirDependency> SignatureDependencies { get; }

        /// <summary>
        /// This needs to be in sync with the data stored in the database - see <see cref="Dependencies"/>.
        /// </summary>
        internal IEnumerable<CompileInvalidationDfirDependency> CodeDependencies { get; }

        /// <summary>
        /// Distinct drops repeats when several dependencies name the same compile specification.
        /// </summary>
        internal IEnumerable<CompileSpecification> AllDependencyCompileSpecifications => Dependencies.SelectCompileSpecifications().Distinct();

        /// <summary>
        /// Constructs a <see cref="SemanticCacheEntry"/> instance.
        /// </summary>
        private SemanticCacheEntry() : this(SemanticRevisionId.Invalid) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SemanticCacheEntry"/> class with the specified revision id.
        /// </summary>
        internal SemanticCacheEntry(SemanticRevisionId revisionId)
            : this(
                  Enumerable.Empty<ValriTor>(),
                  Enumerable.Empty<DfirDependency>(),
                  revisionId)
        {
        }

        /// <summary>
        /// Used to always assure that any SemanticCacheEntry with revId assigned to valid always has a valid
        /// corresponding SignatureType and AnalyzedSourceModel
        /// </summary>
        private bool SemanticRevisionIdMatchesCacheEntryContents { get; } = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="SemanticCacheEntry"/> class.
        /// </summary>
        /// <param name="signatures">The signatureTypes of the set of <see cref="DfirRoot"/>s that map the entry.</param>
        /// <param name="dependencies">The dependencies computed when the analysis of the aggregated <see cref="DfirRoot"/> was run.</param>
        /// <param name="revisionId">The revision id of the aggregated diagram source that the cache entry is for.</param>
        internal SemanticCacheEntry(
            IEnumerable<ValriTor> signatures,
            IEnumerable<DfirDependency> dependencies,
            SemanticRevisionId revisionId)
        {
            // Note that right after the constructor/initialization, the semantic cache entry is always stale (thus IsStale = true). SemanticAnalysisScheduler
            // must verify that all underlying elements of a cache entry are not stale before using it.
            IsStale = true;
            // All three flags start true so that a new entry is distrusted until the scheduler has
            // checked every part of it.
            HasStale = true;
            HasPendingDependencyUpdates = true;
            Signatures = signatures.ToList();
            SignatureDependencies = CreateCompileSpecificationToDependencyMap(dependencies.OfSignatureType());
            CodeDependencies = dependencies.OfCodeType().ToList();
            SemanticRevisionId = revisionId;
            Dependencies = dependencies;
        }

        private IReadOnlyDictionary<CompileSpecification, DfirDependency> CreateCompileSpecificationToDependencyMap(
            IEnumerable<DfirDependency> dependencies)
        {
            var compileSpecificationToDependencies = new Dictionary<CompileSpecification, DfirDependency>();
            foreach (var dependency in dependencies)
            {
                // The indexer overwrites, so when two signature dependencies map to the same
                // compile specification the later one wins instead of throwing.
                compileSpecificationToDependencies[dependency.DependeeName.ConvertToCompileSpecificationDuringMigration()] = dependency;
            }

            return compileSpecificationToDependencies;
        }

        /// <summary>
        /// Creates a copy of the entry to share across CompilerPipelineOutputs.
        /// </summary>
        internal SemanticCacheEntry(SemanticCacheEntry entryToCopy)
            : this()
        {
            // Deep copy signatures because they are not readonly
            Signatures = new HashSet<ValriTor>(entryToCopy.Signatures);
            // A new dictionary keeps later changes to the copy's map from reaching the source
            // entry's map.
            Dictionary<CompileSpecification, DfirDependency> signatureDictionary = new Dictionary<CompileSpecification, DfirDependency>();
            foreach (var item in entryToCopy.SignatureDependencies)
            {
                signatureDictionary.Add(item.Key, item.Value);
            }

            SignatureDependencies = signatureDictionary;

            // shallow copy of code dependencies because they are readonly
            CodeDependencies = entryToCopy.CodeDependencies.ToList();
            SemanticRevisionId = entryToCopy.SemanticRevisionId;
            SemanticRevisionIdMatchesCacheEntryContents = entryToCopy.SemanticRevisionIdMatchesCacheEntryContents;

            // shallow copy of dependencies because they are readonly
            Dependencies = entryToCopy.Dependencies.ToList();
        }

        /// <summary>
        /// Clones the entry to share across CompilerPipelineOutputs.
        /// </summary>
        internal SemanticCacheEntry(SemanticCacheEntry entryToCopy, SemanticRevisionId revisionId)
            : this(entryToCopy)
        {
            // Re-stamping the revision id without re-running analysis can leave the contents
            // belonging to another revision, so that mismatch is recorded and takes part in
            // equality.
            SemanticRevisionId = revisionId;
            SemanticRevisionIdMatchesCacheEntryContents = entryToCopy.SemanticRevisionIdMatchesCacheEntryContents && entryToCopy.SemanticRevisionId == revisionId;
        }

        /// <summary>
        /// The dummy entry has the invalid revision id and no signatures or dependencies; it goes
        /// through the same constructor, so all three staleness flags are true.
        /// </summary>
        internal static SemanticCacheEntry CreateDummyEntry()
        {
            var dummyCacheEntry = new SemanticCacheEntry
            {
                IsStale = true
            };

            return dummyCacheEntry;
        }

        public SemanticCacheEntryStalenessState StalenessState
        {
            get
            {
                // This returns a snapshot; changing the returned struct does not change the entry,
                // which changes only through UpdateStalenessState.
                return new SemanticCacheEntryStalenessState
                {
                    IsStale = IsStale,
                    HasStale = HasStale,
                    HasPendingDependencyUpdates = HasPendingDependencyUpdates
                };
            }
        }

        /// <summary>
        /// Update shared state with result of <see cref="UpdateSemanticCacheEntryTransform"/>
        /// </summary>
        /// <param name="state">Updated state from <see cref="UpdateSemanticCacheEntryTransform"/></param>
        internal void UpdateStalenessState(SemanticCacheEntryStalenessState state)
        {
            // These are the only setters called after construction, so this is the one place an
            // entry can become trusted.
            this.IsStale = state.IsStale;
            this.HasStale = state.HasStale;
            this.HasPendingDependencyUpdates = state.HasPendingDependencyUpdates;
        }

        public IEnumerable<DfirDependency> Dependencies { get; }

        /// <summary>
        /// Compares this instance with another instance to determine it they are equal.
        /// </summary>
        /// <returns><see langword="true"/> if the elements of this <see cref="SemanticCacheEntry"/> are the same as the other entry.</returns>
        public bool Equals(SemanticCacheEntry other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Staleness flags are left out, so two entries in different staleness states still
            // compare equal; signatures and dependencies compare without regard to order.
            return SemanticRevisionId.Equals(other.SemanticRevisionId)
                && SemanticRevisionIdMatchesCacheEntryContents.Equals(other.SemanticRevisionIdMatchesCacheEntryContents)
                && Signatures.UnorderedEquals(other.Signatures)
                && Dependencies.UnorderedEquals(other.Dependencies);
        }

        public override bool Equals(object obj)
        {
            return obj is SemanticCacheEntry && Equals((SemanticCacheEntry)obj);
        }

        public override int GetHashCode()
        {
            // The order-invariant combining matches the unordered comparison in Equals, so equal
            // entries get equal hash codes.
            return HashCodeHelper.CombineHashCodesOrderInvariant<DfirDependency>(
                HashCodeHelper.CombineHashCodesOrderInvariant<ValriTor>(
                HashCodeHelper.CombineHashCodes(SemanticRevisionId.GetHashCode(), SemanticRevisionIdMatchesCacheEntryContents.GetHashCode()),
                Signatures),
            Dependencies);
        }

        public static bool operator ==(SemanticCacheEntry left, SemanticCacheEntry right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(SemanticCacheEntry left, SemanticCacheEntry right)
        {
            return !Equals(left, right);
        }
    }

    /// <summary>
    /// A plain copyable triple of flags, passed between the update transform and the cache entry.
    /// </summary>
    public struct SemanticCacheEntryStalenessState : IEquatable<SemanticCacheEntryStalenessState>
    {
        private SemanticCacheEntryStalenessState(bool isStale, bool hasStale, bool hasPendingDependencyUpdates)
        {
            // Assigning default first sets every field before the auto-properties are written, as
            // a struct constructor requires.
            this = default(SemanticCacheEntryStalenessState);
            IsStale = isStale;
            HasStale = hasStale;
            HasPendingDependencyUpdates = hasPendingDependencyUpdates;
        }

        public bool HasStale { get; set; }
        public bool IsStale { get; set; }
        public bool HasPendingDependencyUpdates { get; set; }

        public bool Equals(SemanticCacheEntryStalenessState other)
        {
            return
                this.HasStale == other.HasStale &&
                this.IsStale == other.IsStale &&
                this.HasPendingDependencyUpdates == other.HasPendingDependencyUpdates;
        }

        public override bool Equals(object obj)
        {
            return obj is SemanticCacheEntryStalenessState && Equals((SemanticCacheEntryStalenessState)obj);
        }

        public override int GetHashCode()
        {
            return HashCodeHelper.CombineHashCodes(
                HashCodeHelper.CombineHashCodes(HasStale.GetHashCode(), IsStale.GetHashCode()),
                HasPendingDependencyUpdates.GetHashCode());
        }

        public static bool operator ==(SemanticCacheEntryStalenessState left, SemanticCacheEntryStalenessState right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(SemanticCacheEntryStalenessState left, SemanticCacheEntryStalenessState right)
        {
            return !Equals(left, right);
        }

        /// <summary>
        /// All false: the only state in which an entry reports IsTrusted.
        /// </summary>
        public static readonly SemanticCacheEntryStalenessState Trusted = new SemanticCacheEntryStalenessState(false, false, false);
    }

    /// <summary>
    /// A utility class to pretty print the state of a cacheEntry. 
    /// </summary>
    public static class SemanticCacheEntryHelpers
    {
        public static string PrintStalenessToDebugString(this SemanticCacheEntry cacheEntry)
        {
            var debugOutputText = string.Empty;
            if (cacheEntry.IsTrusted)
            {
                debugOutputText += nameof(SemanticCacheEntry.IsTrusted);
            }

            if (cacheEntry.IsStale)
            {
                debugOutputText += $"{nameof(SemanticCacheEntry.IsStale)}, ";
            }

            if (cacheEntry.HasStale)
            {
                debugOutputText += $"{nameof(SemanticCacheEntry.HasStale)}, ";
            }

            if (cacheEntry.HasPendingDependencyUpdates)
            {
                // A trusted entry yields just "IsTrusted", since the other three flags are then
                // all false.
                debugOutputText += "HPDU";
            }

            return debugOutputText;
        }
    }
}
