using System;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A dependency on one target, whose specific export is picked by its owner.
    /// </summary>
    public class SimpleDependency : Dependency
    {
        private readonly Func<Envoy, IDependencyTargetExport> _getSpecificDependencyTargetExport;

        /// <summary>
        /// Creates the dependency of an owning element.
        /// </summary>
        /// <param name="owningElement">The element that depends.</param>
        /// <param name="getSpecificDependencyTargetExport">Picks the export of a target the owner uses.</param>
        /// <param name="allowResolveToEnvoyWithoutDependencyTargetExport">Whether a target without that export may be resolved to.</param>
        public SimpleDependency(IQualifiedSource owningElement, Func<Envoy, IDependencyTargetExport> getSpecificDependencyTargetExport,
            bool allowResolveToEnvoyWithoutDependencyTargetExport)
            : base(owningElement, owningElement as IDependencyTargetExportChanged, null)
        {
            _getSpecificDependencyTargetExport = getSpecificDependencyTargetExport;
            AllowResolveToEnvoyWithoutDependencyTargetExport = allowResolveToEnvoyWithoutDependencyTargetExport;
        }

        /// <summary>Gets whether a target without the owner's export may be resolved to.</summary>
        public bool AllowResolveToEnvoyWithoutDependencyTargetExport { get; }

        /// <summary>
        /// Gets the export of a target that the owner uses, or null.
        /// </summary>
        public IDependencyTargetExport GetSpecificDependencyTargetExport(Envoy target)
        {
            return _getSpecificDependencyTargetExport?.Invoke(target);
        }

        /// <inheritdoc />
        public override bool CanResolveTo(Envoy target)
        {
            return AllowResolveToEnvoyWithoutDependencyTargetExport || GetSpecificDependencyTargetExport(target) != null;
        }
    }
}
