using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Represents parts of a wire segment context palette entry.
    /// </summary>
    internal sealed class WireSegmentContextPaletteContentProvider : IContextPaletteContentProvider
    {
        /// <summary>
        /// Kept as a function so each use reads the wire's current view model rather than one
        /// captured at construction.
        /// </summary>
        private Func<WireViewModel> ViewModelFunction { get; set; }
        private ValriTor DataType { get; set; }
        private DesignerEditControlViewModel DesignerViewModel { get; set; }

        /// <summary>
        /// Initializes a new instance of <see cref="WireSegmentContextPaletteContentProvider"/>.
        /// </summary>
        /// <param name="viewModelFunc">A function which returns the view model for the wire.</param>
        /// <param name="dataType">The type for the wire.</param>
        /// <param name="designerViewModel">The designer editcontrol viewmodel.</param>
        public WireSegmentContextPaletteContentProvider(Func<WireViewModel> viewModelFunc, ValriTor dataType, DesignerEditControlViewModel designerViewModel)
        {
            ViewModelFunction = viewModelFunc;
            DataType = dataType;
            DesignerViewModel = designerViewModel;
        }

        /// <summary>
        /// Updates the type of the wire segment that this content provider is associated with.
        /// </summary>
        /// <param name="dataType">New data type;</param>
        public void UpdateDataType(ValriTor dataType)
        {
            DataType = dataType;
        }

        /// <summary>
        /// Gets the in tunnel or Path List Constant elements that can be added to the wire via the context palette
        /// if they are already loaded.
        /// </summary>
        public IEnumerable<IPaletteItemViewModel> ContextPaletteElements
        {
            get
            {
                // PaletteType calls the function again below, so the wire view model is fetched
                // twice per read.
                WireViewModel wireViewModel = ViewModelFunction();

                // We want to find a terminal on the end of the wire segment that can be used to get the correct in tunnel context palette elements.
                // If the context palette type is an insert type then we want one of the wire plug sources (we need to know what the correct ones in all cases)
                // else we can default to a random on off the connected terminals
                WireableTerminal wireTerminal = (PaletteType == ContextPaletteType.InsertWithConnectionContextPalette) ? wireViewModel.Wire.ConnectedWireableTerminals.FirstOrDefault(x => x.Direction == Direction.Output) :
                                                                                                       wireViewModel.Wire.ConnectedWireableTerminals.FirstOrDefault();

                // No terminal, or a connectable that is not Wireable, leaves the result empty.
                Wireable wireable = (wireTerminal != null) ? wireTerminal.Connectable as Wireable : null;

                IEnumerable<IPaletteItemViewModel> result = Enumerable.Empty<IPaletteItemViewModel>();
                if (wireable != null)
                {
                    ElementViewModel destinationViewModel = DesignerViewModel.TryGetViewModelForModel(wireable) as ElementViewModel;

                    // Get the MOC's chameleon resource key to look up whether the in tunnel and path list constant view models are loaded and can be created or not
                    string chameleonKey = wireViewModel.TryFindResource(MocResourceNames.MocIdentifier) as string;

                    // Only items whose view models are already loaded for this chameleon key are
                    // offered; the extra out value is discarded.
                    result = ContextPaletteContentProviderHelper.GetContextPaletteElementsIfAlreadyLoaded(destinationViewModel, DataType, chameleonKey, out _);
                }

                return result;
            }
        }

        /// <summary>
        /// Gets the menu type (if we can insert into it or if we are dropping from it)
        /// </summary>
        public ContextPaletteType PaletteType
        {
            get
            {
                var wireViewModel = ViewModelFunction();
                // With no selected segment, or one with a dangling end, an item can only be
                // dropped at the loose end; a fully joined segment allows insertion.
                return (wireViewModel.SelectedSegment is null || IsWireSegmentDangling(wireViewModel.SelectedSegment)) ? ContextPaletteType.DropWithConnectionContextPalette : ContextPaletteType.InsertWithConnectionContextPalette;
            }
        }

        /// <summary>
        /// Drops (inserts or populates) a context palette item into the wire segment
        /// </summary>
        /// <param name="paletteViewModel">Selected viewmodel to add to the wire segment.</param>
        /// <param name="position">The canvas location for the inserted node.</param>
        /// <returns>Whether the drop occurred or not.</returns>
        public async Task<bool> DropElementAsync(IPaletteItemViewModel paletteViewModel, UIPosition position)
        {
            var wireViewModel = ViewModelFunction();
            if (PaletteType == ContextPaletteType.DropWithConnectionContextPalette)
            {
                // The new element connects to the first connected terminal, and the edit control
                // is copied so the terminal view model can place it.
                TerminalViewModel terminalViewModel = new TerminalViewModel(wireViewModel.Wire.ConnectedWireableTerminals.FirstOrDefault())
                {
                    EditControl = wireViewModel.EditControl
                };
                await ContextPaletteContentProviderHelper.CreateElementFromContextPaletteAsync(paletteViewModel, terminalViewModel, PlacementViewModel.GetPlacementTool(DesignerViewModel), position);
                return true;
            }
 
            // The segment under the mouse wins over the selected one, so the item goes where the
            // user is pointing.
            InsertIntoWire(paletteViewModel, new WireSegmentViewModel(wireViewModel.MouseNearSegment ?? wireViewModel.SelectedSegment), PlacementViewModel.GetPlacementTool(DesignerViewModel), position);
            // Reports true even when InsertIntoWire does nothing because a tool or source terminal
            // is missing.
            return true;
        }

        /// <summary>
        /// Gets the context palette drop target.
        /// </summary>
        public IContextPaletteContentProvider DropTarget => this;


        /// <summary>
        /// Execution path for inserting the given <see cref="IPaletteItemViewModel"/> at the xml specified by the viewModel.
        /// </summary>
        private void InsertIntoWire(IPaletteItemViewModel viewModel, WireSegmentViewModel wireSegmentViewModel, PlacementViewModel placementTool, UIPosition position)
        {
			WireableTerminal destinationTerminal = wireSegmentViewModel.Segment.Wire.ConnectedWireableTerminals.FirstOrDefault(t => t.Direction == Direction.Output);

            // Insertion is skipped silently without a placement tool or a source terminal on the
            // wire.
            if (placementTool != null && destinationTerminal != null)
            {
                // The element is created lazily, only when the placement tool performs the insert.
                placementTool.InsertIntoWire(() => CreateElementToInsert(placementTool, viewModel.Target),
                                             wireSegmentViewModel,
                                             position);
            }
        }

        /// <summary>
        /// Pastes the xml from the node to add into the existing model.
        /// </summary>
        /// <param name="placementTool">The placement tool being called with an <see cref="IPaletteItemViewModel"/></param>
        /// <param name="xmlToPaste">Raw xml to paste.</param>
        private static Element CreateElementToInsert(PlacementViewModel placementTool, string xmlToPaste)
        {
            // Pasting may yield several elements; only the first is inserted, and null when the
            // paste yields nothing.
            return new MergeScriptResolver(MergeScript.FromString(xmlToPaste, placementTool.Host), placementTool.Host).Merge(placementTool.Designer.RootModel)?.ElementsAdded?.FirstOrDefault();
        }

        /// <summary>
        /// Determines whether a wire segment is dangling.
        /// </summary>
        /// <param name="wireSegment">The segment to check.</param>
        /// <returns>Whether or not the wire segment is dangling.</returns>
        private static bool IsWireSegmentDangling(WireSegment wireSegment)
        {
            // A segment counts as dangling when either of its joints is.
            return wireSegment.FirstJoint.Dangling || wireSegment.SecondJoint.Dangling;
        }
    }
}
