/*
 * Flags an unknown-content error on processes that their facade would allow removing. Processes
 * under an unknown ancestor are skipped, so descendants of unknown content are not flagged again.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Compiler;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// A detector that will check if a system model content contains an unknown content.
    /// </summary>
    public class UnknownContentChecker : ErrorDetector
    {
        /// <inheritdoc />
        protected override void CheckCore(IProcess process, IErrorReporter reporter)
        {
            if (CanRemove(process) && !UnknownSystemModelContent.HasUnknownAncestor(process))
            {
                reporter.SetErrorOnResource(process, SystemDiagramErrorMessage.UnknownContent);
            }
        }

        private bool CanRemove(IProcess process)
        {
            var facade = process.FindSystemModelFacade();
            // A process with no system model facade counts as not removable and gets no error.
            if (facade == null)
            {
                return false;
            }

            return facade.CanRemoveContent(process);
        }
    }
}
