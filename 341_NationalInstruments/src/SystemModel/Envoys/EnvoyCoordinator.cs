using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemModel.Envoys
{
	internal sealed class EnvoyCoordinator : IEnvoyCoordinator
	{
		private readonly Envoy _rootEnvoy;
		private readonly IEnvoyFacadeHelper _envoyFacadeHelper;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="rootEnvoy">The envoy associated with the root host content.</param>.
		/// <param name="envoyFacadeHelper">An instance of <see cref="IEnvoyFacadeHelper"/> for querying scoping semantics on the envoys.</param>
		public EnvoyCoordinator(Envoy rootEnvoy, IEnvoyFacadeHelper envoyFacadeHelper)
		{
			_rootEnvoy = rootEnvoy;
			_envoyFacadeHelper = envoyFacadeHelper;
		}

		/// <summary>
		/// Given the reparented child process, get the parent process' associated envoy and add the child's associated (non-scoping) envoy to it.
		/// </summary>
		/// <param name="process">
		/// The process which is being reparented.
		/// </param>
		/// <param name="oldOwner">
		/// The owner of the process prior to reparenting.
		/// </param>
		[SuppressMessage("ReSharper", "AccessToModifiedClosure", Justification = "We're not actually doing that.")]
		public bool ReparentAssociatedEnvoyIfNecessary(IProcess process, IProcess oldOwner)
		{
			// The nearest ancestor that has an envoy becomes the new owner; when no ancestor has
			// one, the root envoy is used.
			var firstEnvoyInAncestorChain = process.AncestorProcesses.Select(x => _envoyFacadeHelper.GetAssociatedEnvoy(x)).FirstOrDefault(x => x is not null) ?? _rootEnvoy;
			if (firstEnvoyInAncestorChain == _rootEnvoy && _rootEnvoy.ReferencesEnvoyManager())
			{
				//Not allowed to move the root.
				return false;
			}
			// The search stops at the first process on each branch that has an envoy, and that
			// envoy's subtree moves with it; only envoy-less processes are searched further down.
			var eventContributors = new List<Tuple<IProcess, Envoy>>();
			//looking for all content that has an envoy associated with it.  Note that this is a breadth first traversal.
			var unexamined = new Queue<IProcess>();
			unexamined.Enqueue(process);
			while (unexamined.Count > 0)
			{
				var current = unexamined.Dequeue();
				var associatedEnvoy = _envoyFacadeHelper.GetAssociatedEnvoy(current);
				if (associatedEnvoy is not null)
				{
					//This is a process that we have an envoy for
					eventContributors.Add(new Tuple<IProcess, Envoy>(current, associatedEnvoy));
				}
				else
				{
					//Leaf processes that don't participate in eventing don't even create envoys.  They need to be examined for children that do though.
					unexamined.EnqueueRange(current.Subprocesses);
				}
			}
			var envoyMoved = false;
			var ancestorEnvoy = firstEnvoyInAncestorChain;
			foreach (var contributor in eventContributors)
			{
				firstEnvoyInAncestorChain = ancestorEnvoy;
				//We need to re-parent each eligible envoy associated with interesting model content.
				var eventContent = contributor.Item1;
				var envoy = contributor.Item2;
				// Software content that would land directly under the root goes under the
				// project's null target instead, when one exists.
				if (firstEnvoyInAncestorChain == _rootEnvoy && ((ISystemModelContent)eventContent).IsKind<SoftwareKind>())
				{
					//If this envoy is being reparented under a root external application use that instead.
					if (envoy.Project.GetNullTarget() is not null)
					{
						// This reassignment applies to the current contributor only; the owner is
						// restored at the start of each iteration.
						firstEnvoyInAncestorChain = envoy.Project.GetNullTarget()!.Envoy;
					}
				}
				// An envoy that is already under the computed owner is left alone and does not
				// count as moved.
				if (firstEnvoyInAncestorChain != envoy.Owner)
				{
					//If the new parent is different from the old then
					//We need to perform some move operation on eventContent to put it in the right scope
					var envoyManager = eventContent.QueryService<IEnvoyManagementService>().FirstOrDefault();
					if(envoyManager is not null)
					{
						envoyManager.OnParented(eventContent, oldOwner: oldOwner, envoyFacadeHelper: _envoyFacadeHelper);
					}
					else
					{
						// Content that has an envoy but no management service to move it is
						// treated as an inconsistent model rather than skipped.
						throw new InvalidOperationException("Content has associated Envoy without IEnvoyManagementService");
					}
					// The name check runs only in debug and test code because it walks the whole
					// scope subtree.
					if (GlobalTestingState.IsDebugOrTestCode)
					{
						//Assert that we didn't create a duplicate envoy name when reparenting
						//To save Perf in release we will just protect debug & testing
						var closestContainingNameScopingEnvoy =
							firstEnvoyInAncestorChain.GetTargetScopeService() ??
							eventContent.AncestorProcesses.Select(x => _envoyFacadeHelper.GetAssociatedEnvoy(x))
								.Select(e => e?.GetTargetScopeService())
								.FirstOrDefault(scope => scope is not null) ??
							_rootEnvoy.GetTargetScopeService();
						CheckEnvoyNamesAreUnique(envoy, closestContainingNameScopingEnvoy);
					}
					envoyMoved = true;
				}
			}
			// True when at least one envoy changed owner; false also covers the refused move of
			// the root.
			return envoyMoved;
		}

		private void CheckEnvoyNamesAreUnique(Envoy envoy, ITargetScopeService? owningNameScopingEnvoy)
		{
			Envoy? owningNameScoper = owningNameScopingEnvoy?.Envoy;
			ISystemModelContent? owningNameScopingContent = _envoyFacadeHelper.GetAssociatedContent(owningNameScoper);
			// A scoping envoy keeps its own name scope, so moving it cannot clash in the parent;
			// the check also needs the scope to map back to content.
			if (!envoy.IsTargetScopingEnvoy() && owningNameScopingContent is not null)
			{
				CheckEnvoyNamesAreUniqueForEachDescendantScope(owningNameScoper!);
			}
		}

		/// <summary>
		/// Check for uniqueness of an envoy name in the given scope. This method will check for envoys nested in another envoy, and validate uniqueness in their scope as well.
		/// </summary>
		/// <param name="scopedEnvoy">The containing envoy. The name of this envoy is the first namespace of the child envoys.</param>
		private void CheckEnvoyNamesAreUniqueForEachDescendantScope(Envoy scopedEnvoy)
		{
			var scopingProcess = (IProcess)_envoyFacadeHelper.GetAssociatedContent(scopedEnvoy)!;
			var envoyNamespace = new HashSet<QualifiedName>();
			var processesToExamine = new Queue<IProcess>();
			List<Envoy>? namedScopesToExamine = null;
			processesToExamine.EnqueueRange(scopingProcess.Subprocesses);
			while (processesToExamine.Count > 0)
			{
				var currentProcess = processesToExamine.Dequeue();
				var currentProcessAssociatedEnvoy = _envoyFacadeHelper.GetAssociatedEnvoy(currentProcess);
				if (currentProcessAssociatedEnvoy is not null)
				{
					// Names under a scoping envoy live in that envoy's own namespace, so its
					// children are checked by a separate recursive call rather than in this set.
					if (currentProcessAssociatedEnvoy.IsScopingEnvoy())
					{
						(namedScopesToExamine ??= new()).Add(currentProcessAssociatedEnvoy);
					}
					else
					{
						processesToExamine.EnqueueRange(currentProcess.Subprocesses);
					}
					// HashSet.Add returns false for a name already seen in this scope, which fails
					// the assert.
					Log.Assert(0x5af6ce6a, envoyNamespace.Add(currentProcessAssociatedEnvoy.Name), "Names are not longer unique after reparent operation");
				}
				else
				{
					processesToExamine.EnqueueRange(currentProcess.Subprocesses);
				}
			}
			if (namedScopesToExamine is not null)
			{
				foreach (var innerScopingEnvoy in namedScopesToExamine)
				{
					CheckEnvoyNamesAreUniqueForEachDescendantScope(innerScopingEnvoy);
				}
			}
		}

		public Envoy CreateEnvoyForContent(ISystemModelContent content, FileStreamInfo info)
		{
			if (content.CheckValueIsTrue(Symbols.SuppressEnvoyCreation))
			{
				// Callers must handle a null result when envoy creation is suppressed or no
				// management service is registered.
				return null!;
			}
			var envoyServices = content.QueryService<IEnvoyManagementService>();
			var envoyService = envoyServices.FirstOrDefault();
			if (envoyService is null)
			{
				return null!;
			}
			envoyService.OnCreated(content, _envoyFacadeHelper, info);
			var envoy = _envoyFacadeHelper.GetAssociatedEnvoy(content);
			if (envoy is not null)
			{
				// Keywords come from the owning target process, or the general target kind when
				// there is none.
				var bindingKeywords = EnvoyBindingKeywordService.CalculateBindingKeywords(content, content.FindOwningTargetProcess()).ToList();
				if (bindingKeywords.Any())
				{
					// The binding keywords are applied once the envoy has been created.
					envoy.ChangeBindingKeywords(bindingKeywords, null);
				}
			}
			return envoy!;
		}

		public void UpdateEnvoyBindingKeywords(ISystemModelContent content, IProcess oldTarget, IProcess newTarget, bool force)
		{
			// Even with equal targets, force recalculates keywords, for example after the
			// content's kind changes.
			if (!force && oldTarget == newTarget)
			{
				// No-op.
				return;
			}
			foreach (var item in content.SelfAndDescendantContent)
			{
				var envoy = _envoyFacadeHelper.GetAssociatedEnvoy(item);
				if (envoy is not null)
				{
					var bindingKeywords = EnvoyBindingKeywordService.CalculateBindingKeywords(item, newTarget).ToList();
					var oldBindingKeywords = EnvoyBindingKeywordService.CalculateBindingKeywords(item, oldTarget).ToHashSet();
					if (force || !oldBindingKeywords.SetEquals(bindingKeywords))
					{
						// What remains are the keywords to remove: those valid for the old target
						// but not the new one.
						oldBindingKeywords.ExceptWith(bindingKeywords);
						// The old kind keyword differs from the current one when the item's kind
						// has changed, so it is removed explicitly.
						if (envoy.TryFindKindKeyword(out var originalKindBindingKeyword) && originalKindBindingKeyword != item.Kind.ToKeyword())
						{
							// Remove the original kind keyword when the kind changes.
							oldBindingKeywords.Add(originalKindBindingKeyword);
						}
						envoy.ChangeBindingKeywords(bindingKeywords, oldBindingKeywords);
					}
				}
			}
		}
	}
}
