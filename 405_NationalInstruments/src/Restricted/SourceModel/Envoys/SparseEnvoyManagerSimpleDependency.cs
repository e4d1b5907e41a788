using System;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.SourceModel.Envoys
{
    internal sealed class SparseEnvoyManagerSimpleDependency : SimpleDependency
    {
        public SparseEnvoyManagerSimpleDependency(IQualifiedSource owningElement,
            Func<Envoy, IDependencyTargetExport> getSpecificDependencyTargetExport,
            bool allowResolveToEnvoyWithoutDependencyTargetExport)
            : base(owningElement, getSpecificDependencyTargetExport, allowResolveToEnvoyWithoutDependencyTargetExport)
        {
        }

        /// <summary>
        /// Resolves only to targets that reference an envoy manager or whose envoy manager is their
        /// own project; any other target is refused.
        /// </summary>
        public override bool CanResolveTo(Envoy target)
        {
            // if this target references an envoy manager, we can resolve
            if (target.ReferencesEnvoyManager())
                return true;

            // if this target's envoy manager is its project, we can resolve
            if (target.EnvoyManager == target.Project)
                return true;

            return false;
        }
    }
}
