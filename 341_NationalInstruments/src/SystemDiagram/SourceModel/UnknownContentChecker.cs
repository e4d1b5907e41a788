/*
 * Reports an UnknownContent error on an unknown-kind process when the system model facade can
 * remove it and no ancestor is itself unknown content.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal sealed class UnknownContentChecker : ErrorDetector
    {
        protected override void CheckCore(IProcess process, IErrorReporter reporter)
        {
            if (CanRemove(process) && !UnknownSystemModelContent.HasUnknownAncestor(process))
            {
                reporter.SetErrorOnResource(process, SystemDiagram.Compiler.SystemDiagramErrorMessage.UnknownContent);
            }
        }

        private bool CanRemove(IProcess process)
        {
            var facade = process.FindSystemModelFacade();
            // When no facade is found, the process counts as not removable, so no error is set.
            return facade != null ? facade.CanRemoveContent(process) : false;
        }
   }
}
