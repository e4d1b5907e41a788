/*
 * Registers services for the real-time target kind each time Build runs. It always registers a
 * system diagram icon service, loaded from a pack resource URI. It registers the Manage Software
 * command content service only when the real-time software dialog feature toggle is on at that
 * moment.
 */
using System;
using System.ComponentModel.Composition;
using NationalInstruments.RealTime.SystemModel;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.MetaDiagram.Design;

namespace NationalInstruments.RealTime.SystemDiagram.Design
{
    /// <summary>
    /// The shared creation policy makes the composition container hand out a single builder
    /// instance.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder(RealTimeConstants.RealTimeNamespace)]
    internal sealed class RealTimeServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            var realTimeTargetKindIconUri = new Uri(
                "pack://application:,,,/NationalInstruments.RealTime.SystemDesign;component/Resources/PartsView_RealTimeTarget_24x24.xml");

            helper.RegisterService<SystemDiagramIconService, RealTimeTargetKind>(
                new SystemDiagramIconService(realTimeTargetKindIconUri));

            if (SystemDiagramFeatureToggles.IsRealTimeSoftwareDialogEnabled)
            {
                helper.RegisterService<CommandContentService, RealTimeTargetKind>(
                    new RealTimeManageSoftwareCommandContentService());
            }
        }
    }
}
