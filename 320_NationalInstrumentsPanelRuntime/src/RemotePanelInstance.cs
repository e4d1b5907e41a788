using NationalInstruments.ExecutionFramework;
using System.Threading.Tasks;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// An abstract base that models managing executions
    /// </summary>
    public abstract class RemotePanelInstance
    {
        /// <summary>
        /// Starts the model execution
        /// </summary>
        public abstract Task StartAsync();

        /// <summary>
        /// Stops the model execution
        /// </summary>
        public abstract Task StopAsync();

        /// <summary>
        /// The name of the executable
        /// </summary>
        public abstract Core.QualifiedName Name { get; }

        /// <summary>
        /// The Executable entity included by the RemotePanelInstance
        /// </summary>
        public abstract IExecutable Executable { get; }
    }
}
