using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Finds the build specification references of a target.
    /// </summary>
    /// <remarks>Written new (declared in no part): <see cref="BuildSpecificationReferenceSynchronizationBatchRule"/> calls it.</remarks>
    public static class BuildSpecificationReferenceExtensions
    {
        /// <summary>
        /// Gets the build specification references under a target that refer to a build specification by its name.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="buildSpecificationName">The name of the build specification.</param>
        /// <returns>The references (a copy: the callers patch and clean them up while going over them).</returns>
        public static IEnumerable<BuildSpecificationReferenceDefinition> GetReferringBuildSpecificationReferencesUnderTarget(ITargetScopeService target, QualifiedName buildSpecificationName)
        {
            if (target?.Envoy == null)
            {
                return Enumerable.Empty<BuildSpecificationReferenceDefinition>();
            }
            return target.Envoy.GetDescendantsBreadthFirst()
                .OfType<Envoy>()
                .Select(envoy => envoy.ReferenceDefinition as BuildSpecificationReferenceDefinition)
                .Where(reference => reference != null && reference.AssociatedBuildSpecificationName == buildSpecificationName)
                .ToList();
        }
    }
}
