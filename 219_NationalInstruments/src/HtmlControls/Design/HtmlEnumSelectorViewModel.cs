using System;
using System.ComponentModel;
using System.Json;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using HtmlConnectionHelper = NationalInstruments.PanelCommon.Design.HtmlConnectionHelper;
using IHtmlViewModel = NationalInstruments.PanelCommon.Design.IHtmlViewModel;
using IHtmlComponentViewModel = NationalInstruments.PanelCommon.Design.IHtmlComponentViewModel;
using ConnectionHelperUserInteractionEvent = NationalInstruments.PanelCommon.Design.ConnectionHelperUserInteractionEvent;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.HtmlVI.Design;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.HtmlControls.Design
{
	/// <summary>
	/// HTML bridge partner for EnumSelectorViewModel class.
	/// </summary>
	public class HtmlEnumSelectorViewModel : EnumSelectorViewModel, IHtmlViewModel, IHtmlComponentViewModel, IElementViewModel, IViewModel, IQueryService, INotifyPropertyChanged, IServiceAggregator, ISelectableItem, IAllowedInHtmlArrays
	{
		/// <summary>
		/// HTMl connection helper, used to communicate to the HTML client.
		/// </summary>
		private HtmlConnectionHelper _connectionHelper;

		/// <summary>
		/// Indicates if the view is being replaced
		/// </summary>
		private static bool _replacingView = false;

		/// <summary>
		/// Indicates if the view is being created
		/// </summary>
		private static bool _creatingView = false;

		/// <summary>
		/// Indicates whether the model is in visual tree.
		/// </summary>
		private bool _isInVisualTree;

		/// <summary>
		/// Indicates whether the model is in visual tree.
		/// </summary>
		public bool IsInVisualTree { get { return _isInVisualTree; } }

		/// <summary>
		/// specialized and actual view.  May be the same object, depending or available controls.
		/// </summary>
		private object _specialView;

		/// <summary>
		/// Indicates whether the base class should handle the current model property change.
		/// </summary>
		private bool _callBaseModelPropertyChanged;

		/// <inheritdoc />
		public IHtmlConnectionHelper ConnectionHelper => _connectionHelper;

		/// <summary>
		/// Creates an instance of the HtmlEnumSelectorViewModel
		/// </summary>
		/// <param name="model">Source model for this view model</param>
		public HtmlEnumSelectorViewModel(Element model)
			: base((EnumSelectorModel)model)
		{
			// The helper is created here so it exists before any visual-tree, property or
			// interaction callback uses it.
			_connectionHelper = new HtmlConnectionHelper(this);
		}

		/// <summary>
		/// Initialize the view model
		/// </summary>
		protected override void OnInitialized()
		{
			base.OnInitialized();

			// Registration happens only when the editor offers a bounds-update service; without
			// one this control gets no bounds updates.
			var boundsUpdateEventService = DocumentEditor.QueryService<IHtmlBoundsUpdateEventService>().FirstOrDefault();
			if (boundsUpdateEventService != null)
			{
				boundsUpdateEventService.RegisterForBoundsUpdates(this);
			}
		}


		/// <summary>
		/// Replaces the view with the HTML browser.
		/// </summary>
		public void ReplaceHtmlView()
		{
			// Both flags are static, so a replace or creation in progress on any enum selector
			// makes this call do nothing on every enum selector.
			if (!_replacingView && !_creatingView)
			{
				_replacingView = true;
				var content = (FrameworkElement)CreateView();
				ReplaceView(content);
				// The flag stays set through ReplaceView so that AddElementToHtml, if reached
				// during the replace, reports a replacement to the helper.
				_replacingView = false;
			}
		}


		/// <inheritdoc/>
		protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
		{
			// ReplaceHtmlView is ignored while the base builds the visual control, so creation
			// cannot start a nested replace.
			_creatingView = true;
			var returnValue = base.CreateVisualControl(parent);
			_creatingView = false;
			return returnValue;
		}

		/// <summary>
		/// Special view that holds on to the actual view object
		/// </summary>
		private void CreateSpecialView()
		{
			// Helper is built for the runtime type of the selector's value type; the control made
			// for it is not returned as the view.
			var type = PFTypes.ValriTorToRuntimeType(SelectorModel.ValueType);
			var control = CreateViewForType(type);
			Helper = CreateHelper(type, this, control);

			// The Html design view is immaterial because we don't use it.
			_specialView = new System.Windows.Controls.Control();
		}

		/// <inheritdoc/>
		public override object CreateView()
		{
			// Cleared first so a rebuild never returns the previous view object.
			_specialView = null;
			CreateSpecialView();

			// A specialized view may not have been available
			if (_specialView == null)
			{
				// The Html design view is immaterial because we don't use it.
				_specialView = new System.Windows.Controls.Control();
			}
			return _specialView;
		}

		/// <summary>
		/// Handle specialized model property changes.
		/// </summary>
		/// <param name="modelElement">Model element that changed.</param>
		/// <param name="propertyName">Name of the property that changed.</param>
		/// <param name="transactionItem">Transaction item performing the change.</param>
		private void OnModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
		{
			// Changes on SelectorInfoModel elements update the item list in the HTML client and
			// are kept from the base handler.
			if (modelElement is SelectorInfoModel)
			{
				HtmlViewModelExtensions.UpdateSelectorItems(this);
				_callBaseModelPropertyChanged = false;
			}
		}

		/// <inheritdoc/>
		public void UpdateReadOnly()
		{
			var generationContext = new HtmlGenerationContext(HtmlGenerationHints.Dynamic);
			JsonObject result;
			if (HtmlGenerator.TryGenerateReadOnlyJson(Model, generationContext, out result))
			{
				ConnectionHelper.UpdateProperty(result);
			}
		}

		/// <inheritdoc/>
		public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
		{
			// Only a directionality change on this control's own model resends the read-only
			// state.
			if (modelElement == Model && propertyName == IDirectionalControlConstants.DirectionalityName)
			{
				UpdateReadOnly();
			}
			// Forwarding to the base is the default and must be set before OnModelPropertyChanged,
			// which clears it to skip the base call.
			_callBaseModelPropertyChanged = true;
			OnModelPropertyChanged(modelElement, propertyName, transactionItem);

			if (_callBaseModelPropertyChanged)
			{
				base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
			}
		}

		/// <inheritdoc/>
		protected override void SetProperty(PropertySymbol identifier, object value)
		{
			// The HTML differential updates traversal will already be setting this property.  Don't set it again and cause redundant events!
			if (identifier != HtmlEnumSelectorModel.ExtrasSymbol && !IsInitializingProxiedObject)
			{
				// Skipped for Extras and while the proxied object is initializing; OnSetProperty
				// below still runs in both cases.
				var generationContext = new HtmlGenerationContext(HtmlGenerationHints.Dynamic);
				JsonObject result;
				// When no JSON can be generated for the property, nothing is sent to the client.
				if (HtmlGenerator.TryGeneratePropertyJson(Model, identifier, generationContext, out result))
				{
					ConnectionHelper.UpdateProperty(result);
				}
			}

			this.OnSetProperty(identifier, value, ConnectionHelper);
			// Only Width, Height, Left and Top reach the base; other properties are left to the
			// HTML client and never applied to the WPF view.
			switch (identifier.Name)
			{
				// Only size and position changes are passed on to the base view model.
				case (nameof(HtmlEnumSelectorModel.Width)):
				case (nameof(HtmlEnumSelectorModel.Height)):
				case (nameof(HtmlEnumSelectorModel.Left)):
				case (nameof(HtmlEnumSelectorModel.Top)):
					base.SetProperty(identifier, value);
					break;
				default:
					break;
			}
		}

		/// <inheritdoc/>
		public void DoSetProperty(PropertySymbol identifier, object value)
		{
			// Unlike SetProperty, this forwards any property to the base with no HTML update and
			// no filtering.
			base.SetProperty(identifier, value);
		}

		/// <inheritdoc/>
		public bool CanSetToControl => true;

		/// <inheritdoc/>
		public void AddElementToHtml()
		{
			var model = (HtmlEnumSelectorModel)Element;
			// Passing the replace flag lets the helper tell a re-add after ReplaceHtmlView from a
			// first add.
			_connectionHelper.AddElementToHtml(model, _replacingView);
		}

		/// <inheritdoc/>
		protected override void OnAddedToVisualTree()
		{
			// Set before the base call so work the base triggers already sees IsInVisualTree as
			// true.
			_isInVisualTree = true;
			base.OnAddedToVisualTree();
			_connectionHelper.OnAddedToVisualTree();
		}

		/// <inheritdoc />
		public override void BeginInteractiveOperation(InteractiveOperationKind kind)
		{
			// The base starts the operation before the HTML client is told; on end the base also
			// goes first.
			base.BeginInteractiveOperation(kind);
			UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.Start);
		}

		/// <inheritdoc />
		public override void EndInteractiveOperation(InteractiveOperationKind kind)
		{
			base.EndInteractiveOperation(kind);
			UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.End);
		}

		/// <summary>
		/// Convey interactive operation status to user interaction event service if present.
		/// </summary>
		/// <param name="operationKind">Interactive operation update.</param>
		/// <param name="eventType">Type of change.</param>
		private void UserInteractionChanged(InteractiveOperationKind operationKind, ConnectionHelperUserInteractionEvent eventType)
		{
			// The label's view model is told too; when none comes back for the label, the
			// null-conditional call skips it.
			_connectionHelper.UserInteractionChanged(operationKind, eventType);

			// LabVIEW.NET ring selector views may be associated with either a parent editable label or
			// an non-editable label (child) that may have colors set on it instead of in the parent ring selector.
			// These label relationships are represented at html design time by the model attribute LabelReference’
			// , whereas the actual Html code involves either nesting the label html inside the ring selector (parent) main div,
			// or setting the  the label inner text (html) from the ring selector (parent) . Because of this inconsistency ,
			// we must connect to the corresponding view model label for operations that might result from changes in Html label elements,
			// such as colors set from a child html label, or interactive panel update transactions following Html changes in an editable parent.

			var labelModel = ((HtmlEnumSelectorModel)Element).ToPanelControl().Label as HtmlLabelModel;
			((IHtmlComponentViewModel)EditControl.TryGetViewModelForModel(labelModel))?.ConnectionHelper.UserInteractionChanged(operationKind, eventType);
		}


		/// <summary>
		/// Gets the design presenter to use when editing inline.
		/// </summary>
		/// <param name="proxiedElement">The visualization of this element, which will be proxied into the presenter.</param>
		/// <returns>The inline editing presenter.</returns>
		protected override PlatformVisual CreateEditingPresenter(PlatformVisual proxiedElement)
		{
			IHtmlBrowser htmlBrowser = null;

			// Without a document editor or browser service, the presenter gets a null design
			// browser.
			if (DocumentEditor != null)
				htmlBrowser = DocumentEditor.QueryService<IHtmlBrowser>().FirstOrDefault();

			return new HtmlContentPresenter(htmlBrowser?.DesignBrowser, (FrameworkElement)proxiedElement);
		}

		/// <inheritdoc />
		protected override void SetViewFontFromModel()
		{
			// Override font from model, Html jquery update will handle it.
			var generationContext = new HtmlGenerationContext(HtmlGenerationHints.Dynamic);
			JsonObject json;
			// The base font handling is not called, so the font reaches only the HTML client,
			// never the WPF view.
			if (HtmlGenerator.TryGenerateFontJson(this.Model, generationContext, out json))
			{
				ConnectionHelper.UpdateProperty(json);
			}
		}

		/// <inheritdoc/>
		public override void PreRemovedFromVisualTree()
		{
			base.PreRemovedFromVisualTree();
			// Cleared after the base call so the base still sees the control as in the tree while
			// it runs.
			_isInVisualTree = false;
			_connectionHelper.PreRemovedFromVisualTree();
		}

		/// <inheritdoc />
		public void HandleHtmlEvent(string eventName, JsonValue eventData)
		{
		}

		/// <inheritdoc />
		public ContentId Identifier => ((Content)Element).Identifier;


		/// <inheritdoc />
		public IElementServices ElementServices => Element.ElementServices;

		/// <inheritdoc />
		public bool IsAllowedInArrays => true;


		/// <inheritdoc />
		public override bool CanCustomize => false;


		/// <inheritdoc />
		public override ResizeDirections ResizeDirections => ResizeDirections.All;

		/// <inheritdoc />
		public override void AddComponent(IUIViewModel componentViewModel)
		{
			base.AddComponent(componentViewModel);
			this.AddComponentHelper(componentViewModel);
		}

		/// <inheritdoc />
		public override void RemoveComponent(IUIViewModel componentViewModel)
		{
			base.RemoveComponent(componentViewModel);
			this.RemoveComponentHelper(componentViewModel);
		}

		/// <inheritdoc />
		public override void CreateCommandContent(ICommandPresentationContext context)
		{
			base.CreateCommandContent(context);
			using (context.AddConfigurationPaneContent())
			using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
			{
				// Not supporting editing arrays on the web.
				var parentArray = Model.GetFirstAncestorOfType<HtmlArrayViewerModel>(StopAtAncestor.TransactionInProgress);
				// The edit-items command is offered only when no HtmlArrayViewerModel ancestor is
				// found.
				if (parentArray == null)
				{
					context.Add(HtmlSelectorCommands.EditSelectionCommand, ChoiceComboBoxFactory.ForConfigurationPane);
				}
			}
		}


		/// <inheritdoc />
		protected override bool ShouldUpdateHeightWhenFontSizeChanges => false;
	} // class HtmlEnumSelectorViewModel
} // namespace NationalInstruments.HtmlControls.Design
