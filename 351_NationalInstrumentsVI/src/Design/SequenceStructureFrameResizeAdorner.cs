using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents an adorner around a Frame control and enables resizing the frame control.
    /// </summary>
    /// <seealso cref="ResizeAdorner"/>
    public class SequenceStructureFrameResizeAdorner : ResizeAdorner
    {
        private readonly SequenceStructureViewModel _sequenceStructureItem;

        /// <summary>
        /// Shared by every adorner; Create passes them as the hard and soft fill brushes of each
        /// frame's thumbs.
        /// </summary>
        private static readonly PlatformBrush _softSelectBrush = SelectionToolViewModel.DefaultSoftSelectionBrush;
        private static readonly PlatformBrush _hardSelectBrush = SelectionToolViewModel.DefaultSelectionBrush;

        /// <summary>
        /// Creates the resize adorner.
        /// </summary>
        public static SequenceStructureFrameResizeAdorner Create(DesignerEditControlViewModel designer, SequenceStructureViewModel item, SequenceStructureFrame frame, bool softSelect)
        {
            var resizeHelper = new MultiFrameStructureResizeHelper<SequenceStructureFrame>(designer, item, frame);

            var options = new ResizeAdornerOptions
            {
                ResizeAdornerHelper = resizeHelper,
                SoftSelect = softSelect,
                Directions = NationalInstruments.SourceModel.ResizeDirections.All,
                FillBrush = _hardSelectBrush,
                SoftFillBrush = _softSelectBrush
            };

            var control = new SequenceStructureFrameResizeControl(designer, options, frame);

            // If the frame is not a PlatformVisual, the adorned element passed on is null.
            return new SequenceStructureFrameResizeAdorner((PlatformVisual)frame, designer, options, control, item);
        }

        /// <summary>
        /// Protected constructor
        /// </summary>
        /// <param name="element">FrameworkElement this decorator applies to.</param>
        /// <param name="designer">The diagram being edited</param>
        /// <param name="options">ResizeAdornerOptions for editor</param>
        /// <param name="control">ResizeControl to use with this adorner</param>
        /// <param name="sequence">the sequence being edited</param>
        /// <seealso cref="ResizeAdorner"/>
        /// <seealso cref="ResizeAdornerOptions"/>
        /// <seealso cref="ResizeControl"/>
        protected SequenceStructureFrameResizeAdorner(
            PlatformVisual element,
            DesignerEditControlViewModel designer,
            ResizeAdornerOptions options,
            ResizeControl control,
            SequenceStructureViewModel sequence)
            : base(element, designer, options, control)
        {
            _sequenceStructureItem = sequence;
        }

        /// <summary>
        /// Gets a value that indicates that this adorner should ignore sequence select requests
        /// because of a resize to be processed.
        /// </summary>
        internal bool IgnoreSequenceSelectRequest
        {
            get;
            private set;
        }

        #region Overriden Methods

        /// <summary>
        /// Called when a resize operation begins.
        /// </summary>
        /// <param name="resizeDirection">Resize Direction</param>
        /// <param name="aspectRatioBehavior">How the image should behave based on the aspect ratio</param>
        /// <param name="position">The position where the control should be resized.</param>
        protected override void StartDrag(ResizeDirections resizeDirection, AspectRatioBehavior aspectRatioBehavior, UIPosition position)
        {
            // Sequence select requests raised while the base drag starts are ignored; finally
            // clears the flag even if the base call throws.
            IgnoreSequenceSelectRequest = true;
            try
            {
                base.StartDrag(resizeDirection, aspectRatioBehavior, position);
            }
            finally
            {
                IgnoreSequenceSelectRequest = false;
            }

            // The frame is selected explicitly only after the flag is cleared.
            SelectFrame(DesignerSelectionMode.ButtonClickSelect);
        }

        /// <inheritdoc/>
        protected override void OnPreviewMouseRightButtonUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseRightButtonUp(e);

            // Without a selection tool, the item selection is skipped, but the frame is still
            // selected below.
            SelectionToolViewModel selection = SelectionToolViewModel.GetSelectionTool(_sequenceStructureItem.EditControl);
            if (selection != null)
            {
                // Suppresses sequence select requests raised by selecting the adorned element, so
                // SelectFrame below picks the frame.
                IgnoreSequenceSelectRequest = true;
                try
                {
                    selection.SelectItem(((SequenceStructureFrame)base.AdornedElement).ViewModel, true, DesignerSelectionMode.AlternateButtonHardSelect);
                }
                finally
                {
                    IgnoreSequenceSelectRequest = false;
                }
            }

            SelectFrame(DesignerSelectionMode.AlternateButtonHardSelect);
        }

        /// <inheritdoc/>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // Places the resize control over the adorned element's bounds in this adorner's
            // coordinates, then returns finalSize unchanged.
            Rect adornedSize = ((PlatformVisual)AdornedElement).GetVisualBoundingRect(this);
            base.ResizeControl.Arrange(adornedSize);

            return finalSize;
        }

        private void SelectFrame(DesignerSelectionMode mode)
        {
            SequenceStructureControl structureView = _sequenceStructureItem.View;
            // Throws if the adorned element is not a SequenceStructureFrame.
            SequenceStructureFrame frame = (SequenceStructureFrame)AdornedElement;
            // Only calls Select when a different diagram is showing, so an already shown frame is
            // not selected again.
            if (structureView.SelectedDiagram != frame.Diagram)
            {
                structureView.Select(
                    mode,
                    frame,
                    null,
                    UIPosition.InvalidPosition);
            }
        }
    }

    #endregion
}
