using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Compiler;

namespace NationalInstruments.Restricted.SystemDiagram.Compiler
{
    /// <summary>
    /// Verifies that a project item (such as a file or lib) has a target. If not an error is reported.
    /// </summary>
    public class ItemNeedsTargetSourceModelChecker : ErrorDetector
    {
        /// <summary>
        /// Starts error detection for the supplied source model object
        /// </summary>
        /// <param name="process">Process that should be verified</param>
        /// <param name="reporter">Reporter to report errors on</param>
        protected override void CheckCore(IProcess process, IErrorReporter reporter)
        {
            // A null owning target process means the item is not placed under any target in the
            // project; every other outcome passes without reporting.
            if (process.FindOwningTargetProcess() == null)
            {
                // The cast assumes every process checked here also implements ISystemModelContent;
                // any other process throws InvalidCastException.
                reporter.SetErrorOnResource((ISystemModelContent)process, SystemDiagramErrorMessage.ResourceMissingTarget);
            }
        }
    }
}
