using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Design
{
    /// <summary>
    /// The view model of a designer's placement tool (the tool that places new items): a palette item's merge script
    /// dropped on the designer (<see cref="DockedPaletteDragDropHelper"/>) is merged where it is dropped, and the
    /// placement is told to the view models of the items placed and, through the designer's
    /// <see cref="Shell.DocumentEditControl.NewItemAddedEvent"/>, to its tools (the selection tool selects them).
    /// Written by the designer group with the members its users call.
    /// </summary>
    public partial class PlacementViewModel : DesignerToolViewModel
    {
        /// <summary>Gets or sets whether the next placement is a paste (its release tells so,
        /// <see cref="PlacementReleaseEventArgs.IsPaste"/>); the placement clears it.</summary>
        public bool IsCopyPaste { get; set; }

        /// <summary>Gets the cursor shown while items are placed or moved over a designer.</summary>
        public static Cursor DefaultPlacementCursor => Cursors.SizeAll;

        /// <summary>Cancels the placement under way, if any (a drop of data onto the designer takes its place).
        /// This view model places nothing itself, so nothing is pending in it.</summary>
        public virtual void CancelPendingOperations()
        {
        }

        /// <inheritdoc />
        protected override IDesignerTool CreateTool()
        {
            return new PlacementTool(this);
        }

        /// <summary>Gets whether dragged data is a merge script the tool places.</summary>
        /// <param name="data">The data dragged over the designer.</param>
        /// <returns>Whether the tool takes it.</returns>
        public bool ProcessDragOver(IDataObject data)
        {
            return data?.GetDataPresent(DockedPaletteDragDropHelper.MergeScriptDataFormat) == true;
        }

        /// <summary>The drag format of an element of the model dragged to a new parent (an unplaced item dragged onto
        /// its panel or diagram); the data is a <see cref="ReparentingElementDataInfo"/>.</summary>
        public static readonly string ReparentingElementDataFormat = typeof(ReparentingElementDataInfo).FullName;

        /// <summary>Places the merge script dropped on the designer at the drop's position; other data (files from
        /// outside, ...) is converted by the edit control's clipboard converter into the designer's clipboard format.</summary>
        /// <param name="position">Where it was dropped.</param>
        /// <param name="data">The data dropped.</param>
        /// <returns>Whether the data was a merge script (or converted into one) or elements moved to the drop's
        /// parent (<see cref="ReparentingElementDataFormat"/>, each other one at its offset from the first) that the tool took.</returns>
        public bool ProcessDrop(UIPosition position, IDataObject data)
        {
            if (data?.GetDataPresent(ReparentingElementDataFormat) == true)
            {
                var elements = (data.GetData(ReparentingElementDataFormat) as ReparentingElementDataInfo)?.Elements;
                var moved = Designer == null ? null : PlaceElementHelpers.ReparentAtPoint(elements, PlaceElementHelpers.GetDesignerPoint(Designer, position), Designer);
                if (moved != null)
                {
                    FirePlacementRelease(Designer, PlacementStatus.Placed, moved, false);
                }
                return moved != null;
            }
            var script = ProcessDragOver(data) ? (data.GetData(DockedPaletteDragDropHelper.MergeScriptDataFormat) as MergeScriptData)?.MergeText : ConvertDrop(data);
            if (script == null || Designer == null)
            {
                return false;
            }
            Place(Designer, script, PlaceElementHelpers.GetDesignerPoint(Designer, position));
            return true;
        }

        private string ConvertDrop(IDataObject data)
        {
            var editControl = Designer?.EditControl;
            var format = editControl?.EditorInfo?.ClipboardDataFormat;
            var converter = (editControl as IQueryService)?.QueryService<IClipboardDataConverter>().FirstOrDefault();
            var converted = data == null || string.IsNullOrEmpty(format) ? null : converter?.ConvertDataObject(editControl.Host ?? Designer.Definition?.Host, data)?.DataObject;
            return converted?.GetDataPresent(format) == true ? converted.GetData(format) as string : null;
        }

        /// <summary>
        /// Places a merge script in a designer: it is merged into the element under the point that takes merges
        /// (else the designer's root) in one user transaction, and the placement is told
        /// (<see cref="FirePlacementRelease"/>).
        /// </summary>
        /// <param name="designer">The designer.</param>
        /// <param name="mergeScript">The merge script.</param>
        /// <param name="point">Where to place it, in the coordinates of the designer's view.</param>
        /// <returns>The elements placed.</returns>
        public IReadOnlyList<Element> Place(DesignerEditControlViewModel designer, string mergeScript, SMPoint point)
        {
            var host = designer.EditControl?.Host ?? designer.Definition?.Host;
            var placed = PlaceElementHelpers.MergeAtPoint(host, mergeScript, point, designer, "Place");
            FirePlacementRelease(designer, placed.Count == 0 ? PlacementStatus.Cancelled : PlacementStatus.Placed, placed, IsCopyPaste);
            IsCopyPaste = false;
            return placed;
        }

        /// <summary>
        /// Tells of a placement: each placed element's view model is told (<see cref="ElementViewModel.Placed"/>), then
        /// the designer raises <see cref="Shell.DocumentEditControl.NewItemAddedEvent"/> with the view models where its
        /// tools hear it.
        /// </summary>
        /// <param name="designer">The designer the elements were placed in.</param>
        /// <param name="status">How the placement ended.</param>
        /// <param name="placed">The elements placed.</param>
        /// <param name="isPaste">Whether the placement is a paste.</param>
        private static void FirePlacementRelease(DesignerEditControlViewModel designer, PlacementStatus status, IEnumerable<Element> placed, bool isPaste)
        {
            var viewModels = placed.Select(element => designer.FindOrCreateViewModelForModel(null, element)).Where(viewModel => viewModel != null).ToList();
            var args = new PlacementReleaseEventArgs(designer.EditControl?.Designer, viewModels, status, null) { IsPaste = isPaste };
            foreach (var viewModel in viewModels.OfType<ElementViewModel>())
            {
                viewModel.Placed(args);
            }
            designer.EditControl?.Designer?.RaiseEventInTools(args);
        }
    }

    /// <summary>
    /// Elements of the model dragged to a new parent (<see cref="PlacementViewModel.ReparentingElementDataFormat"/>):
    /// the elements and the clipboard format of the designer they were dragged from.
    /// </summary>
    public sealed class ReparentingElementDataInfo
    {
        /// <summary>Initializes a new instance of the <see cref="ReparentingElementDataInfo"/> class.</summary>
        /// <param name="element">The element dragged.</param>
        /// <param name="clipboardDataFormat">The clipboard format of the designer it was dragged from.</param>
        public ReparentingElementDataInfo(Element element, string clipboardDataFormat)
            : this(new[] { element }, clipboardDataFormat)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ReparentingElementDataInfo"/> class for several elements
        /// dragged at once (placed at their offsets from the first).</summary>
        /// <param name="elements">The elements dragged.</param>
        /// <param name="clipboardDataFormat">The clipboard format of the designer they were dragged from.</param>
        public ReparentingElementDataInfo(IEnumerable<Element> elements, string clipboardDataFormat)
        {
            Elements = (elements ?? Enumerable.Empty<Element>()).ToList();
            ClipboardDataFormat = clipboardDataFormat;
        }

        /// <summary>Gets the elements dragged.</summary>
        public IReadOnlyList<Element> Elements { get; }

        /// <summary>Gets the (first) element dragged.</summary>
        public Element Element => Elements.FirstOrDefault();

        /// <summary>Gets the clipboard format of the designer it was dragged from.</summary>
        public string ClipboardDataFormat { get; }
    }
}
