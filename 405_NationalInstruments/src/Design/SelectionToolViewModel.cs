using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// The selection tool of a designer: it holds the designer's selection (the view models of the selected visuals),
    /// selects the element under a click, moves the selected elements by a drag or a keyboard nudge (each move one
    /// undoable transaction of the designer's definition). The visuals of a designer find their tool through the
    /// inherited <see cref="SelectionToolProperty"/>.
    /// </summary>
    public partial class SelectionToolViewModel : IDesignerToolViewModel
    {
        /// <summary>The attached, inherited property that holds the selection tool of a designer's visuals.</summary>
        public static readonly DependencyProperty SelectionToolProperty = DependencyProperty.RegisterAttached(
            "SelectionTool", typeof(SelectionToolViewModel), typeof(SelectionToolViewModel), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>How far, in the designer's units, the pointer moves with the button down before a press becomes
        /// a drag.</summary>
        public const float DragThreshold = 4;

        /// <summary>How far a keyboard nudge moves the selection.</summary>
        public const float NudgeDistance = 1;

        /// <summary>The stroke thickness of the transparent padding rectangle around a selected item, unless its
        /// visual sets <see cref="SelectionPaddingThicknessProperty"/>.</summary>
        public const double DefaultSelectionPaddingThickness = 4;

        /// <summary>The attached, inherited space between a selected item and its selection rectangle.</summary>
        public static readonly DependencyProperty SelectionMarginProperty = DependencyProperty.RegisterAttached(
            "SelectionMargin", typeof(Thickness), typeof(SelectionToolViewModel), new FrameworkPropertyMetadata(new Thickness(2), FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>The attached, inherited space between a selected item and its padding rectangle (the wider hit
        /// area around it).</summary>
        public static readonly DependencyProperty SelectionPaddingMarginProperty = DependencyProperty.RegisterAttached(
            "SelectionPaddingMargin", typeof(Thickness), typeof(SelectionToolViewModel), new FrameworkPropertyMetadata(new Thickness(4), FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>The attached, inherited stroke thickness of the padding rectangle.</summary>
        public static readonly DependencyProperty SelectionPaddingThicknessProperty = DependencyProperty.RegisterAttached(
            "SelectionPaddingThickness", typeof(double), typeof(SelectionToolViewModel), new FrameworkPropertyMetadata(DefaultSelectionPaddingThickness, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>The attached, inherited stroke thickness of the selection rectangle.</summary>
        public static readonly DependencyProperty SelectionStrokeThicknessProperty = DependencyProperty.RegisterAttached(
            "SelectionStrokeThickness", typeof(double), typeof(SelectionToolViewModel), new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.Inherits));

        private readonly List<IViewModel> _selectedItems = new List<IViewModel>();
        private List<IViewModel> _announcedSelection = new List<IViewModel>();
        private IElementViewModel _pressedItem;
        private IElementViewModel _queuedSelection;
        private SMPoint _clickPoint;
        private MovementAdorner _movementAdorner;
        private Adorner _selectionAdorner;
        private Brush _selectionBrush;
        private Brush _softSelectionBrush;
        private readonly List<IElementViewModel> _outlinedItems = new List<IElementViewModel>();
        private PlatformVisual _view;

        /// <summary>Initializes a new instance of the <see cref="SelectionToolViewModel"/> class with no designer.</summary>
        public SelectionToolViewModel()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="SelectionToolViewModel"/> class.</summary>
        /// <param name="designer">The designer whose elements the tool selects and moves.</param>
        public SelectionToolViewModel(DesignerEditControlViewModel designer)
        {
            Designer = designer;
            if (designer != null)
            {
                designer.SelectionTool = this;
            }
        }

        /// <summary>Gets the selected view models, in the order they were selected.</summary>
        public IEnumerable<IViewModel> SelectedItems => _selectedItems;

        /// <summary>Gets the model elements of the selected view models, in the order they were selected.</summary>
        public IEnumerable<Element> SelectedElements => _selectedItems.Select(item => item.Model).OfType<Element>();

        /// <summary>Gets the designer of the tool.</summary>
        public DesignerEditControlViewModel Designer { get; internal set; }

        /// <summary>Gets or sets the tool's visual; the document commands of the selection are bound on it.</summary>
        public PlatformVisual View
        {
            get => _view;
            set
            {
                _view = value;
                if (!value.IsEmpty)
                {
                    BindDocumentCommands(value);
                }
            }
        }

        /// <summary>Gets the transaction manager of the designer's definition.</summary>
        public ITransactionManager TransactionManager => Designer?.Definition?.TransactionManager;

        /// <summary>Gets the drag under way.</summary>
        public DragMode DragMode { get; private set; }

        /// <summary>Gets whether the selected elements are being dragged.</summary>
        public bool Dragging => DragMode != DragMode.None;

        /// <summary>Gets how far the pointer has moved since the drag started.</summary>
        public SMPoint DragDelta { get; private set; }

        /// <summary>Gets the selection tool of a visual, or null when it is in no designer.</summary>
        public static SelectionToolViewModel GetSelectionTool(DependencyObject visual)
        {
            return visual?.GetValue(SelectionToolProperty) as SelectionToolViewModel;
        }

        /// <summary>Gets the selection tool of a designer (its view model), or of the designer an element's view model is in
        /// (309's literals, 300's hierarchy wires); null when it has none.</summary>
        public static SelectionToolViewModel GetSelectionTool(IViewModel designer)
        {
            return (designer as DesignerEditControlViewModel)?.SelectionTool ?? (designer as IElementViewModel)?.EditControl?.SelectionTool;
        }

        /// <summary>Redraws the selection adorners of the selection tool a view is shown under (after a change of the
        /// selected element's shape that its view model does not tell).</summary>
        /// <param name="view">The view of a selected element.</param>
        public static void RefreshAdorners(PlatformVisual view)
        {
            GetSelectionTool(view.AsUIElement)?.UpdateSelectionAdorner();
        }

        /// <summary>Sets the selection tool of a visual and its descendants.</summary>
        public static void SetSelectionTool(DependencyObject visual, SelectionToolViewModel tool)
        {
            visual.SetValue(SelectionToolProperty, tool);
        }

        /// <summary>Gets the space between a selected item and its selection rectangle, for a visual.</summary>
        public static Thickness GetSelectionMargin(DependencyObject visual) => (Thickness)visual.GetValue(SelectionMarginProperty);

        /// <summary>Sets the space between a selected item and its selection rectangle, for a visual and those in it.</summary>
        public static void SetSelectionMargin(DependencyObject visual, Thickness value) => visual.SetValue(SelectionMarginProperty, value);

        /// <summary>Gets the space between a selected item and its padding rectangle, for a visual.</summary>
        public static Thickness GetSelectionPaddingMargin(DependencyObject visual) => (Thickness)visual.GetValue(SelectionPaddingMarginProperty);

        /// <summary>Sets the space between a selected item and its padding rectangle, for a visual and those in it.</summary>
        public static void SetSelectionPaddingMargin(DependencyObject visual, Thickness value) => visual.SetValue(SelectionPaddingMarginProperty, value);

        /// <summary>Gets the stroke thickness of the padding rectangle, for a visual.</summary>
        public static double GetSelectionPaddingThickness(DependencyObject visual) => (double)visual.GetValue(SelectionPaddingThicknessProperty);

        /// <summary>Sets the stroke thickness of the padding rectangle, for a visual and those in it.</summary>
        public static void SetSelectionPaddingThickness(DependencyObject visual, double value) => visual.SetValue(SelectionPaddingThicknessProperty, value);

        /// <summary>Gets the stroke thickness of the selection rectangle, for a visual.</summary>
        public static double GetSelectionStrokeThickness(DependencyObject visual) => (double)visual.GetValue(SelectionStrokeThicknessProperty);

        /// <summary>Sets the stroke thickness of the selection rectangle, for a visual and those in it.</summary>
        public static void SetSelectionStrokeThickness(DependencyObject visual, double value) => visual.SetValue(SelectionStrokeThicknessProperty, value);

        /// <summary>Gets or sets the corner radius of the selection rectangles.</summary>
        public double CornerRadius { get; set; } = 2;

        /// <summary>Gets or sets whether softly selected items' rectangles take clicks (hard selected ones always do).</summary>
        public bool HitTestVisibleSoftSelection { get; set; }

        /// <summary>Gets or sets whether a Shift (or Ctrl) click adds to the selection; when not, a click makes the item
        /// the selection alone (300's hierarchy documents select one node at a time). True by default.</summary>
        public bool AllowMultiSelect { get; set; } = true;

        /// <summary>Gets or sets the stroke of the selection rectangles (the system's highlight brush unless set).</summary>
        public Brush SelectionBrush
        {
            get { return _selectionBrush ?? SystemColors.HighlightBrush; }
            set { _selectionBrush = value; }
        }

        /// <summary>Gets or sets the stroke of the rectangles of softly selected items (turquoise unless set).</summary>
        public Brush SoftSelectionBrush
        {
            get { return _softSelectionBrush ?? Brushes.Turquoise; }
            set { _softSelectionBrush = value; }
        }

        /// <summary>Gets the adorners of the designer.</summary>
        public AdornerManager AdornerManager => Designer?.AdornerManager;

        /// <summary>Gets or sets a selected item that a Shift click marked to leave the selection when the button comes
        /// up without a drag.</summary>
        public IElementViewModel DelayDeselectItem { get; set; }

        /// <summary>Clears the selection.</summary>
        public void DeselectAll()
        {
            _selectedItems.Clear();
            UpdateSelectionAdorner();
        }

        /// <summary>Records where a press on a selected item's rectangle happened, from where a drag is measured.</summary>
        public void SetClickPosition(UIPosition position)
        {
            _clickPoint = ToDesignerPoint(position);
        }

        /// <summary>Gets whether a click on an item adds it to the selection (Shift, or Ctrl for an item that asks for it,
        /// <see cref="IExtendSelectionSupport"/>) instead of making it the selection.</summary>
        public bool ShouldExtendSelection(IElementViewModel viewModel)
        {
            var extendKeyDown = KeyboardHelpers.IsShiftKeyDown()
                || ((viewModel as IExtendSelectionSupport)?.ControlKeyExtendsSelection == true && KeyboardHelpers.IsCtrlKeyDown());
            return AllowMultiSelect && extendKeyDown && !IsItemSelected(viewModel);
        }

        /// <summary>
        /// Selects the view model of an element pressed on (through its selection rectangle; a view model that forwards its
        /// selection, <see cref="IForwardSelection"/>, gives its target): an unselected one
        /// becomes the selection (or is added to it, see <see cref="ShouldExtendSelection"/>); a press on a selected
        /// one keeps the selection for a drag and makes it the selection alone if the button comes up without one.
        /// A soft selection shows the item as interacted with, not yet selected.
        /// </summary>
        public void SelectItem(Element element, bool soft, DesignerSelectionMode mode, UIPosition position)
        {
            var viewModel = element == null ? null : Designer?.FindOrCreateViewModelForModel(null, element);
            viewModel = (viewModel as IForwardSelection)?.SelectionTargetViewModel ?? viewModel;
            if (viewModel == null)
            {
                return;
            }
            _pressedItem = viewModel;
            if (IsItemSelected(viewModel))
            {
                _queuedSelection = mode == DesignerSelectionMode.ButtonClickSelect ? viewModel : null;
            }
            else
            {
                if (!ShouldExtendSelection(viewModel))
                {
                    _selectedItems.Clear();
                }
                _selectedItems.Add(viewModel);
            }
            UpdateSelectionAdorner();
            if (_selectionAdorner != null)
            {
                UpdateSoftSelection(viewModel, soft);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateSoftSelection(IElementViewModel viewModel, bool soft)
        {
            (_selectionAdorner as SelectionAdorner)?.UpdateSoftSelectionForItem(viewModel, soft);
        }

        /// <summary>Gives the keyboard focus to the designer's surface (when the tool's visual does not hold it, unless
        /// forced), so the tool gets the modifier keys.</summary>
        public void FocusPanel(bool force)
        {
            if (force || View.AsUIElement?.IsKeyboardFocusWithin != true)
            {
                Designer?.Focus();
            }
        }

        /// <summary>Starts the drag of the selection from a selected item (its rectangle was dragged).</summary>
        public void InitiateDrag(IElementViewModel viewModel)
        {
            if (!IsItemSelected(viewModel))
            {
                return;
            }
            _pressedItem = viewModel;
            _queuedSelection = null;
            DelayDeselectItem = null;
            DragMode = DragMode.Move;
        }

        /// <summary>Drops what a press started and has not finished: the pressed item, the selection it queued and
        /// the drag.</summary>
        public void CancelPendingOperations()
        {
            _pressedItem = null;
            _queuedSelection = null;
            DelayDeselectItem = null;
            DragMode = DragMode.None;
        }

        /// <summary>Gets whether the selection can be copied (all of its items can).</summary>
        public bool CanCopy()
        {
            var items = _selectedItems.OfType<IElementViewModel>().ToList();
            return items.Count > 0 && items.All(v => v.CanCopy);
        }

        /// <summary>Adds the view models of visuals to the selection (visuals that show no view model are skipped).</summary>
        public void SelectItems(params PlatformVisual[] visuals)
        {
            AddToSelection(visuals.Select(v => v.AsFrameworkElement?.DataContext).OfType<IViewModel>());
        }

        /// <summary>Makes the view models the selection.</summary>
        public void SelectItems(IEnumerable<IViewElementViewModel> viewModels)
        {
            var items = viewModels.ToList();
            DeselectAll();
            AddToSelection(items);
        }

        /// <summary>Makes the view models the selection (view models of elements without a place in the designer, such
        /// as 309's class members shown in its member table).</summary>
        public void SelectItems(IEnumerable<IElementViewModel> viewModels)
        {
            var items = viewModels.ToList();
            DeselectAll();
            AddToSelection(items);
        }

        /// <summary>Gets whether a view model is selected.</summary>
        public bool IsItemSelected(IViewModel viewModel)
        {
            return _selectedItems.Contains(viewModel);
        }

        /// <summary>Adds view models to the selection (the find service selects the view model it found).</summary>
        internal void AddToSelection(IEnumerable<IViewModel> viewModels)
        {
            foreach (var viewModel in viewModels)
            {
                if (!_selectedItems.Contains(viewModel))
                {
                    _selectedItems.Add(viewModel);
                }
            }
            UpdateSelectionAdorner();
        }

        /// <summary>Outlines the selected items in the selection adorner (when there is one) and drops the outlines of
        /// the items no longer selected.</summary>
        private void UpdateSelectionAdorner()
        {
            // Inside BeginSelectionChanges the update waits for the last change's end.
            if (_selectionChangesDepth > 0)
            {
                return;
            }
            // The adorner's members are reached in methods of their own, run only when there is an adorner (a visual
            // framework), so the selection works without one.
            if (_selectionAdorner != null)
            {
                UpdateOutlines();
            }
            if (!_selectedItems.SequenceEqual(_announcedSelection))
            {
                _announcedSelection = _selectedItems.ToList();
                if (Designer?.EditControl != null)
                {
                    AnnounceSelection();
                }
            }
        }

        /// <summary>Tells the edit control's listeners (<see cref="Shell.DocumentEditControl.SelectionChangedEvent"/>)
        /// of the new selection.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AnnounceSelection()
        {
            Designer.EditControl.AttachSelectionObservers(_announcedSelection);
            Designer.EditControl.RaiseEvent(new Shell.SelectionGroupChangedEventArgs(Designer.EditControl, _announcedSelection));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateOutlines()
        {
            var adorner = _selectionAdorner as SelectionAdorner;
            if (adorner == null)
            {
                return;
            }
            foreach (var outlined in _outlinedItems.Where(v => !_selectedItems.Contains(v)).ToList())
            {
                adorner.RemoveFromSelection(outlined);
                _outlinedItems.Remove(outlined);
            }
            foreach (var selected in _selectedItems.OfType<IElementViewModel>().Where(v => !_outlinedItems.Contains(v) && v is ISelectableItem).ToList())
            {
                adorner.AddToSelection(selected, false);
                _outlinedItems.Add(selected);
            }
        }

        /// <summary>
        /// A button press on the designer. Over an element: with <paramref name="extend"/> (Shift) the element is
        /// added to or taken from the selection; else an unselected element becomes the selection, while a press on a
        /// selected element keeps the selection (so a drag moves all of it) and queues the element to become the
        /// selection alone if the button comes up without a drag. Over nothing, the selection is cleared unless
        /// extending. Returns whether the press was over an element.
        /// </summary>
        public bool Press(SMPoint point, bool extend)
        {
            extend &= AllowMultiSelect;
            _queuedSelection = null;
            _pressedItem = Designer?.GetHitTest(point)?.ClosestSelectable;
            _clickPoint = point;
            if (_pressedItem == null)
            {
                if (!extend)
                {
                    DeselectAll();
                }
                return false;
            }
            if (extend)
            {
                if (!_selectedItems.Remove(_pressedItem))
                {
                    _selectedItems.Add(_pressedItem);
                }
                else
                {
                    _pressedItem = null;
                }
            }
            else if (IsItemSelected(_pressedItem))
            {
                _queuedSelection = _pressedItem;
            }
            else
            {
                DeselectAll();
                _selectedItems.Add(_pressedItem);
            }
            UpdateSelectionAdorner();
            return true;
        }

        /// <summary>A pointer move: with the button down on a selected element, past <see cref="DragThreshold"/>
        /// the drag starts; during the drag the move is recorded in <see cref="DragDelta"/>.</summary>
        public void Move(SMPoint point)
        {
            var delta = new SMPoint(point.X - _clickPoint.X, point.Y - _clickPoint.Y);
            if (!Dragging && _pressedItem != null && IsItemSelected(_pressedItem)
                && (Math.Abs(delta.X) >= DragThreshold || Math.Abs(delta.Y) >= DragThreshold))
            {
                DragMode = DragMode.Move;
                _queuedSelection = null;
            }
            if (Dragging)
            {
                DragDelta = delta;
            }
        }

        /// <summary>The button comes up: a drag moves the selected elements by the pointer's move in one
        /// transaction (through the designer's movement helper, which also moves them into the container under the
        /// pointer); a click on a selected element makes it the selection alone. Returns whether a drag ended.</summary>
        public bool Release(SMPoint point)
        {
            bool dragged = Dragging;
            if (dragged)
            {
                Move(point);
                if (Designer != null)
                {
                    var movementHelper = Designer.MovementHelper;
                    movementHelper.InitializeMovement(_clickPoint, _selectedItems.OfType<IElementViewModel>());
                    movementHelper.FinishMovement(point);
                }
                else
                {
                    MoveSelection(DragDelta.X, DragDelta.Y, "Move");
                }
                DragMode = DragMode.None;
                RunFinishDragCallback(false);
            }
            else if (DelayDeselectItem != null)
            {
                _selectedItems.Remove(DelayDeselectItem);
                _queuedSelection = null;
            }
            DelayDeselectItem = null;
            _pressedItem = null;
            FinishQueuedSelection();
            UpdateSelectionAdorner();
            return dragged;
        }

        /// <summary>Ends a drag without moving anything (the mouse capture was lost).</summary>
        public void CancelDrag()
        {
            DragMode = DragMode.None;
            DelayDeselectItem = null;
            _pressedItem = null;
            _queuedSelection = null;
            RunFinishDragCallback(true);
        }

        /// <summary>Makes the element queued by a press on a selected element the selection alone.</summary>
        public void FinishQueuedSelection()
        {
            if (_queuedSelection != null)
            {
                DeselectAll();
                _selectedItems.Add(_queuedSelection);
                _queuedSelection = null;
                UpdateSelectionAdorner();
            }
        }

        /// <summary>Moves the selection up by a nudge.</summary>
        public bool MoveSelectedUp() => Nudge(v => v.MoveSelectedUp(), 0, -NudgeDistance);

        /// <summary>Moves the selection down by a nudge.</summary>
        public bool MoveSelectedDown() => Nudge(v => v.MoveSelectedDown(), 0, NudgeDistance);

        /// <summary>Moves the selection left by a nudge.</summary>
        public bool MoveSelectedLeft() => Nudge(v => v.MoveSelectedLeft(), -NudgeDistance, 0);

        /// <summary>Moves the selection right by a nudge.</summary>
        public bool MoveSelectedRight() => Nudge(v => v.MoveSelectedRight(), NudgeDistance, 0);

        /// <summary>A single selected view model that moves its own selection (<see cref="IMoveSelected"/>) is asked
        /// first; else the selected elements move.</summary>
        private bool Nudge(Func<IMoveSelected, bool> moveOwnSelection, float deltaX, float deltaY)
        {
            if (_selectedItems.Count == 1 && _selectedItems[0] is IMoveSelected moveSelected && moveOwnSelection(moveSelected))
            {
                return true;
            }
            return MoveSelection(deltaX, deltaY, "Nudge");
        }

        /// <summary>Moves the movable selected elements by a distance in one undoable transaction. Returns whether
        /// anything moved.</summary>
        public bool MoveSelection(float deltaX, float deltaY, string description)
        {
            var elements = _selectedItems.OfType<IViewElementViewModel>().Where(v => v.Moveable).Select(v => v.ViewElement).ToList();
            var transactionManager = TransactionManager ?? elements.Select(e => e.LogicalModel?.TransactionManager).FirstOrDefault(m => m != null);
            if (elements.Count == 0 || (deltaX == 0 && deltaY == 0) || transactionManager == null)
            {
                return false;
            }
            using (var transaction = transactionManager.BeginTransaction(description, TransactionPurpose.User))
            {
                foreach (var element in elements)
                {
                    element.Left += deltaX;
                    element.Top += deltaY;
                }
                transaction.Commit();
            }
            return true;
        }

        /// <summary>Gets or sets the adorner that outlines the selection (the tool's visual adds it to the adorner layer);
        /// made for the tool's visual the first time it is asked for.</summary>
        public Adorner SelectionAdorner
        {
            get
            {
                if (_selectionAdorner == null && !View.IsEmpty)
                {
                    _selectionAdorner = CreateSelectionAdorner();
                    _outlinedItems.Clear();
                    UpdateSelectionAdorner();
                }
                return _selectionAdorner;
            }

            set
            {
                _selectionAdorner = value;
                _outlinedItems.Clear();
                UpdateSelectionAdorner();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Adorner CreateSelectionAdorner() => new SelectionAdorner(this);

        /// <summary>Gets the adorner of the movement handle (added by the tool's visual when the designer supports
        /// one).</summary>
        public MovementAdorner MovementAdorner => _movementAdorner ?? (_movementAdorner = new MovementAdorner(View));

        /// <summary>Gets the view model of the element under the pointer (the hover), or null.</summary>
        public IElementViewModel HoverItem { get; private set; }

        private SMPoint ToDesignerPoint(UIPosition position)
        {
            return position.GetPosition(Designer?.EditPanel ?? default(PlatformVisual));
        }

        /// <summary>Starts following the designer's transactions: elements that leave the model leave the
        /// selection.</summary>
        public void RegisterEventHandlers()
        {
            if (TransactionManager != null)
            {
                TransactionManager.TransactionStateChanged -= HandleTransactionStateChanged;
                TransactionManager.TransactionStateChanged += HandleTransactionStateChanged;
            }
        }

        /// <summary>Stops following the designer's transactions.</summary>
        public void UnregisterEventHandlers()
        {
            if (TransactionManager != null)
            {
                TransactionManager.TransactionStateChanged -= HandleTransactionStateChanged;
            }
        }

        protected virtual void HandleTransactionStateChanged(object sender, TransactionEventArgs e)
        {
            _selectedItems.RemoveAll(v => (v as IElementViewModel)?.Element?.IsDetachedOrDetaching() == true);
            UpdateSelectionAdorner();
        }

        /// <summary>A left button press (the preview pass selects; see <see cref="Press"/>). Returns whether it was
        /// over an element.</summary>
        public bool ProcessLeftMouseButtonDown(UIPosition position, bool preview)
        {
            return preview && Press(ToDesignerPoint(position), KeyboardHelpers.IsShiftKeyDown());
        }

        /// <summary>A right button press selects the element under the pointer unless it is selected already, so the
        /// context menu acts on the whole selection; it is left unhandled for the menu.</summary>
        public bool ProcessPreviewRightMouseButtonDown(UIPosition position)
        {
            Press(ToDesignerPoint(position), false);
            _pressedItem = null;
            _queuedSelection = null;
            return false;
        }

        /// <summary>The bubbling right button press: the preview pass did the selecting.</summary>
        public bool ProcessRightMouseButtonDown(UIPosition position)
        {
            return false;
        }

        /// <summary>A double click: the first click of it selected the element.</summary>
        public void ProcessLeftMouseDoubleClick(UIPosition position)
        {
            FinishQueuedSelection();
        }

        /// <summary>Follows the pointer and the element under it (<see cref="HoverItem"/>).</summary>
        public void ProcessPreviewMouseMove(UIPosition position)
        {
            _pointerPosition = position;
            HoverItem = Designer?.GetCurrentHitTest(position)?.ClosestSelectable;
        }

        /// <summary>Clears the hover.</summary>
        public void ClearHoverSelect()
        {
            HoverItem = null;
        }

        /// <summary>A pointer move (see <see cref="Move"/>).</summary>
        public void ProcessMouseMove(UIPosition position)
        {
            Move(ToDesignerPoint(position));
        }

        /// <summary>A button comes up: the left button ends a drag (see <see cref="Release"/>). Returns whether a drag
        /// ended.</summary>
        public bool ProcessPreviewMouseButtonUp(UIPosition position, DesignerSelectionMode mode)
        {
            return mode == DesignerSelectionMode.ButtonClickSelect && Release(ToDesignerPoint(position));
        }

        /// <summary>The bubbling left button up: a click on a selected element makes it the selection alone.</summary>
        public void ProcessMouseLeftButtonUp(UIPosition position)
        {
            FinishQueuedSelection();
        }

        /// <summary>The pointer leaves the designer: no hover (and a paste goes to the designer's corner).</summary>
        public void ProcessMouseLeave(UIPosition position)
        {
            _pointerPosition = null;
            ClearHoverSelect();
        }

        /// <summary>The mouse capture was lost: a drag under way ends without moving anything.</summary>
        public void ProcessLostMouseCapture(UIPosition position)
        {
            if (Dragging)
            {
                CancelDrag();
            }
        }

        /// <summary>Follows the pointer over the designer when a modifier key changes (the hover under it).</summary>
        public void UpdateCursor(UIPosition position)
        {
            ProcessPreviewMouseMove(position);
        }

        /// <summary>A drag enters the tool: handled when it is the tool's own move of the selection.</summary>
        public bool ProcessDragEnter(UIPosition position, IDataObject data)
        {
            return Dragging;
        }

        /// <summary>A drag over the tool: its own move of the selection is followed and allowed as a move.</summary>
        public DragDropEffects ProcessDragOver(UIPosition position)
        {
            if (!Dragging)
            {
                return DragDropEffects.None;
            }
            Move(ToDesignerPoint(position));
            return DragDropEffects.Move;
        }

        /// <summary>A drag leaves the tool.</summary>
        public void ProcessDragLeave(PlatformVisual source, UIPosition position)
        {
            ClearHoverSelect();
        }

        /// <summary>A modifier key changes during a drag: the tool's own move stays a move.</summary>
        public DragDropEffects ProcessKeyboardStateChange(PlatformVisual source, DragDropKeyStates keyStates, IDataObject data, UIPosition position)
        {
            return Dragging ? DragDropEffects.Move : DragDropEffects.None;
        }

        /// <summary>The tool's own drag is dropped: the selection moves (see <see cref="Release"/>).</summary>
        public void FinishDrag(UIPosition position)
        {
            Release(ToDesignerPoint(position));
        }
    }
}
