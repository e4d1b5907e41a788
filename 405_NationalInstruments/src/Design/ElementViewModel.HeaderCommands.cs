using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new from their callers (341's system document and documentation node headers, its cable wires): the
    // commands of a selection's configuration-pane header, its instance name (a text box) and its type name (a static
    // text). They are made on first use (no command is made when the view model type is first touched).
    public partial class ElementViewModel
    {
        private static ICommandEx _headerInstanceNameCommand;
        private static ICommandEx _typeNameCommand;

        /// <summary>Gets the command that shows the instance name of the selected elements (their labels' text, or their
        /// name; empty when they differ) and, edited, sets the labels of those that have one.</summary>
        public static ICommandEx HeaderInstanceNameCommand => _headerInstanceNameCommand ??= new ShellSelectionRelayCommand(ExecuteHeaderInstanceName, CanExecuteHeaderInstanceName)
        {
            UniqueId = "NI.ElementViewModel:HeaderInstanceNameCommand"
        };

        /// <summary>Gets the command that shows the type name of the selected elements (empty when they differ).</summary>
        public static ICommandEx TypeNameCommand => _typeNameCommand ??= new ShellSelectionRelayCommand(null, CanExecuteTypeName)
        {
            UniqueId = "NI.ElementViewModel:TypeNameCommand"
        };

        private static IList<Element> GetSelectedElements(IEnumerable<IViewModel> selection)
        {
            return (selection ?? Enumerable.Empty<IViewModel>()).OfType<IElementViewModel>().Select(viewModel => viewModel.Element).Where(element => element != null).ToList();
        }

        private static string GetCommonText(IEnumerable<string> texts)
        {
            var distinct = texts.Distinct().ToList();
            return distinct.Count == 1 ? distinct[0] ?? string.Empty : string.Empty;
        }

        private static bool CanExecuteHeaderInstanceName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var elements = GetSelectedElements(selection);
            TextCommandParameter.SetText(parameter, GetCommonText(elements.Select(element => element.Documentation?.InstanceName ?? element.Documentation?.Name)));
            return elements.Any() && elements.All(element => element is Node node && node.Label != null);
        }

        private static void ExecuteHeaderInstanceName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var labels = GetSelectedElements(selection).OfType<Node>().Select(node => node.Label).Where(label => label != null).ToList();
            var transactionManager = labels.Select(label => label.TransactionManager).FirstOrDefault(manager => manager != null);
            var text = TextCommandParameter.GetText(parameter);
            if (transactionManager == null || text == null)
            {
                return;
            }
            transactionManager.Transact("Set name", TransactionPurpose.User, () => labels.ForEach(label => label.Text = text));
        }

        private static bool CanExecuteTypeName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            TextCommandParameter.SetText(parameter, GetCommonText(GetSelectedElements(selection).Select(element => element.Documentation?.Name)));
            return false;
        }

        // The header commands' CanExecute over a selection the caller has filtered (351's event structure hands in its
        // structure for a selected event property node).

        /// <summary>The type name command's CanExecute over a filtered selection.</summary>
        public static bool CanExecuteTypeNameFromFilteredSelection(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return CanExecuteTypeName(parameter, selection, host, site);
        }

        /// <summary>The icon command's CanExecute over a filtered selection.</summary>
        public static bool CanExecuteIconFromFilteredSelection(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return CanExecuteIcon(parameter, selection, host, site);
        }

        /// <summary>The header instance name command's CanExecute over a filtered selection.</summary>
        public static bool CanExecuteHeaderInstanceNameFromFilteredSelection(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return CanExecuteHeaderInstanceName(parameter, selection, host, site);
        }
    }
}
