using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Shell
{
    // Written new: the editing commands the menu editor of part 318 puts on its tool bar and context menu (Delete) and
    // looks for among its selection tool's bindings (Paste).
    public static partial class DocumentCommands
    {
        /// <summary>The description of the transaction in which <see cref="Delete"/> deletes the selection.</summary>
        public const string DeleteTransactionDescription = "Delete items";

        /// <summary>Deletes the selected elements whose view models allow it (ElementViewModel.CanDelete), in one user
        /// transaction. It has no unique id of its own (a selection command registers its id with this class, which is
        /// being initialized); the tool bars that show it give theirs.</summary>
        public static readonly ICommandEx Delete = new ShellSelectionRelayCommand(ExecuteDelete, CanExecuteDelete);

        /// <summary>Pastes the clipboard's content into the document; routed to the edit controls and their tools that
        /// bind it.</summary>
        public static readonly ICommandEx Paste = new ShellRoutedCommand
        {
            UniqueId = "Document.Paste",
            Shortcut = new ShellKeyGesture(System.Windows.Input.Key.V, PlatformModifierKeys.Control)
        };

        /// <summary>Gets the selected elements whose view models allow them to be deleted.</summary>
        internal static IEnumerable<Element> GetDeletableElements(IEnumerable<IViewModel> selection)
        {
            return selection.OfType<ElementViewModel>().Where(viewModel => viewModel.CanDelete).Select(viewModel => viewModel.Element).Where(element => element?.Owner != null);
        }

        private static bool CanExecuteDelete(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return selection != null && GetDeletableElements(selection).Any();
        }

        private static void ExecuteDelete(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            DeleteElements(selection, DeleteTransactionDescription);
        }

        /// <summary>Deletes the selected elements that can be deleted (each through its view model's Delete, told of the
        /// whole selection) in one user transaction of the given description; returns the elements deleted.</summary>
        internal static IList<Element> DeleteElements(IEnumerable<IViewModel> selection, string description)
        {
            var viewModels = selection.OfType<ElementViewModel>().Where(viewModel => viewModel.CanDelete && viewModel.Element?.Owner != null).ToList();
            var elements = viewModels.Select(viewModel => viewModel.Element).ToList();
            var transactionManager = elements.Select(element => element.TransactionManager).FirstOrDefault(manager => manager != null);
            if (transactionManager == null)
            {
                return new List<Element>();
            }
            var context = new DeleteContext(selection);
            transactionManager.TransactUser(description, () =>
            {
                foreach (var viewModel in viewModels)
                {
                    viewModel.Delete(context);
                }
            });
            return elements;
        }
    }
}
