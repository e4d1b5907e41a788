using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Class representing the event helper of a single Thumb. 
    /// Handles all events fired by the assigned Thumb.
    /// </summary>
    internal class SystemHardwarePathAdornerEventHelper
    {
        private readonly SystemHardwarePathAdorner _pathAdorner;
        private readonly SystemHardwareArrow _arrowModel;
        /// <summary>
        /// Holds the anchorable element found under the mouse during the last drag delta, or null
        /// when there was none; it is cleared when a drag completes.
        /// </summary>
        private ISystemModelContent _targetNode = null;
        private readonly Canvas _canvasParent;
        private readonly AnchoringHelper _anchoringHelper;

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemHardwarePathAdornerEventHelper"/> class.
        /// </summary>
        public SystemHardwarePathAdornerEventHelper(SystemHardwarePathAdorner pathAdorner)
        {
            _pathAdorner = pathAdorner;
            _arrowModel = pathAdorner.ArrowModel;
            // Mouse positions are measured relative to this canvas, so the lookup uses the same
            // coordinate space as the diagram elements.
            _canvasParent =
                NationalInstruments.Core.VisualTreeWalker.FindAncestorOfType<Canvas>(pathAdorner.AdornedElement);
            _anchoringHelper = _arrowModel.Host.GetSharedExportedValue<AnchoringHelper>();
        }

        /// <summary>
        /// Handles the start of a thumb drag
        /// </summary>
        protected void HandleThumbDragStartedInternal(MoveThumb thumb)
        {
            
        }

        /// <summary>
        /// Handles a <see cref="MoveThumb.DragDelta"/> event.
        /// </summary>
        public void HandleThumbDragDeltaInternal(MoveThumb thumb)
        {
            //Gets a node element from current mouse position on canvas.
            _targetNode = _anchoringHelper.GetAnchorableElement(_canvasParent, Mouse.GetPosition(_canvasParent));
        }

        /// <summary>
        /// Handles a <see cref="DragCompleted"/> event
        /// </summary>
        /// <param name="thumb">Thumb that has been not longer dragging.</param>
        /// <remarks>
        /// User drag an adornment's thumbs to move this point 
        /// along the arrow model and attaches to a node element.
        /// </remarks>
        public void HandleThumbDragCompletedInternal(MoveThumb thumb)
        {
            // The anchor change runs inside one user transaction, so it can be undone as a single
            // step.
            using (var transaction =
                _arrowModel.TransactionManager.BeginTransaction("Attach target node to arrow endpoint", TransactionPurpose.User))
            {
                // The thumb index is cast straight to EndpointOperation, so thumb order must match
                // that enum's values.
                _anchoringHelper.HandleAnchoringOperation(
                    _arrowModel, (EndpointOperation)_pathAdorner.Thumbs.IndexOf(thumb), _targetNode, true);

                transaction.Commit();
            }
            _targetNode = null;
        }
    }
}
