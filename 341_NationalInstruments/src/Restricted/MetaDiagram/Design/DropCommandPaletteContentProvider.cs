/*
 * Shows add-region choices in a drop-type context palette and runs the chosen command. Each
 * AddRegionPopupElement becomes a palette item that carries its command, and DropElementAsync
 * hands that command to the callback given at construction. The provider returns itself as
 * DropTarget, so drops from its palette come back to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.PanelCommon;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MetaDiagram.Design
{
    /// <summary>
    /// Palette content provider used to surface drop commands for choosing an <see cref="ISystemDiagramAddCommand"/>
    /// </summary>
    internal class DropCommandPaletteContentProvider : IContextPaletteContentProvider
    {
        /// <summary>
        /// Materialized once with ToList, so the input elements are enumerated a single time and
        /// the palette shows a fixed set.
        /// </summary>
        private readonly IReadOnlyCollection<AddRegionPaletteItemViewModel> _paletteItemViewModels;
        private readonly Action<ISystemDiagramAddCommand> _commandExecuteAction;

        public DropCommandPaletteContentProvider(IEnumerable<AddRegionPopupElement> addRegionElements, IViewModel renderingContext,
            Action<ISystemDiagramAddCommand> commandExecuteAction)
        {
            _commandExecuteAction = commandExecuteAction;
            _paletteItemViewModels =
                addRegionElements
                .Select(x => new AddRegionPaletteItemViewModel(x, renderingContext))
                .ToList();
        }

        public IEnumerable<IPaletteItemViewModel> ContextPaletteElements => _paletteItemViewModels;

        public IContextPaletteContentProvider DropTarget => this;

        public ContextPaletteType PaletteType => ContextPaletteType.Drop;

        /// <summary>
        /// Only items of the nested view model type trigger the action, and any other item is
        /// ignored. The returned task is true in every case.
        /// </summary>
        public Task<bool> DropElementAsync(IPaletteItemViewModel paletteViewModel, UIPosition position)
        {
            //Parameters are completely ignored as the element has already been chosen
            if (paletteViewModel is AddRegionPaletteItemViewModel addRegionPaletteItemViewModel)
            {
                _commandExecuteAction(addRegionPaletteItemViewModel.Command);
            }

            return AsyncHelpers.TrueCompletedTask;
        }

        private class AddRegionPaletteItemViewModel : ContextPaletteItemViewModel
        {
            /// <summary>
            /// The palette element controls how the item is shown; the command is kept beside it
            /// for DropElementAsync to run.
            /// </summary>
            public AddRegionPaletteItemViewModel(AddRegionPopupElement addRegionPopupElement, IViewModel renderingContext)
                : base(addRegionPopupElement.PaletteElement, renderingContext)
            {
                Command = addRegionPopupElement.Command;
            }

            public ISystemDiagramAddCommand Command { get; }
        }
    }
}
