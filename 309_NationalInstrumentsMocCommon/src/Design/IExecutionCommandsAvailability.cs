using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Indicates whether or not execution commands are available. Provides a way to disable execution commands for certain document types (or combination of types).
    /// </summary>
    public interface IExecutionCommandsAvailability
    {
        /// <summary>
        /// Determines whether execution commands can execute.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>True if the commands can execute</returns>
        bool CanExecuteExecutionCommands(Envoy envoy);
    }
}
