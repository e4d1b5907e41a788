/*
 * Registers, for the life of the process, a target navigator for target kinds and one
 * reparent-and-refactor service for software and target-base kinds. The helper receives a type for
 * the navigator and an instance for the refactor service, and the class is a shared part, so it is
 * built once.
 */
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.MetaDiagram.Design;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Restricted.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using System.ComponentModel.Composition;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Registers SystemDesign-specific RFF implementations at the process level.
    /// The registrations under this builder have a lifetime the same as the current platform (Windows or Linux)
    /// </summary>
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class SystemDesignTargetNavigationProcessServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // SystemDesignTargetNavigator is registered as an envoy service, so each target envoy
            // gets its own navigator.
            helper.RegisterEnvoyService<ITargetNavigator, TargetKind, SystemDesignTargetNavigator>();

            // One instance is created and registered under both kinds, so software and target-base
            // envoys use the same service object.
            var reparentAndRefactorSoftware = new ReparentAndRefactorSoftwareService();
            helper.RegisterService<IReparentAndRefactorSoftwareService, SoftwareKind>(reparentAndRefactorSoftware);
            helper.RegisterService<IReparentAndRefactorSoftwareService, TargetBaseKind>(reparentAndRefactorSoftware);
        }
    }
}
