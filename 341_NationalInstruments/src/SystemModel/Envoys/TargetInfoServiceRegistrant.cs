/*
 * Registers a fixed target info service for subtarget processes in the system model namespace. The
 * service reports each subtarget as a target whose top-level envoys are not user-managed.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;

namespace NationalInstruments.SystemModel.Envoys
{
    /// <summary>
    /// Service registrant.
    /// </summary>
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class TargetInfoServiceRegistrant : IProcessServiceBuilder
    {
        /// <summary>
        /// Builds services.
        /// </summary>
        /// <param name="helper">Service builder helper.</param>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<ITargetInfoService, SubtargetKind>(new DefaultSubtargetTargetInfoService());
        }

        /// <summary>
        /// This class has no state, so the single instance created in Build serves every subtarget
        /// process.
        /// </summary>
        private class DefaultSubtargetTargetInfoService : ITargetInfoService
        {
            public bool IsTarget => true;
            public bool AreTopLevelEnvoysUserManaged => false;
        }
    }
}
