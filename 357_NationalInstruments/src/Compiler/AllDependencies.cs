using System.Collections.Generic;
using System.Diagnostics;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Contains all of the <see cref="DfirDependencyEntry"/>'s populated throughout the compile pipeline.
    /// Lists are stored based on which <see cref="CompilePhase"/> each depenency was created in.
    /// This allows for dependencies to survice <see ref="CompileCycles"/> while also knowing which dependencies
    /// are no longer relevant, for instance if their CompilePhase no longer existed they are deemed irrelevant.
    /// </summary>
    [DebuggerDisplay("Total Count = {TotalCount}, LinkingCheck Count = {LinkingCheckBucket.TotalCount}")]
    public sealed class AllDependencies : PhaseHashSets<DfirDependencyEntry>
    {
        /// <summary>
        /// Constructor used for serialzation.
        /// </summary>
        public AllDependencies()
        {
            // The parameterless constructor must still create the linking bucket, because
            // InflateDependencies and the debugger display read it without a null check.
            LinkingCheckBucket = new PhaseHashSets<DfirDependencyEntry>();
        }

        internal static AllDependencies Create(PhaseBuckets<List<DfirDependencyCreationArguments>> dependenciesToInflate, DfirDependencyFactory factory)
        {
            var outgoing = new AllDependencies();
            // Phases are inflated in pipeline order, so each entry is added to the bucket of the
            // phase it was created in.
            outgoing.InflateDependencies(factory, dependenciesToInflate, CompilePhase.SemanticAnalysis);
            outgoing.InflateDependencies(factory, dependenciesToInflate, CompilePhase.ToTargetDfir);
            outgoing.InflateDependencies(factory, dependenciesToInflate, CompilePhase.TargetCompile);
            return outgoing;
        }

        private void InflateDependencies(DfirDependencyFactory factory, PhaseBuckets<List<DfirDependencyCreationArguments>> dependenciesToInflate, CompilePhase phase)
        {
            foreach (var creationArgument in dependenciesToInflate[phase])
            {
                var inflatedDependency = factory.Create(creationArgument);
                Add(phase, inflatedDependency);
                // Linking-message dependencies are kept in both the main sets and the linking
                // bucket under the same phase.
                if (inflatedDependency.Dependency is LinkingMessageDfirDependency)
                {
                    LinkingCheckBucket.Add(phase, inflatedDependency);
                }
            }
        }
        /// <summary>
        /// Contains the dependencies for Linking Checks that do not exist on function level <see cref="DfirRoot"/>
        /// </summary>
        public PhaseHashSets<DfirDependencyEntry> LinkingCheckBucket { get; private set; }



        internal DependencyChanges CreateBrandNewBuckets(CompilePhase compilePhase)
        {
            // Every dependency already held for this phase is reported as brand new.
            return DependencyChanges.Create(this[compilePhase]);
        }

        /// <summary>
        /// Updates the current buckets to match up with the new dependecyChanges indicating it as brand new
        /// or upgraded from an earlier phase. Removes any dependencies that were lost.  Caches the dependencies
        /// that have been replaced during this update.
        /// </summary>
        /// <param name="dependencies">The new dependencies to update all dependencies to</param>
        /// <param name="phase">The current phase the transformation is being ran at</param>
        /// <param name="restartDependenciesAccumulation">
        /// If true, all dependencies in <see cref="AllDependencies"/> for this phase will be removed.
        /// If false, any dependency that is added will be added to its respective phase, but if no dependency
        /// already exist, then no dependency will be removed, only added if a dependency doesn't already exist in that phase
        /// </param>
        internal DependencyChanges UpdateDependencies(IEnumerable<DfirDependencyEntry> dependencies, CompilePhase phase, bool restartDependenciesAccumulation)
        {
            return UpdateDependencies(this, dependencies, phase, restartDependenciesAccumulation);
        }

        /// <summary>
        /// Updates 'dependenciesToUpdate' with the <see cref="DfirDependencyEntry"/>'s in 'dependenciesFromTransform'
        /// At the end of the update:
        /// - the 'dependenciesToUpdate' will hold the latest results
        /// - the <see cref="DependencyChanges"/> will describe dependency level changes
        ///   which allow users to understand which dependencies are new vs cached vs outdated.
        /// 
        /// The additional parameter 'invaldiateCurrentDependencies' handles whether the compiler will keep all of the previous depenencies.
        /// The primary user of this is the Vireo transform, that should remove all dependencies for this phase because of multiple reasons:
        /// - We can't have a Vireo dependency or terminal merging.
        /// - Incremental Runs/Incremental FDS would break if we didn't clear vireo dependencies.
        /// - We are going to move away from the Vireo transform all together, so we do not need to worry about not handling it generically.
        /// </summary>
        internal static DependencyChanges UpdateDependencies(PhaseHashSets<DfirDependencyEntry> dependenciesToUpdate, IEnumerable<DfirDependencyEntry> dependenciesFromTransform,
            CompilePhase phase, bool invalidateCurrentDependencies)
        {
            var dependencyChanges = DependencyChanges.Create();

            if (invalidateCurrentDependencies)
            {
                // Entries are cached before the phase is cleared. Otherwise the old state would be
                // lost, and RemoveOutdated below could not recognise entries that come back.
                dependencyChanges.CacheCurrentDependencies(dependenciesToUpdate[phase]);

                dependenciesToUpdate.ClearPhase(phase);
            }

            foreach (var dependencyEntry in dependenciesFromTransform)
            {
                // An entry already held by an earlier phase is never added to the current phase;
                // at most it is reported as lost to that earlier phase.
                if (dependenciesToUpdate.EarlierPhaseAny(phase, entry => dependencyEntry == entry))
                {
                    //We want to add a dependency to an earlier phase. This could be atom... ex. lvblock id was changed, and
                    //it returns an atom from semantic analysis, or because a transform after semantic analysis wanted to modify
                    //an existing <see cref="DfirDependencyEntry"/>.
                    //1. If our dependency exists as outdated, it does not get added to any buckets in the 'dependenciesToUpdate', nor
                    //the DependencyChanges we return.
                    //2. If our dependency exists within this current phase, we need to remove it, since it was going to the current phase,
                    //and move the previous state in the current phase to the list of lostToEarlierPhase
                    //3. If we are adding our dependency to an earlier phase, and it isn't in an earlier phase already, add it and 
                    //add it to the lostToEarlierPhase.  'lostToEarlierPhase' is what adds it to earlier phase, since
                    //our TryUpdateDependencies will move dependencies to earlier phases based on what is returned.
                    if (dependencyChanges.RemoveOutdated(dependencyEntry) || (!invalidateCurrentDependencies && dependenciesToUpdate.Remove(phase, dependencyEntry)))
                    {
                        dependencyChanges.AddLostToAnEarlierPhase(dependencyEntry);
                    }
                }
                else if (dependenciesToUpdate.Add(phase, dependencyEntry))
                {
                    //The previous state changed over e.g. None to Atom, then the atom wants to work with outdated directly,
                    //but since None doesn't exist in the 'DependenciesToUpdate' only the atom will exist, so we need to remove
                    //our atom dependency from the Results, since it is not new, but we need to add it as outdated
                    //that way we know that no matter what it won't live on after this update.

                    //We want to add our depenency to this phase.
                    //1. If our dependency exists as outdated, it does not get added to any buckets in the 'dependenciesToUpdate'
                    //nor the DependencyChanges we return.
                    //2. If our dependency didn't exist as outdated, and it already exists within a later phase, this would cause users
                    //to have access to outdated data. It shouldn't matter what we do with the dependency, since it will be removed,
                    //but to keep track of what exists in these transitional states we will add it to upgradedFromALaterPhase.
                    //3. Otherwise, our dependency is just brand new, and we can trivially add it to our list being maintained
                    //and our DependencyChanges.
                    if (dependencyChanges.RemoveOutdated(dependencyEntry))
                    {
                        // Do nothing, since we can't add an outdated dependency.
                    }
                    else if (dependenciesToUpdate.LaterPhaseAny(phase, entry => dependencyEntry == entry))
                    {
                        // The entry now lives in both this phase and a later one. It is reported
                        // so callers can tell it apart from a truly new dependency.
                        dependencyChanges.AddUpgradedFromALaterPhase(dependencyEntry);
                    }
                    else
                    {
                        dependencyChanges.AddBrandNew(dependencyEntry);
                    }
                }
            }

            // With invalidateCurrentDependencies false and no incoming entries, the result is
            // empty and nothing in the sets changes.
            return dependencyChanges;
        }
    }
}
