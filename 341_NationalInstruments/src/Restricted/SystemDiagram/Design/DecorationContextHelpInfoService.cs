/*
 * Context help service for decoration elements that puts user-written documentation ahead of XML
 * documentation. It looks up the user documentation for the view model's element and the requested
 * help type. The text is returned as an already-completed task, and an empty string stands in when
 * there is none.
 */
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.ContextualHelp;
using Foundation;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    public sealed class DecorationContextHelpInfoService : SystemDiagramContextHelpInfoService
    {
        public DecorationContextHelpInfoService(ISystemDocumentContentViewModel viewModel)
            : base(viewModel)
        {
            OverridesXmlDocumentationWithUserCreatedDocumentation = true;
        }

        public override Task<string> RetrieveUserCreatedDocumentationAsync(string type, UIPosition mousePosition)
        {
            // The direct cast throws InvalidCastException if the view model's model is not an
            // Element.
            string doc = UserCreatedDocumentation.GetDocumentationForHelpType((Element)ViewModel.Model, type);
            // The task is completed before it is returned, so awaiting callers continue at once
            // with no asynchronous work.
            TaskCompletionSource<string> tcs = new TaskCompletionSource<string>();
            if (doc == null)
            {
                tcs.SetResult(string.Empty);
            }
            else
            {
                tcs.SetResult(doc);
            }

            return tcs.Task;
        }
    }
}
