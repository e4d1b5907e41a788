/*
 * Registers, each time the builder runs, a target info service under SubtargetKind whose answers
 * are fixed: the content counts as a target, and its top-level envoys are not user managed.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemModel.Envoys
{
    /// <summary>
    /// Registers a process service for ITargetInfoService
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel")]
    internal class TargetInfoServiceRegistrant : IProcessServiceBuilder
    {
        /// <inheritDoc cref="IProcessServiceBuilder.Build(IProcessServiceBuilderHelper)"/>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<ITargetInfoService, SubtargetKind>(new DefaultSubtargetTargetInfoService());
        }

        /// <summary>
        /// Holds no state, so every instance built for the registration answers both queries the
        /// same way.
        /// </summary>
        private class DefaultSubtargetTargetInfoService : ITargetInfoService
        {
            public bool IsTarget => true;

            public bool AreTopLevelEnvoysUserManaged => false;
        }
    }
}
