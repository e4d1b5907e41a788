using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.ErrorHandling
{
    /// <summary>
    /// Provides handling for suppressed errors.
    /// </summary>
    internal class SuppressedErrorHandler : ErrorHandler
    {
        /// <summary>
        /// "Error -200220 occurred...."
        /// Calling the functions in this order is not permitted. Refer to the DAQmx Help for the proper ordering of function calls.
        /// Task Name: _unnamedTask&lt;969&gt;"
        /// Our specific application hits this error when you reconfigure a currently running task. As such, this error is suppressed.
        /// </summary>
        private const int TaskMustBeStoppedError = -200220;

        /// <summary>
        /// Codes here are swallowed. Returning true reports nothing and stops further handling.
        /// </summary>
        private static readonly List<int> _suppressedErrors = new List<int>
        {
            TaskMustBeStoppedError
        };

        public override bool TryHandleError(ICompositionHost host, Element element, ITaskController taskController, string errorCategory, int code, string errorMessage, IMessageContext context, MessageSeverity messageSeverity)
        {
            // This applies only when there is a task controller. Without one the code is left for
            // other handlers.
            return taskController != null && _suppressedErrors.Contains(code);
        }
    }
}
