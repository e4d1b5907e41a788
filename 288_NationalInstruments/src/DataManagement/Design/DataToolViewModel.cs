/*
 * Handles dragging data values onto designer elements and adds a capture command to their context
 * menu. Drag-over and drop both map the visual under the pointer to a model through the helper.
 * They then climb that model's ancestors to the first one the helper maps to a data element whose
 * type supports capture, and that ancestor becomes the target. Drag-over checks type compatibility
 * and keeps a single highlight adorner on the target in step with the result; drag-leave or a drop
 * removes it. A drop that passes the checks copies the dragged value into the target inside one
 * designer transaction.
 */
using NationalInstruments.Restricted.DataManagement.Design;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Design;
using System.Windows;
using System.Windows.Documents;
using NationalInstruments.DataTypes;


namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// ViewModel/tool manipulating the graph.
    /// </summary>
    public class DataToolViewModel : DesignerToolViewModel, IInteractiveTransactionOwner
    {
        /// <summary>
        /// Supplies model lookup, the read-only state, the copy check and the copy itself; the
        /// drag, drop and context-menu paths all go through it.
        /// </summary>
        private readonly IDataToolHelper _dataHelper;
        /// <summary>
        /// Fixed at construction; it is reported as IsEditTool and passed to the helper on
        /// Activate.
        /// </summary>
        private readonly bool _isEditTool;
        /// <summary>
        /// The one highlight currently shown on a drop target, or null. Every path that replaces or
        /// clears it first removes it from the adorner manager, so no stale highlight is left
        /// behind.
        /// </summary>
        private Adorner _adorner;
        
        /// <summary>
        /// Used by legacy consumer to disable Copy/Capture Data, e.g. if they have Avalon components within the Cluster 
        /// that they is not Design Time supported, which usually leads to Exceptions
        /// </summary>
        public bool CanCopyOrCaptureData { get; set; } = true;

        /// <summary>
        /// Construct a DataToolViewModel.
        /// </summary>
        public DataToolViewModel(IDataToolHelper dataHelper, bool editTime)
        {
            _dataHelper = dataHelper;
            _isEditTool = editTime;
        }

        /// <inheritdoc/>
        public override bool IsEditTool
        {
            get { return _isEditTool; }
        }

        /// <inheritdoc/>
        public override void Activate(DesignerEditControlViewModel designer, bool isAggregate)
        {
            base.Activate(designer, isAggregate);
            // The helper is activated after the base, with the same designer the tool now works
            // in.
            _dataHelper.Activate(designer, _isEditTool);
        }

        /// <inheritdoc/>
        protected override IDesignerTool CreateTool()
        {
            return new DataTool(this);
        }

        /// <inheritdoc/>
        protected override void InitializeTool()
        {
            base.InitializeTool();
            // Hooks context-menu creation on the tool's visual, which is available only after the
            // base has initialized the tool.
            ContextMenuSupport.AddCreateContextMenuHandler(PlatformVisual.CastToVisual(Tool), HandleCreateContextMenu);
        }

        /// <summary>
        /// Removes the drop target highlight when content leaves the plot
        /// </summary>
        internal void ProcessDragLeave()
        {
            if (_adorner != null)
            {
                Designer.AdornerManager.RemoveAdorner(_adorner.AdornedElement, _adorner);
                _adorner = null;
            }
        }

        /// <summary>
        /// Handles content dropped on the plot
        /// </summary>
        internal bool ProcessDrop(UIPosition position, IDataObject dataObject, PlatformVisual overridingVisual)
        {
            // Only drag data carrying the type format is accepted, and a read-only helper refuses
            // every drop.
            if (!dataObject.GetDataPresent(DataDragDropHelper.TypeFormatString) || _dataHelper.IsReadOnly)
            {
                return false;
            }

            // The drag-over highlight is cleared before the target is resolved, whatever the
            // outcome.
            if (_adorner != null)
            {
                Designer.AdornerManager.RemoveAdorner(_adorner.AdornedElement, _adorner);
                _adorner = null;
            }

            // A caller-supplied visual takes precedence over hit testing at the drop position.
            PlatformVisual targetView = overridingVisual != null ? overridingVisual : View.GetVisualAtPosition(position);
            Element model = _dataHelper.GetModelFromVisual(targetView);
            // Passed by ref, so model moves to the ancestor that owns the data element, and the
            // copy below targets that ancestor.
            IDataElement targetDataElement = GetDataElementFromElement(ref model);

            if (targetDataElement != null)
            {
                var dropType = (ValriTor)dataObject.GetData(DataDragDropHelper.TypeFormatString);
                var dropValue = dataObject.GetData(DataDragDropHelper.ValueFormatString);
                // Wraps the dropped value as a data element so the helper can copy from it like
                // any other source; the lambda returns the value already read from the drop data.
                var sourceElement = new NativeDataElement(() => dropValue, string.Empty, string.Empty, false, dropType);

                // Nothing is written unless both the type rules and the helper's own check accept
                // the copy.
                if (IsPossibleTarget(dropType, targetDataElement.DataType, model))
                {
                    // The commit is reached only if CopyDataToElement returns without throwing.
                    using (var txn = Designer.Definition.TransactionManager.BeginTransaction("Copy Data Depot value"))
                    {
                        _dataHelper.CopyDataToElement(model, sourceElement);
                        txn.Commit();
                    }
                }

                // Returns true once a data element was found, even when the type check declined
                // the copy.
                return true;
            }
            return false;
        }

        private bool IsPossibleTarget(ValriTor sourceType, ValriTor targetType, Element targetModel)
        {
            return IsPossibleTarget(sourceType, targetType) && _dataHelper.CanCopyDataToElement(targetModel, sourceType);
        }

        /// <summary>
        /// Checks only the two types, without consulting the helper.
        /// </summary>
        internal static bool IsPossibleTarget(ValriTor sourceType, ValriTor targetType)
        {
            // Two one-dimensional fixed-size arrays must have equal sizes, so sizes 4 and 8 are
            // rejected; if only one side is fixed-size, sizes are not compared.
            if (targetType.IsOneDimFixedSizeArray() && sourceType.IsOneDimFixedSizeArray())
            {
                var targetSize = targetType.GetOneDimFixedSize();
                var sourceSize = sourceType.GetOneDimFixedSize();
                if (targetSize != sourceSize)
                    return false;
            }

            // refnums are never valid targets
            if (sourceType.GetElementTypeIfArray().IsRefnum() || targetType.GetElementTypeIfArray().IsRefnum())
                return false;

            return true;
        }
        
        #region IInteractiveTransactionOwner implementation

        void IInteractiveTransactionOwner.CompleteTransaction(bool cancel)
        {
            // This owner does not complete transactions through this interface; the call always
            // throws NotSupportedException.
            throw new System.NotSupportedException();
        }

        TransactionTransferPolicy IInteractiveTransactionOwner.NewTransactionStarting(IInteractiveTransactionOwner newTransaction)
        {
            // Control passes to a new transaction owner at once.
            return TransactionTransferPolicy.ImmediatelyTransfer;
        }

        #endregion

        private void CancelPlacementTool()
        {
            // The null-conditional call skips this when the designer has no placement tool.
            Designer.FindTool<PlacementViewModel>()?.CancelPendingOperations();
        }

        /// <summary>
        /// Sets if drag over target is a valid target
        /// </summary>
        internal bool ProcessDragOver(
            UIPosition position,
            IDataObject dataObject,
            out bool isPossibleTarget)
        {
            bool isDragOver = false;
            // Starts false so the early return reports no possible target.
            isPossibleTarget = false;

            if (!dataObject.GetDataPresent(DataDragDropHelper.TypeFormatString) || _dataHelper.IsReadOnly)
            {
                return isDragOver;
            }

            PlatformVisual visual = View.GetVisualAtPosition(position);
            Element model = _dataHelper.GetModelFromVisual(visual);
            IDataElement targetDataElement = GetDataElementFromElement(ref model);

            if (targetDataElement != null)
            {
                var dropType = (ValriTor)dataObject.GetData(DataDragDropHelper.TypeFormatString);
                isPossibleTarget = IsPossibleTarget(dropType, targetDataElement.DataType, model);
                // Runs on every drag-over that reaches a data element, whether or not the types
                // match.
                CancelPlacementTool();
                isDragOver = true;
            }
            // model is now the ancestor found above, or the hit model if none was found. The
            // adorner is updated even when no data element was found, and with isPossibleTarget
            // false that removes any existing highlight.
            PlatformVisual hitTargetView = Designer.TryGetVisualForModel(model);
            UpdateAdorner(hitTargetView, isPossibleTarget);

            return isDragOver;
        }

        private void UpdateAdorner(PlatformVisual view, bool possibleTarget)
        {
            // Not a valid target: remove the current highlight and stop.
            if (_adorner != null && !possibleTarget)
            {
                Designer.AdornerManager.RemoveAdorner(_adorner.AdornedElement, _adorner);
                _adorner = null;
                return;
            }

            // Valid target on a different visual than the highlighted one: remove the old
            // highlight so a new one is placed below.
            if (_adorner != null && _adorner.AdornedElement != view)
            {
                Designer.AdornerManager.RemoveAdorner(_adorner.AdornedElement, _adorner);
                _adorner = null;
            }

            if (possibleTarget && _adorner == null)
            {
                // When copy or capture is disabled, no highlight is added, even for a valid
                // target.
                if (!CanCopyOrCaptureData)
                {
                    return;
                }
                _adorner = new HighlightAdorner(view);
                Designer.AdornerManager.AddActiveAdornerWhileHiding(view, view, _adorner);
            }
        }

        private void HandleCreateContextMenu(object sender, RoutedEventArgs routedEventArgs)
        {
            var args = (CreateContextMenuRoutedEventArgs)routedEventArgs;
            if (!CanCopyOrCaptureData)
            {
                return;
            }
            // Selections of more than one item get no capture command.
            if (args.Selection.HasMoreThan(1))
            {
                return; // Only consider single item
            }

            // Get DataElement from the right-clicked Model
            var model = args.ViewModelSource?.Model as Element;
            // The ancestor walk may replace model with the element that owns the data element.
            var dataElement = GetDataElementFromElement(ref model);

            // if that didn't work, try to get the DataElement from the position
            if (dataElement == null)
            {
                // Falls back to hit testing at the menu position.
                var visual = View.GetVisualAtPosition(args.Position);
                model = _dataHelper.GetModelFromVisual(visual);
                dataElement = GetDataElementFromElement(ref model);
            }

            if (dataElement != null && dataElement.CanBeCapturedAsSpecificItem())
            {
                // The capture command is bound to the data element that was found.
                var captureItem = new ShellCommandInstance(RecordingDataCommands.CaptureSingleItemCommand, dataElement)
                {
                    Weight = 0.18,
                    SmallImageSource = null
                };
                args.Add(captureItem);
            }
        }

        private IDataElement GetDataElementFromElement(ref Element model)
        {
            //Searches in the ancestors for a Data Element to copy to.
            if (model == null)
                return null;

            IDataElement dataElement = null;

            // Walks from the model itself upward and stops at the first element the helper maps to
            // a data element, reassigning model to that element for the caller.
            foreach (var potentialTarget in model.GetSelfAndAncestors())
            {
                dataElement = _dataHelper.GetDataElementFromElement(potentialTarget);
                if (dataElement != null)
                {
                    model = potentialTarget;
                    break;
                }
            }

            // A data element whose type does not support capture counts as none found, but model
            // stays moved to that ancestor.
            if (dataElement == null || !dataElement.DataType.SupportsCapture())
            {
                return null;
            }
            return dataElement;
        }
    }
}
