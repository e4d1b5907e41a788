/*
 * Turns firmware status stored on a system-model process into errors or warnings for the error
 * reporter. CheckCore reads the FirmwareStatus value from the process and stops quietly when there
 * is none. Otherwise it maps four update states to a message descriptor and a severity, and passes
 * the result's detailed text along as extra information. Both helpers cast the process to
 * ISystemModelContent and attach the same FirmwareUpdate_Details key. FirmwareUpdateErrorMessages
 * builds every descriptor from one resource dictionary name and a key spelled like the matching
 * state.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// If there is firmware status information in the system model, then we create warnings and errors
    /// displaying the status.
    /// </summary>
    public class FirmwareUpdateErrorDetector : ErrorDetector
    {
        /// <seealso cref="ErrorDetector.CheckCore"/>
        protected override void CheckCore(IProcess process, IErrorReporter reporter)
        {
            FirmwareDeploymentResult result;

            // The direct cast throws InvalidCastException for a process that is not
            // ISystemModelContent. A process without a stored status gets no report.
            if (!((ISystemModelContent)process).TryGetValue(DiscoverySymbols.FirmwareStatus, out result))
                return;

            // Any state other than the four cases below falls through, so nothing is reported for
            // it.
            switch (result.State)
            {
                // Failure and corrupt states are reported as errors, while the two pending states
                // are reported only as warnings.
                case FirmwareUpdateState.UpdateFailure:
                    SetErrorOnResource(process, reporter, FirmwareUpdateErrorMessages.UpdateFailure, result.DetailedResults);
                    break;
                case FirmwareUpdateState.ReadyPendingUserAction:
                    SetWarningOnResource(process, reporter, FirmwareUpdateErrorMessages.ReadyPendingUserAction, result.DetailedResults);
                    break;
                case FirmwareUpdateState.ReadyPendingUserRestart:
                    SetWarningOnResource(process, reporter, FirmwareUpdateErrorMessages.ReadyPendingUserRestart, result.DetailedResults);
                    break;
                case FirmwareUpdateState.CorruptCannotRun:
                    SetErrorOnResource(process, reporter, FirmwareUpdateErrorMessages.CorruptCannotRun, result.DetailedResults);
                    break;
            }
        }

        /// <summary>
        /// Reports an error on the process as a system-model resource, with the detailed results as
        /// the additional message.
        /// </summary>
        private void SetErrorOnResource(IProcess process, IErrorReporter reporter, MessageDescriptor descriptor, string additionalMessage)
        {
            reporter.SetErrorOnResource((ISystemModelContent)process,
                                        descriptor,
                FirmwareUpdateErrors.FirmwareUpdate_Details,
                                         additionalMessage);
        }

        /// <summary>
        /// Mirrors SetErrorOnResource but reports a warning, with the same details key and
        /// additional message.
        /// </summary>
        private void SetWarningOnResource(IProcess process, IErrorReporter reporter, MessageDescriptor descriptor, string additionalMessage)
        {
            reporter.SetWarningOnResource((ISystemModelContent)process, 
                                        descriptor,
                 FirmwareUpdateErrors.FirmwareUpdate_Details,
                                        additionalMessage);
        }
    }

    /// <summary>
    /// Messages for firmware update errors
    /// </summary>
    public static class FirmwareUpdateErrorMessages
    {
        /// <summary>
        /// Resource Dictionary that contains the bundled messages
        /// </summary>
        public const string ResourceDictionaryName = "FirmwareUpdateErrorMessages";

        /// <summary>
        /// Each descriptor pairs the shared dictionary name with a key, for example
        /// "FirmwareUpdateErrorMessages" with "UpdateFailure".
        /// </summary>
        private static MessageDescriptor CreateMessageDescriptor(string messageKey)
        {
            return new MessageDescriptor(ResourceDictionaryName, messageKey);
        }

        /// <summary>
        /// FirmwareUpdateState.CorruptCannotRun
        /// </summary>
        public static readonly MessageDescriptor CorruptCannotRun =
            CreateMessageDescriptor("CorruptCannotRun");

        /// <summary>
        /// FirmwareUpdateState.ReadyPendingUserRestart
        /// </summary>
        public static readonly MessageDescriptor ReadyPendingUserRestart =
            CreateMessageDescriptor("ReadyPendingUserRestart");

        /// <summary>
        /// FirmwareUpdateState.ReadyPendingUserAction
        /// </summary>
        public static readonly MessageDescriptor ReadyPendingUserAction =
            CreateMessageDescriptor("ReadyPendingUserAction");

        /// <summary>
        /// FirmwareUpdateState.UpdateFailure
        /// </summary>
        public static readonly MessageDescriptor UpdateFailure =
            CreateMessageDescriptor("UpdateFailure");
    }
}
