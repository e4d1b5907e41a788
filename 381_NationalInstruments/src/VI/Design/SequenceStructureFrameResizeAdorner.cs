using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using System.Windows;
using System.Windows.Input;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A resize adorner for sequence structure frames.  Used for resizing the frame as well as
    /// drawing the gray (softselect) or blue (hardselect) line around the outside of the structure.
    /// </summary>
    public class SequenceStructureFrameResizeAdorner : ResizeAdorner
    {
        /// <summary>
        /// Shared by all instances: the hard brush is passed as FillBrush and the soft one as
        /// SoftFillBrush to every thumb.
        /// </summary>
        private static readonly PlatformBrush _softSelectBrush = SelectionToolViewModel.DefaultSoftSelectionBrush;
        private static readonly PlatformBrush _hardSelectBrush = SelectionToolViewModel.DefaultSelectionBrush;

        private readonly SequenceStructureViewModel _sequenceStructureItem;

        /// <summary>
        /// Creator for SequenceStructureFrame Resize Adorners
        /// </summary>
        /// <param name="designer"></param>
        /// <param name="item"></param>
        /// <param name="frame"></param>
        /// <param name="softSelect"></param>
        /// <returns>complete ResizeAdorner for a given frame</returns>
        public static SequenceStructureFrameResizeAdorner Create(DesignerEditControlViewModel designer, SequenceStructureViewModel item, SequenceStructureFrame frame, bool softSelect)
        {
            var resizeHelper = new MultiFrameStructureResizeHelper<SequenceStructureFrame>(designer, item, frame);
            var options = new ResizeAdornerOptions
            {
                ResizeAdornerHelper = resizeHelper,
                SoftSelect = softSelect,
                Directions = ResizeDirections.All,
                FillBrush = _hardSelectBrush,
                SoftFillBrush = _softSelectBrush
            };

            var control = new SequenceStructureFrameResizeControl(designer, options, frame);

            return new SequenceStructureFrameResizeAdorner(frame, designer, options, control, item);
        }

        /// <summary>
        /// Constructor for adorner.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="designer"></param>
        /// <param name="options"></param>
        /// <param name="control"></param>
        /// <param name="sequence"></param>
        protected SequenceStructureFrameResizeAdorner(PlatformVisual element, DesignerEditControlViewModel designer, ResizeAdornerOptions options, ResizeControl control, SequenceStructureViewModel sequence)
            : base(element, designer, options, control)
        {
            _sequenceStructureItem = sequence;
        }

        /// <summary>
        /// Raised around base drag and selection calls so the sequence ignores its own select
        /// request while the frame boundary is used.
        /// </summary>
        internal bool IgnoreSequenceSelectRequest
        {
            get;
            private set;
        }

        /// <summary>
        /// Overrides the Move thumb's drag to ensure that if the frame adorner selects it makes sure the frame is
        /// the selected sequence item.
        /// </summary>
        protected override void StartDrag()
        {
            // Must be cleared in finally so a failing drag does not leave sequence selection
            // requests ignored.
            IgnoreSequenceSelectRequest = true;
            //If we don't ignore the sequence selection and we use the alternate button even if we say it's softselect
            //we will say it's a hardselect.  We don't want that so we have to wrap it with a bool to turn off when we
            //are trying to drag via the frame boundary.
            try
            {
                base.StartDrag();
            }
            finally
            {
                IgnoreSequenceSelectRequest = false;
            }

            // Runs after the flag is cleared, so the frame switch is done by this adorner and not
            // by the ignored request.
            SelectFrame(DesignerSelectionMode.ButtonClickSelect);
        }

        /// <summary>
        /// Ensures that when the adorner is right clicked it selects the sequence and the frame in the correct mode.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreviewMouseRightButtonUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseRightButtonUp(e);
            var selectionTool = SelectionToolViewModel.GetSelectionTool(_sequenceStructureItem.EditControl);
            if (selectionTool != null)
            {
                IgnoreSequenceSelectRequest = true;
                try
                {
                    // Selects the adorned frame as a hard selection on right click; the flag keeps
                    // the sequence from reselecting itself meanwhile.
                    selectionTool.SelectItem(AdornedElement, true, DesignerSelectionMode.AlternateButtonHardSelect);
                }
                finally
                {
                    IgnoreSequenceSelectRequest = false;
                }
            }
            // Runs even when no selection tool exists, so the clicked frame still becomes the
            // shown diagram.
            SelectFrame(DesignerSelectionMode.AlternateButtonHardSelect);
        }

        #region Overrides of UIElement

        /// <summary>
        /// Overriding ArrangeOverride allows us to position the resize control properly
        /// </summary>
        /// <param name="finalSize">The final area within the parent that this object
        ///             should use to arrange itself and its children.</param>
        /// <returns>
        /// The actual size that is used after the element is arranged in layout.
        /// </returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            Rect bounds = UIHelpers.GetVisualBoundingRect(AdornedElement, this);

            // The resize control is placed over the adorned frame's bounds in adorner space, not
            // at the adorner's own origin.
            ResizeControl.Arrange(bounds);

            return finalSize;
        }
        #endregion

        /// <summary>
        /// If our sequence structure isn't the selected diagram of the sequence structure then changes the selected diagram to this.
        /// </summary>
        /// <param name="mode">The designer selection mode to use</param>
        private void SelectFrame(DesignerSelectionMode mode)
        {
            SequenceStructureControl sequenceStructureView = _sequenceStructureItem.View;
            SequenceStructureFrame frame = (SequenceStructureFrame) AdornedElement;
            // Select is only called when the frame is not already shown, so repeated clicks do not
            // reselect.
            if (sequenceStructureView.SelectedDiagram != frame.Diagram)
            {
                sequenceStructureView.Select(mode, frame, null, UIPosition.InvalidPosition);
            }
        }
    }
}
