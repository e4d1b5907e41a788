using HtmlAgilityPack;
using NationalInstruments;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlVI.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Json;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ArrayViewer = NationalInstruments.Controls.Primitives.ArrayViewer;
using ArrayElementIndex = NationalInstruments.Controls.ArrayElementIndex;
using IHtmlPanelEventDispatcher = NationalInstruments.PanelCommon.Design.IHtmlPanelEventDispatcher;
using JsonModelDataTypeSerializer = NationalInstruments.PanelCommon.SourceModel.JsonModelDataTypeSerializer;

namespace NationalInstruments.HtmlControls.Design
{
	/// <summary>
	/// Represents HtmlArrayViewerViewModel
	/// </summary>
	public class HtmlArrayViewerViewModel : ArrayViewerViewModel, IHtmlViewModel, IAllowedInHtmlArrays
	{
		#region Private Fields

		private HtmlConnectionHelper _connectionHelper = null;
		private EntangledPropertiesHelper _entangledPropertiesHelper = null;
		private HtmlParentViewModelPositionMonitor _positionMonitor;
		private bool _isInVisualTree = false;

		private object _specialView = null;
		/// <summary>
		/// Both sizes stay NaN until UpdateJSControlSize measures a loaded, non-empty view. The
		/// deferral flag is set only after they are cached, so UpdateJSControlSizeCore never sends
		/// these initial NaN values.
		/// </summary>
		private float _viewWidth = float.NaN;
		private float _viewHeight = float.NaN;
		#endregion

		#region Public Properties

		/// <summary>
		/// Returns bool indicating whether element is in the visual tree.
		/// </summary>
		public bool IsInVisualTree
		{
			get
			{
				return _isInVisualTree;
			}
		}

		#endregion

		#region IHtmlViewModel implementation.

		/// <summary>
		/// Gets the connection helper for this view model.
		/// </summary>
		public IHtmlConnectionHelper ConnectionHelper
		{
			get { return _connectionHelper; }
		}

		#endregion

		#region Constructors and Finalizers

		/// <summary>
		/// Initializes a new instance of class <see cref="HtmlArrayViewerViewModel"/>
		/// </summary>
		public HtmlArrayViewerViewModel(Element model)
			:base(model)
		{
			_connectionHelper = new HtmlConnectionHelper(this);
			// The helper is created in the constructor because SetProperty and
			// UserModificationComplete dereference it without a null check.
			RegisterEntangledProperties();
		}

		private void RegisterEntangledProperties()
		{
			_entangledPropertiesHelper = new EntangledPropertiesHelper(this, ArrayViewerModel.ArrayTypeSymbol, ArrayViewerModel.ValueSymbol, ArrayViewerModel.DefaultElementValueSymbol);
		}

		#endregion // Constructors and Finalizers

		#region Overrides

		/// <summary>
		/// <see cref="NationalInstruments.Core.ViewModelBase.OnInitialized"/>
		/// </summary>
		protected override void OnInitialized()
		{
			base.OnInitialized();
			// The bounds service is optional. Without it the control does not register for bounds
			// updates.
			var boundsUpdateEventService = this.DocumentEditor.QueryService<IHtmlBoundsUpdateEventService>().FirstOrDefault();
			if (boundsUpdateEventService != null)
			{
				boundsUpdateEventService.RegisterForBoundsUpdates(this);
			}
			// UpdateChildViewSize, UpdateChildViewPosition and HandleAtomicActionComplete
			// dereference the monitor. They must not run before OnInitialized.
			_positionMonitor = new HtmlParentViewModelPositionMonitor(this);
			OnInitializedCore();
		}

		private void OnInitializedCore()
		{
			this.DocumentEditor.QueryService<IHtmlPanelEventDispatcher>().FirstOrDefault()?.RegisterEventListener(ArrayScrolledEventName, this);
		}

		private const string ArrayScrolledEventName = "ArrayScrolledEvent";
		private const Double Inset = 15;

        #endregion // Overrides

        #region View Methods
        private void CreateSpecialView()
		{
			var arrayViewer = new HtmlArrayViewer();
			arrayViewer.Loaded += ArrayViewerLoaded;
			// The selection adorner is padded by Inset, which is 15, around the viewer.
			SelectionToolViewModel.SetSelectionPaddingThickness(arrayViewer, Inset);
			arrayViewer.Name = "ArrayViewer";
			// The design-time index column is hidden. This also disables the index-area drop check
			// in CanAddChildren for views created here.
			arrayViewer.IndexVisibility = Visibility.Hidden;
			DoBindToView(arrayViewer);
			_specialView = arrayViewer;
		}

		/// <summary>
		/// Creates the view for this view model.
		/// </summary>
		public override object CreateView()
		{
			// The field is cleared first, so a view from an earlier call is never returned again.
			_specialView = null;
			CreateSpecialView();
			if (_specialView == null)
			{
				_specialView = new Control();
			}
			return _specialView;
		}

		/// <summary>
		/// Handles model property changes specific to this control.
		/// </summary>
		private void OnModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
		{
			if (modelElement == this.Model)
			{
				switch (propertyName)
				{
					case "ControlIndicatorChange":
						if (ArrayElementViewModel is IHtmlViewModel)
						{
							((IHtmlViewModel)ArrayElementViewModel).UpdateReadOnly();
						}
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Update the read-only property on the Js control.
		/// </summary>
		public void UpdateReadOnly()
		{
			JsonObject result = null;
			// SerializeDefaultValues makes the JSON carry values equal to their defaults too, so
			// the browser copy does not keep a stale non-default value.
			HtmlGenerationContext context = new HtmlGenerationContext(HtmlGenerationHints.SerializeDefaultValues);

			if (HtmlGenerator.TryGenerateReadOnlyJson(Model, context, out result))
			{
				this.ConnectionHelper.UpdateProperty(result);
			}
		}

		#endregion

		#region Implementation of IHtmlViewModel

		/// <summary>
		/// Sends the property over to the browser.
		/// </summary>
		public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
		{
			// If the directionality changed we want to refresh the control read/write state
			if (modelElement == Model && propertyName == NationalInstruments.SourceModel.IDirectionalControlConstants.DirectionalityName)
			{
				UpdateReadOnly();
			}

			// The flag is reset on every change, so the base handler runs unless
			// OnModelPropertyChanged clears it for this one change.
			_callBaseModelPropertyChanged = true;

			OnModelPropertyChanged(modelElement, propertyName, transactionItem);
			if (_callBaseModelPropertyChanged)
			{
				base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
			}
		}

        bool _callBaseModelPropertyChanged = false;

		#endregion
		
		#region ViewElementViewModel overrides

		/// <summary>
		/// Called after the view model is added to the visual tree.
		/// Must be called after the view model is bound to the view.
		/// </summary>
		public override void PostAddedToVisualTree()
		{
			base.PostAddedToVisualTree();
			
			// Pending children are attached only after the base call has put this view model in
			// the tree. AddChild would drop them before that.
			AddPendingChildren();
		}

		/// <summary>
		/// Updates the size of the child view in the parent element.
		/// </summary>
		/// <param name="childViewModel">The child view model.</param>
		public override void UpdateChildViewSize(ViewElementViewModel childViewModel)
		{
			base.UpdateChildViewSize(childViewModel);
			_positionMonitor.OnUpdateChildViewSize(childViewModel);
		}

		/// <summary>
		/// Updates the location of the child view in the parent element.
		/// </summary>
		/// <param name="childViewModel">The child view model.</param>
		public override void UpdateChildViewPosition(ViewElementViewModel childViewModel)
		{
			base.UpdateChildViewPosition(childViewModel);
			_positionMonitor.OnUpdateChildViewPosition(childViewModel);
		}

		/// <summary>
		/// Called after an atomic action has been completed.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="args">Information about the action that took place on the model.</param>
		protected override void HandleAtomicActionComplete(object sender, AtomicActionCompleteEventArgs args)
		{
			base.HandleAtomicActionComplete(sender, args);
			_positionMonitor.OnAtomicActionComplete(args);
			HandleAtomicActionCompleteCore();
		}
		
		bool _updateViewSizeOnAtomicActionComplete = false;
		private void HandleAtomicActionCompleteCore()
        {
			if (_updateViewSizeOnAtomicActionComplete)
            {
				_updateViewSizeOnAtomicActionComplete = false;
				UpdateJSControlSizeCore();
            }
        }

		/// <summary>
		/// Called after a potential model modification is completed.
		/// Allows the view model to finish any work that should be completed
		/// after a user action is completed, e.g. updating a dependent property value.
		/// </summary>
		protected override void UserModificationComplete()
		{
			base.UserModificationComplete();
			_entangledPropertiesHelper.HandleUserModificationComplete();
		}

		/// <summary>
		/// Sets the given property on the model element or on the view elements. Any element that implements an <see cref="EditControl"/> should
		/// provide its own implementation.
		/// </summary>
		/// <param name="identifier">The identifier of the property.</param>
		/// <param name="value">A value of the property.</param>
		protected override void SetProperty(PropertySymbol identifier, object value)
		{
			// Properties owned by the entangled helper skip the per-property JSON push.
			// NeedUserModificationComplete makes UserModificationComplete run, and there the
			// helper finishes its work.
			if (_entangledPropertiesHelper.HandleSetProperty(identifier, value))
			{
				NeedUserModificationComplete();
				base.SetProperty(identifier, value);
				return;
			}

            // Set property for HTML
            if (!ReferenceEquals(identifier, VI.SourceModel.HtmlArrayViewerModel.ExtrasSymbol) && !this.IsInitializingProxiedObject)
			{
				JsonObject result = null;
				HtmlGenerationContext context = new HtmlGenerationContext(HtmlGenerationHints.SerializeDefaultValues);

				if (HtmlGenerator.TryGeneratePropertyJson(Model, identifier, context, out result))
				{
					this.ConnectionHelper.UpdateProperty(result);
				}
			}

			this.OnSetProperty(identifier, value, ConnectionHelper);

			switch (identifier.Name)
			{
				case "Width":
                case "Height":
				case "Left":
				case "Top":
					base.SetProperty(identifier, value);
					break;
				default:
					base.SetProperty(identifier, value);
					break;
			}
		}

		/// <summary>
		/// Implementation of IHtmlViewModel.DoSetProperty
		/// </summary>
		/// <param name="identifier">The identifier of the property.</param>
		/// <param name="value">A value of the property.</param>
		public void DoSetProperty(PropertySymbol identifier, object value)
		{
			base.SetProperty(identifier, value);
		}

		/// <summary>
		/// Implementation of IHtmlViewModel.CanSetToControl
		/// </summary>
		/// <returns>true if the viewmodel should update C++ View directly when setting any property of current viewmodel element; otherwise,
		/// false</returns>
		public bool CanSetToControl
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Add the element to the HTML.
		/// </summary>
		public void AddElementToHtml()
		{
			var control = (HtmlArrayViewerModel)Element;

			_connectionHelper.AddElementToHtml(control);
		}

		/// <summary>
		/// Called after the view model is added to the visual tree.
		/// </summary>
		protected override void OnAddedToVisualTree()
		{
			// The flag is set before the base call, so children added during
			// base.OnAddedToVisualTree are not dropped by AddChild.
			_isInVisualTree = true;
			base.OnAddedToVisualTree();
            _connectionHelper.OnAddedToVisualTree();
		}

		/// <summary>
		/// Handles start of an interactive operation invoked on the element.
		/// </summary>
		/// <param name="kind">Kind of operation.</param>
		public override void BeginInteractiveOperation(InteractiveOperationKind kind)
		{
			base.BeginInteractiveOperation(kind);
			UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.Start);
        }
        
		/// <summary>
		/// Handles end of an interactive operation invoked on the element.
		/// </summary>
		/// <param name="kind">Kind of operation.</param>
		public override void EndInteractiveOperation(InteractiveOperationKind kind)
		{
			base.EndInteractiveOperation(kind);
			UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.End);
		}

		/// <summary>
		/// Notifies the JS helper that the user has started or stopped an interactive operation.
		/// </summary>
		/// <param name="operationKind">The interactive operation taking place.</param>
		/// <param name="eventType">Whether the operation is starting or ending.</param>
		private void UserInteractionChanged(InteractiveOperationKind operationKind, ConnectionHelperUserInteractionEvent eventType)
		{
			_connectionHelper.UserInteractionChanged(operationKind, eventType);

			// Send the notification to the label as well
			var control = (HtmlArrayViewerModel)Element;

			var labelElement = control.ToPanelControl().Label as VI.SourceModel.HtmlLabelModel;

			var labelViewModel = (IHtmlViewModel)this.EditControl.TryGetViewModelForModel(labelElement);

			if (labelViewModel != null)
			{
				labelViewModel.ConnectionHelper.UserInteractionChanged(operationKind, eventType);
			}
		}
		
		private void InitializeEditingPresenter(HtmlContentPresenter contentPresenter)
        {
			// Mouse input over browser content still reaches the base handlers, so selecting and
			// dragging in the editor keep working.
			contentPresenter.AlwaysInvokeBaseMouseHandlers = true;
        }

		/// <inheritdoc />
		protected override NationalInstruments.Core.PlatformVisual CreateEditingPresenter(NationalInstruments.Core.PlatformVisual proxiedElement)
		{
			var webBrowser = this.DocumentEditor?.QueryService<IHtmlBrowser>().FirstOrDefault();
			// Without a browser service, the presenter is built with a null browser.
			var presenter = new HtmlContentPresenter(webBrowser?.DesignBrowser, proxiedElement);
			InitializeEditingPresenter(presenter);
			return presenter;
		}

		/// <summary>
		/// Sets the control's view font from the model
		/// </summary>
		protected override void SetViewFontFromModel()
		{
			JsonObject result = null;
			HtmlGenerationContext context = new HtmlGenerationContext(HtmlGenerationHints.SerializeDefaultValues);

			// The font JSON is sent before the base call updates the WPF view font.
			if (HtmlGenerator.TryGenerateFontJson(Model, context, out result))
			{
				this.ConnectionHelper.UpdateProperty(result);
			}
			base.SetViewFontFromModel();
		}

		/// <summary>
		///  Method called before the current view model is removed from the visual tree.
		/// </summary>
		public override void PreRemovedFromVisualTree()
		{
			base.PreRemovedFromVisualTree();
			// The flag is cleared only after the base call, so AddChild still accepts children
			// while the base removal runs.
			_isInVisualTree = false;
			_connectionHelper.PreRemovedFromVisualTree();
		}

		private void OnHtmlEvent(string eventName, JsonValue eventData)
		{
			if (eventName == ArrayScrolledEventName)
            {
				// The event data is a JSON array with one integer per dimension, for example [3,
				// 0]. It becomes the first visible index of the proxied viewer. Every entry must
				// convert to int.
				var indexArray = ((JsonArray)eventData).Select(v => (int)v);
				((ArrayViewer)ProxiedElement).FirstIndex = new ArrayElementIndex(indexArray);
            }
		}

		/// <summary>
		/// Implementation of <see cref="IHtmlViewModel.HandleHtmlEvent(String, JsonValue)"/>.
		/// </summary>
		/// <param name="eventName">Name of the event.</param>
		/// <param name="eventData">Data of the event.</param>
		public void HandleHtmlEvent(string eventName, JsonValue eventData)
		{
			OnHtmlEvent(eventName, eventData);
		}

		/// <summary>
		/// Gets the identifier of the model element.
		/// </summary>
		public ContentId Identifier
		{
			get { return ((Content)Element).Identifier; }
		}

		/// <summary>
		/// Gets the element services of the model element.
		/// </summary>
		public IElementServices ElementServices
		{
			get { return ((Content)Element).ElementServices; }
		}
		#endregion

		#region Implementation of IAllowedInHtmlArrays

		/// <summary>
		/// Checks whether the view model can be a member of GObject arrays.  
		/// Given the limitations of GObject arrays, currently we don't allow raw JSCtrls as the array element.
		/// </summary>
		public Boolean IsAllowedInArrays
		{
			get
			{
				return false;
			}
		}
		#endregion
		
		#region Implementation of IElementViewModel

		/// <summary>
		/// We don't allow the control to be customized via the command API.
		/// </summary>
		public override bool CanCustomize
		{
			get { return false; }
		}

        #endregion
        private void ArrayViewerLoaded(object sender, RoutedEventArgs e)
        {
            var arrayViewer = (ArrayViewer)sender;
			arrayViewer.LogicalFocusCellVisualChanged -= OnArrayViewerLogicalFocusCellVisualChanged;
			arrayViewer.LogicalFocusCellVisualChanged += OnArrayViewerLogicalFocusCellVisualChanged;
            // The design-time viewer draws no background image of its own.
            CommonRenderProperties.SetBackgroundImage(arrayViewer, null);
        }

        private void OnArrayViewerLogicalFocusCellVisualChanged(object sender, LogicalFocusCellVisualChangedEventArgs e)
        {
            // The logical focus cell is set as the user navigates between cells or if the focus is lost.
            JsonObject result = new JsonObject();
            // When focus leaves the cells, the serialized index for that state is sent too, so the
            // browser clears its focused cell.
            result["focusedCell"] = JsonModelDataTypeSerializer.SerializeTableIndex(e.LogicalCellFocusIndex);
            this._connectionHelper.UpdateProperty(result);
        }

        #region CreateCommandContent
        /// <summary>
		/// Creates the command menu items based on the command context passed.
		/// </summary>
		/// <param name="context">The command context</param>
		public override void CreateCommandContent(ICommandPresentationContext context)
        {
			base.CreateCommandContent(context);
			using (context.AddConfigurationPaneContent())
			{
				// The array size type command is removed from the configuration pane only.
				context.Remove(ArrayViewerCommands.SetArraySizeTypeCommand);
			}

		}
		#endregion

		#region Private implementation

		private IEnumerable<IElementViewModel> GetControlViewModels(IEnumerable<ReparentingInformation> infos)
		{
			// Ignore array labels explicitly, they are our own
			return infos.Where(info => !(info.ViewModel.Element is LabelModel)).Select(info => info.ViewModel);
		}
		#endregion

		#region CanAddChildren

		/// <inheritdoc />
		public override bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
		{
			var arrayViewer = ProxiedElement as ArrayViewer;
			if (!infos.Any() || (arrayViewer == null))
			{
				return false;
			}

			IElementViewModel fromClipboard;

			// Paste rules apply only when exactly one non-label view model is being reparented.
			if (EnumerableHelper.TryGetSingleElement(GetControlViewModels(infos), out fromClipboard) &&
				fromClipboard != null)
			{
				// An empty array accepts the element only if it opts in through
				// IAllowedInHtmlArrays and neither is nor contains an array. This class returns
				// false there, so one array viewer cannot become another's element.
				if (ArrayElementModel == null)
				{
					IAllowedInHtmlArrays allowedInHtmlArrays =
						((IQueryService)fromClipboard).QueryService<IAllowedInHtmlArrays>().FirstOrDefault();
					if (allowedInHtmlArrays?.IsAllowedInArrays == true && !fromClipboard.IsOrContainsArrayDescendant())
					{
						// We're an empty array.  Our element can be either a new single element or an existing control in the (old) array element slot.
						// ReparentingInformation.NewPoint is stored as logical pixels relative to the pasting target, regardless of the canvas zoom level.
						SMPoint dropPoint = infos.First().NewPoint.GetPosition(arrayViewer);
						// With the index column visible, a drop whose X lies left of
						// IndexEditorWidth falls on the index editor and is refused. For example,
						// X = 20 with a width of 40 is refused.
						if (arrayViewer.IndexVisibility == Visibility.Visible && dropPoint.X < arrayViewer.IndexEditorWidth)
						{
							// Do not allow element to be dropped in "array index" area of the control
							return false;
						}
						return true;
					}
				}
				// An element already parented to this array is refused, so an array cannot take
				// its own element a second time.
				if (fromClipboard.ParentViewModel == this)
				{
					// We're already the paste target (and an existing element), don't paste an element that's parented to us.
					return false;
				}
			}
			// Check if there's any array control views that can handle the reparenting information
			ArrayViewModelAcceptChildHelper.MoveElementForReparentingInformation(infos, ProxiedElement as ArrayViewer);
			return false;
		}
		#endregion

		#region OnBoundViewChanged

		private HtmlArrayViewer GetArrayViewer(PlatformVisual view)
		{
			// The bound view is either the HtmlArrayViewer itself or a Panel holding it. For a
			// Panel, the first HtmlArrayViewer child is used, and null is returned when there is
			// none.
			return
				(view.AsPlatformSpecificView as HtmlArrayViewer) ??
				(view.AsPlatformSpecificView as Panel)?.Children.OfType<HtmlArrayViewer>().FirstOrDefault();
		}
		
		private bool _boundViewChanging = false;

		/// <inheritdoc/>
		protected override void OnBoundViewChanged(NationalInstruments.Core.PlatformVisual oldView)
		{
			// While this flag is set, AddChild skips PostAddedToVisualTree and RemoveChild skips
			// PreRemovedFromVisualTree. Children that base.OnBoundViewChanged moves between views
			// are not re-announced to the browser.
			_boundViewChanging = true;
			base.OnBoundViewChanged(oldView);
			var oldArrayViewerView = GetArrayViewer(oldView);
			if (oldArrayViewerView != null)
			{
				oldArrayViewerView.SizeChanged -= ViewSizeChanged;
			}
			var newArrayViewerView = GetArrayViewer(View);
			if (newArrayViewerView != null)
			{
				newArrayViewerView.SizeChanged += ViewSizeChanged;
				// Initial sync of JS control to the display.
				UpdateJSControlSize(newArrayViewerView);
				// JS control provides its own border, hide the designtime element border here.
				newArrayViewerView.Opacity = 0;
			}
			_boundViewChanging = false;
		}
		
		#endregion // OnBoundViewChanged

		#region View Sizing

		/// <summary>
		/// Calls UpdateJSControlSize, updates when DesignView size is changed.
		/// </summary>
		/// <param name="sender">Source of event</param>
		/// <param name="e">Event Arguments</param>
		private void ViewSizeChanged(object sender, SizeChangedEventArgs e)
		{
			UpdateJSControlSize((HtmlArrayViewer)sender);
		}

		/// <summary>
		/// Updates the view size of the bound HtmlJSControl.
		/// </summary>
		/// <param name="arrayViewer">The Html JS Control view.</param>
		private void UpdateJSControlSize(HtmlArrayViewer arrayViewer)
		{
			// WPF reports zero actual size before layout. A view that is unloaded or has no area
			// is ignored, and the cached size keeps its previous value, which is NaN before the
			// first real measurement.
			if (!arrayViewer.IsLoaded || arrayViewer.ActualWidth <= 0 || arrayViewer.ActualHeight <= 0)
			{
				return;
			}
			_viewWidth = (float)arrayViewer.ActualWidth;
			_viewHeight = (float)arrayViewer.ActualHeight;

			// While a transaction's atomic action is open, the size is only cached and the push is
			// deferred to HandleAtomicActionCompleteCore. Each call overwrites the cache, so
			// several resizes inside one action send one update carrying the last measured size.
			if (Model.TransactionManager.InAtomicAction)
			{
				// Use the cached sizes once the atomic action completes.
				_updateViewSizeOnAtomicActionComplete = true;
				return;
			}

			UpdateJSControlSizeCore();
		}

		private void UpdateJSSize(PanelCommon.Design.HtmlConnectionHelper helper, float width, float height)
		{
			JsonObject size = new JsonObject();
			size["width"] = JsonModelDataTypeSerializer.SerializePosition(width);
			size["height"] = JsonModelDataTypeSerializer.SerializePosition(height);
			helper.UpdateProperty(size);
		}

		private void UpdateJSControlSizeCore()
		{
			UpdateJSSize(_connectionHelper, _viewWidth, _viewHeight);
			// The element view model is sized from the element model's Width and Height, not from
			// the outer view. Its browser control can therefore differ in size from the array's.
			if (ArrayElementViewModel is IHtmlComponentViewModel viewModel &&
				ArrayElementModel is VisualModel visual)
			{
				UpdateJSSize((HtmlConnectionHelper)viewModel.ConnectionHelper, visual.Width, visual.Height);
			}
		}
		#endregion // View Sizing

		#region AddChild/RemoveChild

		/// <inheritdoc />
		public override void AddChild(IViewElementViewModel child)
		{
			// Children are attached only while this view model is in the visual tree.
			// PostAddedToVisualTree runs only after base.AddChild has parented the child.
			if (!_isInVisualTree)
			{
				return;
			}
			base.AddChild(child);
			if (_boundViewChanging)
			{
				return;
			}
			child.PostAddedToVisualTree();
		}

		/// <inheritdoc />
		public override void RemoveChild(IViewElementViewModel child)
		{
			base.RemoveChild(child);
			if (_boundViewChanging)
			{
				return;
			}
			child.PreRemovedFromVisualTree();
		}

		#endregion // AddChild/RemoveChild

		#region View Entry Management

		/// <inheritdoc />
		protected override NationalInstruments.Design.ViewEntry CreateArrayElementViewEntry()
		{
			return new HtmlArrayElementViewEntry();
		}

		private class HtmlArrayElementViewEntry : NationalInstruments.Design.ViewEntry
		{
			public HtmlArrayElementViewEntry() : base(true) { }

			public override bool CanUpdateViewProperty(PropertySymbol identifier)
			{
				// Every property change on the element entry may be pushed to its view.
				return true;
			}
		}
		#endregion // View Entry Management
	}
}
