using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Linking
{
    /// <summary>
    /// A dependency on a target found by its qualified name.
    /// </summary>
    public interface IQualifiedDependency
    {
        /// <summary>Gets the name of the target.</summary>
        QualifiedName TargetName { get; }

        /// <summary>Gets the name of the source's property that holds the target name.</summary>
        string SourcePropertyName { get; }

        /// <summary>Gets the source of the dependency.</summary>
        IQualifiedSource Source { get; }

        /// <summary>Gets the element of the source, or null.</summary>
        Element Element { get; }

        /// <summary>Gets the targets the dependency resolved to.</summary>
        IEnumerable<Envoy> QualifiedTargets { get; }

        /// <summary>
        /// Gets whether the dependency can resolve to a target.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns>Whether it can.</returns>
        bool CanResolveTo(Envoy target);

        /// <summary>
        /// Offers a target found under the target name.
        /// </summary>
        /// <param name="addedTarget">The target.</param>
        /// <returns>Whether the target resolves the dependency.</returns>
        DependencyResolutionResult EvaluateResolve(Envoy addedTarget);

        /// <summary>
        /// Tells the dependency that a target no longer stands under its name.
        /// </summary>
        /// <param name="removedTarget">The target.</param>
        /// <param name="reason">Why.</param>
        void EvaluateUnresolve(Envoy removedTarget, DependencyUnresolveReason reason);

        /// <summary>
        /// Tells the dependency that a target was renamed.
        /// </summary>
        /// <param name="renamedTarget">The target.</param>
        /// <returns>Whether the target still resolves the dependency.</returns>
        DependencyResolutionResult EvaluateNameChange(Envoy renamedTarget);

        /// <summary>
        /// Brings the state of the source in line with the targets.
        /// </summary>
        void EnsureStateFromQualifiedTargets();

        /// <summary>
        /// Creates the cached form of the dependency, or null.
        /// </summary>
        /// <returns>The cached dependency.</returns>
        CachedDependency CreateCachedDependency();

        /// <summary>
        /// Updates the target name after the absolute name of the target changed.
        /// </summary>
        /// <param name="newName">The new name.</param>
        void UpdateTargetNameForAbsoluteNameChange(QualifiedName newName);
    }
}
