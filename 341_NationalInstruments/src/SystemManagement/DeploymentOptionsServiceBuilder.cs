using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// This IProcessServiceBuilder sets the 
    /// DeploymentOptions for the providers of <see cref="NationalInstruments.SystemModel.HardwareKind"/>
    /// and <see cref="NationalInstruments.SystemModel.AccessoryKind"/>
    /// to give the user interface more information for how the deployment should occur on the PC system.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel")]
    internal class DeploymentOptionsServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Hardware providers get automatic hardware detection with the flag false. Accessory
            // providers get manual detection with the flag true. Each kind receives its own
            // options instance.
            DeploymentOptions options = new DeploymentOptions(false, HardwareDetection.Automatic);
            helper.RegisterService<DeploymentOptions, HardwareKind>(options);
            DeploymentOptions systemModeOptions = new DeploymentOptions(true, HardwareDetection.Manual);
            helper.RegisterService<DeploymentOptions, AccessoryKind>(systemModeOptions);
        }
    }
}
