using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.Fgen.SystemDesign.SystemManagement;
using NationalInstruments.Fgen.SystemDesign.SystemModel;

namespace NationalInstruments.Fgen.SystemDesign.SystemDiagram
{
	/// <summary>
	/// Registers services for export kinds declared in this plug-in.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.Shared), ProcessServiceBuilder("http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel")]
	public class FgenHardwareDriverServiceBuilder : IProcessServiceBuilder
	{
		/// <summary>
		/// Registers services for export kinds declared in this catalog.
		/// </summary>
		/// <param name="helper">A helper used for service registration.</param>
		public void Build(IProcessServiceBuilderHelper helper)
		{
			// DAQmx-based PXI and desktop modules need the same packages, so one service instance
			// is shared by both kinds.
			SimpleRequiredSoftwareService service = new SimpleRequiredSoftwareService(new[] 
			{ 
				FgenPackageData.StandardDriverPackage,
				FgenPackageData.WindowsDriverPackageWithDaqmx,
				FgenPackageData.LinuxDriverPackageWithDaqmx
			});
			helper.RegisterService<RequiredSoftwareService, FgenPxiModuleDAQmxKind>(service);	
			helper.RegisterService<RequiredSoftwareService, FgenDesktopModuleDAQmxKind>(service);	

			// The 5433 module kind needs its own Windows and Linux packages, so it gets a separate
			// service that shares only the standard driver package.
			service = new SimpleRequiredSoftwareService(new[]
			{
				FgenPackageData.StandardDriverPackage,
				FgenPackageData.WindowsDriverPackageWith5433,
				FgenPackageData.LinuxDriverPackageWith5433
			});
			helper.RegisterService<RequiredSoftwareService, FgenPxiModule5433Kind>(service);
		}
	}
}
