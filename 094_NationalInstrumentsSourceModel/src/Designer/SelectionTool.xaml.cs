/*
 * Implements the designer's selection tool as a WPF user control. It keeps an ordered set of
 * hard-selected items plus at most one hover (soft) selection, and turns presses, moves and
 * releases into click selection, rubber-band selection, make-space, drag-move and drag-copy; it
 * also handles arrow-key moves, cut, copy, paste and delete. Mouse handlers feed
 * ProcessMouseLeftButtonDown, ProcessMouseMove and ProcessMouseLeftButtonUp. SetDragMode opens an
 * async transaction the tool owns, HandleMouseMoveDuringDrag reverts and recommits a nested
 * "Dragging" transaction on each step, and FinishDrag completes or abandons it. SelectionChanged
 * is raised at once or deferred while a transaction or atomic action runs. User transactions are
 * tagged with the current selection so undo and redo can restore it, and the control serves as its
 * own IDataObject while dragging.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using NationalInstruments.Composition;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Core.Restricted;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.X3.Shared;
using NationalInstruments.SourceModel.SilverlightSupport;
using Proxy = NationalInstruments.SourceModel.Modeling.Proxy;
using IDataObject = System.Windows.IDataObject;
using DragEventArgs = NationalInstruments.Core.DragEventArgs;
using DragDropEffects = System.Windows.DragDropEffects;
using DragDrop = NationalInstruments.Core.DragDrop;

namespace NationalInstruments.SourceModel.Designer
{
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
	public partial class SelectionTool : UserControl, IDesignerTool, IAsyncTransactionCreator, IDataObject, ISelectionManager
	{
		#region Private Data

		/// <summary>
		/// Above this many hard-selected items, a drag-move freezes the selection adorner at the
		/// click point. Each mouse step then only shifts the adorner, and the real element move
		/// happens once, on the forced final step from FinishDrag.
		/// </summary>
		private const int FreezeThreshold = 300;
		/// <summary>
		/// SetDragMode adds a tag with this name to the drag transaction for DragCopy and DragMove
		/// in an X3VIDocument source file. HandleMouseMoveDuringDrag looks for it on each
		/// "Dragging" transaction and, if found, marks nested transactions as contained items.
		/// </summary>
		public const string X3DoUnsnapSnapTagName = "X3DoUnsnapSnap";

		/// <summary>
		/// Set by Activate. Hover selection runs only when this is true. ProcessMouseLeftButtonDown
		/// uses it in its final fallback, which decides whether an otherwise unhandled press is
		/// marked Handled.
		/// </summary>
		private bool _isAggregate;
		/// <summary>
		/// The committed nested transaction from the latest drag step. The next step reverts it
		/// before applying a new one, so only the most recent step stays committed.
		/// </summary>
		private ICompletedTransaction _lastMoveTransaction;
		/// <summary>
		/// The async transaction SetDragMode begins for move, make-space and copy drags. It is
		/// handed to MovementHelper.InitializeMakeSpace, and CompleteTransaction clears it once the
		/// transaction manager has ended it.
		/// </summary>
		private ITransactionInfo _activeAsyncTransaction;

		/// <summary>
		/// Tag key that pairs the designer's UniqueId with a fixed suffix. HandleTransactionStarted
		/// stores the selection snapshot under it, and HandleTransactionStateChanged reads the
		/// snapshot back on undo or redo.
		/// </summary>
		private string TransactionSelectionKey { get { return Designer.UniqueId + "_ActiveSelection"; } }

		#region Drag related data

		/// <summary>
		/// The element currently soft-selected by hovering. SoftSelectItem only takes elements that
		/// are not in the hard set, and HardSelectItem and HardSelectItems reset it to null.
		/// </summary>
		FrameworkElement _hoverSelect;
		/// <summary>
		/// The hover element's rectangle in tool coordinates, grown by 30 on every side. The hover
		/// selection is dropped only after the pointer leaves this grown area. Example: an element
		/// at (100,100) sized 50x20 gives the rectangle (70,70) sized 110x80.
		/// </summary>
		Rect _hoverSelectRect;
		/// <summary>
		/// Current gesture. Change it only through SetDragMode, because that method also opens the
		/// async transaction and hides or shows the selection adorner.
		/// </summary>
		DragMode _dragMode;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        RubberBandAdorner _rubberBandAdorner;
		/// <summary>
		/// Where the rubber band started. FinishDrag converts it and the release point into
		/// root-element coordinates to build the selection rectangle.
		/// </summary>
		UIPosition _rubberBandPanelStart;
		/// <summary>
		/// Element pressed with the extend or Shift key down. On release it is toggled: deselected
		/// if selected, otherwise added. When the press becomes a drag instead, ProcessMouseMove
		/// uses it to choose what to copy.
		/// </summary>
		FrameworkElement _delayDeselectElement;
        /// <summary>
        /// Single adorner that draws the outlines of all selected and hovered items. HandleLoaded
        /// adds it to the adorner layer, and Deactivate removes it.
        /// </summary>
        SelectionAdorner _selectionAdorner;
		/// <summary>
		/// True between a left press and its release, or a cancel in CompleteTransaction.
		/// ProcessMouseMove starts a platform drag only while it is true.
		/// </summary>
		bool _leftMouseDown;

		/// <summary>
		/// Guards HandleLoaded so composition imports are satisfied once. The flag is set only when
		/// a composition host was found, so a load without a host retries on the next load.
		/// </summary>
		bool _didLoadedInit;

		/// <summary>
		/// Created lazily by the MovementHelper property.
		/// </summary>
		MovementHelper _moveHelper;

		/// <summary>
		/// Model-space target for the next paste. A click sets it, DeleteSelectedItems sets it to
		/// the first deleted item's top-left, and each Paste moves it two grid cells down and
		/// right.
		/// </summary>
		Point _nextPastePosition;
		/// <summary>
		/// Set when a plain click lands on one member of a multi-selection. The other members are
		/// deselected on release only if no drag started in between, so such a click can still
		/// begin moving the whole selection.
		/// </summary>
		FrameworkElement _delayDeselectExcept;
		/// <summary>
		/// Set when a DragLeave came from a sub-element while the pointer is still over this tool.
		/// The next DragEnter only clears it and does not restart the drag.
		/// </summary>
		bool _leftToolButStillOnIt;

	    /// <summary>
	    /// Flag used to know if the current drag operation is on the selection tool. 
	    /// This is needed for cases like the model getting reloaded when the drag happens.
	    /// </summary>
	    public bool Dragging
	    {
	        get { return _dragging; }
	        private set
	        {
	            _dragging = value;
	            // Each change of the flag goes through NotifyOnDragging, so the context help
	            // window stops taking hit tests for the length of a drag.
	            NotifyOnDragging(value);
	        }
	    }

	    /// <summary>
	    /// Updates ContextHelpWindow hit test visibility when dragging is changed.
	    /// </summary>
	    /// <param name="value">true if dragging</param>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "value", Justification = "TODO")]
	    private void NotifyOnDragging(bool value)
	    {
	        // The direct cast requires the root visual to implement IGetContextHelpWindow; a root
	        // that does not causes an InvalidCastException here.
	        var contextHelpProvider = ((IGetContextHelpWindow)UIHelpers.RootVisual).ContextHelpWindow;
            if (contextHelpProvider != null)
                contextHelpProvider.IsHitTestVisible = !value;
	    }

	    /// <summary>
	    /// Handle from Designer.BeginUserTracking, held for the length of a drag. StartDrag
	    /// replaces it, and FinishDrag disposes it. ProcessDragEnter starts a drag only while it is
	    /// null, so a drag that is already tracked is not started twice.
	    /// </summary>
	    IDisposable _dragUserTrackingLock;

		#endregion

		#region Attached Properties

		/// <summary>
		/// Inherited attached property, so any descendant of the designer can reach the active tool
		/// through GetSelectionTool. Activate sets it on the designer, and Deactivate clears it
		/// only if it still points to this tool.
		/// </summary>
		public static readonly DependencyProperty SelectionToolProperty =
            DependencyProperty.RegisterAttached("SelectionTool", typeof(SelectionTool), typeof(DesignerEditControl),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>
		/// Inherited hit-test tolerance used whenever the tool looks for the element near a
		/// position. The default is 0.0.
		/// </summary>
		public static readonly DependencyProperty ClickSelectionThresholdProperty =
			DependencyProperty.RegisterAttached("ClickSelectionThreshold", typeof(double), typeof(DesignerEditControl),
			new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>
		/// Returns null for a null source or when the inherited value is not a SelectionTool.
		/// </summary>
		public static SelectionTool GetSelectionTool(DependencyObject source)
		{
			if (source != null)
				return source.GetInheritedValue(SelectionToolProperty) as SelectionTool;
			return null;
		}

		/// <summary>
		/// Lets a visual ask the tool it lives under to rebuild its adorners; does nothing when no
		/// tool is found.
		/// </summary>
		public static void RefreshAdorners(FrameworkElement source)
		{
			SelectionTool selectionTool = GetSelectionTool(source);
			if (selectionTool != null)
				selectionTool.RefreshItemAdorners(source);
		}

		#endregion

		/// <summary>
		/// Ordered hard selection. Index 0 serves as the anchor, which
		/// MakeMouseOverObjectAnchorOfSelection moves to the front. HardSelectItem refuses items
		/// whose ancestor is already in the set, and items whose parent differs from that of the
		/// first selected model.
		/// </summary>
		readonly DesignerItemCollection _hardSelectedItems = new DesignerItemCollection();
		/// <summary>
		/// Adorners created by PushAdornerFactories for a single selection. ClearPushAdorners
		/// removes them all from the AdornerManager and empties the list.
		/// </summary>
		List<Adorner> _pushAdorners;

		#endregion Private Data

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="SelectionTool" /> class.
		/// </summary>
		public SelectionTool()
		{
			AutomationProperties.SetName(this, "SelectionTool");
			Loaded += HandleLoaded;
			Unloaded += HandleUnloaded;
			// Runs before _selectionAdorner exists, so SetDragMode skips its adorner handling;
			// with None it opens no transaction either.
			SetDragMode(DragMode.None);
			_pushAdorners = new List<Adorner>();

			InitializeComponent();
			InitHandlers();

            // When the designer removes a model's visual, the selection of that visual and its
            // descendants is dropped, or the drop waits until a move or copy drag ends.
            DesignerEditControl.AddModelVisualRemovingHandler(this, HandleModelVisualRemoving);

			_selectionAdorner = new SelectionAdorner(this);

            // Elements the placement tool has just created become the new selection.
            DocumentEditControl.AddNewObjectAddedHandler(this, OnPlacementRelease); 
		}

		[SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
		[ImportMany]
		public IEnumerable<Lazy<IPushAdornerFactory, IPushAdornerFactoryInfo>> PushAdornerFactories { get; set; }

		#endregion Construction

		#region Pending Selection

        /// <summary>
        /// Visuals removed while a move or copy drag was running. At the end of FinishDrag, each
        /// one whose model no longer maps to any visual is deselected along with its descendants,
        /// and the list is cleared.
        /// </summary>
        private readonly List<FrameworkElement> _pendingRemoveChildren = new List<FrameworkElement>();
        /// <summary>
        /// Elements hard-selected on mouse down with queueSelection true. Their SelectionChanged
        /// event, push adorners and select adorners wait until FinishQueuedSelection runs on
        /// release or at the end of a drag.
        /// </summary>
        private readonly List<FrameworkElement> _queuedSelection = new List<FrameworkElement>();

		#endregion

		#region ISelectionProvider Members

		public Element HoverSelectedElement
		{
			get { return DesignerNodeHelpers.GetModelForVisual(_hoverSelect); }
		}

		public FrameworkElement HoverSelectedVisual
		{
			get { return _hoverSelect; }
		}

		public IEnumerable<IDesignerItem> SelectedItems
		{
			// A live projection of the hard set, in anchor-first order.
			get { return _hardSelectedItems.Cast<IDesignerItem>(); }
		}

		public IEnumerable<Element> SelectedElements
		{
			get { return _hardSelectedItems.Models; }
		}

		public bool AreElementsSelected
		{
			get { return _hardSelectedItems.Count > 0; }
		}

		/// <summary>
		/// Maps the model to its visual first. When the model has no visual, the call passes null
		/// and the other overload does nothing.
		/// </summary>
		public void SelectItem(Element source, bool deselectOthers)
		{
			DesignerEditControl editControl = DesignerEditControl.GetDesigner(this);

			if (editControl != null)
			{
				FrameworkElement visual = editControl.TryGetVisualForModel(source);
				SelectItem(visual, deselectOthers);
			}
		}

		/// <summary>
		/// Deselects everything except the target's selectable element, then adds the target with
		/// force true, so this works even while the designer tracks the user. Both changes lead to
		/// at most one SelectionChanged event.
		/// </summary>
		public void SelectItem(FrameworkElement source, bool deselectOthers)
		{
			DesignerEditControl editControl = DesignerEditControl.GetDesigner(this);

			if (editControl != null && source != null)
			{
				bool needToNotify = false;
				FrameworkElement selectableElement = DesignerNodeHelpers.GetSelectableElement(source);
				if (deselectOthers)
					needToNotify = DeselectAll(selectableElement, false);

				needToNotify |= HardSelectItem(source, false, true, false);

				if (needToNotify)
					NotifySelectionChanged(this);
			}
		}

		/// <summary>
		/// Models that have no visual in this designer are skipped.
		/// </summary>
		public void SelectItems(IEnumerable<Element> items)
		{
			DesignerEditControl editControl = DesignerEditControl.GetDesigner(this);
			if (editControl != null)
				SelectItems(items.Select(item => editControl.TryGetVisualForModel(item))
					.Where(item => item != null));
		}

		public void SelectItems(IEnumerable<FrameworkElement> items)
		{
			SelectItems(items, null);
		}

		/// <summary>
		/// Replaces the whole selection. It clears without notifying, adds the new items without
		/// notifying, and then raises one SelectionChanged event, even when the new set equals the
		/// old one.
		/// </summary>
		public void SelectItems(IEnumerable<FrameworkElement> items, ElementSelection selection)
		{
			DesignerEditControl editControl = DesignerEditControl.GetDesigner(this);
			if (editControl != null)
			{
				DeselectAll(false);
				HardSelectItems(items, false, selection);
				NotifySelectionChanged(this);
			}
		}

		public bool IsItemSelected(DependencyObject item)
		{
			// Matching uses the selectable element, so passing an inner part of an item counts as
			// a question about the item itself.
			FrameworkElement selectableElement = DesignerNodeHelpers.GetSelectableElement(item);
			return _hardSelectedItems.Find(selectableElement) != null;
		}

		public AdornerManager AdornerManager
		{
			get
			{
				if (Designer != null)
					return Designer.AdornerManager;

				return null;
			}
		}

		public void RefreshItemAdorners(FrameworkElement child)
		{
			// Only for a single selection. With several items selected, AddAdorners keeps only the
			// selection-outline adorners.
			if (!MultipleItemsSelected() && IsItemSelected(child))
			{
				AdornerManager.RemoveItemAdorners(this, child);
				AddSelectAdorners(child, true, false);
			}
		}

		public void DeselectAll()
		{
			// Notifies only when something was selected beforehand.
			DeselectAll(_hardSelectedItems.Any());
		}

		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
		private bool SkipVisualGivenExceptChild(FrameworkElement visual, FrameworkElement exceptChild)
		{
			if (ReferenceEquals(visual, exceptChild))
				return true;
			if (visual != null && exceptChild != null)
			{
				var visualDesignerItem = new DesignerItem(visual);
				var exceptChildDesignerItem = new DesignerItem(exceptChild);
				DesignerItem master = visualDesignerItem.GetISelectableMaster();
				if (master != null && ReferenceEquals(master.Model, exceptChildDesignerItem.Model))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Deselects every hard item except exceptChild and its linked slaves, and returns whether
		/// anything was deselected. A slave passed as exceptChild is swapped for its master's view,
		/// so the whole linked group is kept.
		/// </summary>
		public bool DeselectAll(FrameworkElement exceptChild, bool notify)
		{
            if (exceptChild != null)
            {
                var exceptChildDesignerItem = new DesignerItem(exceptChild);
                if (exceptChildDesignerItem.IsISelectableSlave())
				return DeselectAll(exceptChildDesignerItem.GetISelectableMaster().View, notify);
            }

			bool hardSelectionChanged = false;

			// The AdornerManager is null before Activate sets Designer.
			if (AdornerManager != null)
				AdornerManager.RemoveAllAdorners(this, exceptChild);

			// The loop works on an array copy because DeselectItem removes entries from the
			// collection while it iterates.
			foreach (FrameworkElement visual in _hardSelectedItems.Select(item => item.ContentPresenter).ToArray())
			{
				if (!SkipVisualGivenExceptChild(visual, exceptChild))
				{
					hardSelectionChanged = true;
					DeselectItem(visual, false, false);
				}
			}

			// A second pass with the same skip rule, through RemoveSelectedItem, for any entry
			// that is still in the set.
			ClearSelectedItems(exceptChild);

			if (notify && hardSelectionChanged)
			{
				NotifySelectionChanged(this);
			}

			return hardSelectionChanged;
		}

		#region Protected Virtual (Overridable)

        /// <summary>
        /// Deletes the selection as one user transaction tagged "DeleteSelection", with an atomic
        /// action and an inner transaction nested inside it. Nothing happens when the selection is
        /// empty.
        /// </summary>
        public virtual void DeleteSelectedItems()
        {
            if (SelectedItems.Any())
            {
                using (IActiveTransaction parentTransaction = TransactionManager.BeginTransaction("Delete items", TransactionPurpose.User))
                {
                    parentTransaction.AddTag(new BasicTag("DeleteSelection"));
                    using (TransactionManager.BeginAtomicAction())
                    {
                        using (IActiveTransaction trans = TransactionManager.BeginTransaction("Delete items", TransactionPurpose.User))
                        {
                            bool first = true;
                            // Only the first item whose model and model parent are both
                            // IViewElement sets the paste position; items that do not qualify
                            // leave first true, so the next item is tried.
                            foreach (DesignerItem item in _hardSelectedItems)
                            {
                                DependencyObject parent = VisualTreeWalker.GetParent(item.ContentPresenter);
                                Element model = item.Model;
                                if (first)
                                {
                                    // Get paste point
                                    IViewElement parentElement = model.Parent as IViewElement,
                                        itemElement = model as IViewElement;
                                    if (parentElement != null && itemElement != null)
                                    {
                                        IViewElement thisElement = DesignerNodeProperties.GetModelElement(DesignerEditControl.GetDesigner(this).EditPanel) as IViewElement;
                                        // Converts the item's top-left from its parent's
                                        // coordinates into the edit panel element's coordinates,
                                        // so a Cut followed by Paste lands where the deleted item
                                        // was.
                                        _nextPastePosition = parentElement.TransformPoint(itemElement.Bounds.TopLeft(), thisElement);
                                        first = false;
                                    }
                                }
                            }

                            // The ElementSelection has to be built before DeselectAll, because
                            // DeselectAll empties _hardSelectedItems.
                            ElementSelection selection = CreateElementSelection(
                                        _hardSelectedItems.Select(item => item.ContentPresenter), false);
                            DeselectAll();
                            selection.Delete();
                            trans.Commit();
                        }
                    }
                    parentTransaction.Commit();
                }
            }
        }

		/// <summary>
		/// Public overloads check that the item is selected and raise SelectionChanged if it was
		/// removed.
		/// </summary>
		public void DeselectItem(FrameworkElement child)
		{
			DeselectItem(child, true, true);
		}

		public void DeselectItem(Element child)
		{
			DesignerItem designerItem = _hardSelectedItems.Find(child);
			if (designerItem != null)
				DeselectItem(designerItem.ContentPresenter, true, true);
		}

		public void SelectAll()
		{
			DesignerEditControl editControl = DesignerEditControl.GetDesigner(this);
			if (editControl != null)
			{
				Element editElement = DesignerNodeHelpers.GetModelForVisual(editControl.EditPanel);
				// SelectItems clears again through DeselectAll(false) and then adds all children
				// of the edit panel's model.
				ClearSelectedItems();
				SelectItems(editElement.Children);
			}
		}

		#endregion

		#endregion ISelectionProvider Members

		#region ISelectionMerger Members

		/// <summary>
		/// Try to determine the serialization reason from the merge data. 
		/// </summary>
		/// <param name="mergeData">The merge data.</param>
		/// <param name="reason">The reason.</param>
		/// <returns></returns>
		public static bool TryGetSerializationReason(Dictionary<string, string> mergeData, out SerializationReason reason)
		{
			reason = SerializationReason.Copy;
			string serializationReason;
			if (mergeData != null && mergeData.TryGetValue("SerializationReason", out serializationReason))
			{
				reason = (SerializationReason)Enum.Parse(typeof(SerializationReason), serializationReason, false);
				return true;
			}

			return false;
		}

		#endregion

		#region Public Properties

		public bool DoNotEnsureSelectionSanity { get; set; }

		public Point NextPastePosition
		{
			get { return _nextPastePosition; }
		}

		/// <summary>
		/// A preference stored per SelectionTool type with a default of true. Because it is static,
		/// it affects every instance.
		/// </summary>
		public static bool HoverSelect
		{
			get { return PreferencesHelper.GetPreference<bool>(typeof(SelectionTool), "HoverSelect", true); }
			set { PreferencesHelper.SetPreference(typeof(SelectionTool), "HoverSelect", value); }
		}

		/// <summary>
		/// Starts a platform drag of the current selection, unless a drag is already in progress or
		/// only Shift is held. The pointed-at item becomes the anchor, extend plus a copyable
		/// selection picks DragCopy, and anything else picks DragMove. The tool passes itself as
		/// the data object, and DragDropComplete runs when the drag ends.
		/// </summary>
		public void InitiateDrag()
		{
			if (DragDrop.InDragDrop)
			{
				return;
			}
			var clickedOnSelectedObject = false;
			if (SelectedItems.Any() && !KeyboardHelpers.IsJustShiftKeyDown())
			{
				clickedOnSelectedObject = true;
			}

			if (clickedOnSelectedObject)
			{
				MakeMouseOverObjectAnchorOfSelection();

				if (KeyboardHelpers.IsJustExtendKeyDown() && CanCopy())
					SetDragMode(DragMode.DragCopy);
				else
					SetDragMode(DragMode.DragMove);

			    Dragging = true;
				// dodge other adorners so Click does not counts as OnDragLeave
				AdornerManager.HideAllAdornersExceptType(this, typeof(IShowsSelectionAdorner));
				_selectionAdorner.IsHitTestVisible = false;

				// This snapshot lets SerializeSelectedChildren still produce data if the live
				// selection is emptied during the drag; the snapshot is cleared after one
				// serialization or in DragDropComplete.
				if (SelectedItems.Any())
					_dragStartSelection = _hardSelectedItems.ToArray();

				DragDrop.PlatformDoDragDrop(this, this, DragDropEffects.Move | DragDropEffects.Copy, DragDropComplete);
			}
		}

		DesignerItem[] _dragStartSelection;

        public static double GetClickSelectionThreshold(DependencyObject source)
        {
            // The cast to double depends on the property's 0.0 default; a source outside any tree
            // that sets the value still yields 0.0.
            return (double)source.GetInheritedValue(ClickSelectionThresholdProperty);
        }
	    public static void SetClickSelectionThreshold(DependencyObject source, double threshold)
	    {
            source.SetValue(ClickSelectionThresholdProperty, threshold);
	    }

		/// <summary>
		/// Copies the selected items to the clipboard.
		/// </summary>
		public void CopySelectedItems()
		{
			CopySelectedItemsToClipboard(SerializationReason.Copy);
		}
 
		public string SerializeSelectedItems(SerializationReason reason)
		{
			// Returns an empty string when nothing selected can be copied.
			return SerializeSelectedChildren(reason);
		}

		/// <summary>
		/// Pastes the selected items, moving them location along the way.
		/// </summary>
		/// <param name="position">point to paste selected items to.</param>
		public void PasteSelectedItemsAtLocation(UIPosition position)
		{
			PasteCore(position);
		}

		/// <summary>
		/// Helper to allow selecting all items within a given selection rectangle(Model Coordinates)
		/// </summary>
		/// <param name="selectionRect">selection rectangle(Model Coordinates)</param>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
		public void SelectChildrenInRect(Rect selectionRect)
		{
			// Only a rectangle with zero width and zero height is ignored; a rectangle that is 0
			// wide but 5 high is still processed.
			if (selectionRect.Width == 0 && selectionRect.Height == 0)
				return;

			bool needToNotify = false;

			FrameworkElement rootElement = DesignerNodeHelpers.GetRootElement(this);
			Element modelChild = DesignerNodeHelpers.GetModelForVisual(rootElement);

			// A Diagram root selects through the model tree, and a XamlElement root selects
			// through hit testing. Any other root type selects nothing.
			if (modelChild is Diagram)
			{
				Panel topPanel = DesignerNodeHelpers.PanelFromPosition(rootElement, selectionRect.TopLeft(), null);
				Panel bottomPanel =
					DesignerNodeHelpers.PanelFromPosition(rootElement, selectionRect.BottomRight(),
														  null);
				// If the top panel and bottom panel are the same, we need to iterate over its model
				// children and not the parents model children because we need to do additional 
				// custom selection logic on model children that are the same panel.
				// For example, SelectChildrenInRect can be called on a diagram with a rect that
				// starts at one Structure i.e. Sequence and ends in another Structure (another Sequence)
				// if we use the parent which is not the panel, we migt not select children such as
				// Assignments that belongs to the first Sequence because they not considered children of 
				// the Diagram.
				if (ReferenceEquals(topPanel, bottomPanel))
				{
                    needToNotify = SelectModelChildrenInRect(DesignerNodeHelpers.GetModelForVisual(topPanel), selectionRect);
				}
				else
				{
					needToNotify = SelectModelChildrenInRect(modelChild, selectionRect);
				}
			}
			else if (modelChild is Proxy.XamlElement)
			{
				needToNotify = SelectXamlElementChildrenInRect((Proxy.XamlElement)modelChild, selectionRect);
			}

			if (needToNotify)
			{
				NotifySelectionChanged(this);
			}
		}
		#endregion Public Properties

		#region Methods

		/// <summary>
		/// Visuals that provide their own selection add themselves whatever forCopy says. Any other
		/// visual is added by its model only when the selection is not for copy, or when the visual
		/// allows copying.
		/// </summary>
		public static ElementSelection CreateElementSelection(IEnumerable<FrameworkElement> selectedItems, bool forCopy)
		{
			ElementSelection selection = new ElementSelection();

			foreach (FrameworkElement fe in selectedItems)
			{
				IProvideModelElementSelection itemsProvider = fe as IProvideModelElementSelection;

				if (itemsProvider != null)
				{
					itemsProvider.AddToSelection(selection);
				}
				else
				{
					if (!forCopy || DesignerNodeHelpers.GetCanCopy(fe))
					{
						Element elem = DesignerNodeHelpers.GetModelForVisual(fe);
						selection.SelectedElements.Add(elem);
					}
				}
			}

			return selection;
		}

		#region Private Methods

		/// <summary>
		/// Registers both preview and bubbling mouse handlers. The preview pass is where a press
		/// can be marked handled before the items underneath see it.
		/// </summary>
		private void InitHandlers()
		{
			DesigntimeCanvas.AddPreviewMouseLeftButtonDown(this, OnPreviewMouseLeftButtonDown);
			DesigntimeCanvas.AddPreviewMouseLeftButtonUp(this, OnPreviewMouseLeftButtonUp);
			DesigntimeCanvas.AddMouseLeftButtonDown(this, OnMouseLeftButtonDown);
			DesigntimeCanvas.AddMouseLeftButtonUp(this, OnMouseLeftButtonUp);
			DesigntimeCanvas.AddMouseLeave(this, OnMouseLeave);
			DesigntimeCanvas.AddPreviewMouseMove(this, OnPreviewMouseMove);
			DesigntimeCanvas.AddMouseMove(this, OnMouseMove);

			DragDrop.AddDragEnterHandler(this, HandleDragEnter);
			DragDrop.AddDragLeaveHandler(this, HandleDragLeave);
			DragDrop.AddDragOverHandler(this, HandleDragOver);
			DragDrop.AddDropHandler(this, HandleDrop);
			DragDrop.SetAllowDrop(this, true);
		}

		private void HandleDrop(object sender, DragEventArgs e)
		{
			// Only a drag that this tool started, through InitiateDrag or ProcessDragEnter, is
			// finished here.
			if (Dragging)
			{
				FinishDrag(e.GetPosition(this));
			}
		}

		Point _lastDragOver;
        private void HandleDragOver(object sender, DragEventArgs e)
		{
			if (Dragging)
			{
				// The last position is kept so that DragDropComplete can finish at it if no drop
				// reaches this tool.
				_lastDragOver = e.GetPosition(this);
				HandleMouseMoveDuringDrag(_lastDragOver, false);
				// Move is reported as the effect in every drag mode.
				e.Effects = DragDropEffects.Move;
			}
		}

		private void HandleDragLeave(object sender, DragEventArgs e)
		{
			var position = e.DragPosition;
			OnDragLeave(e, position);
		}

		UIPosition _lastClickPosition;

		/// <summary>
		/// Also moves the next paste target to the click point, in root-element model coordinates,
		/// so Paste favors the place last clicked.
		/// </summary>
		internal void SetClickPosition(UIPosition pos)
		{
			_lastClickPosition = pos;
			_nextPastePosition = DesignerSurfaceProperties.GetAsModelPosition(_lastClickPosition, DesignerNodeHelpers.GetRootElement(this));
		}

		internal SelectionAdorner SelectionAdorner { get { return _selectionAdorner; } }

		protected internal DesignerEditControl Designer
		{
			get; private set;
		}

		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "unusedSender", Justification = "TODO")]
		internal AdornerPreprocessMouseEventResult ProcessMouseLeftButtonDown(object unusedSender, MouseButtonEventArgs e, bool preview)
		{
			AdornerPreprocessMouseEventResult result = AdornerPreprocessMouseEventResult.None;

			var position = new UIPosition(this, e.GetPosition(this));

			result = ProcessMouseLeftButtonDown(position, preview);
			if (result != AdornerPreprocessMouseEventResult.None)
				e.Handled = true;

			if (result == AdornerPreprocessMouseEventResult.Selected)
			{
				FrameworkElement selectedElement = DesignerNodeHelpers.GetFrameworkElementNearPosition(this, position, 
                    null, GetClickSelectionThreshold(this));
                selectedElement.RaiseEvent(new SelectedMouseButtonDownEventArgs(e, this));
			}

			return result;
		}

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
		internal AdornerPreprocessMouseEventResult ProcessMouseLeftButtonDown(UIPosition position, bool preview)
		{
			AdornerPreprocessMouseEventResult result = AdornerPreprocessMouseEventResult.None;
			_leftMouseDown = true;

			SetClickPosition(position);

			var focusedElement = Keyboard.FocusedElement as FrameworkElement;
			DesignerEditControl editControl = DesignerEditControl.GetDesigner(this);

			if (!preview)
			{
				// When the debugging service shows a dialog, when the dialog is dismissed the focused element will not be set.
				// Take it back.
				if (focusedElement == null ||
					(editControl != focusedElement &&
					!DesignerNodeHelpers.GetRootElement(this).IsAncestorOf(focusedElement)))
				{
					DesignerUIHelpers.PlatformFocus(editControl);
				}
			}

			// A press that arrives while a gesture is still in progress is swallowed.
			if (_dragMode != DragMode.None)
			{
				return AdornerPreprocessMouseEventResult.Handled;
			}

			FrameworkElement mouseOver = DesignerNodeHelpers.GetFrameworkElementNearPosition(this, position, 
                    null, GetClickSelectionThreshold(this));

			bool notify = false;

			FrameworkElement selectableElement = DesignerNodeHelpers.GetSelectableElement(mouseOver);
            if (selectableElement != null)
		    {
                // A selection target, and then an ISelectable parent, replace the hit element, so
                // a press on a sub-part selects the item that owns it.
                FrameworkElement selectionTarget = selectableElement.GetSelectionTarget();
                if (selectionTarget != null)
                    selectableElement = selectionTarget;
            }
            if (selectableElement.IsISelectableChild())
				selectableElement = selectableElement.GetISelectableParentVisual();

			if (!KeyboardHelpers.IsJustExtendKeyDown() && !KeyboardHelpers.IsJustShiftKeyDown())
			{
				if (!IsItemSelected(selectableElement))
				{
					// A plain click on an unselected item deselects all others right away, keeping
					// the clicked item.
					notify |= DeselectAll(selectableElement, false);
				}
				else if (MultipleItemsSelected())
				{
					// A plain click on one member of a multi-selection keeps the others until
					// release; ProcessMouseLeftButtonUp either deselects them or, if a drag
					// started, leaves them.
					_delayDeselectExcept = selectableElement;
				}
			}

			// A press on a panel that favors child selection, such as empty canvas, starts a
			// rubber-band selection; with the extend key held, it starts a make-space drag. Both
			// start only on the bubbling pass.
			if (DesignerNodeHelpers.GetFavorChildSelection(mouseOver))
			{
				if (!preview)
				{
					Panel panel = mouseOver as Panel;
					Element me = DesignerNodeHelpers.GetModelForVisual(panel);
					if (me != null)
					{
						Panel revisedPanel = Designer.TryGetVisualForModel(me) as Panel;
						if (revisedPanel != null)
							panel = revisedPanel;
					}
					if (KeyboardHelpers.IsJustExtendKeyDown())
					{
						StartMakeSpace();
					}
					else
					{
						StartDragSelect();
					}
				}
			}
			else if (selectableElement != null)
			{
				if (KeyboardHelpers.IsJustExtendKeyDown() || KeyboardHelpers.IsJustShiftKeyDown())
				{
					if (KeyboardHelpers.IsJustExtendKeyDown())
					{
						// In this mode, moving the mouse starts a copy drag and releasing it
						// toggles the element. SetDragMode opens no transaction for this mode.
						SetDragMode(DragMode.DragCopyOrCtrlClick);
					}

					_delayDeselectElement = selectableElement;

					result = AdornerPreprocessMouseEventResult.Handled;
				}
				else
				{
					// The selection is queued. The returned flag is true when the set changed, and
					// in that case FinishQueuedSelection raises the event later, so any pending
					// notify from the deselect step is dropped here to avoid a second event.
					bool wasSoft = HardSelectItem(mouseOver, false, false, true);
					if (wasSoft)
					{
						notify = false;
					}

					bool designerShouldHandle = DesignerSurfaceProperties.GetCanOperateWithEditTool(this);
					// The press counts as Selected when the set changed, on the bubbling pass, or
					// when the surface cannot operate with the edit tool. On the bubbling pass the
					// queue is flushed at once.
					if (wasSoft || !preview || !designerShouldHandle)
					{
						if (!preview)
						{
							FinishQueuedSelection();
						}

						result = AdornerPreprocessMouseEventResult.Selected;
					}
				}
			}

			if (notify)
			{
				NotifySelectionChanged(this);
			}

			if (result == AdornerPreprocessMouseEventResult.None)
			{
				// Fallback for presses nothing else claimed. The result stays None only when at
				// most one item is selected, the tool is aggregate, and this is the preview pass.
				// Example: an aggregate tool with one item selected and a preview press leaves the
				// event unhandled.
				if (MultipleItemsSelected() || !_isAggregate || !preview)
					result = AdornerPreprocessMouseEventResult.Handled;
			}

			return result;
		}

		/// <summary>
		/// Set when the preview press was handled. The matching preview release is then re-raised
		/// as SelectedMouseButtonUp on the visual under the pointer and marked handled.
		/// OnMouseLeave resets it.
		/// </summary>
		private bool _consumeLeftButtonUp = false;

		internal void ProcessMouseLeftButtonUp(MouseButtonEventArgs e)
		{
			e.Handled = ProcessMouseLeftButtonUp(new UIPosition(this, e));
			if (_consumeLeftButtonUp)
			{
				_consumeLeftButtonUp = false;
				// Skipped while something holds mouse capture.
				if (Mouse.Captured == null)
				{
                    var aboveVisual = PlatformSupport.GetVisualAboveTargetObject(DesignerUIHelpers.GetOriginalSource(e));
                    if (aboveVisual != null)
                        ((UIElement)aboveVisual).RaiseEvent(new SelectedMouseButtonUpEventArgs(e, this));
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Handles a release. The order of steps matters: cancel any delayed deselect if a drag
		/// began, flush queued selection, apply the modifier toggle, leave ctrl-click mode, finish
		/// any drag, and only then deselect the others left over from a click on a multi-selection.
		/// </summary>
		internal bool ProcessMouseLeftButtonUp(UIPosition pos)
		{
			bool result = false;
			_leftMouseDown = false;

		    // Any drag mode other than None means the press became a gesture, so the click on a
		    // multi-selection member keeps every item selected.
		    if (_dragMode != DragMode.None)
		        _delayDeselectExcept = null;

			FinishQueuedSelection();

			if (KeyboardHelpers.IsJustExtendKeyDown() || KeyboardHelpers.IsJustShiftKeyDown())
			{
				// With extend or Shift held, the element pressed earlier is toggled.
				if (IsItemSelected(_delayDeselectElement))
					DeselectItem(_delayDeselectElement, true, true);
				else
					HardSelectItem(_delayDeselectElement, true, false, false);
				result = true;
			}

			if (_dragMode == DragMode.DragCopyOrCtrlClick)
			{
				SetDragMode(DragMode.None);
				result = true;
			}

			if (_dragMode != DragMode.None)
			{
				result = true;
				FinishDrag(pos.GetPosition(this));
			}

			if (_delayDeselectExcept != null)
			{
				DeselectAll();
				HardSelectItem(_delayDeselectExcept, true, false, false);
				result = true;
			}
			_delayDeselectExcept = null;

			return result;
		}

		/// <summary>
		/// The platform calls this when the drag ends. If Dragging is still true, no drop on this
		/// tool finished the drag, so a move is marked failed; FinishDrag then cancels the
		/// transaction through CompleteTransaction(true).
		/// </summary>
		private void DragDropComplete(DragDropEffects effects)
		{
			if (Dragging)
			{
				if (_dragMode == DragMode.DragMove)
					MovementHelper.LastMovementFailed = true;
				FinishDrag(_lastDragOver);
			}
		    _selectionAdorner.IsHitTestVisible = true;
			_dragStartSelection = null;
			FinishQueuedSelection();
		    // Hidden adorners come back at background priority, after the drop has been processed.
		    Dispatcher.BeginInvokeBackground(() => { AdornerManager.RestoreHiddenAdorners(this); });
		}

		/// <summary>
		/// Returns false in every case. In a capture-based mode such as a rubber band, each move
		/// goes to HandleMouseMoveDuringDrag, and a true return stops a platform drag from
		/// starting. Otherwise, once the pointer passes the drag threshold with the button down,
		/// InitiateDrag runs.
		/// </summary>
		internal bool ProcessMouseMove(UIPosition pos)
		{
			bool result = true;
			Point cPoint = pos.GetPosition(this);

			if (_dragMode != DragMode.None && !Dragging)
			{
				// If the mouse has moved, initiate a drag.
				result = !HandleMouseMoveDuringDrag(cPoint, false);
			}

			if (result && PlatformMouse.UserStartedDrag(pos) && _leftMouseDown)
			{
				if (_dragMode == DragMode.DragCopyOrCtrlClick)
				{
					// If the mouse has moved, initiate a copy drag
					// The user clicked & held and a drag happened
					if (!IsItemSelected(_delayDeselectElement))
					{
						DeselectAll(_delayDeselectElement, false);
						HardSelectItem(_delayDeselectElement, true, false, true);
					}

					InitiateDrag();
				}
				else
				{
					InitiateDrag();
				}
			}

			return false;
		}

		internal bool ProcessPreviewMouseMove(UIPosition position)
		{
			// Returns true during a platform drag-drop; otherwise it returns false.
			if (DragDrop.InDragDrop)
			{
				return true;
			}

			// Hover selection runs only for an aggregate tool, without mouse capture, without the
			// extend key, with the preference on, and with the left button up.
			if (_isAggregate &&
				Mouse.Captured != this &&
				!KeyboardHelpers.IsExtendKeyDown() &&
				HoverSelect &&
				(Mouse.LeftButton == MouseButtonState.Released))
			{
                FrameworkElement mouseOver = DesignerNodeHelpers.GetFrameworkElementNearPosition(this, position, 
                    null, GetClickSelectionThreshold(this));

				FrameworkElement selectableElement = DesignerNodeHelpers.GetSelectableElement(mouseOver);

				if (IsItemSelected(selectableElement))
				{
					DesignerUIHelpers.SetForceCursor(this, false);
				}
				else if (_dragMode == DragMode.None)
				{
					if (selectableElement != null)
					{
						if (!_hardSelectedItems.Any(item => item.ContentPresenter == selectableElement))
							SoftSelectItem(selectableElement, mouseOver);
						DesignerUIHelpers.SetForceCursor(this, true);
					}
					else if (_hoverSelect != null && !_hoverSelectRect.Contains(position.GetPosition(this)))
					{
						DeselectItem(_hoverSelect, false, false);
						_hoverSelect = null;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Call SetDragMode first, because it opens the async transaction that MakeSpace
		/// initialization uses. Mode-specific setup follows, and then a new user-tracking handle
		/// replaces any old one.
		/// </summary>
		internal void StartDrag(DragMode dragMode)
		{
			SetDragMode(dragMode);
			UIPosition lastClick = _lastClickPosition;

			if (_dragMode == DragMode.MakeSpace)
			{
				Panel mouseOverPanel = DesignerNodeHelpers.PanelFromPosition(
					this,
					lastClick, null);

				// Make-space clears the selection before the helper is initialized with the panel
				// under the last click.
				DeselectAll();
				MovementHelper.InitializeMakeSpace(mouseOverPanel, lastClick, _activeAsyncTransaction);

				_hasCapture = DesignerUIHelpers.PlatformCaptureMouse(this);
			}
			else if (_dragMode == DragMode.DragCopy)
			{
				BeginDragCopy(lastClick);
			}
			else if (_dragMode == DragMode.DragSelect)
			{
				_hasCapture = DesignerUIHelpers.PlatformCaptureMouse(this);
			}
			else if (_dragMode == DragMode.DragMove)
			{
				if (_hardSelectedItems.Count > FreezeThreshold)
				{
					_selectionAdorner.Freeze(lastClick);
				}

				// Allows elements to change parent while they are dragged interactively.
				MovementHelper.Options.AllowInteractiveReparenting = true;
				MovementHelper.InitializeMovement(lastClick, _hardSelectedItems.Select(item => item.ContentPresenter));
			}

			if (_dragUserTrackingLock != null)
				_dragUserTrackingLock.Dispose();
			_dragUserTrackingLock = Designer.BeginUserTracking();
		}

		/// <summary>
		/// Applies one drag step. It returns false for the copy modes, which the placement tool or
		/// the platform drag carry out, and when another creator owns the active transaction. It
		/// returns true for rubber-band selection and for handled move or make-space steps.
		/// </summary>
		internal bool HandleMouseMoveDuringDrag(Point point, bool force)
		{
			if (_dragMode == DragMode.DragCopy || _dragMode == DragMode.DragCopyOrCtrlClick)
			{
				return false;
			}

			var position = new UIPosition(this, point);

			if (_rubberBandAdorner != null)
			{
				_rubberBandAdorner.UpdateEndpoint(position.GetPosition(this));
			}

			if (_dragMode == DragMode.DragSelect)
			{
				return true;
			}

			// With a frozen adorner, only the adorner and the movement adorners move; the forced
			// call from FinishDrag falls through and moves the elements once. Example: dragging
			// 500 items moves the frozen outline until the drop.
			if (_selectionAdorner.Frozen)
			{
				_selectionAdorner.FreezeDelta(position);
				if (!force)
				{
					MovementHelper.ShowMovementAdorners(position);
					return true;
				}
			}

			// NewTransactionStarting passes ownership to a newer transaction; once this tool is no
			// longer the owner, drag steps change nothing.
			if (TransactionManager.ActiveTransactionOwner != this)
			{
				return false;
			}

			// The revert of the previous step and the commit of the new one share one atomic
			// action.
			using (var atomicAction = Designer.SourceFile.TransactionManager.BeginAtomicAction())
			{
				if (_dragMode == DragMode.MakeSpace)
				{
					// The helper reverts the previous step through the second lambda, which
					// returns the reverted transaction, and re-runs make-space through the first
					// lambda at the position shifted by the given delta.
					LastMoveTransaction = SizingRevertRecommitHelper.RevertRecommitAction(
						Designer.SourceFile.TransactionManager, position, "Dragging",
						(data, delta, activeTransaction) => {
							if (MovementHelper.HasElementsToMoveOrSize)
							{
								var unscaledPosition = ((UIPosition)data).AddOffset(delta);
								MovementHelper.MakeSpaceElements(unscaledPosition);
							}
							return true;
						},
						() => {
							ICompletedTransaction rv = null;
							if (LastMoveTransaction != null)
							{
								rv = LastMoveTransaction;
								LastMoveTransaction.RevertCommittedNestedTransaction();
								LastMoveTransaction = null;
							}
							return rv;
						});
				}
				else if (_dragMode == DragMode.DragMove)
				{
					// Undo the previous step before moving to the current position, so only one
					// "Dragging" transaction stays committed at a time.
					if (LastMoveTransaction != null)
					{
						LastMoveTransaction.RevertCommittedNestedTransaction();
						LastMoveTransaction = null;
					}
					if (MovementHelper.HasElementsToMoveOrSize)
					{
						var transactionMgr = Designer.SourceFile.TransactionManager;
						using (var transaction = transactionMgr.BeginTransaction("Dragging", TransactionPurpose.NonUser))
						{
							if (transaction.GetTag(X3DoUnsnapSnapTagName) != null)
								transactionMgr.SetActiveTransactionContainedItems(ContainedItemCategory.NestedTransactions);
							MovementHelper.MoveElements(position);
							LastMoveTransaction = transaction.Commit();
						}
					}
				}

				// The reference is dropped after a fatal error, or when the helper cannot revert
				// its last movement, so the next step does not try to revert it.
				if ((LastMoveTransaction != null &&
					LastMoveTransaction.Status == TransactionResultStatus.FatalError) ||
					!MovementHelper.CanRevertLastMovement)
				{
					LastMoveTransaction = null;
				}
			}

			return true;
		}


		/// <summary>
		/// Ends the current drag operation and completes or abandons its transaction.
		/// </summary>
		protected internal virtual void FinishDrag(Point mousePosition, bool canceling)
		{
		    if (_dragUserTrackingLock != null)
		    {
		        _dragUserTrackingLock.Dispose();
		        _dragUserTrackingLock = null;
		    }
		    if (_dragMode == DragMode.None)
				return;

			bool needToRevert = false;
            if (!canceling)
            {
                HandleMouseMoveDuringDrag(mousePosition, true);
            }

			UIPosition position = new UIPosition(this, mousePosition);

			switch (_dragMode)
			{
				case DragMode.MakeSpace:
					RemoveRubberBandAdorner();
					MovementHelper.FinishMakeSpace(position);
					break;

				case DragMode.DragMove:
				    Cursor = Cursors.Arrow;
					needToRevert = MovementHelper.LastMovementFailed;
					MovementHelper.FinishMovement(position);
					break;

				case DragMode.DragSelect:
					FrameworkElement rootElement = DesignerNodeHelpers.GetRootElement(this);
					// Builds the rectangle from the band start to the release, both in
					// root-element coordinates. Items are toggled, so a band over an already
					// selected item deselects it.
					SelectChildrenInRect(new Rect(_rubberBandPanelStart.GetPosition(rootElement), position.GetPosition(rootElement)));
					RemoveRubberBandAdorner();
					break;
				case DragMode.DragCopy:
					break;
			}

			if (!canceling)
			{
				CompleteTransaction(needToRevert);
			}
			_lastMoveTransaction = null;

			if (_selectionAdorner.Frozen)
			{
				_selectionAdorner.Unfreeze();
			}

			DesignerUIHelpers.InvalidateVisual(this);
			SetDragMode(DragMode.None);

			if (_hasCapture)
			{
				DesignerUIHelpers.PlatformReleaseMouseCapture(this);
				_hasCapture = false;
			}

			Dragging = false;

			// Visuals removed during the drag are deselected only if their model no longer has a
			// visual at all.
			foreach (FrameworkElement item in _pendingRemoveChildren)
			{
				if (Designer.TryGetVisualForModel(DesignerNodeHelpers.GetModelForVisual(item)) == null)
				{
					RemoveSelectableChildren(item);
				}
			}

			_pendingRemoveChildren.Clear();

			foreach (DesignerItem item in _hardSelectedItems.ToList())
			{
				// Items whose view now maps to another model, or whose model has lost its parent,
				// are removed without notification; in debug builds, an assert reports it.
				if (DesignerNodeHelpers.GetModelForVisual(item.View) != item.Model ||
					item.Model.Parent == null)
				{
					X3Log.DebugLog.Assert(false, "Removing item from SelectionTool because its model has changed or because item.Model.Parent == null.");
					_hardSelectedItems.Remove(item);
				}
			}
		}

		/// <summary>
		/// When exactly one item is selected and it implements ISelectableSubItems, it may handle
		/// the key itself. Otherwise the whole selection moves one snap cell, or four with Shift,
		/// inside a "Move" transaction. The right, up and down variants differ only in direction.
		/// </summary>
		public void MoveSelectedLeft()
		{
			bool handled = false;

			if (_hardSelectedItems.Count == 1)
			{
				ISelectableSubItems selectableChild = _hardSelectedItems[0] as ISelectableSubItems;
				if (selectableChild != null)
					handled = selectableChild.MoveSelectedLeft();
			}

			if (!handled)
			{
				// The edit panel decides whether moved positions are floored to whole units.
				bool round = DesignerSurfaceProperties.GetRoundDuringMovement(DesignerEditControl.GetDesigner(this).EditPanel);
				MoveSelected(-1 * MoveDelta.Width, 0, round);
			}
		}

		public void MoveSelectedRight()
		{
			bool handled = false;

			if (_hardSelectedItems.Count == 1)
			{
				ISelectableSubItems selectableChild = _hardSelectedItems[0] as ISelectableSubItems;
				if (selectableChild != null)
					handled = selectableChild.MoveSelectedRight();
			}

			if (!handled)
			{
				bool round = DesignerSurfaceProperties.GetRoundDuringMovement(DesignerEditControl.GetDesigner(this).EditPanel);
				MoveSelected(MoveDelta.Width, 0, round);
			}
		}

		public void MoveSelectedUp()
		{
			bool handled = false;

			if (_hardSelectedItems.Count == 1)
			{
				ISelectableSubItems selectableChild = _hardSelectedItems[0] as ISelectableSubItems;
				if (selectableChild != null)
					handled = selectableChild.MoveSelectedUp();
			}

			if (!handled)
			{
				bool round = DesignerSurfaceProperties.GetRoundDuringMovement(DesignerEditControl.GetDesigner(this).EditPanel);
				MoveSelected(0, -1 * MoveDelta.Height, round);
			}
		}

		public void MoveSelectedDown()
		{
			bool handled = false;

			if (_hardSelectedItems.Count == 1)
			{
				ISelectableSubItems selectableChild = _hardSelectedItems[0] as ISelectableSubItems;
				if (selectableChild != null)
					handled = selectableChild.MoveSelectedDown();
			}

			if (!handled)
			{
				bool round = DesignerSurfaceProperties.GetRoundDuringMovement(DesignerEditControl.GetDesigner(this).EditPanel);
				MoveSelected(0, MoveDelta.Height, round);
			}
		}

		/// <summary>
		/// The band starts at the last click, and StartDrag then captures the mouse so moves
		/// outside the tool still reach it.
		/// </summary>
		internal bool StartDragSelect()
		{
			CreateRubberBandAdorner(false, _lastClickPosition);

			StartDrag(DragMode.DragSelect);
			return true;
		}

		internal bool StartMakeSpace()
		{
			// The true flag creates the band in its make-space form.
			CreateRubberBandAdorner(true, _lastClickPosition);

			StartDrag(DragMode.MakeSpace);
			return true;
		}

        /// <summary>
        /// Accepts a drag entering the tool when the data is this tool, when it carries this
        /// designer's "DesignerID", or when it is a movement drag from this designer. A mode
        /// already chosen by InitiateDrag is kept; otherwise the extend key picks copy over move.
        /// It returns whether a drag was started.
        /// </summary>
        internal bool ProcessDragEnter(IDataObject data)
        {
            bool result = false;

            if (_leftToolButStillOnIt)
            {
                _leftToolButStillOnIt = false;
            }
            else
            {
                bool iWillHandle = false;
                if (ReferenceEquals(data, this))
                {
                    iWillHandle = true;
                }
                if (!iWillHandle && data.GetDataPresent("DesignerID"))
                {
                    var originatingDesignerId = data.GetData("DesignerID") as string;
                    if (originatingDesignerId != null && originatingDesignerId == Designer.UniqueId)
                        iWillHandle = true;
                }
                if (!iWillHandle && data.GetDataPresent("PersistentObject"))
                {
                    var info = DragInformation.ExtractDragInformation(data);
                    if (info != null && info.DragAction == DragAction.Movement
                        && info.OriginatingDesignerIdentifier.Equals(Designer.UniqueId))
                    {
                        iWillHandle = true;
                    }
                }

                if (iWillHandle && _dragUserTrackingLock == null)
                {
                    Dragging = true;
                    DragMode newMode = _dragMode;
                    if (newMode == DragMode.None)
                    {
                        if (KeyboardHelpers.IsJustExtendKeyDown())
                            newMode = DragMode.DragCopy;
                        else
                            newMode = DragMode.DragMove;
                    }

                    StartDrag(newMode);
                    result = true;
                }
            }
            return result;
        }

		/// <summary>
		/// Loaded can fire more than once, so imports are guarded by a flag, the adorner is added
		/// only if the layer does not already contain it, and registration is guarded inside
		/// RegisterTransactionStateChanged.
		/// </summary>
		private void HandleLoaded(object sender, RoutedEventArgs e)
		{
            if (!_didLoadedInit)
            {
                ICompositionHost host = this.GetHost();
                if (host != null)
                {
                    AttributedModelServices.SatisfyImportsOnce(host.CompositionContainer, this);
                    _didLoadedInit = true;
                }
            }

			AdornerLayer layer = AdornerLayer.GetAdornerLayer(this);
			if (layer != null && !NationalInstruments.Core.AdornerHelper.Contains(layer, _selectionAdorner))
				layer.Add(_selectionAdorner);

			RegisterTransactionStateChanged();
		}

		private void HandleUnloaded(object sender, RoutedEventArgs e)
		{
			UnregisterTransactionStateChanged();	
		}

		private void OnPlacementRelease(object sender, RoutedEventArgs e)
		{
			// The direct cast requires the event to carry PlacementReleaseEventArgs.
			PlacementReleaseEventArgs placementState = (PlacementReleaseEventArgs)e;

			if (Designer != null)
			{
				// list of newly created elements
				List<FrameworkElement> selectedItems = new List<FrameworkElement>();
				// Only Placed and HelperToolFinished contribute items, and only those whose model
				// has a parent. Any other status passes an empty list, which clears the selection
				// and still raises SelectionChanged.
				if(placementState.Status == PlacementStatus.Placed || placementState.Status == PlacementStatus.HelperToolFinished)
				{
					selectedItems.AddRange(placementState.NewItems.Where(item=>item.Model.HasParent)
						.Select(item=>item.View));
				}
				SelectItems(selectedItems);
			}
		}

		private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			ProcessMouseLeftButtonDown(sender, e, true);
			// Records whether the preview press was handled, so the matching release can be
			// consumed.
			_consumeLeftButtonUp = e.Handled;
		}

		private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			ProcessMouseLeftButtonDown(sender, e, false);
			// After a press on empty space, focus returns to the designer and commands re-query,
			// so Cut, Copy and Delete see the empty selection.
			if (!SelectedItems.Any())
			{
				DesignerUIHelpers.PlatformFocus(DesignerEditControl.GetDesigner(this));
				CommandManager.InvalidateRequerySuggested();	
			}
		}

		private void OnPreviewMouseMove(object sender, MouseEventArgs e)
		{
			ProcessPreviewMouseMove(new UIPosition(this, e));	
		}

		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			ProcessMouseMove(new UIPosition(this, e));
		}

		private void OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			ProcessMouseLeftButtonUp(e);
		}

		private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			// The bubbling release also flushes queued selection, for cases where the preview
			// release did not.
			FinishQueuedSelection();
		}

		private void OnMouseLeave(object sender, MouseEventArgs e)
		{
			_consumeLeftButtonUp = false;
		}

		private void CanDelete(object sender, CanExecuteRoutedEventArgs e)
		{
			// Delete is unavailable while the designer tracks the user, for example during a drag.
			e.CanExecute = SelectedItems.Any() && !this.Designer.IsTrackingUser;
		}

		private void OnDeleteSelected(object sender, ExecutedRoutedEventArgs e)
		{
            DeleteSelectedItems();
		}

		private void HandleModelVisualRemoving(object sender, RoutedEventArgs e)
		{
		    var originalSource = DesignerUIHelpers.GetOriginalSource(e) as FrameworkElement;
            
            // During a move or copy drag, removals are deferred, so visuals rebuilt during the
            // drag do not lose their selection midway.
            if (!InsideDragOperation())
			    RemoveSelectableChildren(originalSource);
			else
				_pendingRemoveChildren.Add(originalSource);
		}

        private void HandleDragEnter(object sender, DragEventArgs e)
        {
            OnDragEnter(sender, e);
        }

		private void OnMoveSelectedLeft(object sender, ExecutedRoutedEventArgs e)
		{
			MoveSelectedLeft();
		}

		private void OnMoveSelectedRight(object sender, ExecutedRoutedEventArgs e)
		{
			MoveSelectedRight();
		}

		private void OnMoveSelectedUp(object sender, ExecutedRoutedEventArgs e)
		{
			MoveSelectedUp();
		}

		private void OnMoveSelectedDown(object sender, ExecutedRoutedEventArgs e)
		{
			MoveSelectedDown();
		}

		private void OnCopy(object sender, ExecutedRoutedEventArgs e)
		{
			Copy();
		}

		public void Copy()
		{
			CopySelectedItemsToClipboard(SerializationReason.Copy);
		}

		[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
		public void OnCut(object sender, ExecutedRoutedEventArgs e)
		{
			Cut();
		}

		/// <summary>
		/// DeleteSelectedItems records the first item's position as the next paste target, so a
		/// later Paste puts the cut items back where they were.
		/// </summary>
		public void Cut()
		{
			CopySelectedItemsToClipboard(SerializationReason.Cut);
			DeleteSelectedItems();
		}

        private void HandleTransactionStarted(object sender, TransactionEventArgs e)
		{
			// Only user transactions get a snapshot of the selection taken at the moment they
			// start; undo and redo restore from it.
			if (e.TransactionInfo.Purpose == TransactionPurpose.User)
			{
				e.TransactionInfo.AddTag(new ObjectTag(TransactionSelectionKey, GetSelectionTransactionInfo()));
			}
		}

		bool _pendingNotifySelectionChanged;
        /// <summary>
        /// Asks for a second pass; on pass 1, it flushes a pending notification with force true,
        /// which bypasses the transacting check in NotifySelectionChanged.
        /// </summary>
        private void HandleAtomicActionComplete(object sender, AtomicActionCompleteEventArgs e)
        {
            if (e.Pass < 1)
            {
                e.NeedsAnotherPass = true;
            }
            else if ((e.Pass == 1) && (_pendingNotifySelectionChanged))
            {
                NotifySelectionChanged(this, true);
                _pendingNotifySelectionChanged = false;
            }
        }
		private void HandleTransactionStateChanged(object sender, TransactionEventArgs e)
		{
			if (e.Reason == TransactionChangeReason.Undone || e.Reason == TransactionChangeReason.Redone)
			{
				// On undo or redo, the selection stored in the transaction's tag is restored later
				// on the dispatcher, and only if it differs from the current one.
				ObjectTag selectionTag = e.TransactionInfo.GetTag(TransactionSelectionKey) as ObjectTag;
				if (selectionTag != null)
				{
					TransactionSelectionInfo selectionInfo = selectionTag.TagValue as TransactionSelectionInfo;
					if (selectionInfo != null)
					{
						Dispatcher.BeginInvoke((Action)(() =>
						{
							if (!selectionInfo.SelectedModelElements.Any())
							{
								DeselectAll();
							}
							else
							{
								// Set comparison: each current item must appear in the stored list
								// and is crossed off, and anything left over also forces a
								// rebuild. Example: current {A,B} against stored {B,A} keeps the
								// selection, while stored {A} rebuilds it.
								List<Element> toRemove = new List<Element>(selectionInfo.SelectedModelElements);

								bool needToRebuildSelection = false;

								foreach (IDesignerItem selectedItem in SelectedItems)
								{
									if (!toRemove.Contains(selectedItem.Model))
									{
										needToRebuildSelection = true;
										break;
									}
									toRemove.Remove(selectedItem.Model);
								}

								if (toRemove.Any())
								{
									needToRebuildSelection = true;
								}

								if (needToRebuildSelection)
								{
									List<FrameworkElement> toSelect = new List<FrameworkElement>();
									foreach (Element item in selectionInfo.SelectedModelElements)
									{
										FrameworkElement visual = this.Designer.TryGetVisualForModel(item);
										if (visual != null && visual != null && !toSelect.Contains(visual))
											toSelect.Add(visual);
									}

									// While an atomic action animates, the restore waits for
									// AtomicAnimationComplete, and the handler removes itself
									// after its first run.
									if (this.Designer.IsAnimatingAtomicAction)
									{
									    EventHandler eventHandler = null;
									    eventHandler = (_o, _e) =>
									    {
									        SelectItems(toSelect, selectionInfo.ElementSelection);
									        Designer.AtomicAnimationComplete -= eventHandler;
									    };
									    Designer.AtomicAnimationComplete += eventHandler;
									}
									else
									{
										SelectItems(toSelect, selectionInfo.ElementSelection);
									}
								}
							}
						}));
					}
				}
			}

			// Outside an atomic action, a notification deferred during the transaction is raised
			// once the transaction completes, is undone or is redone.
			if (!_monitoredTransactionManager.InAtomicAction)
			{
                if (e.Reason == TransactionChangeReason.Redone ||
                    e.Reason == TransactionChangeReason.Undone ||
                    e.Reason == TransactionChangeReason.Completed)
                {
                    if (_pendingNotifySelectionChanged)
                    {
                        NotifySelectionChanged(this);
                        _pendingNotifySelectionChanged = false;
                    }
                }
			}
		}

		private void OnSelectAll(object sender, ExecutedRoutedEventArgs e)
		{
			SelectAll();
		}

		private void OnPaste(object sender, ExecutedRoutedEventArgs e)
		{
			Paste();
		}

		/// <summary>
		/// This function gets executed when a paste happens.
		/// It gets the text in the clipboard and pastes it. 
		/// </summary>
		public void Paste()
		{
			DesignerEditControl editControl = DesignerEditControl.GetDesigner(this);
			// The direct cast requires the edit panel's root to be a Panel.
			Panel designerRoot = (Panel)editControl.EditPanel.GetRootElement();

			Point point = designerRoot.RoundToGrid(_nextPastePosition);
			UIPosition position = DesignerSurfaceProperties.TranslateToUIPosition(designerRoot, point);

            Point positionPoint = position.GetPosition(designerRoot);
            Rect designerRect = designerRoot.GetVisualBoundingRect(designerRoot);
            if (!designerRect.Contains(positionPoint))
            {
                positionPoint.X = designerRect.Left + designerRect.Width / 2;
                positionPoint.Y = designerRect.Top + designerRect.Height / 2;

                point = DesignerSurfaceProperties.TranslateToModelPosition(designerRoot, positionPoint);
                point = designerRoot.RoundToGrid(point);
                position = DesignerSurfaceProperties.TranslateToUIPosition(designerRoot, point);
            }

		    // Viewport in tool coordinates: its origin comes from the scroll viewer's rectangle,
		    // and its size is the visible size divided by zoom. For example, 800 pixels at zoom 2
		    // covers 400 units.
		    Rect viewport = editControl.ScrollViewer.GetUIElementRect(this);
            viewport.Width = editControl.ScrollViewer.ViewportWidth / editControl.ControlZoomValue;
            viewport.Height = editControl.ScrollViewer.ViewportHeight / editControl.ControlZoomValue;
            
            // When the viewport is larger than the designer in either direction, the designer's
            // bounds are used instead.
            if (viewport.Width > designerRect.Width || viewport.Height > designerRect.Height)
                viewport = designerRect;
		    
            // A stored point of exactly (0,0) is treated as having no target, just like a point
            // outside the visible area.
            if (((_nextPastePosition.X == 0) && (_nextPastePosition.Y == 0))
				||
				(!viewport.Contains(positionPoint)))
			{
				positionPoint = new Point(viewport.X+viewport.Width/2, viewport.Y+viewport.Height/2);

				point = DesignerSurfaceProperties.TranslateToModelPosition(designerRoot, positionPoint);
				point = designerRoot.RoundToGrid(point);
				position = DesignerSurfaceProperties.TranslateToUIPosition(designerRoot, point);
			}

			PasteCore(position);

			// The next target is based on the point actually used, not on the stored one.
			_nextPastePosition = DesignerSurfaceProperties.GetAsModelPosition(position, designerRoot);

			Size snapToGridSize = DesignerSurfaceProperties.GetSnapToGridSize(designerRoot);

			if (snapToGridSize.Width < 4)
				snapToGridSize.Width = 4;
			if (snapToGridSize.Height < 4)
				snapToGridSize.Height = 4;

			_nextPastePosition.X += snapToGridSize.Width * 2;
			_nextPastePosition.Y += snapToGridSize.Height * 2;
		}

		[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
		public void CanPaste(object sender, CanExecuteRoutedEventArgs e)
		{
            if (this.Designer.IsTrackingUser)
            {
                e.CanExecute = false;
                return;
            }

			// Any text on the clipboard enables Paste; PasteCore shows an error message if the
			// text does not parse.
			if (PlatformClipboard.ContainsText())
			{
				e.CanExecute = true;
			}
			else
			{
				e.CanExecute = false;
			}
		}

		[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
		public void CanCopy(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = CanCopy() && !this.Designer.IsTrackingUser;
		}

		[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
		public void CanCut(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = CanCut() && !this.Designer.IsTrackingUser;
		}


		/// <summary>
		/// A protected accessor so derived tools can reach the last committed drag step.
		/// </summary>
		protected ICompletedTransaction LastMoveTransaction
		{
			get { return _lastMoveTransaction; }
			set { _lastMoveTransaction = value; }
		}

		/// <summary>
		/// A DragLeave from a sub-element while the pointer still hits the designer only sets a
		/// flag, so the next DragEnter is ignored. A real leave reverts the transaction and
		/// finishes the drag. After the revert, the extra FinishDrag call returns early because the
		/// mode is already None.
		/// </summary>
		protected virtual void OnDragLeave(DragEventArgs e, UIPosition position)
		{
			if (Designer == null)
				return;

			bool inSelectionTool = false;

			DependencyObject source = e.OriginalSource as DependencyObject;
			if (source != null && this.IsAncestorOf(source))
				inSelectionTool = true;

			// If the DragLeave event was for a subitem, check to see if the reference object (this in this case) hit test list contains
			// the original source
			if (inSelectionTool && ElementInHitTestList(this, position, DesignerEditControl.GetDesigner(this)))
			{
				_leftToolButStillOnIt = true;
			}
			else
			{
				_leftToolButStillOnIt = false;

				RevertCurrentTransaction();
                FinishDrag(position.GetPosition(this));
			}
		}

		protected virtual void OnDragEnter(object sender, DragEventArgs e)
		{
			e.Handled = ProcessDragEnter(e.Data);
		}

		/// <summary>
		/// Helper to allow selecting all items within a given selection rectangle (Model Coordinates)
		/// </summary>
		/// <param name="element">Element to search</param>
		/// <param name="selectionRect">selection rectangle(Model Coordinates)</param>
		private bool SelectXamlElementChildrenInRect(Proxy.XamlElement element, Rect selectionRect)
		{
			bool needToNotify = false;
			FrameworkElement rootElement = DesignerNodeHelpers.GetRootElement(this);

			foreach (Proxy.XamlElement child in element.Children.OfType<Proxy.XamlElement>())
			{
				// Try to self-select
				bool selfSelected = false;
				needToNotify |= SelfSelectChildItem(child, selectionRect, out selfSelected);

				if (!selfSelected)
				{
					FrameworkElement childVisual = Designer.TryGetVisualForModel(child);
					if (childVisual != null && childVisual.IsRooted())
					{
						bool selectContainedChildren = false;
						bool childIsInSelectionBoundingBox = false;
						FrameworkElement tempElem = childVisual;
						if (childVisual is IGetSizableFrameworkElement)
						{
							tempElem = ((IGetSizableFrameworkElement)childVisual).SizableFrameworkElement;
						}

						Rect visualBoundingRect = UIHelpers.GetVisualBoundingRect(tempElem, rootElement);

						var nonInheritedElement = childVisual.GetNonInheritedViewElement();

						// The rectangle corners are converted into the child's coordinates, so the
						// hit test uses the child's own space.
						Point pt = rootElement.TranslatePoint(selectionRect.TopLeft(), childVisual);
						Point pt2 = rootElement.TranslatePoint(selectionRect.BottomRight(), childVisual);

						if (childVisual.HitTestVisual(new UIPosition(childVisual, pt), new UIPosition(childVisual, pt2), null))
							childIsInSelectionBoundingBox = true;

						if (!selectionRect.Contains(visualBoundingRect) && child.Children.Any())
						{
							selectContainedChildren = SelectXamlElementChildrenInRect(child, selectionRect);
						}

						if (selectContainedChildren)
							needToNotify = true;
						
						if (!selectContainedChildren)
						{
							if (childIsInSelectionBoundingBox && nonInheritedElement != null && nonInheritedElement.Selectable)
							{
								ToggleSelection(DesignerNodeHelpers.GetSelectableElement(childVisual), false);
								needToNotify = true;
							}
						}
					}
				}
			}

			return needToNotify;
		}

		/// <summary>
		/// Helper to allow selecting all items within a given selection rectangle(Model Coordinates)
		/// </summary>
		/// <param name="element">Element to search</param>
		/// <param name="selectionRect">selection rectangle(Model Coordinates)</param>
		private bool SelectModelChildrenInRect(Element element, Rect selectionRect)
		{
			bool needToNotify = false;
			FrameworkElement rootElement = DesignerNodeHelpers.GetRootElement(this);

            List<DesignerItem> selectedItems = new List<DesignerItem>();

			foreach (Element child in element.Children)
			{
				// Try to self-select
				bool selfSelected = false;
				needToNotify |= SelfSelectChildItem(child, selectionRect, out selfSelected);

                if (!selfSelected)
                {
                    FrameworkElement visual = Designer.TryGetVisualForModel(child);
                    FrameworkElement actualVisual = visual;
                    if (visual is IGetSizableFrameworkElement)
                        actualVisual = ((IGetSizableFrameworkElement)visual).SizableFrameworkElement;
                    if (actualVisual != null)
                    {
                        Rect visualBoundingRect = UIHelpers.GetVisualBoundingRect(actualVisual, rootElement);

                        if (child is Structure)
                        {
                            if (selectionRect.Contains(visualBoundingRect))
                            {
                                selectedItems.Add(new DesignerItem(visual));
                            }
                            else
                            {
                                needToNotify |= SelectModelChildrenInRect(child, selectionRect);
                            }
                        }
                        else if (child is Diagram)
                        {
                            needToNotify |= SelectModelChildrenInRect(child, selectionRect);
                        }
                        else if (selectionRect.IntersectsWith(visualBoundingRect)) // FB18992
                        {
                            selectedItems.Add(new DesignerItem(visual));
                        }
                    }
                }
			}

		    // Slaves are replaced by their masters and views are made distinct before toggling.
		    // Without that, a master reached twice would be toggled on and then off again.
		    selectedItems.Select(t => t.IsISelectableSlave() ? t.GetISelectableMaster() : t)
            .Select(t => t.View)
            .Distinct()
            .ForEach((t) =>
            {
                {
                    needToNotify = true;
                    ToggleSelection(t, false);
                }
            });

            return needToNotify;
		}

        /// <summary>
        /// Attempts to select a child item that knows how to select itself
        /// </summary>
        /// <param name="element"></param>
        /// <param name="selectionRect"></param>
        /// <param name="selfSelected"></param>
        /// <returns></returns>
        private bool SelfSelectChildItem(Element element, Rect selectionRect, out bool selfSelected)
        {
            FrameworkElement visual = Designer.TryGetVisualForModel(element);
            if (visual == null)
            {
                selfSelected = false;
                return false;
            }

            ISelectableSubItems selectableSubItems = element as ISelectableSubItems;

            if (selectableSubItems == null)
                selectableSubItems = visual as ISelectableSubItems;

            if (selectableSubItems != null)
            {
                Panel parent = visual.GetParentPanel();
                Rect adjustedRect = DesignerNodeHelpers.GetRootElement(this).TransformToVisual(parent).TransformBounds(selectionRect);
                Point topLeft = DesignerSurfaceProperties.TranslateToModelPosition(parent, adjustedRect.TopLeft());
                Point bottomRight = DesignerSurfaceProperties.TranslateToModelPosition(parent, adjustedRect.BottomRight());
                Rect rubberBandRect = new Rect(topLeft, bottomRight);
                bool selected = selectableSubItems.RubberBandSelect(rubberBandRect);
                if (selected)
                {
                    HardSelectItem(visual, false, false, false);
                }
                selfSelected = true;
                return selected;
            }

            selfSelected = false;
            return false;
        }

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
		protected virtual bool HardSelectItem(FrameworkElement source, bool notify, bool force, bool queueSelection)
		{
			if (!force && Designer.IsTrackingUser) return false;

			FrameworkElement selectableElement = DesignerNodeHelpers.GetSelectableElement(source);

			if (selectableElement == null)
				return false;

            FrameworkElement selectionTarget = selectableElement.GetSelectionTarget();
            if (selectionTarget != null)
                selectableElement = selectionTarget;

            if (selectableElement.IsISelectableChild())
				selectableElement = selectableElement.GetISelectableParentVisual();

		    if (DesignerEditControl.GetDesigner(selectableElement) == null)
		        return false;

		    Element newSelection = DesignerNodeHelpers.GetModelForVisual(selectableElement);
		    var ancestorMatch = newSelection.GetAncestors();
		    if (_hardSelectedItems.Models.Intersect(ancestorMatch).Any())
		        return false;

		    if (_hardSelectedItems.Models.FirstOrDefault() != null && _hardSelectedItems.Models.First().Parent != newSelection.Parent)
		        return false;

			// A hovered element already has its adorners, so AddAdorners is told it is not a new
			// selection.
			bool wasHover = selectableElement == _hoverSelect;

			// only deselect the hover object, if it is not the current hit-test item
			if (selectableElement != _hoverSelect)
				DeselectItem(_hoverSelect, false, false);
			_hoverSelect = null;

			bool itemsChanged = false;
			if (!IsItemSelected(selectableElement))
			{
				// Focus moves to the edit panel so keyboard commands apply to the designer.
				KeyboardHelpers.Focus(Designer.EditPanel);
				var newModelDescendents = newSelection.GetDescendantsBreadthFirst(null);

                // Selected descendants of the new element are removed, so no item is ever selected
                // together with its ancestor.
                foreach (var item in _hardSelectedItems.Models.Intersect(newModelDescendents).ToArray())
                {
                    var designerItem = _hardSelectedItems.Find(item);
				    if (designerItem != null)
                        DeselectItem(designerItem.ContentPresenter, true, false);
				}

				_hardSelectedItems.Add(new DesignerItem(newSelection, selectableElement));
				itemsChanged = true;
			}
			// When the element was already selected, nothing is queued, so a second click does not
			// hold up a notification.
			if (!itemsChanged)
				queueSelection = false;

			ISelectableItem selectableItem = DesignerNodeHelpers.GetNonInheritedInterface<ISelectableItem>(selectableElement);
			if (selectableItem != null)
				selectableItem.Select(true, source, null);

			AddAdorners(selectableElement, source, false, itemsChanged && !wasHover, queueSelection);

			if (!queueSelection)
			{
				// Because multiselect does not allow ISelectableItems to provide push adorners
				// Push adorners must be allowed for single selected items
				// So if we are the only selected item we add the push adorners
				// Because Designer Nodes are opaque we will miss some so we iterate the items
				// in top down order looking for one that can support them and thus finalize the 
				// explicit selection
				if (itemsChanged && _hardSelectedItems.Count() == 1)
				{
					AddPushAdorners(selectableElement);
				}
				else if(_hardSelectedItems.Count() != 1)
				{
					ClearPushAdorners();
				}

				// Reselect the adorners if they had been moved during control operations.
				if (!itemsChanged)
					AdornerManager.ReselectAdorners(selectableElement);
			}

			if (notify)
			{
				if (itemsChanged && !queueSelection)
				{
					NotifySelectionChanged(selectableElement);
				}
			}

			if (queueSelection)
			{
				_queuedSelection.Add(selectableElement);
			}

			return itemsChanged;
		}

		/// <summary>
		/// Bulk selection. Candidates are deduplicated by model against the current set. Any
		/// candidate with an ancestor already selected or in the same batch is dropped. A single
		/// survivor goes to HardSelectItem with force, and several are added at once, keeping only
		/// the outline adorners. The same-parent rule of HardSelectItem is not applied here.
		/// </summary>
		private bool HardSelectItems(IEnumerable<FrameworkElement> visuals, bool notify, ElementSelection elementSelection)
		{
			HashSet<DesignerItem> visualsToSelect = new HashSet<DesignerItem>();
			HashSet<Element> contents = new HashSet<Element>();
            contents.AddRange(SelectedElements);

			foreach (var visual in visuals)
			{
				FrameworkElement selectableElement = DesignerNodeHelpers.GetSelectableElement(visual);
				if (selectableElement != null)
                {
                    FrameworkElement selectionTarget = selectableElement.GetSelectionTarget();
                    if (selectionTarget != null)
                        selectableElement = selectionTarget;

					Element model = DesignerNodeHelpers.GetModelForVisual(selectableElement);
					if (model != null && contents.Add(model))
						visualsToSelect.Add(new DesignerItem(model, selectableElement));
				}
			}

			HashSet<Element> containersOfVisualsToSelect = new HashSet<Element>();
			
			// Remove any visuals to select that are in the hierarchy of another visual to select
			// or are a child of a visual that is already selected
            foreach(var visualToSelect in visualsToSelect.ToList())
            {
                foreach (var ancestor in visualToSelect.Model.GetAncestors())
                {
                    if (contents.Contains(ancestor))
                    {
                        visualsToSelect.Remove(visualToSelect);
                        break;
                    }

                    // Walking a chain stops at an ancestor already walked, because that ancestor
                    // and everything above it were already found not to be in contents.
                    if (!containersOfVisualsToSelect.Add(ancestor))
                    {
                        break;
                    }
                }
            }

			// Nothing to do if we removed all the visuals to select
			if (!visualsToSelect.Any())
				return false;
			// If we have one visual, just call this method again
			else if (visualsToSelect.Count() == 1)
				return HardSelectItem(visualsToSelect.First().ContentPresenter, false, true, false);

			KeyboardHelpers.Focus(Designer.EditPanel);

			ClearPushAdorners();

			if (_hoverSelect != null)
			{
				DeselectItem(_hoverSelect, true, false);
				_hoverSelect = null;
			}

			// Mass selection is destructive, meaning we aren't figuring out what has been selected
			// a single time - so we simply select even elements that might already be selected
			foreach (var visualToSelect in visualsToSelect)
			{
				if (_hardSelectedItems.Find(visualToSelect.Model) == null)
				{
					_hardSelectedItems.Add(visualToSelect);
				}

				ISelectableItem selectableItem = visualToSelect.QueryService<ISelectableItem>();
				if (selectableItem != null)
					selectableItem.Select(true, visualToSelect.ContentPresenter, elementSelection);

				// Each item joins the outline adorner as a hard selection.
				_selectionAdorner.AddToSelection(visualToSelect.ContentPresenter, false);
			}

			AdornerManager.RemoveAllAdornersExceptType<IShowsSelectionAdorner>(this);

			if (notify)
			{
				NotifySelectionChanged(this);
			}

			return true;
		}

		private void NotifySelectionChanged(FrameworkElement source)
		{
			NotifySelectionChanged(source, false);
		}
		
		/// <summary>
		/// Raises SelectionChanged from the source element at once when forced, when no manager is
		/// monitored, or when the manager is neither transacting nor inside an atomic action or
		/// notification. Otherwise it only sets a pending flag, which HandleAtomicActionComplete or
		/// HandleTransactionStateChanged clears when it raises the event.
		/// </summary>
		private void NotifySelectionChanged(FrameworkElement source, bool force)
		{
			if (force || _monitoredTransactionManager == null ||
				!(_monitoredTransactionManager.IsTransacting || _monitoredTransactionManager.InAtomicActionOrNotification))
				source.RaiseEvent(new RoutedEventArgs(DocumentEditControl.SelectionChangedEvent, this));
			else
				_pendingNotifySelectionChanged = true;
		}

		private void FinishQueuedSelection()
		{
			if (!_queuedSelection.Any())
				return;

			// Only a single queued element gets push adorners, an event and select adorners. When
			// several are queued, the list is just cleared.
			if (_queuedSelection.Count == 1)
			{
				FrameworkElement selectableElement = _queuedSelection.First();

				if (_hardSelectedItems.Count() == 1)
				{
					AddPushAdorners(selectableElement);
				}
				else
				{
					ClearPushAdorners();
				}
				
				NotifySelectionChanged(selectableElement);

				AddSelectAdorners(selectableElement, true, false);
			}

			_queuedSelection.Clear();
		}

		private void ClearPushAdorners()
		{
			foreach (Adorner pushAdorner in _pushAdorners)
			{
				AdornerManager.RemoveAdorner(this, pushAdorner);
			}

			_pushAdorners.Clear();
		}

		/// <summary>
		/// Replaces the push adorners. A factory is used only when its metadata types match the
		/// adorned visual, its model and the canvas root. ControlAdorner results are discarded when
		/// the root hides control adorners, and IDesignerToolAdorner results are initialized with
		/// this tool.
		/// </summary>
		private void AddPushAdorners(FrameworkElement selectableElementSource)
		{
			ClearPushAdorners();

			FrameworkElement adornedVisual = selectableElementSource.ModeledVisualFromElement();
			var showControlAdorners = DesignerSurfaceProperties.GetShowControlAdorners(DesignerNodeHelpers.GetRootElement(DesignerEditControl.GetDesigner(this).EditPanel));
			Element model = DesignerNodeHelpers.GetModelForVisual(adornedVisual);
			FrameworkElement rootElement = DesignerNodeHelpers.GetRootElement(adornedVisual);

			// allow the context sensitive adorner factories to add their push adorners
			foreach (Lazy<IPushAdornerFactory, IPushAdornerFactoryInfo> adornerFactory in PushAdornerFactories)
			{
				if (adornerFactory.Metadata.AdornedType.IsInstanceOfType(adornedVisual) &&
					adornerFactory.Metadata.ModelType.IsInstanceOfType(model) &&
					adornerFactory.Metadata.CanvasType.IsInstanceOfType(rootElement))
				{
					IPushAdornerFactory factory = adornerFactory.Value;
					Adorner adorner = factory.CreateInstance(adornedVisual);
					if (adorner != null)
					{
                        if (adorner is ControlAdorner && !showControlAdorners)
                            continue;
                        IDesignerToolAdorner designerToolAdorner = adorner as IDesignerToolAdorner;
						if (designerToolAdorner != null)
							designerToolAdorner.Initialize(this);
						AdornerManager.AddActiveAdorner(this, adornedVisual, adorner);
						_pushAdorners.Add(adorner);
					}
				}
			}
		}

		/// <summary>
		/// Adds adorners to selectableElement. Adds adorner to mouseOver if it is different from selectableElement.
		/// </summary>
		/// <param name="selectableElement"></param>
		/// <param name="mouseOver">the visual that was hit by the hit test. if equal to selectableElement null can considered equal.</param>
		/// <param name="soft">if the adorners we are adding are soft</param>
		/// <param name="newSelection">if the adorners are being updated. i.e. we need to remove adorners for all selected items</param>
		/// <param name="queueSelection">if the selection is not done yet. we are doinf e.g. mouse down</param>
		private void AddAdorners(FrameworkElement selectableElement, FrameworkElement mouseOver, bool soft, bool newSelection, bool queueSelection)
		{	
			// The outline is added in every case; with several hard items, only adorners that show
			// selection are kept.
			_selectionAdorner.AddToSelection(selectableElement, soft);

			if (MultipleItemsSelected() && !soft)
			{
				AdornerManager.RemoveAllAdornersExceptType<IShowsSelectionAdorner>(this);
				return;
			}

			FrameworkElement element = DesignerNodeHelpers.GetResizableElement(mouseOver, selectableElement);

			// A soft selection, or a single hard one, gets a resize adorner on the resizable
			// element unless that element is itself an ISelectableItem. An existing resize adorner
			// is reused rather than duplicated.
			if (soft || _hardSelectedItems.Count() == 1)
			{
			    if (element != null && !(element is ISelectableItem))
			    {
			        var existing = AdornerManager.GetAdorners(this).Where(a => a.AdornedElement == element);
			        
			        ResizeAdorner adorn =
						existing.OfType<ResizeAdorner>().FirstOrDefault();

					if (adorn == null)
					{
						adorn = new ResizeAdorner(element, soft);
						AdornerManager.AddActiveAdorner(this, element, adorn);
					}
				}
			}

			if (!queueSelection)
				AddSelectAdorners(selectableElement, newSelection, soft);

			// A hard selection upgrades any soft adorners on both the selectable element and the
			// resizable element.
			if (!soft)	// update soft adorners (if they exist)
			{
				AdornerManager.UpdateToHardSelect(selectableElement);
				AdornerManager.UpdateToHardSelect(element);
			}
		}


		private void SoftSelectItem(FrameworkElement selectableElement, FrameworkElement source)
		{
			// Nothing happens while the designer tracks the user.
			if (Designer.IsTrackingUser) return;

			// queueSelection needs to return false here since we are not worrying about explicit selection
			// when softly selecting
			if (selectableElement != _hoverSelect && 
				_hardSelectedItems.All(item => item.ContentPresenter != selectableElement))
			{
				ISelectableItem selectableItem = DesignerNodeHelpers.GetNonInheritedInterface<ISelectableItem>(selectableElement);
				if (selectableItem != null)
					selectableItem.Select(false, source, null);

				DeselectItem(_hoverSelect, false, false);

				// newSelection needs to return true here since we want to remove the current hard selection adorners
				// and add soft adorners instead
				_hoverSelect = selectableElement;
				_hoverSelectRect = DesignerNodeHelpers.GetUIElementRect(selectableElement, this);
				_hoverSelectRect = _hoverSelectRect.Inflated(30, 30);
			}

			AddAdorners(selectableElement, source, true, true, false);
		}

		/// <summary>
		/// A new selection gets the item's soft-select adorners. A single hard selection also gets
		/// its hard-select adorners, and soft adorners fetched in this same call are upgraded,
		/// which happens only when newSelection is true as well. ControlAdorner instances are
		/// skipped when the root hides control adorners.
		/// </summary>
		private void AddSelectAdorners(FrameworkElement child, bool newSelection, bool softSelect)
		{
			ISelectableItem selectableItem = DesignerNodeHelpers.GetNonInheritedInterface<ISelectableItem>(child);
			if (selectableItem != null)
			{
				Collection<Adorner> adorners = null;

				if (newSelection)
				{
					adorners = selectableItem.GetSoftSelectAdorners();
					if (adorners != null)
						foreach (Adorner adorner in adorners)
						{
                            if (adorner is ControlAdorner && !DesignerSurfaceProperties.GetShowControlAdorners(DesignerNodeHelpers.GetRootElement(DesignerEditControl.GetDesigner(this).EditPanel)))
                                continue;
							AdornerManager.AddActiveAdorner(this, child, adorner);
						}
				}

				Collection<Adorner> hardAdorners = null;
				if (!softSelect && _hardSelectedItems.Count == 1)
				{
					hardAdorners = selectableItem.GetHardSelectAdorners();
					if (adorners != null)
						foreach (ISoftSelectionAdorder adorner in adorners.OfType<ISoftSelectionAdorder>())
						{
							adorner.UpdateToHardSelection();
						}
				}

				if (hardAdorners != null)
				{
					foreach (Adorner adorner in hardAdorners)
					{
                        if (adorner is ControlAdorner && !DesignerSurfaceProperties.GetShowControlAdorners(DesignerNodeHelpers.GetRootElement(DesignerEditControl.GetDesigner(this).EditPanel)))
                            continue;
					    
						AdornerManager.AddActiveAdorner(this, child, adorner);
					}
				}
			}
		}

		/// <summary>
		/// With checkSelected false, removal runs even for a visual that is not in the set, which
		/// is how hover visuals are cleared. It returns whether the visual was selected, and
		/// notifies only in that case.
		/// </summary>
		protected virtual bool DeselectItem(FrameworkElement child, bool checkSelected, bool notify)
		{
			if (child == null)
				return false;

			bool wasSelected = IsItemSelected(child);

			if (checkSelected && !wasSelected)
				return false;

			RemoveSelectedItem(child);

			AdornerManager.RemoveItemAdorners(this, child);
			_selectionAdorner.RemoveFromSelection(child);

			// only notify if items actually were removed
			if (notify)
			{
				if (wasSelected)
				{
					NotifySelectionChanged(child);
				}
			}

			return wasSelected;
		}

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Seleted", Justification = "TODO")]
        protected System.Collections.Generic.IEnumerable<DesignerItem> HardSeletedItemsThatAreNotISelectableSlaves
		{
			get
			{
				return _hardSelectedItems.Where(t => !t.IsISelectableSlave());
			}
		}

		protected virtual bool MultipleItemsSelected()
		{
			// True for two or more items that are not slaves.
			return HardSeletedItemsThatAreNotISelectableSlaves.Skip(1).Any();
		}

		private void RemoveSelectedItem(FrameworkElement item)
		{
			DesignerItem designerItem = _hardSelectedItems.Find(item);
			if (designerItem != null)
			{
				// Hit testing is turned back on for the visual before its entry is removed.
				if (!item.IsHitTestVisible)
				{
					item.IsHitTestVisible = true;
				}
				_hardSelectedItems.Remove(designerItem);
			}

			// Deselect is called on the visual's ISelectableItem even if the visual was not in the
			// set.
			ISelectableItem selectableItem = DesignerNodeHelpers.GetNonInheritedInterface<ISelectableItem>(item);
			if (selectableItem != null)
				selectableItem.Deselect();
		}

		private void ClearSelectedItems()
		{
            ClearSelectedItems(null);
		}

		private void ClearSelectedItems(FrameworkElement exceptChild)
		{
            foreach (FrameworkElement item in _hardSelectedItems.Select(item => item.ContentPresenter).ToArray())
			{
				if (!SkipVisualGivenExceptChild(item, exceptChild))
					RemoveSelectedItem(item);
			}
		}

		/// <summary>
		/// Deselects the element and every selected descendant, clears the hover if it falls inside
		/// the element, and raises at most one SelectionChanged.
		/// </summary>
		private void RemoveSelectableChildren(FrameworkElement element)
		{
			bool somethingDeselected = false;

            foreach (FrameworkElement item in _hardSelectedItems.Select(item => item.ContentPresenter).ToList())
			{
				if (item == element ||
					element.IsAncestorOf(item))
				{
					somethingDeselected |= DeselectItem(item, false, false);
				}
			}

			if (_hoverSelect != null)
			{
				if (_hoverSelect == element ||
					element.IsAncestorOf(_hoverSelect))
				{
					DeselectItem(_hoverSelect, false, false);
					_hoverSelect = null;
				}
			}

			if (somethingDeselected)
				NotifySelectionChanged(this);
		}

        private bool InsideDragOperation()
        {
            // Only move and copy drags defer removals; rubber-band and make-space drags do not.
            if (_dragMode == DragMode.DragMove || _dragMode == DragMode.DragCopy)
			{
				return true;
			}
			else
			{
				return false;
			}
        }

		private void BeginDragCopy(UIPosition position)
		{
			// Releases the tool's mouse capture so the placement tool can take the drag.
			if (Equals(Mouse.Captured))
				ReleaseMouseCapture();


			PlacementTool placementTool = PlacementTool.GetPlacementTool(this);
			if (placementTool != null && placementTool.PlacementState == PlacementToolState.InactivePlacement)
			{
				// An empty string means nothing selected can be copied, and no placement begins.
				string xml = SerializeSelectedChildren(SerializationReason.CtrlDrag);
				if(xml.Length > 0)
				{
					placementTool.IsCopyPaste = true;
					placementTool.Dragging = true;
					placementTool.BeginPlacement(new string[] { xml }, position, null);
				}
			}
		}
		#endregion Private Methods

		#endregion Methods

		#region ClipBoard Functions

		/// <summary>
		/// This function actually pastes the text in the clipboard. If this text is valid, it creates
		/// a MergeScript and puts it into the placement tool and gets it placed. 
		/// </summary>
		/// <param name="pastePoint">where you'd like the pasted model elements to be</param>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We are handling user input, and multiple exception types could result.")]
		private void PasteCore(UIPosition pastePoint)
		{
		    ICompositionHost host = this.GetHost();
			bool handled = false;
			string clipboardText = PlatformClipboard.GetText();
			if (!string.IsNullOrEmpty(clipboardText) && host != null)
			{
				try
				{
					MergeScript pasteModel = MergeScript.FromString(clipboardText, host);
					PlacementTool placementTool = PlacementTool.GetPlacementTool(this);
					placementTool.PasteMergeScript(pasteModel, pastePoint);
					handled = true;
				}
				catch (Exception)
				{
					handled = false;
				}
			}

			if (!handled)
			{
				NIMessageBox.Show("The clipboard contents are unsupported.", "Error", MessageBoxButton.OK);
			}
		}

		private bool CanCut()
		{
			if (SelectedItems.Any())
				return true;
			return false;
		}

		/// <summary>
		/// True when at least one selected item allows copying.
		/// </summary>
		private bool CanCopy()
		{
			bool hasCopyable = false;
			if (SelectedItems.Any())
			{
				hasCopyable = false;
				foreach (DesignerItem item in _hardSelectedItems)
				{
					if (DesignerNodeHelpers.GetCanCopy(item.ContentPresenter))
					{
						hasCopyable = true;
						break;
					}
				}
			}
			return hasCopyable;
		}

		/// <summary>
		/// One snap-grid cell of the edit panel, or four cells with Shift. Example: an 8x8 grid
		/// moves 32x32 with Shift.
		/// </summary>
		private Size MoveDelta
		{
			get
			{
				DesignerEditControl designer = DesignerEditControl.GetDesigner(this);
				Size snap = DesignerSurfaceProperties.GetSnapToGridSize(designer.EditPanel);
				if (KeyboardHelpers.IsShiftKeyDown())
				{
					snap.Width *= 4;
					snap.Height *= 4;
				}

				return snap;
			}
		}

		/// <summary>
		/// Copies the selected items to the clipboard.
		/// </summary>
		public void CopySelectedItemsToClipboard(SerializationReason reason)
		{
			if (CanCopy())
			{
				// The clipboard receives the UTF-8 text of the serialized selection, tagged with
				// the reason.
				PlatformClipboard.SetText(SerializeSelectedChildren(reason));
			}
		}
        #endregion ClipBoard Functions
		#region IDesignerTool Members

        /// <summary>
        /// Designer is set before registration because RegisterTransactionStateChanged does nothing
        /// while Designer is null. A non-aggregate tool forces its cursor.
        /// </summary>
        public void Activate(DesignerEditControl designer, Panel designerPanel, bool isAggregate)
        {
            designer.SetValue(SelectionToolProperty, this);
            _isAggregate = isAggregate;

            if (_isAggregate == false)
            {
                DesignerUIHelpers.SetForceCursor(this, true); // This should result in a stationary cursor
            }

            designer.AddInputBindings(this, CommandExtensions.GetInputBindings(this));

            this.Designer = designer;
            RegisterTransactionStateChanged();
        }

		public void Deactivate(DesignerEditControl designer, bool designerDeactivate, IDesignerTool replacementTool)
		{
			if (SelectionTool.GetSelectionTool(designer) == this)
				designer.SetValue(SelectionToolProperty, null);

			bool modalToolDeactivate = false;
			if (replacementTool != null)
				modalToolDeactivate = replacementTool.IsModalTool;

			// The selection and outline survive when the designer itself is deactivating, or when
			// a modal tool takes over; otherwise the selection is cleared and the outline is taken
			// out of the layer.
			if (!designerDeactivate && !modalToolDeactivate)
			{
				DeselectAll();

				AdornerLayer layer = AdornerLayer.GetAdornerLayer(this);
				if (layer != null)
					layer.Remove(_selectionAdorner);
			}

			designer.RemoveInputBindings(CommandExtensions.GetInputBindings(this));

			UnregisterTransactionStateChanged();
		}

	    public bool IsEditTool
	    {
	        get { return true; }
	    }

	    public bool IsModalTool
	    {
	        get { return false; }
	    }

	    public void CancelPendingOperations()
	    {
	    }

	    public FrameworkElement Child
	    {
	        get
	        {
	            // ToolContent holds at most one child through this setter, which clears it first.
	            return this.ToolContent.Children.OfType<FrameworkElement>().FirstOrDefault();
	        }
	        set
	        {
	            this.ToolContent.Children.Clear();
	            if (value != null)
	            {
	                this.ToolContent.Children.Add(value);
	            }
	        }
	    }

	    public bool UseCustomEventRouting
	    {
	        get { return true; }
	    }

		#endregion
		#region IAsyncTransactionCreator Members
		/// <summary>
		/// Null until Activate sets Designer.
		/// </summary>
		public ITransactionManager TransactionManager
		{
			get
			{
				DesignerEditControl editControl = Designer;
				if (editControl != null)
					return Designer.SourceFile.TransactionManager;
				return null;
			}
		}

		/// <summary>
		/// Runs only when this tool owns the active transaction. A cancel first finishes the drag
		/// in canceling mode, without a final move. The transaction ends inside an atomic action,
		/// so selection notifications it triggers are batched.
		/// </summary>
		public void CompleteTransaction(bool cancel)
		{
            ITransactionManager transactionManager = TransactionManager;
			if (transactionManager != null && transactionManager.ActiveTransactionOwner == this)
			{
                if (cancel)
                {
                    _leftMouseDown = false;
                    FinishDrag(new Point(), true);
                }
                using (IDisposable actionLock = Designer.SourceFile.TransactionManager.BeginAtomicAction())
                {
				    transactionManager.EndAsyncTransaction(this, cancel);
                }
				_activeAsyncTransaction = null;
			}
		}

		public TransactionTransferPolicy NewTransactionStarting(IAsyncTransactionCreator newTransaction)
		{
			// Ownership always passes to a new transaction; HandleMouseMoveDuringDrag then stops
			// applying steps.
			return TransactionTransferPolicy.PassOwnership;
		}
		#endregion
		#region Implementation of IDataObject

        public object GetData(string dataType)
        {
            return GetData(dataType, false);
        }

        /// <summary>
        /// Asking for the SelectionTool type returns the designer's UniqueId. DragInformation and
        /// string requests serialize the selection anew on each call, and the first serialization
        /// also clears the drag-start snapshot.
        /// </summary>
        public object GetData(Type dataType)
        {
            // In XamlDesign this is how we determine whether a drag operation would drop onto the same document.
            if (dataType == typeof(SelectionTool))
                return Designer.UniqueId;

            // In some cases we're giving Xaml to something that will play a role in drag/drop, so give it the desired format up front.
            if (dataType == typeof(DragInformation))
            {
                return new DragInformation(SerializeSelectedChildren(SerializationReason.CtrlDrag),
                    DesignerEditControl.GetDesigner(this).UniqueId, DragAction.Movement);
            }

            // Needed for the case of a consumer calling GetData(typeof(string)).
            if (dataType == typeof(string))
            {
                var info = new DragInformation(SerializeSelectedChildren(SerializationReason.CtrlDrag),
                    DesignerEditControl.GetDesigner(this).UniqueId, DragAction.Movement);
                return info.GenerateSerializedElements();
            }

            return null;
        }

        /// <summary>
        /// String formats mirror the typed ones: "DesignerID", "PersistentObject" and "Text".
        /// </summary>
        public object GetData(string dataType, bool convert)
        {
            if (dataType == "DesignerID")
                return Designer.UniqueId;

            if (dataType == "PersistentObject")
            {
                return new DragInformation(SerializeSelectedChildren(SerializationReason.CtrlDrag),
                    DesignerEditControl.GetDesigner(this).UniqueId, DragAction.Movement);
            }

            if (dataType == "Text")
            {
                var info = new DragInformation(SerializeSelectedChildren(SerializationReason.CtrlDrag),
                    DesignerEditControl.GetDesigner(this).UniqueId, DragAction.Movement);
                return info.GenerateSerializedElements();
            }

            return null;
        }

        public bool GetDataPresent(string dataType)
        {
            return GetDataPresent(dataType, false);
        }

        /// <summary>
        /// Reports the formats as present whatever the selection holds.
        /// </summary>
        public bool GetDataPresent(Type dataType)
        {
            if (dataType == typeof(string))
            {
                return true;
            }
            if (dataType == typeof(DragInformation))
            {
                return true;
            }
            if (dataType == typeof(SelectionTool))
            {
                return true;
            }

            return false;
        }

        public bool GetDataPresent(string dataType, bool convert)
        {
            if (dataType == "DesignerID")
                return true;

            if (dataType == "PersistentObject")
            {
                return true;
            }
            if (dataType == "Text")
            {
                return true;
            }

            return false;
        }

        public string[] GetFormats()
        {
            return new string[] { "PersistentObject", "Text", "DesignerID" };
        }

        public string[] GetFormats(bool autoConvert)
        {
            return new string[] { "PersistentObject", "Text", "DesignerID" };
        }

        /// <summary>
        /// Data cannot be written to this object; every SetData overload ignores its arguments.
        /// </summary>
        public void SetData(object data)
        {
        }

        public void SetData(string dataType, object data)
        {
        }

        public void SetData(Type dataType, object data)
        {
        }

        public void SetData(string dataType, object data, bool convert)
        {
        }
        #endregion
		#region Drag State

		internal enum DragMode
		{
			None,
			DragMove,
			MakeSpace,
			DragSelect,
			DragCopy,
			/// <summary>
			/// Held between a press with the extend key on an item and the release or movement that
			/// settles it.
			/// </summary>
			DragCopyOrCtrlClick, // used for delaying deselection of other items
			MakeSpaceCompass,
		}
		
        /// <summary>
		/// Whether the mouse is currently dragging,
		/// if mouse moving on its own do not set this.	 
		/// </summary>
		private bool _dragging;

		/// <summary>
		/// Nesting counter for HideSelectionAdorner; the adorner shows again only when every hide
		/// handle is released. Example: two hides give a count of 2, and one release leaves the
		/// adorner collapsed.
		/// </summary>
		private int _selectionAdornerHideCount;

		/// <summary>
		/// Increments the hideCount for SelectionAdorner
		/// Disallows showing until the hideCount is 0
		/// </summary>
		public IDisposable HideSelectionAdorner()
		{
			// Post-increment means only the change from 0 to 1 collapses the adorner.
			if (_selectionAdornerHideCount++ == 0)
			{
				SelectionAdorner.Visibility = Visibility.Collapsed;
			}
			return new HideSelectionAdornerLock(this);
		}

		/// <summary>
		/// Releases the hideCount for SelectionAdorner
		/// SelectionAdorned is allowed to show only when the hideCount is 0.
		/// </summary>
		internal void UnlockShowSelectionAdorner()
		{
			if (--_selectionAdornerHideCount == 0)
			{
				SelectionAdorner.Visibility = Visibility.Visible;
			}
		}

		IDisposable _dragHideSelectionAdorner;

		private bool _hasCapture;

		/// <summary>
		/// Compares the main definition's overriding type with the literal string; it is false
		/// before Activate.
		/// </summary>
		private bool InX3VIDocument
		{
			get
			{
				return Designer != null && Designer.SourceFile != null && Designer.SourceFile.MainDefinition != null &&
					Designer.SourceFile.MainDefinition.OverridingModelDefinitionType == "X3VIDocument";
			}
		}

		/// <summary>
		/// Every mode except None, DragSelect and DragCopyOrCtrlClick opens an async transaction if
		/// the tool does not already own one. In X3VIDocument files, copy and move transactions
		/// also get the tag. While any mode is active, a single hide handle keeps the selection
		/// adorner collapsed, and visibility is left alone while the adorner is frozen.
		/// </summary>
		private void SetDragMode(DragMode dragMode)
		{
			_dragMode = dragMode;
			if (_dragMode != DragMode.DragSelect && _dragMode != DragMode.None && _dragMode != DragMode.DragCopyOrCtrlClick)
			{
				ITransactionManager transactionManager = TransactionManager;
				if (transactionManager != null && transactionManager.ActiveTransactionOwner != this)
				{
					_activeAsyncTransaction = transactionManager.BeginAsyncTransaction("Drag Node", this);
                    if (InX3VIDocument && _activeAsyncTransaction.GetTag(X3DoUnsnapSnapTagName) == null)
                    {
                        if (_dragMode == DragMode.DragCopy || _dragMode == DragMode.DragMove)
                        {
                            _activeAsyncTransaction.AddTag(new BasicTag(X3DoUnsnapSnapTagName));
                        }
                    }
				}
			}

			if (SelectionAdorner != null && !SelectionAdorner.Frozen)
			{
				if (_dragMode == DragMode.None)
				{
					if (_dragHideSelectionAdorner != null)
					{
						_dragHideSelectionAdorner.Dispose();
						_dragHideSelectionAdorner = null;
					}
				}
				else
				{
					if (_dragHideSelectionAdorner == null)
						_dragHideSelectionAdorner = HideSelectionAdorner();
				}
			}
		}

		/// <summary>
		/// This function constructs an ElementSelection based on the current selection.
		/// at serialization time, the ElementSelection will serialize 
		/// </summary>
		private string SerializeSelectedChildren(SerializationReason reason)
		{
			if (CanCopy() || _dragStartSelection != null)
			{
				IEnumerable<DesignerItem> selected = _hardSelectedItems;
				if (!SelectedItems.Any() && _dragStartSelection != null)
					selected = _dragStartSelection;
				ElementSelection selection = CreateElementSelection(selected.Select(item => item.ContentPresenter), true);
				_dragStartSelection = null;
						
				using (MemoryStream str = new MemoryStream())
				{
					var mergedData = new Dictionary<string, string>();
					mergedData.Add("SerializationReason", reason.ToString());
					selection.Copy(str, mergedData);
					byte[] bytes = str.ToArray();

					return Encoding.UTF8.GetString(bytes, 0, bytes.Length);
				}
			}
			else
				return string.Empty;
		}

		private void RegisterTransactionStateChanged()
		{
			// Both HandleLoaded and Activate call this, so the flag stops the handlers from being
			// subscribed twice. The manager is kept so Unregister detaches from the same instance
			// it attached to.
			if (Designer != null && !_registeredTransactionStateChanged)
			{
				_registeredTransactionStateChanged = true;
				_monitoredTransactionManager = Designer.SourceFile.TransactionManager;
				if (_monitoredTransactionManager != null)
				{
					_monitoredTransactionManager.TransactionStarted += HandleTransactionStarted;
					_monitoredTransactionManager.TransactionStateChanged += HandleTransactionStateChanged;
					_monitoredTransactionManager.AtomicActionComplete += HandleAtomicActionComplete;
				}
			}
		}

		private void UnregisterTransactionStateChanged()
		{
			if (_registeredTransactionStateChanged)
			{
				_registeredTransactionStateChanged = false;
				if (_monitoredTransactionManager != null)
				{
					_monitoredTransactionManager.TransactionStarted -= HandleTransactionStarted;
					_monitoredTransactionManager.TransactionStateChanged -= HandleTransactionStateChanged;
					_monitoredTransactionManager.AtomicActionComplete -= HandleAtomicActionComplete;
				}
			}
		}

		bool _registeredTransactionStateChanged = false;
		ITransactionManager _monitoredTransactionManager;

		private void CreateRubberBandAdorner(bool makeSpace, UIPosition startPos)
		{
			FrameworkElement rootElement = DesignerNodeHelpers.GetRootElement(this);
			_rubberBandPanelStart = startPos;
			_rubberBandAdorner = new RubberBandAdorner(this, _rubberBandPanelStart.GetPosition(this), makeSpace);
			// The band does not take hit tests, so it never blocks hit testing of the elements
			// under it.
			_rubberBandAdorner.IsHitTestVisible = false;
			AdornerLayer layer = AdornerLayer.GetAdornerLayer(this);
			if (layer != null)
			{
				layer.Add(_rubberBandAdorner);
			}
		}

		private void RemoveRubberBandAdorner()
		{
			if (_rubberBandAdorner != null)
			{
				AdornerLayer layer = AdornerLayer.GetAdornerLayer(this);
				if (layer != null)
				{
					layer.Remove(_rubberBandAdorner);
				}
				_rubberBandAdorner = null;
			}
		}
		protected void FinishDrag(Point mousePosition)
		{
			FinishDrag(mousePosition, false);
		}

		/// <summary>
		/// Snapshot stored on user transactions: the selected models, plus an ElementSelection only
		/// when something is selected.
		/// </summary>
		private object GetSelectionTransactionInfo()
		{
			TransactionSelectionInfo info = new TransactionSelectionInfo();
			if (SelectedItems != null)
			{
				foreach(IDesignerItem item in SelectedItems)
				{
					info.SelectedModelElements.Add(item.Model);
				}
			}

			if (SelectedItems != null && SelectedItems.Any())
			{
				info.ElementSelection = CreateElementSelection(_hardSelectedItems.Select(item => item.ContentPresenter), false);
			}

			return info;
		}

		protected void RevertCurrentTransaction()
		{
			CompleteTransaction(true);
		}

		/// <summary>
		/// Walks up the visual parents from the element near the position and returns true only if
		/// it reaches testHit, the designer, along the way.
		/// </summary>
		private static bool ElementInHitTestList(DependencyObject reference, UIPosition position, UIElement testHit)
		{
			UIElement firstHit = DesignerNodeHelpers.GetFrameworkElementNearPosition(reference as FrameworkElement, position, 
                null, GetClickSelectionThreshold(testHit)) as UIElement;
			while (firstHit != null && !ReferenceEquals(firstHit, testHit))
			{
				firstHit = VisualTreeWalker.GetParent(firstHit).Visual as UIElement;
			}

			return ReferenceEquals(firstHit, testHit);
		}

		private MovementHelper MovementHelper
		{
			get
			{
				// Bound to the designer found on first use and then reused.
				if (_moveHelper == null)
				{
					_moveHelper = new MovementHelper(DesignerEditControl.GetDesigner(this));
				}

				return _moveHelper;
			}
		}

		/// <summary>
		/// Moves the item under the last click to the front of the set, so it comes first wherever
		/// the set is enumerated, including the list passed to MovementHelper.InitializeMovement.
		/// </summary>
		private void MakeMouseOverObjectAnchorOfSelection()
		{
			if (_lastClickPosition != null)
			{
				var mouseOver = DesignerNodeHelpers.GetFrameworkElementNearPosition(this, _lastClickPosition,
                    null, GetClickSelectionThreshold(this));

				if (mouseOver == null)
					return;

				FrameworkElement selectableElement =
					DesignerNodeHelpers.GetSelectableElement(mouseOver);

				DesignerItem selectedItem = _hardSelectedItems.Find(selectableElement);
				if (selectedItem != null)
				{
					_hardSelectedItems.Remove(selectedItem);
					_hardSelectedItems.Insert(0, selectedItem);
				}
			}
		}

		/// <summary>
		/// Unconditional clear of adorners, outline, hover and the hard set. It notifies when
		/// asked, even if nothing had been selected.
		/// </summary>
		private void DeselectAll(bool notify)
		{
			if (AdornerManager != null)
				AdornerManager.RemoveAllAdorners(this, null);

			if (_selectionAdorner != null)
				_selectionAdorner.ClearSelection();
			_hoverSelect = null;
			ClearSelectedItems();

			if (notify)
			{
				NotifySelectionChanged(this);
			}
		}

		/// <summary>
		/// Moves every selected item by the delta inside one user "Move" transaction, so one undo
		/// reverts the whole keystroke. ISelectableSubItems visuals move themselves; the rest get
		/// an offset rectangle, floored when round is set. Example: an x of 10.6 plus 8 gives 18.6,
		/// floored to 18, and -0.5 floors to -1.
		/// </summary>
		private void MoveSelected(double deltaX, double deltaY, bool round)
		{
			if (!SelectedItems.Any())
				return;

            using (var trans = DesignerEditControl.GetDesigner(this).SourceFile.TransactionManager.BeginTransaction("Move", TransactionPurpose.User))
            {
                foreach (
                    FrameworkElement elemToMove in _hardSelectedItems.Select(item => item.ContentPresenter).Where(
                        item => !(item is ISelectableSubItems)))
                {
                    Rect rect = DesignerNodeHelpers.GetElementRect(elemToMove);

                    rect = rect.Offseted(deltaX, deltaY);
                    if (round)
                    {
                        rect.X = Math.Floor(rect.X);
                        rect.Y = Math.Floor(rect.Y);
                    }
                    DesignerNodeHelpers.SetElementPosition(elemToMove, new Point(rect.X, rect.Y));
                }

                IEnumerable<FrameworkElement> selSubItemVisuals =
                    from item in _hardSelectedItems
                    where item.ContentPresenter is ISelectableSubItems
                    select item.ContentPresenter;
                foreach (FrameworkElement elemToMove in selSubItemVisuals)
                {
                    ((ISelectableSubItems)elemToMove).MoveDelta(deltaX, deltaY, round);
                }
                trans.Commit();
            }
        }

        /// <summary>
        /// Used by rubber-band selection. Adding goes through HardSelectItem without force, so it
        /// is refused while the designer tracks the user.
        /// </summary>
        protected void ToggleSelection(FrameworkElement selectableElement, bool notify)
        {
            if (IsItemSelected(selectableElement))
            {
                DeselectItem(selectableElement, true, notify);
            }
            else
            {
                HardSelectItem(selectableElement, notify, false, false);
            }
        }
        #endregion
    }
}
