using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// The context palette of a terminal: the items that can be dropped on the diagram wired to the terminal (those the
    /// context palette item providers offer for the terminal's data type), and the drop that creates one and wires it.
    /// The view model providers attach it to every terminal view model, as they attach
    /// <see cref="WireSegmentContextPaletteContentProvider"/> to wires. Written new: declared in no part.
    /// </summary>
    internal sealed class TerminalContextPaletteContentProvider : IContextPaletteContentProvider
    {
        private readonly TerminalViewModel _terminalViewModel;

        /// <summary>
        /// Initializes a new instance of <see cref="TerminalContextPaletteContentProvider"/>.
        /// </summary>
        /// <param name="terminalViewModel">The view model of the terminal.</param>
        public TerminalContextPaletteContentProvider(TerminalViewModel terminalViewModel)
        {
            _terminalViewModel = terminalViewModel;
        }

        /// <summary>
        /// Gets the items for the terminal's data type, if the providers have already loaded them (else none yet).
        /// </summary>
        public IEnumerable<IPaletteItemViewModel> ContextPaletteElements
        {
            get
            {
                var terminal = _terminalViewModel.Model as Terminal;
                var ownerViewModel = _terminalViewModel.ParentViewModel as ElementViewModel;
                if (terminal == null || ownerViewModel == null)
                {
                    return Enumerable.Empty<IPaletteItemViewModel>();
                }
                return ContextPaletteContentProviderHelper.GetContextPaletteElementsIfAlreadyLoaded(ownerViewModel, terminal.DataType, out _);
            }
        }

        /// <summary>
        /// A terminal takes a new element wired to it (nothing is inserted into a wire).
        /// </summary>
        public ContextPaletteType PaletteType => ContextPaletteType.DropWithConnectionContextPalette;

        /// <summary>
        /// Gets the context palette drop target.
        /// </summary>
        public IContextPaletteContentProvider DropTarget => this;

        /// <summary>
        /// Creates the chosen item at the position and wires it to the terminal.
        /// </summary>
        /// <param name="paletteViewModel">The chosen item.</param>
        /// <param name="position">The canvas location of the new element.</param>
        /// <returns>Whether the drop occurred.</returns>
        public async Task<bool> DropElementAsync(IPaletteItemViewModel paletteViewModel, UIPosition position)
        {
            await ContextPaletteContentProviderHelper.CreateElementFromContextPaletteAsync(
                paletteViewModel,
                _terminalViewModel,
                PlacementViewModel.GetPlacementTool(_terminalViewModel.EditControl),
                position);
            return true;
        }
    }
}
