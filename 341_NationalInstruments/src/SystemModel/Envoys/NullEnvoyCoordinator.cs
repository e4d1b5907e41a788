/*
 * A do-nothing IEnvoyCoordinator reached through one shared instance: it creates no envoy, ignores
 * binding keyword updates and never reports a reparent.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemModel.Envoys
{
    internal sealed class NullEnvoyCoordinator : IEnvoyCoordinator
    {
        /// <summary>
        /// The private constructor keeps Instance the only object of this type.
        /// </summary>
        private NullEnvoyCoordinator()
        {
        }

        private static readonly IEnvoyCoordinator _instance = new NullEnvoyCoordinator();

        public static IEnvoyCoordinator Instance => _instance;

        public Envoy CreateEnvoyForContent(ISystemModelContent content, FileStreamInfo info)
        {
            return null;
        }

        public void UpdateEnvoyBindingKeywords(ISystemModelContent content, IProcess oldTarget, IProcess newTarget, bool force)
        {

        }

        public bool ReparentAssociatedEnvoyIfNecessary(IProcess process, IProcess oldOwner)
        {
            return false;
        }
    }
}
