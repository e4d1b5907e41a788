using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>The document edit control of a designer, and ending its pending operations.</summary>
    public partial class DesignerEditControl
    {
        /// <summary>Gets the document edit control the designer is in (<see cref="EditControl"/>).</summary>
        public DocumentEditControl DocumentEditor => EditControl;

        /// <summary>Ends the interactive operation in progress in the designer (a drag, a wire being drawn, a placement):
        /// its interactive transaction is committed, or rolled back when <paramref name="cancel"/> is set.</summary>
        /// <param name="cancel">Whether the operation is cancelled.</param>
        public void CompletePendingOperations(bool cancel)
        {
            ViewModel?.CompletePendingOperations(cancel);
        }
    }

    /// <summary>The view models of a designer.</summary>
    public partial class DesignerEditControlViewModel
    {
        /// <summary>Gets the view models the designer made so far.</summary>
        public IEnumerable<IElementViewModel> ViewModels => _viewModels.Values.ToList();

        /// <summary>Ends the interactive operation in progress in the designer's definition: its owner completes it
        /// (commits, or rolls back when <paramref name="cancel"/> is set) and lets go of it.</summary>
        /// <param name="cancel">Whether the operation is cancelled.</param>
        public void CompletePendingOperations(bool cancel)
        {
            var transactionManager = TransactionManager;
            var owner = transactionManager?.InteractiveTransactionOwner;
            if (owner == null)
            {
                return;
            }
            owner.CompleteTransaction(cancel);
            if (transactionManager.InteractiveTransactionOwner == owner)
            {
                transactionManager.EndInteractiveTransaction(owner, cancel);
            }
        }
    }

    /// <summary>The element of a view model.</summary>
    public static partial class DesignerNodeHelpers
    {
        /// <summary>Gets the model element a view model shows, or null.</summary>
        /// <param name="viewModel">The view model.</param>
        /// <returns>The element, or null.</returns>
        public static Element GetModelForViewModel(IViewModel viewModel)
        {
            return (viewModel as IElementViewModel)?.Element ?? viewModel?.Model as Element;
        }

        /// <summary>Gets the view model a visual shows (its data context), or null (341's anchoring asks which document
        /// content a visual shows).</summary>
        /// <param name="visual">The visual.</param>
        /// <returns>The view model, or null.</returns>
        public static IViewModel GetViewModelForVisual(PlatformVisual visual)
        {
            return visual.IsEmpty ? null : visual.DataContext as IViewModel;
        }
    }
}
