/*
 * Compiles every member of a component and gathers the results into one component build result.
 * BuildMembersAsync seeds a list with the component's hierarchy-root members and, under a feature
 * toggle, its always-included support files, records member names, and then hands each seed to
 * MemberBuildScheduler, which forks one activity per item and recursively schedules implied
 * container members and member dependencies, using a concurrent set so that each item is built
 * once. All member tasks share one ComponentDependencyInformationCache, which looks up and caches
 * owning-component information and records which other components become binary or source-library
 * dependencies. Only after every forked task has finished are the queued member dependencies added
 * to the DFIR root and the cache's dependency sets copied into the result builder.
 */
using NationalInstruments.ComponentEditor.CommonModel;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted;
using QualifiedName = NationalInstruments.Core.QualifiedName;
using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Runtime.InteropServices;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Stateless entry point; all per-build state lives in the builder, scheduler and cache created
    /// inside BuildMembersAsync.
    /// </summary>
    internal static class MemberBuilder
    {
        /// <summary>
        /// Passing empty strings means the signature check in ComponentDependencyInformationCache
        /// is false, so AddBuildSymbolsToComponentCompileSpecification is never called and the two
        /// folder paths are never read.
        /// </summary>
        public static Task<ComponentBuildResult> BuildMembersAsync(
            CompileSpecification componentCompileSpecification,
            DfirRoot targetDfir,
            IMemberBuilderBehavior memberBuilderBehavior,
            OwningComponentInformationRetriever owningComponentInformationRetriever,
            CompileCancellationToken cancellationToken,
            ProgressToken progressToken,
            CompileThreadState compileThreadState,
            IScheduledActivityManager activityManager)
        {
            // Explicitly don't add build symbols - these should only be used at compile time, and will just cause
            // trouble at run time.
            return BuildMembersAsync(componentCompileSpecification, targetDfir, memberBuilderBehavior,
                owningComponentInformationRetriever, cancellationToken, progressToken, compileThreadState,
                activityManager, string.Empty, string.Empty, string.Empty);
        }

        /// <summary>
        /// The order here matters: member names must be recorded before scheduling, because the
        /// scheduler queries them, and DFIR dependencies are added only after all compile tasks
        /// complete. If any member task throws, the exception surfaces from the await below and no
        /// result is returned.
        /// </summary>
        public static async Task<ComponentBuildResult> BuildMembersAsync(
            CompileSpecification componentCompileSpecification,
            DfirRoot targetDfir,
            IMemberBuilderBehavior memberBuilderBehavior,
            OwningComponentInformationRetriever owningComponentInformationRetriever,
            CompileCancellationToken cancellationToken,
            ProgressToken progressToken,
            CompileThreadState compileThreadState,
            IScheduledActivityManager activityManager,
            string temporaryBuildOutputFolderPath,
            string permanentBuildOutputFolderPath,
            string buildHierarchySignature)
        {
            // The component root supplies the runtime name, the descendant members, the support
            // files and the persisted dependencies consulted later in AddDfirDependencies.
            var componentRoot = targetDfir.GetComponentRoot();

            // A fresh random GUID string is generated on every call, so two builds of the same
            // component never pass the same value here.
            var buildResultBuilder = new ComponentBuildResultBuilder(componentRoot.ComponentRuntimeName,
                buildHierarchySignature,
                Guid.NewGuid().ToString(),
                CompileMetadataAttributeHelper.GetCompileMetadata(targetDfir.DfirRoot));

            // The component's own debug source is added before any member's, which are appended
            // concurrently by the scheduler in no fixed order.
            var debugSource = await memberBuilderBehavior.GetDebugSourceAsync(componentCompileSpecification, cancellationToken);
            buildResultBuilder.AddDebugSource(debugSource);

            // Enumerated once below; only ComponentMember descendants are used.
            var componentDescendants = componentRoot.EnumerateDescendants();

            // Holds only the seed items; dependencies and implied members discovered during
            // compilation are scheduled by MemberBuildScheduler itself, not added here.
            var itemsToCompile = new List<CompileSpecification>();

            // Collect member names to be compiled
            foreach (var member in componentDescendants.OfType<ComponentMember>())
            {
                // only compile top level members if the build is not component build.
                if (member.IsHierarchyRoot)
                {
                    // Only hierarchy roots are seeded; any other member is compiled only if a seed
                    // reaches it as a container member or a dependency.
                    itemsToCompile.Add(member.CompileSpecification);
                }

                // Runs for every member, not just seeds, so IsExportedMemberName and
                // IsMemberHierarchyRootName give correct answers once the scheduler starts
                // querying them.
                AddComponentMemberNameToComponentBuildResult(buildResultBuilder, member);
            }

            // Collect support files that should be compiled
            if (NationalInstruments.Restricted.FeatureToggles.CompilerFeatureToggles.IsExternalFileCompileEnabled)
            {
                // Only support files whose AlwaysIncludedState is AlwaysIncluded are compiled directly; any
                // others are compiled only if a member depends on them.
                foreach (var supportFile in componentRoot.SupportFiles.Where(f => f.AlwaysIncludedState == AlwaysIncludedState.AlwaysIncluded))
                {
                    // Support files go through the same scheduler path as members, including
                    // de-duplication and dependency recursion.
                    itemsToCompile.Add(supportFile.CompileSpecification);
                }
            }

            // One cache instance is shared by every member task, so each owning component is
            // looked up through the retriever once in the common case.
            var owningComponentInformationCache = new ComponentDependencyInformationCache(targetDfir,
                owningComponentInformationRetriever, temporaryBuildOutputFolderPath, permanentBuildOutputFolderPath,
                buildHierarchySignature);
            // The scheduler receives the shared builder and cache; it mutates both from concurrent
            // tasks.
            var memberBuildScheduler = new MemberBuildScheduler(componentCompileSpecification, memberBuilderBehavior,
                cancellationToken, progressToken, activityManager, componentRoot, buildResultBuilder,
                owningComponentInformationCache);

            // The whole fan-out runs as one background activity; this await returns only when
            // every transitively scheduled member task is done, because each task awaits the tasks
            // it schedules.
            await activityManager.RunBackgroundActivityIfNecessaryAsync(
                $"Compile {targetDfir.CompileSpecification.Name}'s members", async () =>
            {
                // Capacity is just the seed count; duplicates among seeds are harmless because the
                // scheduler's TryAdd drops the second request.
                var compileTasks = new List<Task>(itemsToCompile.Count);
                foreach (var item in itemsToCompile)
                {
                    // Each call forks an activity and returns immediately with its task, so all
                    // seeds start compiling concurrently.
                    compileTasks.Add(memberBuildScheduler.ScheduleBuildMemberCoreAsync(item));
                }

                // If a component build hits a broken member, the thrown
                // ComponentTargetCompileFailedException is rethrown here and the steps below are
                // skipped.
                await Task.WhenAll(compileTasks);
            }
            );

            // Add component members' dependencies to our DFIR root now that we are no longer enumerating over Dependencies
            // while we compile the component members
            foreach (var item in memberBuildScheduler.DependenciesToAdd)
            {
                // Each tuple holds the member's compile specification, its compile information and
                // its owning-component information, in that order.
                AddDfirDependencies(componentRoot, item.Item1, item.Item2, item.Item3);
            }

            // The dependency sets are complete at this point because every lookup that can add to
            // them ran inside the awaited tasks.
            owningComponentInformationCache.BinaryDependencies.ForEach(buildResultBuilder.AddBinaryDependency);
            owningComponentInformationCache.CompilableSourceLibraryDependencies.ForEach(
                buildResultBuilder.AddCompilableSourceLibraryDependency);

            return buildResultBuilder.CreateComponentBuildResult();
        }

        /// <summary>
        /// Invalid comes back when there is no retriever or the retriever could not place the
        /// member in a component; callers treat it as not foreign and skip the component
        /// comparisons.
        /// </summary>
        private static bool IsInvalidComponent(OwningComponentInformation owningComponentInformation)
        {
            return owningComponentInformation.ComponentType == OwningComponentInformation.TypeOfComponent.Invalid;
        }

        /// <summary>
        /// The three checks are independent, so one member can be recorded as a hierarchy root, a
        /// top-level member and an exported member at once.
        /// </summary>
        private static void AddComponentMemberNameToComponentBuildResult(ComponentBuildResultBuilder buildResultBuilder,
            ComponentMember componentMember)
        {
            if (componentMember.IsHierarchyRoot)
            {
                buildResultBuilder.AddMemberHierarchyRootName(componentMember.Name);
            }

            if (componentMember.TopLevelState == TopLevelState.TopLevel)
            {
                buildResultBuilder.AddTopLevelMemberName(componentMember.Name);
            }

            if (componentMember.ExportedState == ExportedState.Exported)
            {
                buildResultBuilder.AddExportedMemberName(componentMember.Name);
            }
        }

        /// <summary>
        /// Compares only the specification names; build specs are ignored, so the same component on
        /// two targets counts as the same component here.
        /// </summary>
        private static bool AreSameComponent(CompileSpecification left, CompileSpecification right)
        {
            return left.Name.Equals(right.Name);
        }

        /// <summary>
        /// Compares only target names, ignoring everything else in the specifications.
        /// </summary>
        private static bool AreSameTarget(CompileSpecification left, CompileSpecification right)
        {
            return left.BuildSpec.TargetName == right.BuildSpec.TargetName;
        }

        /// <summary>
        /// Returns true when at least one dependency of the built package is on a different target
        /// than the component, writing one error message to the DFIR root per such dependency; a
        /// null dependency list or all same-target dependencies returns false and writes nothing.
        /// Every dependency entry is cast to CompileSpecification, so entries must be of that type.
        /// </summary>
        private static bool ReportErrorsForRunTimeCrossTargetDependencies(CompileSpecification componentCompileSpecification,
            DfirRoot targetDfir, IBuiltPackage builtPackage)
        {
            // Two Options arise when a component member's DFIR reference another member in the hierarchy. If the members
            // are inline...
            //  We have added the compile signature as a dependency to the Dfir root and we get that signatures value
            //  as a dependency (Identifier and Compile Signature) in builtPackage.GetDependencies.
            // If the members are exported...
            //  A RunnableExistenceDependency is added to the Dfir root and we get the CompileSpecification of that member
            //  , not the member hierarchy root, in builtPackage.GetDependencies.
            var depedenciesFromBuiltPackage = builtPackage.GetDependencies();
            if (depedenciesFromBuiltPackage != null)
            {
                // The filter is lazy and is evaluated twice, once by Any and again by the foreach.
                var dependencies = depedenciesFromBuiltPackage.Where(entry => !AreSameTarget((CompileSpecification)entry, componentCompileSpecification));
                if (dependencies.Any())
                {
                    foreach (var d in dependencies)
                    { 
                        // The caller text depends only on the built package, so it is the same for
                        // every message in this loop.
                        var caller = CreateUserVisibleLocation(builtPackage.RuntimeEntityIdentity);
                        var callee = CreateUserVisibleLocation(d);
                        var compileMessage = new DfirMessage(MessageSeverity.Error,
                            "ComponentTargetCompileErrorTransformCategory",
                            ComponentModelOfComputationUserMessage.InvalidCrossTargetDependency);
                        compileMessage.AddAttribute(LocalizedStrings.Depender, caller);
                        compileMessage.AddAttribute(LocalizedStrings.Dependee, callee);
                        targetDfir.SetDfirMessage(compileMessage);
                    }
                    // True tells the scheduler to stop after recording compile information, so no
                    // dependencies of this member are scheduled.
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Formats the user-visible description of one side of a cross-target dependency from the
        /// member name, its owning component's runtime name and the last segment of the target
        /// name.
        /// </summary>
        private static string CreateUserVisibleLocation(IRuntimeEntityIdentity runtimeEntityIdentity)
        {
            var compileSpec = (CompileSpecification) runtimeEntityIdentity;
            // The member's qualified name is made relative to the target name and only its ending
            // segment is kept, so the target prefix does not appear in the message.
            var memberFullName = QualifiedName.MakeRelativeQualifiedName(compileSpec.BuildSpec.TargetName, compileSpec.EnvoyName.QualifiedName).EndingSegment.ToUserVisibleString();
            return string.Format(CultureInfo.CurrentCulture,
                LocalizedStrings.FullNameOfInvalidCrossTargetDependency, memberFullName,
                compileSpec.EnvoyName.OwningComponentRuntimeName, compileSpec.BuildSpec.TargetName.Last);
        }

        /// <summary>
        /// Adds dependencies from the component's DFIR root onto one compiled member; it is called
        /// only after all member compilation finishes, so the root's dependencies are not changed
        /// while members are being compiled.
        /// </summary>
        private static void AddDfirDependencies(ComponentRoot componentRoot,
            CompileSpecification memberIdentifier,
            CompileInformation memberCompileInformation,
            OwningComponentInformation memberComponentInformation)
        {
            var dependingDfir = componentRoot.DfirRoot;

            // Only an explicit true skips the method; component builds take no per-member DFIR
            // dependencies.
            if (dependingDfir.BuildSpec.IsComponentBuild() == true)
            {
                return;
            }

            // The code dependency is tied to the member's semantic revision id from its compile
            // cache entry.
            var dependencyFromMember = new CodeDependency(memberIdentifier,
                memberCompileInformation.CompileCacheEntry.SemanticRevisionId);
            dependingDfir.AddDependencies(dependingDfir, ((DfirDependency)dependencyFromMember).ToEnumerable());

            // The runnable-existence dependency is added only when the member's owning component
            // is known and has the same name as this DFIR root's component.
            if (!IsInvalidComponent(memberComponentInformation) && AreSameComponent(memberComponentInformation.ComponentCompileSpecification, dependingDfir.CompileSpecification))
            {
                // Also take a dependency on the runnable existence of the member so we can force it to be exported if we
                // end up using it.
                var memberRunnableDependency = new RunnableExistenceDependency(memberIdentifier.AsDependencyName);
                dependingDfir.AddDependencies(dependingDfir, memberRunnableDependency.ToEnumerable());
            }

            // This is under a toggle as behaviorally it lacks full-parity with single-target builds and we do not have
            // the resources to deal with fixing this problem right now.
            if (FeatureToggles.CompilerFeatureToggles.IsComponentEagerCompileAndMemberDependenciesEnabled)
                return;

            // Reached only when the eager-compile toggle is off; selects persisted dependencies
            // whose dependee converts to exactly this member's specification.
            var hostingDfirDependencies =
                componentRoot.DependenciesToEstablishDuringCompile.Where(
                    d => d.DependeeName.ConvertToCompileSpecificationDuringMigration() == memberIdentifier);

            // The hosting dependencies here come from the persisted copies of the member build summaries and tell us
            // what kind of result the member needs -- e.g. if the member uses a prototype dependency
            foreach (var hostingDependency in hostingDfirDependencies)
            {
                // A persisted signature dependency is rebuilt from the member's current signature
                // type when one exists; any other dependency, or a signature dependency with no
                // current signature, is added unchanged.
                var newDependency = hostingDependency is SignatureDependency &&
                                    memberCompileInformation.CompileSignature is not null
                    ? new SignatureDependency(memberIdentifier.AsDependencyName,
                        memberCompileInformation.CompileSignature.SignatureType)
                    : hostingDependency;
                dependingDfir.AddDependency(dependingDfir, newDependency);
            }
        }

        /// <summary>
        /// Builds one item per forked activity and schedules further items as they are discovered;
        /// it writes into the shared result builder and dependency cache and queues DFIR
        /// dependencies for the caller to apply afterwards.
        /// </summary>
        private sealed class MemberBuildScheduler
        {
            private readonly CompileSpecification _componentCompileSpecification;
            private readonly IMemberBuilderBehavior _memberBuilderBehavior;
            private readonly CompileCancellationToken _cancellationToken;
            private readonly ProgressToken _progressToken;
            private readonly IScheduledActivityManager _activityManager;
            private readonly ComponentRoot _componentRoot;
            private readonly ComponentBuildResultBuilder _buildResultBuilder;
            private readonly ComponentDependencyInformationCache _owningComponentInformationCache;
            /// <summary>
            /// Used as a concurrent set of every item ever claimed for building; the byte value is
            /// never read.
            /// </summary>
            private readonly ConcurrentDictionary<CompileSpecification, byte> _compiledItemIdentifiers =
                new();
            // Gets the dependencies to add after all the members have been compiled.
            public ConcurrentBag<(CompileSpecification, CompileInformation, OwningComponentInformation)>
                DependenciesToAdd { get; } =
                    new();
            /// <summary>
            /// Set when a component build meets a broken member; any member task that starts
            /// afterwards returns at once, while tasks already past that check carry on.
            /// </summary>
            private bool _memberFailedFlag;

            public MemberBuildScheduler(CompileSpecification componentCompileSpecification,
                IMemberBuilderBehavior memberBuilderBehavior, CompileCancellationToken cancellationToken,
                ProgressToken progressToken, IScheduledActivityManager activityManager, ComponentRoot componentRoot,
                ComponentBuildResultBuilder buildResultBuilder,
                ComponentDependencyInformationCache owningComponentInformationCache)
            {
                _componentCompileSpecification = componentCompileSpecification;
                _memberBuilderBehavior = memberBuilderBehavior;
                _cancellationToken = cancellationToken;
                _progressToken = progressToken;
                _activityManager = activityManager;
                _componentRoot = componentRoot;
                _buildResultBuilder = buildResultBuilder;
                _owningComponentInformationCache = owningComponentInformationCache;
            }

            /// <summary>
            /// Returns the forked activity's task so the caller can await the whole subtree rooted
            /// at this item.
            /// </summary>
            public Task ScheduleBuildMemberCoreAsync(CompileSpecification memberToCompile)
            {
                return _activityManager.ForkActivityAsync(
                    $"Compile component {_componentCompileSpecification.Name}'s member {memberToCompile.Name}",
                    () => BuildMemberCoreAsync(memberToCompile));
            }

            private async Task BuildMemberCoreAsync(CompileSpecification memberIdentifier)
            {
                // TryAdd is atomic, so when two tasks request the same item only the first
                // proceeds; the failure flag stops new work once a component build has failed.
                if (!_compiledItemIdentifiers.TryAdd(memberIdentifier, default)
                    || _memberFailedFlag)
                {
                    return;
                }

                // May return a cached value; for an external component the cache also records it
                // as a dependency.
                var memberComponentInformation =
                    await _owningComponentInformationCache.GetOwningComponentInformationAsync(memberIdentifier);

                // Compile information can carry a null built package, which is handled below.
                var memberCompileInformation =
                    await _memberBuilderBehavior.GetCompileInformationAsync(memberIdentifier, _cancellationToken,
                        _progressToken);

                // Populate information needed when generating the build summary
                var memberIsInForeignComponent = !IsInvalidComponent(memberComponentInformation) &&
                                                 !AreSameComponent(
                                                     memberComponentInformation.ComponentCompileSpecification,
                                                     _componentRoot.DfirRoot.CompileSpecification);
                // A member of another component that is not a source-include library only
                // contributes its compile information and is not recursed into; a source-include
                // library member is built like a local member after its library membership and the
                // library's debug source are recorded.
                if (memberIsInForeignComponent)
                {
                    if (!memberComponentInformation.IsSourceIncludeLibrary)
                    {
                        _buildResultBuilder.AddExternalCompileInformation(memberIdentifier.Name,
                            memberCompileInformation);
                        return;
                    }
                    else
                    {
                        _buildResultBuilder.AddSourceLibraryMemberName(
                            memberComponentInformation.ComponentCompileSpecification, memberIdentifier);
                        _buildResultBuilder.AddDebugSource(await _memberBuilderBehavior.GetDebugSourceAsync(
                            memberComponentInformation.ComponentCompileSpecification, _cancellationToken));
                    }
                }

                // Queued rather than applied now; the caller adds these to the DFIR root after all
                // members finish.
                DependenciesToAdd.Add((memberIdentifier, memberCompileInformation, memberComponentInformation));

                var memberBuiltPackage = memberCompileInformation.BuiltPackage;

                // Three outcomes: a built package continues unless it has cross-target
                // dependencies; a missing package fails a component build; otherwise the member's
                // information is recorded and its dependencies are not followed.
                if (memberBuiltPackage is not null)
                {
                    if (ReportErrorsForRunTimeCrossTargetDependencies(_componentCompileSpecification,
                        _componentRoot.DfirRoot, memberBuiltPackage))
                    {
                        _buildResultBuilder.AddMemberCompileInformation(memberIdentifier.Name,
                            memberCompileInformation);
                        return;
                    }
                }
                else if (_componentCompileSpecification.BuildSpec.IsComponentBuild())
                {
                    ComponentTargetCompileErrorHelpers.SetComponentTargetCompileError(_componentRoot.DfirRoot,
                        ComponentModelOfComputationUserMessage.ComponentTargetCompileEncounteredBrokenMember);
                    _memberFailedFlag = true;
                    // The exception propagates through the forked task and every awaiting parent
                    // up to the top-level WhenAll.
                    throw new ComponentTargetCompileFailedException(
                        "Encountered broken members during member compile");
                }
                else
                {
                    _buildResultBuilder.AddMemberCompileInformation(memberIdentifier.Name,
                        memberCompileInformation);
                    return;
                }
                
                // Collects the tasks this member schedules so it can await them before completing.
                var compileTasks = new List<Task>();

                // Exported status of a container is passed on to each of its implied members
                // below.
                var isExportedMember = _buildResultBuilder.IsExportedMemberName(memberIdentifier.Name);
                // deal with the container being a huge list of everything
                if (memberBuiltPackage is IContainerBuiltPackage containerPackage
                    && _buildResultBuilder.IsMemberHierarchyRootName(memberIdentifier.Name))
                {
                    // Only a container that is itself a recorded hierarchy root expands its
                    // members; each implied member is scheduled and recorded as a hierarchy root,
                    // and also as exported when the container is.
                    foreach (var impliedMember in containerPackage.Members)
                    {
                        compileTasks.Add(ScheduleBuildMemberCoreAsync(impliedMember));
                        _buildResultBuilder.AddMemberHierarchyRootName(impliedMember.Name);
                        if (isExportedMember)
                        {
                            _buildResultBuilder.AddExportedMemberName(impliedMember.Name);
                        }
                    }
                }

                // Recorded for members that pass every check above, after any container expansion.
                _buildResultBuilder.AddMemberCompileInformation(memberIdentifier.Name, memberCompileInformation);

                // Each entry pairs a compile specification with the dependency that refers to it.
                var memberDependencies =
                    memberCompileInformation.GetMemberDependenciesForComponentBuild();

                foreach (var dependencyEntry in memberDependencies)
                {
                    var identifier = dependencyEntry.CompileSpecification;
                    var dependencyComponentInformation =
                        await _owningComponentInformationCache.GetOwningComponentInformationAsync(identifier);

                    // The dependency is recorded against the owning component only when that
                    // component is known and is not a source-include library.
                    if (!IsInvalidComponent(dependencyComponentInformation) &&
                        !dependencyComponentInformation.IsSourceIncludeLibrary)
                    {
                        _buildResultBuilder.AddMemberDependency(
                            dependencyComponentInformation.ComponentCompileSpecification,
                            dependencyEntry.Dependency);
                    }

                    // This check only avoids forking needless activities; the TryAdd at the start
                    // of BuildMemberCoreAsync is what prevents a second build.
                    if (!_compiledItemIdentifiers.ContainsKey(identifier))
                    {
                        compileTasks.Add(ScheduleBuildMemberCoreAsync(identifier));
                    }
                }

                // Debug source and metadata are added only for members that reach this point, not
                // for those that returned early.
                var memberDebugSource =
                    await _memberBuilderBehavior.GetDebugSourceAsync(memberIdentifier, _cancellationToken);
                _buildResultBuilder.AddDebugSource(memberDebugSource);

                // Metadata requests pass the exported flag; a null result is skipped.
                var memberCompileMetadata =
                    await _memberBuilderBehavior.GetMemberMetadataAsync(memberIdentifier, isExportedMember,
                        _cancellationToken);
                if (memberCompileMetadata is not null)
                {
                    _buildResultBuilder.AddMemberMetadata(memberIdentifier.Name, memberCompileMetadata);
                }

                // Because each task awaits everything it scheduled, the top-level WhenAll in
                // BuildMembersAsync covers the whole transitive set.
                await Task.WhenAll(compileTasks);
            }
        }

        /// <summary>
        /// Caches owning-component information per component runtime name and accumulates the other
        /// components that members refer to, split into binary and compilable source-library
        /// dependencies.
        /// </summary>
        private sealed class ComponentDependencyInformationCache
        {
            private readonly DfirRoot _targetDfir;
            /// <summary>
            /// Stored as given; read only when the build signature is non-empty.
            /// </summary>
            private readonly string? _temporaryBuildOutputFolderPath;
            private readonly string? _permanentBuildOutputFolderPath;
            private readonly string _buildSignature;
            private readonly OwningComponentInformationRetriever? _retriever;

            /// <summary>
            /// Guards the dictionary and both sets; it is never held across an await.
            /// </summary>
            private readonly PrivateMemberLock _lock;

            private readonly HashSet<CompileSpecification> _binaryDependencyCompileSpecifications;
            private readonly HashSet<CompileSpecification> _compilableSourceLibraryDependencyCompileSpecifications;

            /// <summary>
            /// Keyed by owning component runtime name, so all members of one component share a
            /// single entry.
            /// </summary>
            private readonly Dictionary<string, OwningComponentInformation> _owningComponentInformation;

            public ComponentDependencyInformationCache(DfirRoot targetDfir, OwningComponentInformationRetriever? retriever,
                string temporaryBuildOutputFolderPath, string permanentBuildOutputFolderPath, string buildSignature)
            {
                _targetDfir = targetDfir;
                _retriever = retriever;
                _temporaryBuildOutputFolderPath = temporaryBuildOutputFolderPath;
                _permanentBuildOutputFolderPath = permanentBuildOutputFolderPath;
                _buildSignature = buildSignature;
                _lock = new PrivateMemberLock("ComponentDependencyInformationCache");
                _binaryDependencyCompileSpecifications = new HashSet<CompileSpecification>();
                _compilableSourceLibraryDependencyCompileSpecifications = new HashSet<CompileSpecification>();
                _owningComponentInformation = new Dictionary<string, OwningComponentInformation>();
            }

            /// <summary>
            ///     Retrieve the owning component information for a given member. If the member is in the same component as
            ///     the target Dfir root, owning component information returns as Invalid. Otherwise, two additional modifications
            ///     to the owning component information are made. The build symbols are added to the owning component information
            ///     and the dependency (Include Library or Compiled Binary) is added to the component build result.
            /// </summary>
            public async Task<OwningComponentInformation> GetOwningComponentInformationAsync(
                CompileSpecification memberCompileSpecification)
            {
                // Without a retriever every member is Invalid, so no member is treated as foreign
                // and no component dependencies are recorded.
                if (_retriever == null)
                {
                    return OwningComponentInformation.Invalid;
                }

                OwningComponentInformation owningComponentInformation;
                // The lock is released before calling the retriever, so concurrent lookups for the
                // same uncached component can each call it; the later write replaces the entry and
                // the sets ignore duplicate additions.
                using (_lock.Acquire())
                {
                    var componentName = memberCompileSpecification.Name.OwningComponentRuntimeName;
                    if (_owningComponentInformation.TryGetValue(componentName,
                            out owningComponentInformation))
                    {
                        return owningComponentInformation;
                    }
                }

                owningComponentInformation =
                    await _retriever.RetrieveOwningComponentInformationAsync(memberCompileSpecification);

                // Invalid results are returned without caching or recording, so the next request
                // for that component asks the retriever again.
                if (owningComponentInformation.ComponentType == OwningComponentInformation.TypeOfComponent.Invalid)
                {
                    return owningComponentInformation;
                }

                // With an empty signature, as from the overload without build output arguments,
                // the component specification is used without build symbols.
                if (!string.IsNullOrEmpty(_buildSignature))
                {
                    owningComponentInformation =
                        owningComponentInformation.AddBuildSymbolsToComponentCompileSpecification(
                            _temporaryBuildOutputFolderPath!,
                            _permanentBuildOutputFolderPath!,
                            _buildSignature);
                }

                // External means a known component whose specification name differs from the
                // target DFIR root's.
                var componentIsExternal = !IsInvalidComponent(owningComponentInformation) &&
                                          !AreSameComponent(
                                              owningComponentInformation.ComponentCompileSpecification!,
                                              _targetDfir.CompileSpecification);

                using (_lock.Acquire())
                {
                    // Cached under the component's runtime name, so later members of the same
                    // component return from the first lock block.
                    _owningComponentInformation[
                            memberCompileSpecification.Name.OwningComponentRuntimeName] =
                        owningComponentInformation;

                    // As soon as a member is referenced that exists in another component, add that other component 
                    // as a dependency.
                    if (componentIsExternal)
                    {
                        // Source-include libraries are listed as compilable source dependencies
                        // and all other external components as binary dependencies; each set keeps
                        // one entry per specification.
                        if (owningComponentInformation.IsSourceIncludeLibrary)
                        {
                            _compilableSourceLibraryDependencyCompileSpecifications.Add(owningComponentInformation
                                .ComponentCompileSpecification);
                        }
                        else
                        {
                            _binaryDependencyCompileSpecifications.Add(owningComponentInformation
                                .ComponentCompileSpecification);
                        }
                    }
                }

                return owningComponentInformation;
            }

            /// <summary>
            /// Wraps the live set rather than copying it, and is read only after all member tasks
            /// have completed.
            /// </summary>
            public IEnumerable<CompileSpecification> BinaryDependencies
            {
                get
                {
                    return new ReadOnlySet<CompileSpecification>(_binaryDependencyCompileSpecifications);
                }
            }

            /// <summary>
            /// Same wrapping as BinaryDependencies, over the source-library set.
            /// </summary>
            public IEnumerable<CompileSpecification> CompilableSourceLibraryDependencies
            {
                get { return new ReadOnlySet<CompileSpecification>(_compilableSourceLibraryDependencyCompileSpecifications); }
            }

        }
    }
}
