/*
 * Decides, per content view model, whether it may be moved, copied or resized.
 */
namespace NationalInstruments.MetaDiagram.Design
{
	internal interface IDiagramContentPolicy
	{
		bool CanMove(ISystemDocumentContentViewModel viewModel);
		
		bool CanCopy(ISystemDocumentContentViewModel viewModel);
		
		bool CanResize(ISystemDocumentContentViewModel viewModel);
	}
}
