/*
 * Supplies context help for a system diagram decoration by looking up user-created documentation
 * on the view model's model element for the requested help type. The constructor tells the base
 * service to let that documentation replace the XML documentation.
 */
using System.Threading.Tasks;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
	internal sealed class DecorationContextHelpInfoService : SystemDiagramContextHelpInfoService
	{
		public DecorationContextHelpInfoService(ISystemDocumentContentViewModel viewModel)
			: base(viewModel)
		{
			OverridesXmlDocumentationWithUserCreatedDocumentation = true;
		}

		public override Task<string> RetrieveUserCreatedDocumentationAsync(string type, UIPosition mousePosition)
		{
			string documentationForHelpType = UserCreatedDocumentation.GetDocumentationForHelpType((Element)(object)((IViewModel)ViewModel).Model, type);
			NITaskCompletionSource<string> nITaskCompletionSource = new NITaskCompletionSource<string>("RetrieveUserCreatedDocumentationAsync");
			// A missing entry gives an empty string, never null, and the task is already completed
			// when it is returned.
			if (documentationForHelpType == null)
			{
				nITaskCompletionSource.SetResult(string.Empty);
			}
			else
			{
				nITaskCompletionSource.SetResult(documentationForHelpType);
			}

			return nITaskCompletionSource.Task;
		}
	}
}
