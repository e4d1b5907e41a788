/*
 * Registers the plug-in's process services, each keyed by a module kind, for the namespace named
 * in the ProcessServiceBuilder attribute. The Shared creation policy gives one instance per
 * composition container.
 */
using NationalInstruments.Digital.SystemDesign.SystemManagement;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using System.ComponentModel.Composition;
using NationalInstruments.Digital.SystemDesign.SystemModel;

namespace NationalInstruments.Digital.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Service builder for DigitalServiceBuilder.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder(DigitalSystemModelNamespaceSchema.ParsableNamespaceName)]
    public class DigitalServiceBuilder : IProcessServiceBuilder
    {
        #pragma warning disable 1591
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Required Services
            var requiredSoftwareService = new SimpleRequiredSoftwareService(DigitalPackageData.StandardDriverPackage, DigitalPackageData.DriverPackageWith657x);
            // Both driver packages are required for 657x modules, and the service object built on
            // the line above is the one registered.
            helper.RegisterService<RequiredSoftwareService, DigitalPxiModule657xKind>(requiredSoftwareService);
            helper.RegisterService<SimulatedCreationSupportService, DigitalPxiModule657xKind>(new SimulatedCreationSupportService(PxiChassisKind.Name));
            // Unlike the two registrations above, the command content service is keyed to the base
            // DigitalPxiModuleKind rather than the 657x kind.
            helper.RegisterService<CommandContentService, DigitalPxiModuleKind>(new DigitalCommandContentService());
        }
    }
}
