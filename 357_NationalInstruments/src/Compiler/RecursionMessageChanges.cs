using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Linq;
using RecursionCycle = NationalInstruments.Restricted.Compiler.RecursionCycle;
using RecursionMessage = NationalInstruments.Restricted.Compiler.RecursionMessage;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Handles updating the builtIn messages for recursion across multiple envoys
    /// </summary>
    internal struct RecursionMessageChanges
    {
        private readonly CompilerService _compilerService;
        private readonly Envoy _currentEnvoy;
        private readonly CompileSpecification _compileSpecification;
        private readonly CompilePhase _compilePhase;
        private readonly IInternalDependenciesCache _dependenciesCache;
        private readonly TargetCompiler _targetCompiler;
        private readonly List<RecursionCycle> _goodAndBadRecursiveCycles;

        /// <summary>
        /// Initializes a new instance of the <see cref="RecursionMessageChanges"/> struct.
        /// </summary>
        /// <param name="compilerService">The compiler service.</param>
        internal RecursionMessageChanges(CompilerService compilerService, CompileSpecification compileSpecification, CompilePhase phase)
        {
            _compilerService = compilerService;
            _currentEnvoy = compilerService.AssociatedEnvoy;
            _compileSpecification = compileSpecification;
            _compilePhase = phase;
            _dependenciesCache = compilerService.DependenciesCache;
            _targetCompiler = compilerService.TargetCompiler;
            _goodAndBadRecursiveCycles = _dependenciesCache.GetGoodAndBadRecursionCycles(_currentEnvoy);
        }

        /// <summary>
        /// Updates recursion messages for all connected files.
        /// </summary>
        /// <param name="compilerService">The compiler service.</param>
        /// <remarks>
        /// This method should be called back on the main thread.
        /// </remarks>
        public static void CheckRecursionValidity(CompilerService compilerService, CompileSpecification compileSpecification, CompilePhase phase)
        {
            Contract.Requires(compilerService != null);
            // No result is recorded when the check is skipped. The compile specification keeps its
            // earlier validity.
            if (!compilerService.ShouldDoRecursionCheck)
            {
                //Should get called again if the env is later enabled.
                return;
            }

            RecursionMessageChanges self = new RecursionMessageChanges(compilerService, compileSpecification, phase);
            var isCommonCompileSpecificationValid = self.CheckRecursionValidity_Core();
            compilerService.SetIsValidAfterRecursionCheck(compileSpecification, phase, isCommonCompileSpecificationValid);
        }

        private bool CheckRecursionValidity_Core()
        {
            var startItem = new DependentSourceItem(_currentEnvoy, _compileSpecification, _compilePhase);

            // STEP 1:  Determine the bad recursive cycles that must be removed and remove them.
            foreach (var previousCycle in _goodAndBadRecursiveCycles.Where(cycle => cycle.ContainsEquivalentItem(startItem)))
            {
                foreach (var item in previousCycle.ItemsInCycle)
                {
                    if (!previousCycle.IsGoodCycle)
                    {
                        ClearRecursionMessage(item, previousCycle.ItemsInCycle);
                    }

                    // A cycle shared with another file is also cached on that file. It must be
                    // dropped there too, or the stale copy would come back through
                    // GetAllEnvoysInCycles.
                    if (item.Envoy != _currentEnvoy && item.Envoy.IsValidState())
                    {
                        // Remove the outdated cycle from the dependencies cache for this file as well.
                        _dependenciesCache.GetGoodAndBadRecursionCycles(item.Envoy).RemoveWhere(
                            cycle => CyclesHelper.RotationallyEqual(cycle.ItemsInCycle, previousCycle.ItemsInCycle));
                    }
                }
            }

            // Make sure that the current file's info is removed from the GetGoodAndBadRecursionCycles() to recompute them.
            _goodAndBadRecursiveCycles.RemoveWhere(cycle => cycle.ContainsEquivalentItem(startItem));

            // STEP 2:  Get the recursive cycles and set messages reporting them
            var newCycles = FindRecursiveCycles(startItem);

            bool newLinkingSourcesAreValid = true;

            foreach (var recursionCycle in newCycles)
            {
                _goodAndBadRecursiveCycles.Add(recursionCycle);
                foreach (var item in recursionCycle.ItemsInCycle)
                {
                    // If this is a cross file cycle then make sure that recursion message is persisted
                    // on the connected file as well.
                    if (item.Envoy != _currentEnvoy)
                    {
                        _dependenciesCache.GetGoodAndBadRecursionCycles(item.Envoy).Add(recursionCycle);
                    }

                    // Add the recursion error to all of the envoys in the cycle.
                    if (ShouldSetRecursionMessage(startItem, item, recursionCycle, out string message))
                    {
                        SourceModel.Element selectionElement = _compilerService.GetBuildSpecReferenceElement(_compileSpecification.BuildSpec);
                        var recursionMessage = new RecursionMessage(item.Envoy, selectionElement, MessageSeverity.Error, item.CompilePhase, MessageDescriptor.Empty, recursionCycle.ItemsInCycle, item.CompileSpecification, new[] { message });
                        CompilerService.ReportEnvoyMessage(item.Envoy, recursionMessage);
                        // A failure for the current file is returned to the caller, which records
                        // it. Other files in the cycle are marked invalid directly.
                        if (item.Envoy == startItem.Envoy)
                        {
                            newLinkingSourcesAreValid = false;
                        }
                        else
                        {
                            CompilerServiceHelper.GetCompilerService(item.Envoy).SetIsValidAfterRecursionCheck(item.CompileSpecification, item.CompilePhase, false);
                        }
                    }
                }
            }

            return newLinkingSourcesAreValid;
        }

        private bool ShouldSetRecursionMessage(DependentSourceItem startItem, DependentSourceItem item, RecursionCycle recursionCycle, out string message)
        {
            // The checks run in a fixed order and the first match picks the message. For example,
            // a target without recursion support always wins over a missing disabler.
            if (recursionCycle.IsGoodCycle)
            {
                // No error message for good cycles
                message = string.Empty;
                return false;
            }

            var rawFullCycle = recursionCycle.ItemsInCycle;
            if (!_targetCompiler.IsRecursionSupported())
            {
                message = string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.RecursionMessageChanges_TargetDoesNotSupportRecursionMessageFormat, CyclesHelper.RotationalToString(rawFullCycle, item));
                return true;
            }

            var methodCallTarget = item.Envoy.GetMethodCallTarget();
            if (methodCallTarget == null)
            {
                message = string.Format(CultureInfo.CurrentCulture, _compilerService.InvalidRecursiveCycleMessageFormatString,
                    CyclesHelper.RotationalToString(rawFullCycle, item));
                return true;
            }

            // An uninitialized target produces no message now. Analysis is requested elsewhere and
            // a later check can report it.
            if (!methodCallTarget.Initialized)
            {
                message = string.Empty;
                return false;
            }

            if (methodCallTarget.Recursion == RecursionSupport.Unsupported)
            {
                message = string.Format(CultureInfo.CurrentCulture, _compilerService.InvalidRecursiveCycleMessageFormatString,
                    CyclesHelper.RotationalToString(rawFullCycle, item));
                return true;
            }

            if (!recursionCycle.DisablerFound)
            {
                message = string.Format(CultureInfo.CurrentCulture,
                   Resources.LocalizedStrings
                      .RecursionMessageChanges_NoStatelessReentrantFilesInCycleMessageFormat,
                   CyclesHelper.RotationalToString(rawFullCycle, item));
                return true;
            }

            // The same file reached through different build specifications creates a cycle even
            // when every other check passes.
            if (startItem.Envoy == item.Envoy && startItem.CompileSpecification != item.CompileSpecification)
            {
                message = string.Format(CultureInfo.CurrentCulture,
                    Resources.LocalizedStrings
                        .RecursionMessageChanges_SameFilePresentWithDifferentBuildSpecsMessageFormat,
                    CyclesHelper.RotationalToString(rawFullCycle, item));
                return true;
            }

            message = string.Empty;
            return false;
        }

        #region FindRecursiveCycles

        internal IEnumerable<RecursionCycle> FindRecursiveCycles(DependentSourceItem startItem)
        {
            // With no target compiler or no build spec hierarchy entry, no cycles are reported.
            // Existing ones were already cleared in step 1.
            if (_targetCompiler == null)
            {
                return Enumerable.Empty<RecursionCycle>();
            }

            if (!_compilerService.BuildSpecHierarchy.TryGetValue(startItem.CompileSpecification, out AllDependencies _))
            {
                return Enumerable.Empty<RecursionCycle>();
            }

            // All three kinds of dependency are searched separately, so one file can show up in
            // cycles of several kinds.
            var allFoundCyclesSet = new List<RecursionCycle>();
            allFoundCyclesSet.AddRange(MethodCallRecursiveCyclesHelper.FindCycles(
                startItem,
                _dependenciesCache,
                _compilerService,
                _targetCompiler));

            allFoundCyclesSet.AddRange(DisallowRecursiveCyclesHelper.FindCycles(
                startItem,
                _dependenciesCache,
                _compilerService));

            allFoundCyclesSet.AddRange(DefaultRecursiveCyclesHelper.FindCycles(
                startItem,
                _dependenciesCache,
                _compilerService));

            return allFoundCyclesSet;
        }

        #endregion

        /// <summary>
        /// Clear the recurion message from <paramref name="item"/> that matches the
        /// <paramref name="cycle"/>.
        /// </summary>
        /// <param name="item">The envoy to remove the cycle from.</param>
        /// <param name="cycle">The cycle to use for finding the recursive cycle message.</param>
        private static void ClearRecursionMessage(DependentSourceItem item, List<DependentSourceItem> cycle)
        {
            // Messages are not touched on envoys that are being detached.
            if (item.Envoy.IsDetachedOrDetaching())
            {
                return;
            }

            // Get the recursion messages for the envoy for the ref name.
            var recursionMessages = item.Envoy.MessageScope.AllMessages.GetMessages(item.Envoy).Where(m => m.IsRecursionMessage(item.CompileSpecification)).Cast<RecursionMessage>();

            // Find the recursion message that matches the cycle
            bool foundRecursionMessage = false;
            bool foundOtherCycles = false;
            IMessage matchingRecursionMessage = null;
            // The loop ends early only once both a match and some other cycle are found, since
            // nothing after that changes the outcome.
            foreach (RecursionMessage recursionMessage in recursionMessages)
            {
                if (CyclesHelper.RotationallyEqual(recursionMessage.Cycle, cycle))
                {
                    foundRecursionMessage = true;
                    matchingRecursionMessage = recursionMessage;
                }
                else
                {
                    foundOtherCycles = true;
                    if (foundRecursionMessage)
                    {
                        break;
                    }
                }
            }

            if (foundRecursionMessage)
            {
                // This cycle may be a subset of a larger cycle that still exists.  Only clear the messages if the cycle doesn't exist anymore.
                item.Envoy.MessageScope.AllMessages.Remove(item.Envoy, matchingRecursionMessage);

                // Validity is restored only when no other recursion message for this build spec is
                // left on the file.
                if (!foundOtherCycles)
                {
                    // We're going to set valid after this is also run, but this guarantees that the editor stops
                    // blocking compilation, since this gets hit when the user fixes a source which, depending on the
                    // order of operations, can cause the compiler to be in a state which is invalid, but thinks it is
                    // valid.
                    item.Envoy.GetCompilerService().SetIsValidAfterRecursionCheck(item.CompileSpecification, item.CompilePhase, true);
                }
            }
        }

        internal static void EvaluateLinkingMessagesInRecursionCycle(
            Envoy currentEnvoy,
            IInternalDependenciesCache dependenciesCache,
            List<LinkingMessage> messagesToEvaluate,
            List<LinkingMessage> messagesThatStayInTheCycle)
        {
            var allEnvoysInCycle = GetAllEnvoysInCycles(dependenciesCache, currentEnvoy);
            if (messagesToEvaluate != null)
            {
                EvaluateMessages(allEnvoysInCycle, messagesToEvaluate, messagesThatStayInTheCycle);
            }
        }

        private static HashSet<EnvoyAndCompileSpecification> GetAllEnvoysInCycles(
            IInternalDependenciesCache dependenciesCache,
            Envoy currentEnvoy)
        {
            // Get all of the recursion cycles for each dependency.  Ie, walk the full recursion DAG.
            var recursionCycles = new List<RecursionCycle>();
            recursionCycles.AddRange(dependenciesCache.GetGoodAndBadRecursionCycles(currentEnvoy));

            var visitedEnvoys = new HashSet<EnvoyAndCompileSpecification>();

            // Processing dependencies may change the count of recursionCycles as we come across cycles
            // we haven't processed.  Thus, iterate indexing directly on the list.

            int c = 0;
            // recursionCycles[0] is read before any count check, so this loop needs the current
            // envoy to have at least one cached cycle. With an empty cache it throws instead of
            // returning an empty set.
            do
            {
                foreach (var item in recursionCycles[c].ItemsInCycle)
                {
                    // HashSet.Add returns false for an item already seen. Each envoy and compile
                    // specification pair therefore has its cycles expanded only once, which stops
                    // the walk from going around forever on shared items.
                    if (visitedEnvoys.Add(item.EnvoyAndCompileSpecification))
                    {
                        var itemCycles = dependenciesCache.GetGoodAndBadRecursionCycles(item.Envoy);
                        // Another item's cycles are pulled in only when that item has more than
                        // one. An item with exactly one cycle only has the cycle it was reached
                        // through, so skipping it loses nothing.
                        if (itemCycles.Count > 1)
                        {
                            foreach (var itemCycle in itemCycles)
                            {
                                // Cycles are compared by rotation, so [A,B,C] and [B,C,A] count as
                                // one cycle. Without this check the same cycle would be queued
                                // again and walked twice.
                                if (!recursionCycles.Any(knownCycle => CyclesHelper.RotationallyEqual(knownCycle.ItemsInCycle, itemCycle.ItemsInCycle)))
                                {
                                    recursionCycles.Add(itemCycle);
                                }
                            }
                        }
                    }
                }
            }
            while (++c < recursionCycles.Count);

            return visitedEnvoys;
        }

        /// <summary>
        /// Removes all messages from <paramref name="messagesToEvaluate"/> that were discovered
        /// by an envoy in <paramref name="visitedEnvoys"/> and optionally transfers them to
        /// <paramref name="messagesThatStayInTheCycle"/>.
        /// </summary>
        /// <param name="visitedEnvoys">
        /// Envoys that were visited in the recursion cycle.
        /// </param>
        /// <param name="messagesToEvaluate">
        /// Of these linking messages, evaluate which ones are in the recursion cycle.
        /// </param>
        /// <param name="messagesThatStayInTheCycle">
        /// List of linking messages that are in the recursion cycle which are discovered
        /// by the envoys in the recursion cycle.
        /// </param>
        private static void EvaluateMessages(
            HashSet<EnvoyAndCompileSpecification> visitedEnvoys,
            List<LinkingMessage> messagesToEvaluate,
            List<LinkingMessage> messagesThatStayInTheCycle)
        {
            // Messages other than unresolved dependencies whose target is part of the cycle
            // are moved out of the messages to evaluate before looking at the discovering envoys.
            for (int i = messagesToEvaluate.Count - 1; i >= 0; i--)
            {
                var message = messagesToEvaluate[i];
                // Unresolvable dependency messages skip the target test and only go through the
                // discovering envoy check below.
                if (message.Descriptor == CompilerServiceErrorMessages.UnresolvableOrUnloadedDependency)
                {
                    continue;
                }

                // A message whose target is inside the cycle is moved out no matter who found it.
                if (visitedEnvoys.Any(item => item.Envoy == message.TargetEnvoy))
                {
                    messagesToEvaluate.RemoveAt(i);
                    if (messagesThatStayInTheCycle != null)
                    {
                        messagesThatStayInTheCycle.Add(message);
                    }
                }
            }

            if (!messagesToEvaluate.Any())
            {
                return;
            }

            foreach (var visitedEnvoyAndCompileSpecification in visitedEnvoys)
            {
                var visitedEnvoy = visitedEnvoyAndCompileSpecification.Envoy;
                var linkingMessages = visitedEnvoy.MessageScope.AllMessages.GetMessages(visitedEnvoy).OfType<LinkingMessage>().ToArray();
                
                for (int i = messagesToEvaluate.Count - 1; i >= 0; i--)
                {
                    LinkingMessage containingMessage = messagesToEvaluate[i];
                    var linkingMessage = LinkingMessageHelper.FindLinkingMessage(linkingMessages, containingMessage, visitedEnvoyAndCompileSpecification.CompileSpecification);
                    // When the envoy has no matching message, the message's own discovering envoys
                    // are used. It moves out if any discoverer lies outside the cycle.
                    if ((linkingMessage?.DiscoveringEnvoys() ?? containingMessage.DiscoveringEnvoys()).Any(envoy => ! visitedEnvoys.Any(item => item.Envoy == envoy)))
                    {
                        messagesToEvaluate.RemoveAt(i);
                        messagesThatStayInTheCycle?.Add(containingMessage);

                        // Stopping here avoids loading messages for the envoys that are left.
                        if (!messagesToEvaluate.Any())
                        {
                            // No need to evaluate anymore;  nothing present to evaluate!
                            return;
                        }
                    }
                }
            }
        }

        #region Classes

        private sealed class MethodCallRecursiveCyclesHelper : RecursiveLinkingCyclesHelper
        {
            private bool IsRecursionSupportedByTarget { get; }

            private MethodCallRecursiveCyclesHelper(
                DependentSourceItem startItem,
                IInternalDependenciesCache dependenciesCache,
                CompilerService compilerService,
                TargetCompiler targetCompiler)
                : base(startItem, dependenciesCache, compilerService)
            {
                this.IsRecursionSupportedByTarget = targetCompiler.IsRecursionSupported();
            }

            public static IEnumerable<RecursionCycle> FindCycles(
                DependentSourceItem startItem,
                IInternalDependenciesCache dependenciesCache,
                CompilerService compilerService,
                TargetCompiler targetCompiler)
            {
                // Dynamic API compile specifications are never searched for method call cycles as
                // a starting point.
                if (DynamicApiHelper.IsDynamicApiCompileSpecification(startItem.CompileSpecification))
                {
                    return Enumerable.Empty<RecursionCycle>();
                }

                var self = new MethodCallRecursiveCyclesHelper(startItem, dependenciesCache, compilerService, targetCompiler);
                return self.FindCycles();
            }

            protected override bool IncludeDependentSourceInCycleCheckCore(DependentSource dependentSource)
            {
                return dependentSource.Dependency is MethodCallLinkingDependency;
            }

            protected override IEnumerable<RecursionCycle> ToRecursionCycles(List<List<DependentSourceItem>> cycles)
            {
                if (!cycles.Any())
                {
                    return Enumerable.Empty<RecursionCycle>();
                }

                // Without native support, every cycle is bad. disablerFound is set to true so that
                // ShouldSetRecursionMessage reports the target message and not the stateless
                // reentrant message.
                if (!this.IsRecursionSupportedByTarget)
                {
                    // If the target doesn't support recursion natively, they are guaranteed to be bad cycles.
                    return cycles.Select(cycle => new RecursionCycle(cycle, isGoodCycle: false, disablerFound: true));
                }

                var recursionCycles = new List<RecursionCycle>();

                // Order the cycles and remove any identical cycles that may be found.
                var visitedCycles = new List<IEnumerable<DependentSourceItem>>();
                // Shorter cycles come first, so when two cycles have the same members once Dynamic
                // API items are dropped, the shortest one is kept.
                foreach (var cycle in cycles.OrderBy(cycle => cycle.Count))
                {
                    // Dynamic Api items can contain methodcalls cycles,
                    // which should only be treated as part of recursion cycle if outer CS fails during analysis
                    // as such, delay dynamic api cs to second pass and ignore cycles if outer CS fails.
                    var cycleExcludingDynamicApi = GetCycleExcludingDynamicApi(cycle).ToList();
                    // UnorderedEquals ignores order, so cycles that differ only by rotation or by
                    // Dynamic API members are treated as duplicates.
                    if (visitedCycles.Any(previousCycle => previousCycle.UnorderedEquals(cycleExcludingDynamicApi)))
                    {
                        // We've already completed this one.
                        continue;
                    }

                    visitedCycles.Add(cycleExcludingDynamicApi);

                    // Determine whether the VI defines its support for recursion.  If not, target
                    // should always define.  Otherwise, we only support if its allowed to be.  If
                    // not defined, assume reentrancy is not supported.
                    bool isSupported = true;
                    // If its disabled for _any_ part of the cycle, then this is a good cycle
                    bool disablerFound = false;
                    foreach (var item in cycleExcludingDynamicApi)
                    {
                        var methodCallTarget = item.Envoy.GetMethodCallTarget();
                        // When any member is not yet analyzed, semantic analysis is requested and
                        // the scan stops. The cycle is still added using the flags gathered so
                        // far, which may change once the analysis is done.
                        if (!methodCallTarget.Initialized)
                        {
                            this.AnyMocCompiler.RequestSemanticAnalysisIfNeeded(item.CompileSpecification, null, null, "ToRecursionCycles");
                            // Because of potential caching along the way, we potentially show errors
                            // that were resolved "after the fact" -- like after the recompile command
                            // was executed.
                            break;
                        }

                        // A member marked Supported makes the cycle good unless a later member is
                        // Unsupported. Unsupported resets isSupported to true and ends the scan at
                        // once.
                        if (methodCallTarget.Recursion == RecursionSupport.Supported)
                        {
                            isSupported = false;
                        }
                        else if (methodCallTarget.Recursion == RecursionSupport.Unsupported)
                        {
                            isSupported = true;
                            disablerFound = true;
                            break;
                        }
                    }

                    // isSupported set to true here means the cycle is reported as bad, not good.
                    // The name is the reverse of its meaning at this point.
                    if (isSupported)
                    {
                        // Valid native cycle
                        recursionCycles.Add(new RecursionCycle(cycleExcludingDynamicApi, isGoodCycle: false, disablerFound: disablerFound));
                    }
                    else
                    {
                        recursionCycles.Add(new RecursionCycle(cycleExcludingDynamicApi));
                    }
                }

                return recursionCycles;
            }

            private IEnumerable<DependentSourceItem> GetCycleExcludingDynamicApi(IEnumerable<DependentSourceItem> cycle)
            {
                foreach (var item in cycle)
                {
                    if (!DynamicApiHelper.IsDynamicApiCompileSpecification(item.CompileSpecification))
                    {
                        yield return item;
                    }
                }
            }
        }

        private sealed class DisallowRecursiveCyclesHelper : RecursiveLinkingCyclesHelper
        {
            private DisallowRecursiveCyclesHelper(
               DependentSourceItem startItem,
               IInternalDependenciesCache dependenciesCache,
               CompilerService compilerService)
               : base(startItem, dependenciesCache, compilerService)
            {
            }

            public static IEnumerable<RecursionCycle> FindCycles(
                DependentSourceItem startItem,
                IInternalDependenciesCache dependenciesCache,
                CompilerService compilerService)
            {
                var self = new DisallowRecursiveCyclesHelper(startItem, dependenciesCache, compilerService);
                return self.FindCycles();
            }

            protected override bool IncludeDependentSourceInCycleCheckCore(DependentSource dependentSource)
            {
                return dependentSource.Dependency is DisallowsCyclesLinkingDependency;
            }

            protected override IEnumerable<RecursionCycle> ToRecursionCycles(List<List<DependentSourceItem>> cycles)
            {
                return cycles.Select(cycle => new RecursionCycle(cycle, isGoodCycle: false, disablerFound: false));
            }
        }

        private sealed class DefaultRecursiveCyclesHelper : RecursiveLinkingCyclesHelper
        {
            private DefaultRecursiveCyclesHelper(
               DependentSourceItem startItem,
               IInternalDependenciesCache dependenciesCache,
               CompilerService compilerService)
               : base(startItem, dependenciesCache, compilerService)
            {
            }

            public static IEnumerable<RecursionCycle> FindCycles(
                DependentSourceItem startItem,
                IInternalDependenciesCache dependenciesCache,
                CompilerService compilerService)
            {
                var self = new DefaultRecursiveCyclesHelper(startItem, dependenciesCache, compilerService);
                return self.FindCycles();
            }

            protected override bool IncludeDependentSourceInCycleCheckCore(DependentSource dependentSource)
            {
                // This is the complement of the two helpers above. Each linking dependency is
                // checked by exactly one of the three helpers.
                return !(dependentSource.Dependency is MethodCallLinkingDependency || dependentSource.Dependency is DisallowsCyclesLinkingDependency);
            }

            protected override IEnumerable<RecursionCycle> ToRecursionCycles(List<List<DependentSourceItem>> cycles)
            {
                return cycles.Select(cycle => new RecursionCycle(cycle));
            }
        }

        private abstract class RecursiveLinkingCyclesHelper
        {
            private readonly DependentSourceItem _startItem;
            private readonly IInternalDependenciesCache _dependenciesCache;
            private readonly CompilerService _startItemCompilerService;

            protected abstract bool IncludeDependentSourceInCycleCheckCore(DependentSource dependentSource);
            protected abstract IEnumerable<RecursionCycle> ToRecursionCycles(List<List<DependentSourceItem>> cycles);

            private readonly Dictionary<DependentSourceItem, List<List<DependentSourceItem>>> _referencePathsBackToStart = new Dictionary<DependentSourceItem, List<List<DependentSourceItem>>>();

            protected RecursiveLinkingCyclesHelper(
                DependentSourceItem startItem,
                IInternalDependenciesCache dependenciesCache,
                CompilerService startItemCompilerService)
            {
                _startItem = startItem;
                _dependenciesCache = dependenciesCache;
                _startItemCompilerService = startItemCompilerService;
            }

            private bool IncludeDependentSourceInCycleCheck(DependentSource dependentSource)
            {
                // Only linking message dependencies take part. The subclass filter narrows that
                // further.
                return dependentSource.Dependency is LinkingMessageDfirDependency && this.IncludeDependentSourceInCycleCheckCore(dependentSource);
            }

            protected IAnyMocCompiler AnyMocCompiler
            {
                get
                {
                    return _startItemCompilerService.AnyMocCompiler;
                }
            }

            protected IEnumerable<RecursionCycle> FindCycles()
            {
                this.FindBadRecursiveCyclesHelper(_startItem, new HashSet<DependentSourceItem>());

                // The start item always has an entry here, because FindBadRecursiveCyclesHelper
                // stores it before looking at any dependency.
                var cycles = this._referencePathsBackToStart[_startItem];
                return ToRecursionCycles(cycles);
            }

            /// <summary>
            /// This is a depth-first search from currentItem. It records, for each item, every path
            /// that leads back to the start item. Paths are stored reversed: for start S calling A
            /// calling B calling S, the entry for S is [B, A, S].
            /// </summary>
            private void FindBadRecursiveCyclesHelper(DependentSourceItem currentItem, HashSet<DependentSourceItem> currentHierarchy)
            {
                // currentHierarchy holds the items on the path being walked right now. The item is
                // removed again on exit, so it only blocks cycles back into the current path and
                // not other branches that reach the same item.
                currentHierarchy.Add(currentItem);
                var allCyclesFromItem = new List<List<DependentSourceItem>>();
                // The entry is stored before recursing. When another branch later reaches this
                // item, it reuses the entry without walking it again. An item still on the stack
                // may have an incomplete list at that moment.
                this._referencePathsBackToStart[currentItem] = allCyclesFromItem;
                var visitedDependentSources = new HashSet<DependentSourceItem>();
                foreach (var dependentSource in this._dependenciesCache.GetDependentSources(currentItem.CompileSpecification))
                {
                    if (!IncludeDependentSourceInCycleCheck(dependentSource))
                    {
                        continue;
                    }

                    if (dependentSource.DependencyStatus != DependencyStatus.Enabled)
                    {
                        continue;
                    }

                    var childItem = dependentSource.DependentSourceItem;
                    if (childItem.Envoy?.IsValidState() != true)
                    {
                        continue;
                    }

                    // A file that is linked several times from the same source is followed once.
                    // Without this, duplicate cycles would be added for it.
                    if (visitedDependentSources.Contains(childItem))
                    {
                        continue;
                    }

                    visitedDependentSources.Add(childItem);

                    var  compilerServiceForChildEnvoy = GetCompilerServiceForEnvoy(childItem.Envoy);
                    // A child with no compiler service, or one that has switched recursion
                    // checking off, ends the walk on this branch.
                    if (compilerServiceForChildEnvoy?.ShouldDoRecursionCheck != true)
                    {
                        continue;
                    }

                    // Reaching the start item closes a cycle whose last element is currentItem.
                    // This is checked before the hierarchy test because the start item is always
                    // in currentHierarchy while it is being walked.
                    if (this._startItem.RotationalCompare(childItem))
                    {
                        allCyclesFromItem.Add(new List<DependentSourceItem>() { currentItem });
                    }
                    else if (!currentHierarchy.Contains(childItem))
                    {
                        // Memoized results let shared subgraphs be walked once. Paths from a child
                        // whose walk began under a different ancestor are still reused as they
                        // were recorded.
                        if (!this._referencePathsBackToStart.ContainsKey(childItem))
                        {
                            this.FindBadRecursiveCyclesHelper(childItem, currentHierarchy);
                        }

                        foreach (var cycleFromChild in this._referencePathsBackToStart[childItem])
                        {
                            // Each child path is copied and gets the current item appended, so the
                            // stored lists are never changed. For example, [B] from child B
                            // becomes [B, A] at A.
                            var copy = new List<DependentSourceItem>(cycleFromChild.Count + 1);
                            copy.AddRange(cycleFromChild);
                            copy.Add(currentItem);
                            allCyclesFromItem.Add(copy);
                        }
                    }
                }

                currentHierarchy.Remove(currentItem);
            }

            private CompilerService GetCompilerServiceForEnvoy(Envoy envoy)
            {
                if (envoy == _startItem.Envoy)
                {
                    return _startItemCompilerService;
                }

                return envoy.GetCompilerService();
            }
        }

        #endregion
    }
}
