using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Indicates whether or not debugging commands are available. Provides a way to disable debugging commands for certain document types (or combination of types).
    /// </summary>
    public interface IDebuggingCommandsAvailability
    {
        /// <summary>
        /// Determines whether debugging commands can execute.
        /// </summary>
        /// <param name="sender">The object where the routed event originated.</param>
        /// <param name="commandParameter">Refer to the <see cref="ICommandExecutionContext"/> documentation.</param>
        /// <param name="editSite">The edit site.</param>
        /// <returns>True if the commands can execute</returns>
        bool CanExecuteDebuggingCommands(object sender, object commandParameter, DocumentEditSite editSite);

        /// <summary>
        /// Determines whether debugging commands can execute.
        /// </summary>
        /// <param name="diagramFlag">The diagram flag.</param>
        /// <returns>True if the commands can execute</returns>
        bool CanExecuteDebuggingCommands(DiagramFlag diagramFlag);

        /// <summary>
        /// Determines if debugging values can be retained.
        /// </summary>
        /// <returns>Indication value of debugging commands availability
        /// Supported - debugging values should be always retained;
        /// NotSupported - it should never retain debugging values;
        /// NoAnswer - answer is not available.
        /// </returns>
        DebuggingCommandsAvailability CanRetainWireValues();
    }
}
