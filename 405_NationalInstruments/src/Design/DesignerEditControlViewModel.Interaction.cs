using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new: whether the designer is in the middle of a user's gesture, and the end of an interactive operation
    // on its view models, which part 318's panel edit control reads before it drops a free label and edits it.
    public partial class DesignerEditControlViewModel
    {
        /// <summary>Gets whether the designer is tracking a user's gesture: a transaction of its definition is open.</summary>
        public bool IsTrackingUser => TransactionManager?.IsTransacting == true;

        /// <summary>Ends an interactive operation of a kind on each visual view model of the designer.</summary>
        /// <param name="kind">The kind of the operation.</param>
        public void EndInteractiveOperation(InteractiveOperationKind kind)
        {
            foreach (var viewModel in _viewModels.Values.OfType<ViewElementViewModel>().ToList())
            {
                viewModel.EndInteractiveOperation(kind);
            }
        }
    }
}
