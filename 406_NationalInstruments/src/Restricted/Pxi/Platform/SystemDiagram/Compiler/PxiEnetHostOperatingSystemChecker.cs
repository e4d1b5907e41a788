using System.ComponentModel.Composition;
using NationalInstruments.Diagram.SystemDiagram.Services;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Services;
using PxiSystemManagement = NationalInstruments.Restricted.Pxi.Platform.SystemManagement;


namespace NationalInstruments.Restricted.Pxi.Platform.SystemDiagram.Compiler
{
	/// <summary>
	///  Reports an error when the PXI system uses a real-time controller
	/// </summary>
	internal class PxiEnetHostOperatingSystemChecker : ErrorDetector
	{
		/// <summary>
		/// Sets an error on the process when its PXI system controller is real-time
		/// </summary>
		/// <param name="process">PXI Process containing the configuration</param>
		/// <param name="reporter">Error Reporter for resource</param>
		protected override void CheckCore(IProcess process, IErrorReporter reporter)
		{
			// A controller type other than RealTime produces no error.
			var isRealTime = PxiSystemManagement.PxiDiagramDiscoveryUtilities.GetSystemControllerType(process) == PxiSystemManagement.PxiSystemControllerType.RealTime;

			if (isRealTime)
			{
				// The error is attached to the process itself, not to any individual module.
				reporter.SetErrorOnResource(process, PxiErrorMessage.PxiEnetUnsupportedInRealTimeError);
			}
		}
	}
}
