using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Pxi.Platform.SystemManagement
{
    /// <summary>
    /// Provides utilities useful in PXI discovery
    /// </summary>
    internal class PxiDiagramDiscoveryUtilities
    {
        /// <summary>
        /// Gets the system controller type.
        /// </summary>
        /// <param name="content">The model.</param>
        /// <returns>The type of system controller.</returns>
        public static PxiSystemControllerType GetSystemControllerType(ISystemModelContent content)
        {
            // Without a connected system controller, or when the found object is not an IProcess,
            // the type is reported as Unknown.
            var systemController = NationalInstruments.SystemManagement.DiagramDiscoveryUtilities.FindConnectedSystemController(content) as IProcess;
            if (systemController == null)
                return PxiSystemControllerType.Unknown;

            // Only the real-time embedded controller kind maps to RealTime. Any other controller
            // kind falls through to Windows.
            if (systemController.IsKind<NationalInstruments.Pxi.SystemModel.PxiRealTimeEmbeddedControllerKind>())
                return PxiSystemControllerType.RealTime;

            return PxiSystemControllerType.Windows;
        }
    }
}
