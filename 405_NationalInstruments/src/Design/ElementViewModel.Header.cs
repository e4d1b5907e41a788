using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new: the members of the configuration pane's header that the panel's view models name
    // (ElementViewModel.IconCommand, the view model's Name) and 205's test panel (ModeCommand).
    public partial class ElementViewModel
    {
        /// <summary>
        /// The header's icon of the selection: it shows the icon the single selected element offers (the image it
        /// offers as a service, <see cref="SearchableHelper.GetIcon"/>) in the nine-grid parameter of the header.
        /// </summary>
        public static ICommandEx IconCommand => HeaderCommands.Icon;

        /// <summary>The header's choice of the element's mode (205's test panel names its mode choices after it).</summary>
        public static ICommandEx ModeCommand => HeaderCommands.Mode;

        /// <summary>Gets the short, single line name of the element: its instance name, else its type's name; empty
        /// without an element.</summary>
        public virtual string Name
        {
            get
            {
                var documentation = Element?.Documentation;
                return (string.IsNullOrEmpty(documentation?.InstanceName) ? documentation?.Name : documentation.InstanceName) ?? string.Empty;
            }
        }

        // Made when first used, not with the view model type (a command registers itself with the shell's commands).
        private static class HeaderCommands
        {
            public static readonly ICommandEx Icon = new ShellSelectionRelayCommand(null, CanExecuteIcon)
            {
                UniqueId = "NI.ElementViewModelCommands:Icon"
            };

            public static readonly ICommandEx Mode = new ShellRelayCommand
            {
                UniqueId = "NI.ElementViewModelCommands:Mode"
            };
        }

        private static bool CanExecuteIcon(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var nineGridParameter = parameter as NineGridCommandParameter;
            var element = selection.HasExactly(1) ? (selection.First() as IElementViewModel)?.Element : null;
            var icon = element != null ? SearchableHelper.GetIcon(element) : null;
            if (nineGridParameter != null)
            {
                nineGridParameter.Data = icon != null ? new RenderDataCollection { new NineGridData { ImageSource = icon } } : null;
            }
            return true;
        }
    }
}
