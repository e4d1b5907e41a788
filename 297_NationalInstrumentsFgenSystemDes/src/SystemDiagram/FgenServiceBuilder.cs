/*
 * Build gives per-kind services to the helper it receives. DAQmx-based PXI and desktop modules get
 * one required-software service listing five driver packages, and the PXI 5433 kind gets its own
 * three-package list. The onboard signal processing kind gets an error detector, the 5433 kind
 * also gets simulated creation support, and one command content service covers the base PXI and
 * desktop kinds. Each service is built once inside Build, and where shown the same instance is
 * registered under several kinds.
 */
using NationalInstruments.Core;
using NationalInstruments.Fgen.SystemDesign.Resources;
using NationalInstruments.Fgen.SystemDesign.plugin.SystemModel;
using NationalInstruments.Fgen.SystemDesign.SystemManagement;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using System.ComponentModel.Composition;

namespace NationalInstruments.Fgen.SystemDesign.SystemDiagram
{
    /// <summary>
    /// The shared creation policy makes the MEF container hand out a single instance of this
    /// builder to every import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel")]
    public class FgenServiceBuilder : IProcessServiceBuilder
    {

        #region IProcessServiceBuilder interface

        /// <summary>
        /// Allows a source model process to register services and listen for model events.
        /// </summary>
        /// <param name="helper">
        /// The helper instance used for registration.
        /// </param>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Register the RequiredSoftwareService for the DAQmx based modules.
            var requiredSoftwareService = new SimpleRequiredSoftwareService(new HardwareDriverPackageInfo[]
            {
                FgenPackageData.StandardDriverPackage,
                FgenPackageData.LinuxHostStandardDriverPackage,
                FgenPackageData.WindowsDriverPackageWithDaqmx,

                FgenPackageData.LinuxRealTimeDriverPackageWithDaqmx,
                FgenPackageData.LinuxHostDriverPackageWithDaqmx
            });
            // The same object is registered for both DAQmx kinds, so both report the identical
            // five-package list.
            helper.RegisterService<RequiredSoftwareService, FgenPxiModuleDAQmxKind>(requiredSoftwareService);
            helper.RegisterService<RequiredSoftwareService, FgenDesktopModuleDAQmxKind>(requiredSoftwareService);

            // Register the RequiredSoftwareService for the 5433 module.
            requiredSoftwareService = new SimpleRequiredSoftwareService(new HardwareDriverPackageInfo[]
            {
                FgenPackageData.StandardDriverPackage,
                FgenPackageData.LinuxHostStandardDriverPackage,
                FgenPackageData.WindowsDriverPackageWith5433
            });
            // The variable now holds a new instance, while the DAQmx registrations keep the
            // earlier object, so this kind gets only these three packages.
            helper.RegisterService<RequiredSoftwareService, FgenPxiModule5433Kind>(requiredSoftwareService);

            // FGEN Onboard Signal Processing is not currently supported
            helper.RegisterService<ErrorDetector, FgenPxiModuleOnboardSignalProcessingKind>(new FgenOnboardSignalProcessingChecker());

            // The PXI chassis kind name is passed to the support service that allows simulated
            // creation of the 5433 module kind.
            helper.RegisterService<SimulatedCreationSupportService, FgenPxiModule5433Kind>(new SimulatedCreationSupportService(PxiChassisKind.Name));

            var commandContentService = new FgenCommandContentService();
            // The PXI and desktop module kinds share the single command content service instance
            // created just above.
            helper.RegisterService<CommandContentService, FgenPxiModuleKind>(commandContentService);
            helper.RegisterService<CommandContentService, FgenDesktopModuleKind>(commandContentService);
        }
        #endregion
    }
}
