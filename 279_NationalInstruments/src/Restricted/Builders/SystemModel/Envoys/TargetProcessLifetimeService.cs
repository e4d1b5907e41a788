using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.Builders.SystemModel.Envoys
{
    /// <summary>
    /// <see cref="IProcessLifetimeService"/> on a <see cref="SystemDesigner.SourceModel.Targets.Target"/>. Keeps our data up to date when
    /// a <see cref="SystemDesigner.SourceModel.Targets.Target"/> is reparented or has an ancestor reparented.
    /// </summary>
    internal class TargetProcessLifetimeService : IProcessLifetimeService
    {
        /// <inheritdoc/>
        public void OnReparent(ISystemModelContent child, IProcess oldParent, IProcess newParent)
        {
            // A null old parent means an add, not a move.
            if (oldParent == null)
            {
                // This is being added to the tree, not moving within the tree
                if (child.IsRooted())
                {
                    CreateInteractiveBuildSpecForTarget(child);
                }
            }
        }

        /// <inheritdoc/>
        public void OnAncestorReparent(ISystemModelContent content, IProcess ancestor, IProcess oldAncestorParent, IProcess newAncestorParent)
        {
            if (oldAncestorParent == null)
            {
                // This is being added to the tree, not moving within the tree
                if (content.IsRooted())
                {
                    CreateInteractiveBuildSpecForTarget(content);
                }
            }
        }

        /// <summary>
        /// Both reparent hooks funnel here only for rooted content newly added to the tree, so
        /// moves within the tree never create build specs.
        /// </summary>
        private void CreateInteractiveBuildSpecForTarget(ISystemModelContent content)
        {
            // Cannot use the TargetService directly due to dependency tangle
            var associatedEnvoy = content.GetAssociatedEnvoy();
            var service = associatedEnvoy.GetTargetScopeService();
            // Content without a target scope service is left alone.
            if (service != null)
            {
                // A non-empty mirror name marks a mirror target; it gets no default build spec
                // here, and can get one on a later add only through code not in this class.
                if (!service.MirrorName.IsEmpty)
                {
                    // Cannot unambiguously create a default build spec for a mirror target yet, so don't try.
                    return;
                }
                // Being a get-or-create call, repeated adds of the same target should not yield a
                // second default build spec.
                service.GetOrCreateDefaultBuildSpec();
            }
        }
    }
}
