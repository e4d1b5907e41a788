/*
 * Registers the real-time command content service for the real-time target kind when the process
 * services are built.
 */
using System.ComponentModel.Composition;

using NationalInstruments.Shell;
using NationalInstruments.Composition;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.RealTime.SystemModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.RealTime.SystemDiagram.Design
{
    /// <summary>
    /// Service builder for the real-time target
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder(RealTimeConstants.RealTimeNamespace)]
    public class RealTimeCommandContentServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// Casts the helper to IKindServiceBuilderHelper, which throws InvalidCastException if the
        /// helper does not implement it. It registers one new service instance per Build call.
        /// </summary>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            ((IKindServiceBuilderHelper)helper).RegisterService<CommandContentService, RealTimeTargetKind>(new RealTimeCommandContentService());
        }
    }
}
