using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Linking
{
	/// <summary>
	/// Extension methods for IQualifiedDependencyTargetNotFound
	/// </summary>
	public static class QualifiedDependencyTargetNotFoundExtension
	{
		/// <summary>
		/// Extension helper method for IQualifiedDependencyTargetNotFound to walk ancestors in an attached element.
		/// </summary>
		/// <param name="dependency">IQualifiedDependency</param>
		/// <param name="targets">Envoy targets</param>
		/// <param name="options"> provides auto resolve options</param>
		/// <param name="onComplete"> The action launched when the target not found calls are complete. Passes null if
		/// successful, otherwise passes an exception.</param>
		public static void EvaluateTargetNotFoundHelper(this IQualifiedDependency dependency, IEnumerable<Envoy> targets, ResolveOptions options, Action<Exception> onComplete)
		{
			var element = dependency.Element;
			// A detached or missing element returns without calling onComplete, so callers must
			// not rely on the callback always firing.
			if (element == null || element.State != ElementState.Attached)
			{
				return;
			}

			// Walk our ancestors to see if any care about what just happened
			if (targets == null || !targets.Any())
			{
				// No qualified targets are available
				List<IDependencyTargetNotFound> dependencyTargetNotFoundList;
				// The ancestor list is copied under the read lock so the asynchronous handlers
				// below run without holding it.
				using (element.AcquireModelReadLock())
				{
					dependencyTargetNotFoundList =
						element.GetAncestors().OfType<IDependencyTargetNotFound>().ToList();
				}

				// Ancestors are asked one at a time; the next is only asked after the previous one
				// reports it did not resolve the dependency.
				CallDependencyTargetNotFound(dependencyTargetNotFoundList.GetEnumerator(), dependency, options, element,
					onComplete);
			}
			else
			{
				// We have a qualified target, the referencing envoy is responsible for dependency resolution in this case.
				var envoy = element.ElementServices.ReferencingEnvoy;
				var project = envoy != null && envoy.Rooted ? envoy.Project : null;
				// No project work is started during recommit or rollback, and onComplete is not
				// called in that case either.
				if(project != null && !envoy.TransactionManager.IsInRecommit && !envoy.TransactionManager.IsInRollback)
				{
					foreach (var target in targets)
					{
						// onComplete is passed to every target, so with several targets it can be
						// called once per target.
						project.OnQualifiedTargetWithNonMatchingDependenciesAdded(target, new List<IQualifiedDependency> { dependency }, options, onComplete);
					}
				}
			}
		}

		private static void CallDependencyTargetNotFound(IEnumerator<IDependencyTargetNotFound> enumerator, IQualifiedDependency dependency, ResolveOptions options, Element element, Action<Exception> onComplete)
		{
			// An empty ancestor list reaches the else branch at once and completes with null.
			if (enumerator.MoveNext())
			{
				enumerator.Current.DependencyTargetNotFound(element, dependency.TargetName,
					options, resolved =>
					{
						if (resolved)
						{
							onComplete(null); // accepting method has resolved dependency
						}
						else
						{
							// Recursion happens inside the callback, so the chain advances only as
							// each handler answers.
							CallDependencyTargetNotFound(enumerator, dependency, options, element, onComplete);
						}
					});
			}
			else
			{
				// Running out of ancestors is still reported as null, the same as success;
				// unresolved is not an error here.
				onComplete(null);
			}
		}

		#region PreloadDependency

		/// <summary>
		/// Helper method for preloading dependencies at design time if the name matches virtual targets.
		/// </summary>
		/// <param name="dependency">The dependency to preload.</param>
		/// <param name="action">Optional action to execute after dependency is preloaded.</param>
		public static void PreloadDependencyHelper(this IQualifiedDependency dependency, Action action)
		{
			Verifier.VerifyArgumentIsNotNull(dependency, "dependency");

			// The element's service scope is preferred; the source's parent scope is used only
			// when the dependency has no element.
			ITargetScope scope;
			var element = dependency.Element;
			if (element != null)
			{
				scope = element.ElementServices.ServiceScope as ITargetScope;
			}
			else
			{
				scope = dependency.Source.ParentScope as ITargetScope;
			}
			if (scope == null)
			{
				ITargetScopeService scopeService = null;
				if (element != null)
				{// Tells the TargetScopeService to look not only at the owning scoped element but also at the element's owners.
					// Passing true lets the search continue up through the element's owners, not
					// just the scoped element itself.
					scopeService = element.GetOwningTargetScope(true); // Visiting Owner.
				}
				else if (dependency.Source.ParentScope is Envoy)
				{
					scopeService = ((Element)dependency.Source.ParentScope).GetOwningTargetScope(true);
				}
				scope = scopeService != null ? scopeService.TargetScope : null;
			}
			if (scope == null)
			{
				StringBuilder message = new StringBuilder("Failed to find scope:");
				message.AppendLine("Dependency = " + dependency.GetType().FullName);
				if (element != null)
				{
					message.AppendLine("Element = " + element.GetType().FullName + ", Rooted = " + element.Rooted);
				}
				else
				{
					message.AppendLine("Element = <NULL>");
				}
				message.AppendLine("Source = " + dependency.Source.GetType().FullName);

				// With no scope the dependency cannot be preloaded, so the types involved are
				// reported in the exception text.
				throw new InvalidOperationException(message.ToString());
			}

			dependency.ResolveAndInitializeDependency(scope, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, action);
		}

		/// <summary>
		/// Helper method for preloading dependencies at design time if the name matches virtual targets.
		/// </summary>
		/// <param name="dependency">The dependency to preload.</param>
		/// <param name="scope"> The scope to resolve the dependency in.</param>
		/// <param name="action">Optional action to execute after dependency is preloaded.</param>
		public static void PreloadDependencyInScope(this IQualifiedDependency dependency, IQualifiedScope scope, Action action)
		{
			dependency.ResolveAndInitializeDependency(scope, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, action);
		}

		private static void ResolveAndInitializeDependency(this IQualifiedDependency dependency, IQualifiedScope scope, AsyncTaskPriorityToken priority, Action action)
		{
			var options = new ResolveOptions(AutoResolveModes.LoadFromRepositories, priority);
			// When the first resolve finds nothing, the same name is resolved once more with the
			// same options, and that second result is used as is, even when empty.
			scope.Resolve(dependency.TargetName, options, results1 =>
			 {
				 if (results1.Any())
				 {
					 InitializeTargets(results1, action);
				 }
				 else
				 {
					 scope.Resolve(dependency.TargetName, options, results2 =>
					 {
						 InitializeTargets(results2, action);
					 });
				 }
			 });
		}

		private static void InitializeTargets(IEnumerable<Envoy> targets, Action operationComplete)
		{
			var referencedFileEnvoys = targets.Where(e => ReferencedFileServiceHelpers.IsReferencedFileEnvoy(e)).ToArray();
			operationComplete = operationComplete ?? (() => { });
			// The count is decremented by each completion, and operationComplete fires when it
			// reaches zero.
			var targetCount = referencedFileEnvoys.Count();
			if (targetCount == 0)
			{
				operationComplete();
			}
			else
			{
				foreach (var envoy in referencedFileEnvoys)
				{
					InitializeMethodCallTargets(envoy, () =>
					{
						// This countdown assumes the callbacks are not run concurrently on
						// different threads.
						if (--targetCount == 0)
						{
							operationComplete();
						}
					});
				}
			}
		}

		private static void InitializeMethodCallTargets(Envoy envoy, Action operationComplete)
		{
			// Unrooted envoys and closing projects are skipped but still counted as complete, so
			// the parent countdown finishes.
			if (!envoy.Rooted || envoy.Project.IsClosing)
			{
				operationComplete();
			}
			else
			{
				var methodCallTargets =
					envoy.QueryService<IMethodCallTarget>().Where(mct => !mct.Initialized).ToArray();
				var targetCount = methodCallTargets.Count();
				if (targetCount == 0)
				{
					operationComplete();
				}
				else
				{
					foreach (var mct in methodCallTargets)
					{
						mct.Initialize(null, (m, error) =>
						{
							// The error is ignored, so a failed initialization still counts toward
							// completion.
							if (--targetCount == 0)
							{
								operationComplete();
							}
						});
					}
				}
			}
		}

		#endregion PreloadDependency
	}
}
