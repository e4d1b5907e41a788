#region Using Directives

using System.Collections.Generic;
using NationalInstruments.SourceModel;
using System.Threading.Tasks;
using NationalInstruments.Core;
using System.Linq;
using System;
using NationalInstruments.Design;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.Shell;
#endregion
namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>
    /// This class provides the content and drop target for the content popup for region drops.
    /// </summary>
    internal sealed class DropCommandPaletteContentProvider : IContextPaletteContentProvider
    {
        private readonly IReadOnlyCollection<AddRegionPaletteItemViewModel> _paletteItemViewModels;
        private readonly Action<ISystemDiagramAddCommand> _commandExecuteAction;

        /// <summary>
        /// Initializes a new instance of the <see cref="DropCommandPaletteContentProvider"/> class.
        /// </summary>
        /// <param name="addRegionElements">Elements describing the regions we can add, and the Command to execute to add each.</param>
        /// <param name="renderingContext">The parent view model for this added region</param>
        /// <param name="commandExecuteAction">The action to execute on the element to execute that command</param>
        public DropCommandPaletteContentProvider(IEnumerable<AddRegionPopupElement> addRegionElements,
            IViewModel renderingContext,
            Action<ISystemDiagramAddCommand> commandExecuteAction)
        {
            // The action is stored, not invoked; it runs once per drop, with the command of the
            // chosen entry.
            _commandExecuteAction = commandExecuteAction;

            // ToList materializes the view models once, so repeated enumeration of
            // ContextPaletteElements returns the same instances that DropElementAsync later
            // matches by type.
            _paletteItemViewModels = addRegionElements
                .Select(x => new AddRegionPaletteItemViewModel(x, renderingContext)).ToList();
        }

        /// <summary>
        /// The popup items of the available regions to add.
        /// </summary>
        public IEnumerable<IPaletteItemViewModel> ContextPaletteElements => _paletteItemViewModels;

        /// <summary>
        /// The UI won't show the popup unless this property returns <see cref="IContextPaletteContentProvider"/>.
        /// </summary>
        public IContextPaletteContentProvider DropTarget => this;

        /// <summary>
        /// What are the directions the user can drop from.
        /// </summary>
        public ContextPaletteType PaletteType => ContextPaletteType.NotPermutable;

        /// <summary>
        /// Pairs a palette entry with the add command of its region, so a drop can run that
        /// command.
        /// </summary>
        private sealed class AddRegionPaletteItemViewModel : ContextPaletteItemViewModel
        {
            public AddRegionPaletteItemViewModel(
                AddRegionPopupElement addRegionPopupElement,
                IViewModel renderingContext)
                : base(addRegionPopupElement.PaletteElement, renderingContext, null)
            {
                // The command is captured at construction and never changes for this entry.
                Command = addRegionPopupElement.Command;
            }

            public ISystemDiagramAddCommand Command { get; }
        }

        /// <summary>
        /// This is where we tell the system to add the selected region
        /// </summary>
        public Task<bool> DropElementAsync(IPaletteItemViewModel paletteViewModel, UIPosition position)
        {
            // Only items built by this provider carry a command; any other palette item is
            // ignored.
            if (paletteViewModel is AddRegionPaletteItemViewModel addRegionViewModel)
            {
                _commandExecuteAction(addRegionViewModel.Command);
            }
            // The drop is always reported as handled, including when the item was not created by
            // this provider and no command ran.
            return AsyncHelpers.TrueCompletedTask;
        }
    }
}
