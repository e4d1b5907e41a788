using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Represents the changes of a set of <see cref="DfirDependency"/>s.
    /// This keeps track of when a <see cref="DfirDependency"/>'s target phase or
    /// status has been changed in an update.
    /// </summary>
    [DebuggerDisplay(@"Outdated Count = {OutdatedCount}, BrandNew Count = {BrandNewCount}, Upgraded Count = {UpgradedFromALaterPhaseCount}, Lost Count = {LostToAnEarlierPhaseCount}")]
    internal struct DependencyChanges
    {
        /// <summary>
        /// Each set may be null, meaning empty, and the public getters turn null into an empty
        /// sequence.
        /// </summary>
        private HashSet<DfirDependencyEntry> _outdated;
        private HashSet<DfirDependencyEntry> _brandNew;
        private HashSet<DfirDependencyEntry> _upgradedFromALaterPhase;
        private HashSet<DfirDependencyEntry> _lostToAnEarlierPhase;

        private DependencyChanges(
            HashSet<DfirDependencyEntry> outdated,
            HashSet<DfirDependencyEntry> brandNew,
            HashSet<DfirDependencyEntry> upgradedFromALaterPhase,
            HashSet<DfirDependencyEntry> lostToAnEarlierPhase )
        {
            _outdated = outdated;
            _brandNew = brandNew;
            _upgradedFromALaterPhase = upgradedFromALaterPhase;
            _lostToAnEarlierPhase = lostToAnEarlierPhase;
        }

        /// <summary>
        /// Creates a new <see cref="DependencyChanges"/> object using the
        /// specified collections.
        /// </summary>
        /// <param name="outdated">The <see cref="DfirDependencyEntry"/>s that are outdated.</param>
        /// <param name="brandNew">The <see cref="DfirDependencyEntry"/>s that are brand new.</param>
        /// <param name="upgradedFromALaterPhase">The <see cref="DfirDependencyEntry"/>s that are upgraded from a later phase.</param>
        /// <param name="lostToAnEarlierPhase">The <see cref="DfirDependencyEntry"/>s that have been lost to an earlier phases.</param>
        /// <returns>The constructed <see cref="DependencyChanges"/>.</returns>
        internal static DependencyChanges Create(
            IEnumerable<DfirDependencyEntry> outdated,
            IEnumerable<DfirDependencyEntry> brandNew,
            IEnumerable<DfirDependencyEntry> upgradedFromALaterPhase,
            IEnumerable<DfirDependencyEntry> lostToAnEarlierPhase)
        {
            // Each input is copied into a new set, so later changes to the caller's collections do
            // not affect this value, and duplicates collapse.
            return new DependencyChanges(
                outdated == null ? null : new HashSet<DfirDependencyEntry>(outdated),
                brandNew == null ? null : new HashSet<DfirDependencyEntry>(brandNew),
                upgradedFromALaterPhase == null ? null : new HashSet<DfirDependencyEntry>(upgradedFromALaterPhase),
                lostToAnEarlierPhase == null ? null : new HashSet<DfirDependencyEntry>(lostToAnEarlierPhase));
        }

        /// <summary>
        /// Creates a new <see cref="DependencyChanges"/> object with a
        /// new collection containing all the given <see cref="DfirDependencyEntry"/>s
        /// in <paramref name="brandNew"/> and empty collections for the rest.
        /// </summary>
        /// <param name="brandNew">The <see cref="DfirDependencyEntry"/>s to set as brand new.</param>
        /// <returns>The constructed <see cref="DependencyChanges"/>.</returns>
        public static DependencyChanges Create(IEnumerable<DfirDependencyEntry> brandNew)
        {
            if (brandNew == null)
            {
                // A null input gives the same result as the empty Create().
                return new DependencyChanges(null, null, null, null);
            }

            // An empty input is stored as null rather than as an empty set, so the two cases
            // behave the same.
            HashSet<DfirDependencyEntry> brandNewSet = !brandNew.Any()
                ? null
                : new HashSet<DfirDependencyEntry>(brandNew);

            return new DependencyChanges(null, brandNewSet, null, null);
        }

        /// <summary>
        /// Creates an empty <see cref="DependencyChanges"/>.
        /// </summary>
        /// <returns>An empty <see cref="DependencyChanges"/>.</returns>
        public static DependencyChanges Create()
        {
            return new DependencyChanges(null, null, null, null);
        }

        /// <summary>
        /// Dependencies that already existed, got upgraded to a later phase,
        /// but now have a compile signature mismatch due to its dependee
        /// target (or any of its indirect dependencies) being updated.
        /// </summary>
        public IEnumerable<DfirDependencyEntry> Outdated
        {
            get { return _outdated ?? Enumerable.Empty<DfirDependencyEntry>(); }
        }

        /// <summary>
        /// Dependencies that did not exist in the previously compiled version
        /// of the graph.
        /// </summary>
        public IEnumerable<DfirDependencyEntry> BrandNew
        {
            get { return _brandNew ?? Enumerable.Empty<DfirDependencyEntry>(); }
        }

        /// <summary>
        /// Dependencies that existed and were Obsolete or Evictable, but have
        /// been moved to Active phase or are still in the import phase due
        /// to changes on code they are dependent on.
        /// </summary>
        public IEnumerable<DfirDependencyEntry> UpgradedFromALaterPhase
        {
            get { return _upgradedFromALaterPhase ?? Enumerable.Empty<DfirDependencyEntry>(); }
        }

        /// <summary>
        /// Dependencies that existed and were Active or Obsolete, but have
        /// been moved to Evictable, or are still in the Import phase due to
        /// changes on code they are dependent on.
        /// </summary>
        public IEnumerable<DfirDependencyEntry> LostToAnEarlierPhase
        {
            get { return _lostToAnEarlierPhase ?? Enumerable.Empty<DfirDependencyEntry>(); }
        }

        /// <summary>
        /// Returns true if any dependencies need to be recompiled.
        /// </summary>
        public bool AnyNewChanges
        {
            // Upgraded and lost entries are left out on purpose; only outdated or brand new
            // entries count as needing a recompile.
            get { return Outdated.Any() || BrandNew.Any(); }
        }

        /// <summary>
        /// The new dependencies in the last compile.
        /// </summary>
        public IEnumerable<DfirDependencyEntry> NewDependencies
        {
            get { return BrandNew.Concat(UpgradedFromALaterPhase); }
        }

        /// <summary>
        /// The old dependencies from the last compile.
        /// </summary>
        public IEnumerable<DfirDependencyEntry> OldDependencies
        {
            get { return Outdated.Concat(LostToAnEarlierPhase); }
        }

        internal bool RemoveOutdated(DfirDependencyEntry dependency)
        {
            // The struct's sets are references, so copies of this struct share a set once it
            // exists; a removal made through one copy shows through the others.
            return _outdated != null && _outdated.RemoveWhere(oldDep => oldDep == dependency) > 0;
        }

        internal void AddLostToAnEarlierPhase(DfirDependencyEntry dependency)
        {
            // A set created lazily here lives only in this copy of the struct, so a caller must
            // work on a variable rather than a returned copy for the add to persist.
            if (_lostToAnEarlierPhase == null)
            {
                _lostToAnEarlierPhase = new HashSet<DfirDependencyEntry>();
            }
            _lostToAnEarlierPhase.Add(dependency);
        }

        internal void AddUpgradedFromALaterPhase(DfirDependencyEntry dependency)
        {
            if (_upgradedFromALaterPhase == null)
            {
                _upgradedFromALaterPhase = new HashSet<DfirDependencyEntry>();
            }
            _upgradedFromALaterPhase.Add(dependency);
        }

        internal void AddBrandNew(DfirDependencyEntry dependency)
        {
            if (_brandNew == null)
            {
                _brandNew = new HashSet<DfirDependencyEntry>();
            }
            _brandNew.Add(dependency);
        }

        /// <summary>
        /// Caches the list of current dependencies if they were previously missing.
        /// This is to avoid having a null Outdated, since that means a full recomile.
        /// </summary>
        /// <param name="currentDependencies">The non-null current dependencies of the graph.</param>
        public void CacheCurrentDependencies(IEnumerable<DfirDependencyEntry> currentDependencies)
        {
            // An empty input leaves Outdated unchanged rather than replacing it with an empty set.
            if (_outdated == null && currentDependencies.Any())
            {
                _outdated = new HashSet<DfirDependencyEntry>(currentDependencies);
            }
        }

        /// <summary>
        /// These counts exist for the DebuggerDisplay attribute and enumerate each sequence every
        /// time they are read.
        /// </summary>
        private int OutdatedCount
        {
            get { return Outdated.Count(); }
        }

        private int BrandNewCount
        {
            get { return BrandNew.Count(); }
        }

        private int UpgradedFromALaterPhaseCount
        {
            get { return UpgradedFromALaterPhase.Count(); }
        }

        private int LostToAnEarlierPhaseCount
        {
            get { return LostToAnEarlierPhase.Count(); }
        }
    }
}
