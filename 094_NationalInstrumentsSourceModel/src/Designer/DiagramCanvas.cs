using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Security;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Shell;
using DragDrop = NationalInstruments.Core.DragDrop;

namespace NationalInstruments.SourceModel.Designer
{
	/// <summary>
	/// A Canvas that displays the diagram
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
	public class DiagramCanvas : OffsetCanvas, INotifyPropertyChanged, IDesignerParent, IDesignerParentAdornerProvider, IWeakEventListener
	{
		#region public methods
		/// <summary>
		/// Default constructor
		/// </summary>
		public DiagramCanvas()
		{
			EnableAutoOffset(false);
			PlatformSupport.SetFocusable(this, true);
			
			SetValue(DesignerSurfaceProperties.AllowRotationProperty, false);

			Loaded += new RoutedEventHandler(HandleLoaded);
			Unloaded += new RoutedEventHandler(HandleUnloaded);
			
			MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(HandleMouseDown);
			DesigntimeCanvas.AddMouseLeftButtonDown(this, new MouseButtonEventHandler(HandleMouseDown));

			// The DataContext property changed event will mean that the data is as fully loaded as we can get.
			// Further loading will occur when we switch to attached so listen for this when and only if we have to.
			DataContextChanged += new DependencyPropertyChangedEventHandler(HandleDataContextChanged);

			PlatformInit();

			// Binds to Children of whatever DataContext is set, so replacing the DataContext
			// rebinds all visuals through OnDiagramChildrenPropertyChanged.
			Binding binding = new Binding("Children");
			SetBinding(DiagramChildrenProperty, binding);
		}

		#endregion

		#region public properties

		/// <summary>
		/// A dependency property for the children of the diagram to be bound to.
		/// </summary>
		public static readonly DependencyProperty DiagramChildrenProperty =
			DependencyProperty.Register("DiagramChildren", typeof(IEnumerable), typeof(DiagramCanvas),
				new PropertyMetadata(new PropertyChangedCallback(OnDiagramChildrenPropertyChanged)));

		/// <summary>
		/// Gets and sets the Children dependency property.
		/// </summary>
		public IEnumerable DiagramChildren
		{
			get
			{
				return GetValue(DiagramChildrenProperty) as IEnumerable;
			}
			set
			{
				SetValue(DiagramChildrenProperty, value);
			}
		}

		/// <summary>
		/// Indicates if the designer has been created and is ready to have model elements added
		/// </summary>
		public virtual bool FullyInitialized
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Indicates if the diagram canvas is the root diagram canvas.
		/// </summary>
		public virtual bool IsRootDiagram
		{
			get { return false; }
		}

		/// <summary>
		/// Indicates if the diagram canvas should participate in reparenting of diagram items.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Reparenting", Justification = "TODO")]
		public virtual bool ParticipatesInReparenting
		{
			get 
			{
				// The getter reads the virtual ReparentingStyle, so a subclass override wins over
				// the setter. Styles other than Interactive read as false.
				return ReparentingStyle == ReparentingStyle.Interactive;
			}
			set 
			{
				_reparentingStyle = value ? ReparentingStyle.Interactive : ReparentingStyle.Disabled;
			}
		}
		#endregion

		#region private properties

		/// <summary>
		/// Gets the current DesignerEditControl
		/// </summary>
		private DesignerEditControl DesignerEditControl
		{
			get
			{
				// A null lookup result is not cached, so the lookup is retried on each access
				// until it succeeds.
				if (_designerEditControl == null)
					_designerEditControl = DesignerEditControl.GetDesigner(this);

				return _designerEditControl;
			}
		}

		private RootDiagramCanvas RootDiagramCanvas
		{
			get
			{
				if (_rootDiagramCanvas == null)
					_rootDiagramCanvas = RootDiagramCanvas.GetRootDiagramCanvas(this);
				return _rootDiagramCanvas;
			}
		}

		private DocumentEditControl DocumentEditControl
		{
			get
			{
				if (_documentEditControl == null)
					_documentEditControl = DocumentEditControl.GetDocumentEditControl(this);
				return _documentEditControl;
			}
		}

		#endregion

		#region internal methods

		internal void NotifyModelVisualRemoving(FrameworkElement child, bool reAdd)
		{
			// Deferred like the added event, so listeners run only once the visual tree is frozen.
			RootDiagramCanvas.EnqueueEventForWhenVisualTreeFrozen(
				() => this.RaiseEvent(new ModelVisualRemovingEventArgs(child, reAdd)));
		}

		internal void RemoveChild(FrameworkElement child, bool force, bool forReuse)
		{
			// While an atomic action is running, an unforced removal is handed to the root canvas
			// and settled in pass 1. Passing force bypasses this and removes immediately.
			if (DesignerEditControl != null &&
				RootDiagramCanvas != null &&
				DesignerEditControl.SourceFile.TransactionManager.InAtomicAction &&
				 !force)
			{
				RootDiagramCanvas.AddInUserModificationRemovedElement(child);
				return;
			}

			// Without a designer or root canvas the visual cannot be detached properly yet. It is
			// queued, and PerformPendingBinding retries it once the designer exists.
			if (DesignerEditControl == null ||
				RootDiagramCanvas == null)
			{
				// we can't do anything now due to elements on pages out of cache, but we need 
				// to deal with this later
				if (_pendingOldChildren == null)
					_pendingOldChildren = new List<FrameworkElement>();
				_pendingOldChildren.Add(child);
				return;
			}

			Element element = DesignerNodeHelpers.GetModelForVisual(child);

			// A visual removed for reuse gets no removing notification, since it is expected to be
			// bound again.
			if (!forReuse)
				NotifyModelVisualRemoving(child, false);

			Children.Remove(child);
			// Pairs with the Facade listener added in BindModelElement, so a detached element
			// stops triggering rebinds.
			PropertyChangedEventManager.RemoveListener(element, this, "Facade");
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "position", Justification = "TODO")]
		internal void ProcessMouseDown(UIPosition position)
		{
			DependencyObject focusedElement = KeyboardHelpers.FocusedElement as DependencyObject;
			// Focus is taken only when it is not already inside this canvas, so a focused child
			// keeps it.
			if (focusedElement == null || !PlatformSupport.IsAncestorOf(this, focusedElement))
				DesignerUIHelpers.PlatformFocus(this);
		}
		#endregion

		#region protected methods
		/// <summary>
		/// Called when the view is loaded and attached
		/// </summary>
		protected void DoLoaded()
		{
			Content c = DataContext as Content;

			// can be null if Content is passed through this for use, but the parent object model is actually opened
			if (c == null || c.State != ContentState.Attached)
				return;

			// _didLoaded makes the listener registration and OnLoadedInitialize happen once, even
			// though Loaded can fire repeatedly.
			if (FullyInitialized && !_didLoaded)
			{
				_didLoaded = true;
				WeakEventManagerBase<ITransactionManager, BindModelElementsEventManager>.AddListener(
					c.TransactionManager, this);

				OnLoadedInitialize();
			}

			// in the event that handling Loaded happened after we missed our first model bind event
			PerformPendingBinding();
		}

		/// <summary>
		/// Create the proper automation peer for this element
		/// </summary>
		/// <returns>The created automation peer</returns>
		protected override AutomationPeer OnCreateAutomationPeer()
		{
			// The automation implementation is very basic and only tests if the canvas has
			// has a ContextMenu built into it.  We need to make sure that the ContextMenu
			// still shows up, so this control's automation name is set here.
			AutomationProperties.SetName(this, "DiagramCanvas");
			return new FrameworkElementAutomationPeer(this);
		}

		/// <summary>
		/// Allows subclass to do additional initialization after IsLoaded and omodifier indicates Designer ready for use.
		/// </summary>
		protected virtual void OnLoadedInitialize()
		{
		}

		/// <summary>
		/// Perform data binding for model elements.
		/// </summary>
		protected virtual void PerformPendingBinding()
		{
			bool refreshLayout = false;

			DesignerEditControl designer = DesignerEditControl.GetDesigner(this);
			bool completedInit = designer != null;
			if (completedInit && FullyInitialized)
			{
				if (_pendingOldChildren != null)
				{
					// Snapshot and clear before the loop. RemoveChild may queue the same visual
					// again if the root canvas is still missing, and that must go to a fresh list,
					// not the one being iterated.
					FrameworkElement[] toRemove = _pendingOldChildren.ToArray();
					_pendingOldChildren = null;

					foreach (FrameworkElement elem in toRemove)
						RemoveChild(elem, false, false);

					refreshLayout = true;
				}

				if (_pendingNewChildren != null)
				{
					// Same snapshot-then-clear rule. BindModelElement re-queues elements that
					// still cannot be added.
					Element[] toAdd = _pendingNewChildren.ToArray();
					_pendingNewChildren = null;

					foreach (Element elem in toAdd)
						BindModelElement(elem, true);

					refreshLayout = true;
				}
			}
			if (refreshLayout)
			{
				// Layout is invalidated only when pending work was actually processed.
				InvalidateMeasure();
				InvalidateArrange();
			}
		}

		#endregion

		#region private methods

		private void PlatformInit()
		{
			DragDrop.SetAllowDrop(this, true);
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
		private void BindModelElement(Element modelElement, bool fromBindCallback)
		{
			// no representation
			if (_unsupportedTypes.Contains(modelElement.GetType()))
				return;

			// new connectors and shapes are assumed to be produced due to model synchronization,
			// which typically happens after an atomic action, in which case they can be added 
			// immediately, however not if they are produced by undo/redo.
			bool addedFromDoPass = fromBindCallback;
			DesignerEditControl designer = DesignerEditControl.GetDesigner(this);

			if (designer != null && designer.SourceFile != null)
				addedFromDoPass = addedFromDoPass || !designer.SourceFile.TransactionManager.IsTransactionStarted;

			// Any of these conditions defers the element to _pendingNewChildren. It is bound later
			// from PerformPendingBinding or pass 0 of the atomic-action handler.
			if (designer == null ||
				designer.SourceFile == null||
				designer.SourceFile.TransactionManager == null ||
				designer.SourceFile.TransactionManager.InAtomicAction ||
				!FullyInitialized ||
				!addedFromDoPass)
			{
				// we know about this, and we know it's not ready to be added yet, save it for later when we can
				if (_pendingNewChildren == null)
					_pendingNewChildren = new List<Element>();

				// An element can be reported more than once before it is bound. The check keeps it
				// queued only once.
				if (!_pendingNewChildren.Contains(modelElement))
					_pendingNewChildren.Add(modelElement);

				return;
			}

			FrameworkElement visual = null;
			Element originalElement = null;

			// see if there's an existing child we can rebind, check caches first
			if (RootDiagramCanvas != null)
			{
				// A visual cached by the root canvas, for example one left from a reparent, is
				// preferred over creating a new one from a template.
				RootDiagramCanvas.AddDynamicPresentationfor(modelElement);
				visual = RootDiagramCanvas.GetChildFromCache(this, modelElement);
			}
			if (visual == null)
				visual = CreateVisualForModel(modelElement);
			// The model the visual was last bound to. It differs from modelElement when a cached
			// visual is being rebound, and it is passed on as reboundFrom.
			if (visual != null)
				originalElement = DesignerNodeHelpers.GetModelForVisual(visual);

			// simple code to map the element to its presentation
			if (visual == null)
			{
				_unsupportedTypes.Add(modelElement.GetType());
				return;
			}

			// A new visual takes this branch. A visual already in Children is only rebound when
			// its model changed. If it is the same model, nothing happens.
			if (!Children.Contains(visual))
			{
				IElementViewModel viewModel = null;
				IViewElement vl = modelElement as IViewElement;
				IElementPresentation elementPresentation = visual as IElementPresentation;

				// The model must be set before binding to our view
				DesignerNodeProperties.SetModelElement(visual, modelElement);

				if (elementPresentation != null)
				{
					viewModel = elementPresentation.BindToElement(designer, modelElement);
				}
				else
				{
					visual.DataContext = modelElement;
				}

				// default model/position bindings
				if (viewModel == null && vl != null)
				{
					viewModel = new ElementPositionViewModel(modelElement);
				}
				
				ElementViewModel.SetViewModel(visual, viewModel);
				if (viewModel != null)
					viewModel.Rebind(modelElement);

				ElementViewModel evm = viewModel as ElementViewModel;
				if (evm != null)
					evm.BindToView(visual);

				DesignerNodeProperties.SetFacade(visual, modelElement.Facade);

				//update to handle potentially ordering removed/re-added visuals from after removal during reparenting
				int count = Children.Count;
				int index = count;
				if (modelElement.Parent != null && modelElement.Parent.Children != null)
				{
					index = modelElement.Parent.Children.IndexOf(modelElement);
					if (index < count)
					{
						for(int i = index+1; i < modelElement.Parent.Children.Count; ++i)
						{
							FrameworkElement visualForModel = designer.TryGetVisualForModel(modelElement.Parent.Children[i]);
							if(visualForModel != null && Children.Contains(visualForModel))
							{
								index = Children.IndexOf(visualForModel);
								break;
							}
							// we made is through model siblings without visual children...put new visual at end 
							else if(i == count)
							{
								index = count;
								break;
							}
						}
					}
				}

				//add to index computed or at the end
				if (index < count)
					Children.Insert(index, visual);
				else
					Children.Add(visual);

				PropertyChangedEventManager.AddListener(modelElement, this, "Facade");

				// Initialize afterwards to initialize elements in proper order
				if (evm != null)
					evm.InitializeView(visual);

				if (elementPresentation != null)
					elementPresentation.InitializeElement(modelElement);

				// The added event is queued on the root canvas and raised once the visual tree is
				// frozen, not during binding.
				NotifyModelVisualAdded(visual, originalElement);
			}
			else if (originalElement != modelElement)
			{
				// The visual presentation already existed, probably due to reparenting, and
				// we need to rebind.
				IElementViewModel viewModel = null;
				IElementPresentation elementPresentation = visual as IElementPresentation;

				// The model must be set before binding to our view
				DesignerNodeProperties.SetModelElement(visual, modelElement);

				if (elementPresentation != null)
				{
					viewModel = elementPresentation.BindToElement(designer, modelElement);
				}
				else
				{
					visual.DataContext = modelElement;
				}

				// default model/position bindings
				if (viewModel == null)
				{
					viewModel = ElementViewModel.GetViewModel(visual);
				}
				viewModel.Rebind(modelElement);

				if (elementPresentation != null)
					elementPresentation.InitializeElement(modelElement);

				NotifyModelVisualAdded(visual, originalElement);
			}
		}

		private FrameworkElement CreateVisualForModel(Element modelElement)
		{
			FrameworkElement visual = null;

			// override template will take precedence
			DataTemplate dt = null;
			// A template named by the element's Facade takes precedence over any type-based
			// template. A parse failure counts as not found and falls through to the type lookup.
			if (!string.IsNullOrEmpty(modelElement.Facade))
			{
				try
				{
					dt = this.TryFindResource(modelElement.Facade) as DataTemplate;
				}
				catch (System.Windows.Markup.XamlParseException)
				{
					dt = null;
				}
			}
			// look for type-based facade
			if (dt == null)
			{
				Type type = modelElement.GetType();
				// Walks up the type hierarchy by full type name. For Derived : Base it tries
				// Derived, then Base, then System.Object, and stops at the first DataTemplate
				// found.
				while (dt == null && type != null)
				{
					try
					{
						dt = this.TryFindResource(type.ToString()) as DataTemplate; 
					}
					catch (System.Windows.Markup.XamlParseException)
					{
						dt = null;
					}
					type = type.BaseType;
				}
			}
			if (dt != null)
			{
				// A template whose root is not a FrameworkElement yields null, which marks the
				// type unsupported.
				visual = dt.LoadContent() as FrameworkElement;
			}
			return visual;
		}

		private void DiagramChildrenPropertyChanged(DependencyPropertyChangedEventArgs e)
		{
			if (e.OldValue != null)
			{
				// Children is copied first because RemoveChild modifies it. Every visual on the
				// canvas is removed, not only those from the old collection.
				UIElement[] toRemove = new UIElement[Children.Count];
				Children.CopyTo(toRemove, 0);

				foreach (UIElement visual in toRemove)
					RemoveChild(visual as FrameworkElement, false, false);
				
				CollectionChangedEventManager.RemoveListener((INotifyCollectionChanged)e.OldValue, this);
			}
			// Pending additions belonged to the old collection and are dropped.
			if (_pendingNewChildren != null)
			{
				_pendingNewChildren = null;
			}

			if (e.NewValue != null)
			{
				// listen for children changes
				CollectionChangedEventManager.AddListener((INotifyCollectionChanged)e.NewValue, this);

				// find things that are already in the list at the root level and add them
				// at least to get started
				var modelElements = DiagramChildren.OfType<Element>();
				foreach (Element modelElement in modelElements)
				{
					BindModelElement(modelElement, false);
				}
			}
		}

		private static void OnDiagramChildrenPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			DiagramCanvas diagramCanvas = (DiagramCanvas)d;
			diagramCanvas.DiagramChildrenPropertyChanged(e);
		}
		#endregion

		#region event handlers

		void HandleBindModelElements(object sender, EventArgs e)
		{
			PerformPendingBinding();
		}

		private void HandleDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// When the DataContext is set to the Diagram element then we've opened a new SourceFile,
			// so let's raise the ModelVisualAdded event to notify the event listners as much.
			if (DataContext is Diagram)
			{
				DesignerNodeProperties.SetModelElement(this, (e.NewValue as Element));
				this.RaiseEvent(new ModelVisualAddedEventArgs(this, e.OldValue as Element));
			}
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
		private void HandleDiagramChildrenChanged(object o, NotifyCollectionChangedEventArgs e)
		{
			System.Windows.Controls.Control designerModel = DesignerEditControl;

			if (e.NewItems != null && e.Action.Equals(NotifyCollectionChangedAction.Add))
			{
				foreach (Element modelElement in e.NewItems)
				{
					// indicate that we are not in the init pass
					BindModelElement(modelElement, false);
				}

			}
			else if (e.Action.Equals(NotifyCollectionChangedAction.Remove) && e.OldItems != null)
			{
				foreach (Element modelElement in e.OldItems)
				{
					// An element still pending never got a visual, so dropping it from the queue
					// is the whole removal.
					if (_pendingNewChildren != null && _pendingNewChildren.Contains(modelElement))
					{
						// no need to remove the pending item, it weren't added yet
						_pendingNewChildren.Remove(modelElement);
					}
					else
					{
						FrameworkElement visual = null;
						DesignerEditControl designer = DesignerEditControl;

						if (designer != null)
						{
							visual = designer.TryGetVisualForModel(modelElement);
						}
						// Falls back to a linear scan of Children when the designer has no mapping
						// for the model.
						if (visual == null)
						{
							foreach (UIElement item in Children)
							{
								if (DesignerNodeHelpers.GetModelForVisual(item as FrameworkElement) == modelElement)
								{
									visual = item as FrameworkElement;
									break;
								}
							}
						}
						if (visual != null)
						{
							RemoveChild(visual, false, false);
						}
					}
				}
			}
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
		private void HandleElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			Element element = sender as Element;
			if (e.PropertyName == "Facade")
			{
				// need to reset the the presentation for the new facade, kind of similar to ChildElementChanged
				DesignerEditControl designer = DesignerEditControl;
				if (designer != null)
				{
					FrameworkElement visual = designer.TryGetVisualForModel(sender as Element);
					if (visual != null)
					{
						// Save the selection state off since we're going to remove the shape.  The binding
						// code will restore the selection state on the new shape but we need to use a different
						// Dispatcher.BeginInvoke so that things are bound first.
						bool isSelectionItem = false;
						SelectionTool selectionTool = SelectionTool.GetSelectionTool(designer);
						if (selectionTool != null)
							isSelectionItem = selectionTool.IsItemSelected(visual);
							
						// Forced, so the old visual is removed even inside an atomic action before
						// the new facade's template is bound.
						RemoveChild(visual, true, false);
						BindModelElement(sender as Element, false);

						if (selectionTool != null)
						{
							if (isSelectionItem)
							{
								// Selection is restored in a later dispatcher callback, after
								// binding of the new visual has settled.
								Dispatcher.BeginInvoke(() => { selectionTool.SelectItem(element, false); });
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Called when the loaded and unloaded events are generated.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">A RoutedEventArgs containing data related to this event.</param>
		private void HandleLoaded(object sender, RoutedEventArgs e)
		{
			// Only care about this if we have to find something inside the view element.
			DoLoaded();

			// find a designer to register for model changes
			// this core class doesn't enforce any property to be set, so we cannot rely on it being set at startup
			if (_inModificationDesigner == null)
			{
				_inModificationDesigner = DesignerEditControl;
			}

			// track 'atomic' changes to communicate model modifications to views
			if (_inModificationDesigner != null && _registeredForAtomicNotifications == false)
			{
				_registeredForAtomicNotifications = true;
				WeakEventManagerBase<ITransactionManager, AtomicActionCompleteEventManager>.AddListener(
					_inModificationDesigner.SourceFile.TransactionManager, this);
			}

			// When the DiagramCanvas is the root diagram canvas for a Diagram then we know when we've
			// opened a new SourceFile, so let's raise the ModelVisualAdded event to notify the event
			// listners as much.
			if (DataContext is Diagram)
			{
				DesignerNodeProperties.SetModelElement(this, (DataContext as Element));
				this.RaiseEvent(new ModelVisualAddedEventArgs(this, null));
			}
		}

		private void HandleMouseDown(object sender, MouseButtonEventArgs e)
		{
			ProcessMouseDown(new UIPosition(this, e));
		}

		/// <summary>
		/// Called when the loaded and unloaded events are generated.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">A RoutedEventArgs containing data related to this event.</param>
		private void HandleUnloaded(object sender, RoutedEventArgs e)
		{
			// Only a canvas bound to a Diagram announces its own removal.
			if (_inModificationDesigner != null && DesignerNodeHelpers.GetModelForVisual(this) is Diagram)
			{
				_inModificationDesigner.RaiseEvent(new ModelVisualRemovingEventArgs(this, false));
			}
		}

		/// <summary>
		/// Handle model modification information for 'atomic' actions to update content.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">Information related to model changes.</param>
		protected virtual void HandleUserModificationComplete(object sender, AtomicActionCompleteEventArgs e)
		{
			if (RootDiagramCanvas != null)
				RootDiagramCanvas.StartHandleUserModificationComplete();

			// Asks for a second pass, so this handler runs twice per atomic action. Pass 0 binds
			// pending additions and pass 1 removes what was left over. Adding first lets a visual
			// that is rebound to a new model be reclaimed before the removal pass looks for
			// leftovers.
			if (e.Pass < 1)
				e.NeedsAnotherPass = true;

			if (e.Pass == 0)
			{
				// add new element(s) to our diagram
				if (_pendingNewChildren != null)
				{
					Element[] toAdd = _pendingNewChildren.ToArray();
					_pendingNewChildren = null;

					// The list is cleared before binding because BindModelElement can append to a
					// new pending list.
					toAdd.ForEach(child => BindModelElement(child, true));
				}
			}
			else if (e.Pass == 1 && RootDiagramCanvas != null)
			{
				// remove forcibly old element(s) unless newly spawned are still around after this action,
				// accounting for undo/redo effects

				ITransactionManager tm = (ITransactionManager)sender;
				// Visuals the root canvas still holds for this canvas after pass 0. Only these are
				// removed, or animated away, here.
				IEnumerable<FrameworkElement> boundsRemoved = RootDiagramCanvas.GetUnreclaimedVisuals(this);

				// animate deletions on delete selections - so we'll start multiple visual delete animations but
				// then clean them up in one shot at the end.
				bool isDelete = tm.ActiveCompositeTransaction != null &&
					tm.ActiveCompositeTransaction.GetTag("DeleteSelection") != null;
				bool animating = false;

				// NOTE: do not use HasItems since it's broken if you remove and add items on the same
				// pass with no layout event in between.  Use the count in the enumerable.
				if (isDelete && DocumentEditControl != null && DocumentEditControl.ShouldAnimatePropertyChange(null, "DeleteSelection"))
				{
					// each item animates safely only if more items are deleted afterwards, so superflous
					// items shouldn't kick off animations other than for actual intented element deletions.
					// only start animations if more items are being deleted.
					bool multiDelete = boundsRemoved.Count() > 1;
					foreach (FrameworkElement bound in boundsRemoved)
					{
						IElementViewModel viewModel = ElementViewModel.GetViewModel(bound);
						if (viewModel != null)
							animating |= viewModel.AnimateDelete(multiDelete);
					}
					if (animating)
					{
						// set up to do removal of items on animation complete event
						DesignerEditControl.AtomicAnimationComplete += HandleAtomicAnimationComplete;
						// ToList takes a snapshot, so the later removal does not re-enumerate the root
						// canvas's live result.
						_deleteOnAnimationComplete = boundsRemoved.ToList();
					}
				}

				// If no view model started an animation, nothing will wait for completion, so the
				// visuals are removed at once.
				if (!animating)
				{
					boundsRemoved.ForEach(visual => RemoveChild(visual, true, false));
				}
			}

			if (RootDiagramCanvas != null)
				RootDiagramCanvas.EndHandleUserModificationComplete();
		}

		void HandleAtomicAnimationComplete(object sender, EventArgs e)
		{
			DesignerEditControl.AtomicAnimationComplete -= HandleAtomicAnimationComplete;
			if (_deleteOnAnimationComplete != null)
			{
				_deleteOnAnimationComplete.ForEach(visual => RemoveChild(visual, true, false));
				_deleteOnAnimationComplete = null;
			}
		}

		private void NotifyModelVisualAdded(FrameworkElement element, Element reboundFrom)
		{
			RootDiagramCanvas.EnqueueEventForWhenVisualTreeFrozen(
				() => this.RaiseEvent(new ModelVisualAddedEventArgs(element, reboundFrom)));
		}

		#endregion

		#region private fields
		private ReparentingStyle _reparentingStyle = ReparentingStyle.Interactive;
		
		// - store a separate type-dependency collection to avoid trying to ad/bind things having no valid visual
		//   representation to the respective model
		private HashSet<Type> _unsupportedTypes = new HashSet<Type>();

		private DesignerEditControl _designerEditControl;
		private bool _didLoaded = false;
		private DesignerEditControl _inModificationDesigner;
		// Diagram elements to be added will be saved here and their 
		// visual presentation will be added after our Diagram is initialized.
		private List<Element> _pendingNewChildren = null;
		private List<FrameworkElement> _pendingOldChildren = null;
		
		private bool _registeredForAtomicNotifications = false;
		private RootDiagramCanvas _rootDiagramCanvas;
		private DocumentEditControl _documentEditControl;
		private List<FrameworkElement> _deleteOnAnimationComplete;
		#endregion

		#region IDesignerParent implementation

		/// <summary>
		/// Indicates ability to accept new children.
		/// </summary>
		/// <param name="infos">Types being added.</param>
		/// <returns>Whether or not to allow the adding.</returns>
		public virtual bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
		{
			// We allow adding of any type of child onto ourselves.
			return true;
		}

		/// <summary>
		/// Indicates ability to accept current children for removal.
		/// </summary>
		/// <param name="infos">Instances being removed.</param>
		/// <returns>Whether or not to allow the removal.</returns>
		public virtual bool CanRemoveChildren(IEnumerable<ReparentingInformation> infos)
		{
			// We can remove any child from ourselves.
			return true;
		}

		/// <summary>
		/// Indicates Add step for infos.
		/// </summary>
		/// <param name="infos">Newly reparented children.</param>
		public virtual void AddChildren(IEnumerable<ReparentingInformation> infos)
		{
			// Here we simply transfer the diagram elements from one diagram into this diagram.
			// All Connectors and Shapes get moved and their own visuals will be
			// removed from the old containing diagrams' views and added to this new container.

			Diagram parentDiagram = DesignerNodeHelpers.GetModelForVisual(this) as Diagram;
			if (parentDiagram != null)
			{
				DesignerSurfaceProperties.ParentInfosToElement(infos, parentDiagram);
			}
		}

		/// <summary>
		/// Indicate Remove step for infos.
		/// </summary>
		/// <param name="infos">Newly removed children.</param>
		public virtual void RemoveChildren(IEnumerable<ReparentingInformation> infos)
		{
			// The actual parent-child relationship is all managed by the
			// control framework, and we do not need to do any fix-up here.
		}

		/// <summary>
		/// Indicates final adding step, after Add and Remove.
		/// </summary>
		/// <param name="infos">Newly reparented children.</param>
		public virtual void UpdatePositions(IEnumerable<ReparentingInformation> infos)
		{
			// Here we can take diagram elements who got moved into us to preserve their
			// position in this new container.

			DesignerSurfaceProperties.MoveElementsOnPanel(infos);
		}

		/// <summary>
		/// Invoked when the final positions are known, can be used to adjust the positions of elements before
		/// they are displayed to the user.
		/// </summary>
		/// <param name="infos">Infos about the item being reparented.</param>
		public virtual void FinishPlacement(IEnumerable<ReparentingInformation> infos)
		{
		}

		/// <summary>
		/// Indicates reparenting style to use for this participant.
		/// </summary>
		public virtual ReparentingStyle ReparentingStyle
		{
			get { return _reparentingStyle; }
		}

		#endregion

		#region IDesignerParentAdornerProvider members

		public bool ShowHighlightRect
		{
			get { return ParticipatesInReparenting; }
		}

		public System.Collections.Generic.IEnumerable<Adorner> GetBoundsChangeAdorners(IEnumerable<ReparentingInformation> infos)
		{
			return null;
		}

		public System.Collections.Generic.IEnumerable<Adorner> GetDragOverAdorners(IEnumerable<ReparentingInformation> infos)
		{
			return null;
		}

		#endregion

		#region INotifyPropertyChanged Members

		/// <summary>
		/// Notifies of property changes.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Notifies listeners of a property value change.
		/// </summary>
		/// <param name="name">Name of the property.</param>
		protected void Notify(string name)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(name));
		}

		#endregion

		#region WeakEventListener Members

		/// <summary>
		/// Handle events from various managers for DiagramCanvas.
		/// </summary>
		public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
		{
			if (managerType == typeof(PropertyChangedEventManager))
			{
				HandleElementPropertyChanged(sender, (PropertyChangedEventArgs)e);
				return true;
			}
			else if(managerType == typeof(BindModelElementsEventManager))
			{
				HandleBindModelElements(sender, e);
				return true;
			}
			else if (managerType == typeof(CollectionChangedEventManager))
			{
				HandleDiagramChildrenChanged(sender, (NotifyCollectionChangedEventArgs)e);
				return true;
			}
			else if (managerType == typeof(AtomicActionCompleteEventManager))
			{
				// Returns true for this manager even when the arguments are of another type, so
				// the event counts as handled either way.
				AtomicActionCompleteEventArgs atomicArgs = e as AtomicActionCompleteEventArgs;
				if (atomicArgs != null)
				{
					HandleUserModificationComplete(sender, atomicArgs);
				}
				return true;
			}

			return false;
		}

		#endregion
	}
}
