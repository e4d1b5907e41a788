using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.ErrorHandling
{
    /// <summary>
    /// Handles the errors of a running task: reported on the processing element model, with the driver's description,
    /// and cleared when the next configuration is committed.
    /// </summary>
    internal sealed class RuntimeErrorHandler : ErrorHandler
    {
        /// <summary>
        /// The engine's code of an error that stopped a running task (number not in the tree: the next free value after
        /// the coercion warning's).
        /// </summary>
        internal const int TaskStoppedAtRuntimeCode = CoercionErrorHandler.CoercionWarningCode - 1;

        /// <summary>
        /// The codes of runtime errors, which a committed configuration clears.
        /// </summary>
        internal static readonly IReadOnlyCollection<int> RuntimeErrors = new HashSet<int> { TaskStoppedAtRuntimeCode };

        public override bool TryHandleError(ICompositionHost host, Element element, ITaskController taskController, string errorCategory, int code, string errorMessage, IMessageContext context, MessageSeverity messageSeverity)
        {
            if (!RuntimeErrors.Contains(code))
            {
                return false;
            }

            var errorMessageInfo = ExtendDAQErrorMessage(host, taskController, errorMessage, code);
            ReportDAQError(host, element, taskController, errorCategory, errorMessageInfo, messageSeverity, context);
            return true;
        }
    }
}
