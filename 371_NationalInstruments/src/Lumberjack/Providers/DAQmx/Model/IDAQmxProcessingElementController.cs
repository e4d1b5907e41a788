using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.PefSupervisor;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    /// <summary>
    /// This is the DAQmx specific process element controller, with members needed by DAQmxProcessingElement.
    /// </summary>
    public interface IDAQmxProcessingElementController
    {
        /// <summary>
        /// Gets the task controllers associated with a given processing element.
        /// </summary>
        IEnumerable<ITaskController> TaskControllers { get; }

        /// <summary>
        /// You can use the <see cref="Subsystem"/> and <see cref="GetLinkNodeInfo"/> to
        /// determine the link node info for a given controller.
        /// </summary>
        ISubsystem Subsystem { get; }

        /// <summary>
        ///  Gets the link node by subsystem channel.
        /// </summary>
        ILinkNodeInfo GetLinkNodeInfo(ISubsystemChannel info);

        /// <summary>
        ///  Handles the PE Error.
        /// </summary>
        void OnPeError(string payload, int userData, int code, string errorMessage, IProcessingElement processingElement);

        /// <summary>
        ///  Waits until we initiate ipe controller handshake for all IPEs in the background.
        /// </summary>
        Task WaitForProcessingElementControllerAsync();
    }
}
