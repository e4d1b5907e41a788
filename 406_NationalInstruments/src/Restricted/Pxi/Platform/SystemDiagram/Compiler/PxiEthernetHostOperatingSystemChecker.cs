/*
 * Error detector, registered by ErrorDetectorServiceBuilder for PXI Ethernet module kinds, that
 * reports the unsupported-in-real-time error on the process when its discovered system controller
 * type is RealTime; any other type reports nothing.
 */
using NationalInstruments.Restricted.Pxi.Platform.SystemManagement;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Pxi.Platform.SystemDiagram.Compiler
{
    internal class PxiEthernetHostOperatingSystemChecker : ErrorDetector
    {
        /// <inheritdoc/>
        protected override void CheckCore(IProcess process, IErrorReporter reporter)
        {
            if (PxiDiagramDiscoveryUtilities.GetSystemControllerType(process) == PxiSystemControllerType.RealTime)
                reporter.SetErrorOnResource(process, PxiErrorMessage.PxiEthernetUnsupportedInRealTimeError);
        }
    }
}
