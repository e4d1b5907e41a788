using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.SystemModel.Envoys
{
    /// <summary>
    /// This class coordinates the reparenting of an <see cref="Envoy"/> in response to its process being reparented.
    /// </summary>
    internal class EnvoyCoordinator : IEnvoyCoordinator
    {
        private readonly Envoy _rootEnvoy;
        private readonly IEnvoyFacadeHelper _envoyFacadeHelper;

        public EnvoyCoordinator(Envoy rootEnvoy, IEnvoyFacadeHelper envoyFacadeHelper)
        {
            _rootEnvoy = rootEnvoy;
            _envoyFacadeHelper = envoyFacadeHelper;
        }

        /// <inheritdoc />
        public bool ReparentAssociatedEnvoyIfNecessary(IProcess process, IProcess oldOwner)
        {
            // Determine the envoy's ancestor scope.
            var ancestorScope = process.AncestorProcesses.Select(x => _envoyFacadeHelper.GetAssociatedEnvoy(x)).FirstOrDefault(x => x != null) ?? _rootEnvoy;

            // In Neutral we should avoid reparenting sticky nodes such as Targets as well as its associated Envoy.
            // This behavior can occur as a result of external or cyclical reference detection.
            // However, the Target maybe reparented when reconstructing the NeutralSystemModel.
            if (ReferenceEquals(ancestorScope, _rootEnvoy) && _rootEnvoy.ReferencesEnvoyManager())
            {
                // Returning false tells the caller nothing moved, so a root-level move is ignored
                // whenever the root references an envoy manager.
                return false;
            }

            // Find envoy-related descendant subprocesses and reparent their envoys if the ancestor scope changed.
            // Non-descendant subprocesses have envoys elsewhere in the envoy hierarchy, so checking them for a new ancestor scope is incorrect.
            var subprocessDisplayEnvoyPairs = new List<Tuple<IProcess, Envoy>>();
            // Breadth-first walk that stops at the first envoy on each branch; envoys further down
            // move with their owner and need no own reparent.
            var subprocesses = new Queue<IProcess>();
            subprocesses.Enqueue(process);
            while (subprocesses.Count > 0)
            {
                var subprocess = subprocesses.Dequeue();
                var subprocessEnvoy = _envoyFacadeHelper.GetAssociatedEnvoy(subprocess);
                if (subprocessEnvoy != null)
                {
                    // Subprocess is envoy-related, record for later.
                    subprocessDisplayEnvoyPairs.Add(new Tuple<IProcess, Envoy>(subprocess, subprocessEnvoy));
                }
                else
                {
                    // Subprocess is not envoy-related, process its children.
                    subprocesses.EnqueueRange(subprocess.Subprocesses);
                }
            }

            var didReparent = false;
            var originalAncestorScope = ancestorScope;
            // Only envoys whose owner differs from the computed ancestor scope are moved, so
            // calling this twice for the same move reports false the second time.
            foreach (var subprocessEnvoyPair in subprocessDisplayEnvoyPairs)
            {
                ancestorScope = originalAncestorScope;
                var reparentedProcess = subprocessEnvoyPair.Item1;
                var reparentedProcessEnvoy = subprocessEnvoyPair.Item2;
                var subprocessIsKindOfSoftwareOrSubtarget = reparentedProcess.IsKind<SoftwareKind>() || reparentedProcess.IsKind<SubtargetKind>();

                // Account for the fact that sticky subcontent should not be reparented under NullTarget.
                if (ReferenceEquals(ancestorScope, _rootEnvoy) && subprocessIsKindOfSoftwareOrSubtarget && reparentedProcessEnvoy.Project.GetNullTarget() != null)
                {
                    // This reassignment applies to the current pair only; the scope is restored
                    // at the start of each iteration.
                    ancestorScope = reparentedProcessEnvoy.Project.GetNullTarget().Envoy;
                }

                if (ReferenceEquals(ancestorScope, reparentedProcessEnvoy.Owner))
                {
                    continue;
                }

                // Find the Envoy managing service that manages the reparented subprocess.
                var reparentedEnvoyManagementService = reparentedProcess.QueryService<IEnvoyManagementService>().FirstOrDefault();
                if (reparentedEnvoyManagementService != null)
                {
                    // Let the Envoy management service reparent the envoy.
                    reparentedEnvoyManagementService.OnParented(reparentedProcess, oldOwner, _envoyFacadeHelper);
                }
                else
                {
                    // Every content item that owns an envoy must expose a management service;
                    // otherwise the envoy could not be moved and the hierarchies would diverge.
                    throw new InvalidOperationException("Content has associated Envoy without IEnvoyManagementService");
                }

                // The uniqueness check walks whole subtrees, so it runs only in debug or test
                // code.
                if (GlobalTestingState.IsDebugOrTestCode)
                {
                    // In order to determine if the envoys aren't uniquely named we need to find the closest TargetScopingEnvoy.
                    // In this case the TargetScopingEnvoy's process is the closest Target.
                    var scope = ancestorScope.GetTargetScopeService();
                    // Falls back first to the nearest ancestor envoy with a target scope, then to
                    // the root's scope, so the check always has a scope to start from.
                    scope = scope ?? reparentedProcess.AncestorProcesses.Select(x => _envoyFacadeHelper.GetAssociatedEnvoy(x)).Select(e => e.GetTargetScopeService()).FirstOrDefault(scope2 => scope2 != null);
                    scope = scope ?? _rootEnvoy.GetTargetScopeService();
                    CheckEnvoyNamesAreUnique(reparentedProcessEnvoy, scope);
                }

                didReparent = true;
            }

            return didReparent;
        }

        /// <summary>
        /// Checks names only below the scoping envoy that has associated content; with no content
        /// there is no process tree to walk.
        /// </summary>
        private void CheckEnvoyNamesAreUnique(Envoy envoy, ITargetScopeService owningNameScopingEnvoy)
        {
            var scopingEnvoy = (owningNameScopingEnvoy as IQualifiedScopeService)?.Envoy;
            var associatedContent = _envoyFacadeHelper.GetAssociatedContent(scopingEnvoy);
            // this verification is only needed when something _moved_ since it would not have been valid before
            // otherwise (prior to transaction completion). Additionally, it is _incorrect_ to check when the envoy
            // is a TargetScopingEnvoy because it can have a conflicting name with an "identically" named envoy
            // that was moved before it (i.e. {"One", "Two"} -> {"Two", "One"})
            if (!envoy.IsTargetScopingEnvoy() && associatedContent != null)
            {
                CheckEnvoyNamesAreUniqueForEachDescendantScope(scopingEnvoy);
            }
        }

        private void CheckEnvoyNamesAreUniqueForEachDescendantScope(Envoy scopedEnvoy)
        {
            // Each name must be unique within one scope, so nested scoping envoys are added to
            // this scope's set and then checked again as their own scope.
            var scopedProcess = (IProcess)_envoyFacadeHelper.GetAssociatedContent(scopedEnvoy);
            var possibleNameConflictHashSet = new HashSet<QualifiedName>();
            var descendantScopedEnvoys = new List<Envoy>();
            var descendantsYetToBeTested = new Queue<IProcess>();
            descendantsYetToBeTested.EnqueueRange(scopedProcess.Subprocesses);
            while (descendantsYetToBeTested.Count > 0)
            {
                var descendant = descendantsYetToBeTested.Dequeue();
                var descendantEnvoy = _envoyFacadeHelper.GetAssociatedEnvoy(descendant);
                if (descendantEnvoy != null)
                {
                    // A scoping envoy's children belong to its own scope and are not walked here;
                    // a plain envoy's children share this scope.
                    if (descendantEnvoy.IsScopingEnvoy())
                    {
                        descendantScopedEnvoys.Add(descendantEnvoy);
                    }
                    else
                    {
                        descendantsYetToBeTested.EnqueueRange(descendant.Subprocesses);
                    }

                    // The duplicate test runs even for scoping envoys, since their own name still
                    // lives in the enclosing scope.
                    Log.Assert(0x5AF6CE6Au, possibleNameConflictHashSet.Add(descendantEnvoy.Name),
                        "Names are not longer unique after reparent operation");
                }
                else
                {
                    descendantsYetToBeTested.EnqueueRange(descendant.Subprocesses);
                }
            }

            foreach (var descendantScope in descendantScopedEnvoys)
            {
                CheckEnvoyNamesAreUniqueForEachDescendantScope(descendantScope);
            }
        }

        /// <inheritdoc />
        public Envoy CreateEnvoyForContent(ISystemModelContent content, FileStreamInfo info)
        {
            // skip check if envoy creation is suppressed
            // this is currently used within the chart definition to ensure
            // that initial state diagrams don't generate envoys
            if (content.CheckValueIsTrue(Symbols.SuppressEnvoyCreation))
            {
                return null;
            }

            // Content without a management service gets no envoy, and null is returned, same as
            // when creation is suppressed.
            var envoyManagementService = content.QueryService<IEnvoyManagementService>().FirstOrDefault();
            if (envoyManagementService == null)
            {
                return null;
            }

            envoyManagementService.OnCreated(content, _envoyFacadeHelper, info);
            // The envoy is read back through the facade because OnCreated only registers it; an
            // implementation may register none, leaving null.
            var createdEnvoy = _envoyFacadeHelper.GetAssociatedEnvoy(content);
            if (createdEnvoy != null)
            {
                // Keywords are computed against the owning target at creation so a new envoy
                // starts out matching what a later target change would set.
                var envoyBindingKeywordsToAdd = EnvoyBindingKeywordService.CalculateBindingKeywords(content, content.FindOwningTargetProcess()).ToList();
                if (envoyBindingKeywordsToAdd.Any())
                {
                    createdEnvoy.ChangeBindingKeywords(envoyBindingKeywordsToAdd, null);
                }
            }

            return createdEnvoy;
        }

        /// <inheritdoc />
        public void UpdateEnvoyBindingKeywords(ISystemModelContent content, IProcess oldTarget, IProcess newTarget, bool force)
        {
            // With force set, keywords are rewritten even when the target is unchanged, for
            // example to repair a stale set.
            if (!force && ReferenceEquals(oldTarget, newTarget))
            {
                return;
            }

            foreach (var subprocess in content.SelfAndDescendantContent)
            {
                // This only needs to apply to Envoys as ProcessDisplays are moving to separate views; not key stuffing as of now.
                var envoy = _envoyFacadeHelper.GetAssociatedEnvoy(subprocess);
                if (envoy != null)
                {
                    var newBindingKeywords = EnvoyBindingKeywordService.CalculateBindingKeywords(subprocess, newTarget).ToList();
                    var oldBindingKeywords = EnvoyBindingKeywordService.CalculateBindingKeywords(subprocess, oldTarget).ToHashSet();
                    // Skips envoys whose keyword sets would be identical under both targets, so
                    // unaffected descendants are not touched.
                    if (force || !oldBindingKeywords.SetEquals(newBindingKeywords))
                    {
                        // Only keywords that belonged to the old target and not the new one are
                        // removed; shared ones stay in place.
                        oldBindingKeywords.ExceptWith(newBindingKeywords);
                        // A kind keyword that differs from the current kind is also dropped, even
                        // when it is not among the computed old keywords.
                        if (envoy.TryFindKindKeyword(out var kindKeyword) && kindKeyword != subprocess.Kind.ToKeyword())
                        {
                            // Handle legacy targets where a specific kind was used instead of the generic :System:Target.
                            oldBindingKeywords.Add((BindingKeyword)kindKeyword);
                        }

                        envoy.ChangeBindingKeywords(newBindingKeywords, oldBindingKeywords);
                    }
                }
            }
        }
    }
}
