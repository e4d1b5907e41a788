using System.Linq;

namespace NationalInstruments.SourceModel.Envoys
{
    // Written new (declared in no part): 390's ComponentCompilerService compares a component with its linked copy in the
    // target under edit.
    public partial class Envoy
    {
        /// <summary>
        /// Gets the envoy linked to this one (itself included) that stands in the target under edit (the project's active
        /// target), or null when the project has no active target or no linked envoy stands in it.
        /// </summary>
        public Envoy LinkedEnvoyForUnderEditTarget
        {
            get
            {
                var editTarget = Project?.ActiveTarget;
                return editTarget == null ? null : new[] { this }.Concat(Project.GetLinkedEnvoys(this)).FirstOrDefault(linked => linked.Target == editTarget);
            }
        }
    }
}
