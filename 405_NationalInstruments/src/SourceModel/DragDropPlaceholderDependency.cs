using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Internal drag and drop dependency. Used to create model in which
	/// originating envoy still requires resolution.
	/// </summary>
	internal class DragDropPlaceholderDependency : IQualifiedDependency,
		IQualifiedDependencyTargetNotFound
	{
		private readonly IQualifiedSource _source;
		private readonly QualifiedName _targetName;
		private readonly List<Envoy> _qualifiedTargets = new List<Envoy>();

		/// <summary>
		/// Initializes a new instance of the <see cref="DragDropPlaceholderDependency"/> class.  
		/// </summary>
		/// <param name="owningElement"> the owning source.</param>
		/// <param name="targetName"> the target name of the placeholder dependency</param>
		public DragDropPlaceholderDependency(IQualifiedSource owningElement, QualifiedName targetName)
		{
			_source = owningElement;
			_targetName = targetName;
		}

		/// <inheritdoc />
		public QualifiedName TargetName
		{
			get { return _targetName; }
		}

		/// <inheritdoc />
		public string SourcePropertyName
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// Gets the source.
		/// </summary>
		public IQualifiedSource Source
		{
			get { return _source; }
		}

		/// <summary>
		/// Gets the element.
		/// </summary>
		public Element Element
		{
			// This is null when the source is not an Element, which makes the target-not-found
			// helper return early.
			get { return _source as Element; }
		}

		/// <summary>
		/// Gets QualifiedTargets
		/// </summary>
		public IEnumerable<Envoy> QualifiedTargets
		{
			get { return _qualifiedTargets; }
		}

		/// <summary>
		/// Evaluates whether the dependency can resolve to the target
		/// </summary>
		/// <param name="target">Target subitem.</param>
		/// <returns>true if the dependency can resolve to the target</returns>
		public bool CanResolveTo(Envoy target)
		{
			// A target can match either through an IDependencyTargetExport service or by
			// implementing the interface itself.
			var exportTarget = target != null ? target.QueryService<IDependencyTargetExport>().FirstOrDefault() : null;

			exportTarget = exportTarget ?? target as IDependencyTargetExport;

			return exportTarget != null;
		}

		/// <summary>
		/// Evaluates whether the target will resolve the dependency
		/// </summary>
		/// <param name="addedTarget">added targets.</param>
		/// <returns>An enum indicating the relationship between the dependency and the target</returns>
		public DependencyResolutionResult EvaluateResolve(Envoy addedTarget)
		{
			Verifier.VerifyArgumentIsNotNull(addedTarget, "addedTarget");

			var dragDropModel = _source.QueryService<IDragDropPlaceholderModel>().FirstOrDefault();
			if (dragDropModel != null)
			{
				// The target is recorded before the model is notified, so QualifiedTargets already
				// holds it by the time OnEnvoyResolved runs.
				_qualifiedTargets.Add(addedTarget);
				dragDropModel.OnEnvoyResolved(addedTarget);
				return DependencyResolutionResult.TargetResolvesDependency;
			}
			// Without a placeholder model on the source, nothing is recorded and the target is not
			// accepted.
			return DependencyResolutionResult.DependencyNotResolved;
		}

		/// <summary>
		/// Evaluates the unresolve reason passed in.  The Reason parameter is NOT used to evaluate or update the dependency.
		/// </summary>
		/// <param name="removedTarget">The declaration removed.</param>
		/// <param name="reason">The reason the relationship is being changed.</param>
		public void EvaluateUnresolve(Envoy removedTarget, DependencyUnresolveReason reason)
		{
		}

		/// <summary>
		/// Evaluates the given target to see if the name change effects the dependency.
		/// </summary>
		/// <param name="renamedTarget">The target, contains the new name.</param>
		/// <returns>An enum indicating the relationship between the dependency and the target</returns>
		public DependencyResolutionResult EvaluateNameChange(Envoy renamedTarget)
		{
			return DependencyResolutionResult.DependencyNotResolved;
		}

		/// <summary>
		/// Ensures internal state from qualified targets
		/// </summary>
		public void EnsureStateFromQualifiedTargets()
		{
			/* No-op */
		}

		/// <inheritdoc />
		public CachedDependency CreateCachedDependency()
		{
			// A placeholder has no cached form, so callers must handle a null result.
			return null;
		}

		/// <summary>
		/// Updates this IQualifiedDependency's target name for the specified rename transaction
		/// </summary>
		/// <param name="newName">Qualified name of new target.</param>
		public void UpdateTargetNameForAbsoluteNameChange(QualifiedName newName)
		{
			// The placeholder's name is fixed, so renames are rejected instead of being followed.
			ExceptionGenerator.ThrowInvalidOperation("Cannot update target name on DragDropPlaceholderDependency.");
		}

		/// <summary>
		/// Evaluates the target not found for dependencies qualified targets.
		/// </summary>
		/// <param name="targets">List of envoys to determine target.</param>
		/// <param name="options">The resolve options.</param>
		/// <param name="onComplete">The action launched when the target not found calls are complete. Passes null if
		/// successful, otherwise passes an exception.</param>
		public void EvaluateTargetNotFound(IEnumerable<Envoy> targets, ResolveOptions options, Action<Exception> onComplete)
		{
			this.EvaluateTargetNotFoundHelper(targets, options, exception =>
			 {
				 // A failure is signalled only when no target resolved, either before or during
				 // the ancestor walk.
				 if (!QualifiedTargets.Any())
				 {
					 var dragDropModel = _source.QueryService<IDragDropPlaceholderModel>().FirstOrDefault();
					 if (dragDropModel != null)
					 {
						 dragDropModel.ResolveFailed = true;
						 if (dragDropModel.OnOriginatingEnvoyLoadFailed != null)
						 {
							 // Null is passed because no exception caused this failure; the target
							 // simply was not found.
							 dragDropModel.OnOriginatingEnvoyLoadFailed(null);
						 }
					 }
				 }
				 if (onComplete != null)
				 {
					 onComplete(exception);
				 }
			 });
		}

		/// <summary>
		/// Action to perform when the source element is loaded.
		/// </summary>
		/// <param name="action">Optional action to execute after dependency is preloaded.</param>
		public void PreloadDependency(Action action)
		{
			this.PreloadDependencyHelper(action);
		}
	}
}
