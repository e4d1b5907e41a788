using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.Vision.SystemDesigner.Plugin.SystemModel;
using System.ComponentModel.Composition;
using System.Collections.Generic;

namespace NationalInstruments.Vision.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Vision specific hardware driver services
    /// </summary>
    [ProcessServiceBuilder("http://www.ni.com/Vision.SystemDesigner.Plugin/SystemModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class VisionHardwareDriverServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// Registers NI-IMAQdx as a required hardware driver, with a minimum version, for the PCIe and PXIe frame grabber module kinds.
        /// </summary>
        /// <param name="helper">Reference to the IProcessServiceBuilderHelper</param>
        public void Build( IProcessServiceBuilderHelper helper)
        {
            // One service instance lists NI-IMAQdx as required at version 18.0 or later; the null
            // second argument is passed through as it stands.
            var visionHardwareDriverService = new SimpleHardwareDriverService(new List<HardwareDriverPackageInfo>
            {
                HardwareDriverPackageInfo.CreateBuilder("ni-imaqdx", "NI-IMAQdx").AsRequired(true).WithMinimumRequiredVersion("18.0").Build(),
            }, null);

            // The same instance is registered for both module kinds, so a change to the package
            // list or minimum version applies to PCIe and PXIe frame grabbers alike.
            helper.RegisterService<IHardwareDriverService, PCIeFrameGrabberModuleKind>(visionHardwareDriverService);
            helper.RegisterService<IHardwareDriverService, PXIeFrameGrabberModuleKind>(visionHardwareDriverService);
        }
    }
}
