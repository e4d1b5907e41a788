using System;
using System.Collections.Generic;
using System.Json;
using System.Linq;
using System.Windows;
using System.Windows.Annotations;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Xml;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlVI.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Controls.LabVIEW.Design;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.SourceModel;
using NationalInstruments.VI;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.HtmlControls.Design {
	/// <summary>
	/// View model responsible for the creation of HTML list box selectors.
	/// </summary>
	public class HtmlListBoxSelectorViewModel : LVSelectorViewModel, IHtmlViewModel, IAllowedInHtmlArrays
	{
		#region Private Fields

		/// <summary>
		/// Created once in the constructor and kept for the view model's lifetime; every JSON
		/// update to the browser preview goes through it.
		/// </summary>
		private HtmlConnectionHelper _connectionHelper;
		/// <summary>
		/// Set on entry to the visual tree and cleared on pre-removal; read through IsInVisualTree.
		/// </summary>
		private bool _isInVisualTree;

		private object _specialView;

		/// <summary>
		/// Reset to true at the start of each ModelPropertyChanged call; OnModelPropertyChanged
		/// clears it to skip the base handler for selector info changes.
		/// </summary>
		private bool _callBaseModelPropertyChanged;

		#endregion

		/// <summary>
		/// Command for editing the values of the list box.
		/// </summary>
		public static readonly ICommandEx EditListBoxValuesCommand = new ShellRelayCommand
		{
			UniqueId = "NI.EnumCommands.EnumListBoxValuesCommand"
		};

		#region Properties

		/// <summary>
		/// Gets a value indicating whether this instance is in visual tree.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is in visual tree; otherwise, <c>false</c>.
		/// </value>
		public bool IsInVisualTree => _isInVisualTree;

		/// <summary>
		/// Gets the connection helper.
		/// </summary>
		/// <value>
		/// The connection helper.
		/// </value>
		public IHtmlConnectionHelper ConnectionHelper => _connectionHelper;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="HtmlListBoxSelectorViewModel" /> class.
		/// </summary>
		/// <param name="model">The model.</param>
		public HtmlListBoxSelectorViewModel(Element model)
			: base((ListBoxSelectorModel)model)
		{
			// The base call above already cast model to ListBoxSelectorModel, so any other element
			// type throws InvalidCastException before this line runs.
			_connectionHelper = new HtmlConnectionHelper(this);
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Called after after the model is recreated.  Override this method to perform any necessary initialization when the model changes.
		/// </summary>
		protected override void OnInitialized()
		{
			base.OnInitialized();
			// When no bounds update service is offered, the control is not registered and gets no
			// bounds updates from it.
			var service = DocumentEditor.QueryService<IHtmlBoundsUpdateEventService>().FirstOrDefault();
			if (service != null)
			{
				service.RegisterForBoundsUpdates(this);
			}
		}

		/// <summary>
		/// Create the special view
		/// </summary>
		private void CreateSpecialView()
		{
			// The helper and LVSelector are set up from the runtime type of the selector's value
			// type, but the view kept is the one from CreateViewForType, not the LVSelector.
			var runtimeType = SelectorModel.ValueType.ValriTorToRuntimeType();
			var view = new LVSelector();
			Helper = CreateHelper(runtimeType, this, view);
			SetupNewView(view);
			var derivedView = CreateViewForType(runtimeType);

			_specialView = derivedView;
		}

		/// <summary>
		/// Creates the view for this selector view model.
		/// </summary>
		/// <returns>The platform visual for the view model.</returns>
		public override object CreateView()
		{
			// Cleared first so a view from an earlier call is never returned.
			_specialView = null;

			CreateSpecialView();

			// CreateViewForType in this class returns a new Control; this fallback covers an
			// override that returns null.
			if (_specialView == null)
			{
				// Most likely we are in the palette, so we don't really need this editable for now.
				_specialView = new System.Windows.Controls.Control();
			}
			return _specialView;
		}

		/// <summary>
		/// Handler called when a property on a model element changes.
		/// </summary>
		/// <param name="modelElement">Element whose property was changed.</param>
		/// <param name="propertyName">Name of the property that changed.</param>
		/// <param name="transactionItem">Transaction items for the model property changed event.</param>
		private void OnModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
		{
			// A change on a SelectorInfoModel rebuilds the items here and stops the base handler;
			// any other element leaves the flag as it was.
			var selectorInfoModel = modelElement as SelectorInfoModel;
			if (selectorInfoModel != null)
			{
				this.UpdateSelectorItems();
				_callBaseModelPropertyChanged = false;
			}
		}

		/// <summary>
		/// Update HTML property with ReadOnly info.
		/// </summary>
		public void UpdateReadOnly()
		{
			// Read-only state is regenerated from the model and pushed as JSON; if generation
			// fails nothing is sent.
			var generationContext = new HtmlGenerationContext(HtmlGenerationHints.BundleResourcesForLocalPage);
			if (HtmlGenerator.TryGenerateReadOnlyJson(Model, generationContext, out var readOnlyValue))
			{
				ConnectionHelper.UpdateProperty(readOnlyValue);
			}
		}

		/// <summary>
		/// Override that is called when a property on a model element changes.
		/// </summary>
		/// <param name="modelElement">Element whose property was changed.</param>
		/// <param name="propertyName">Name of the property that changed.</param>
		/// <param name="transactionItem">Transaction items for the model property changed event.</param>
		/// <remarks>
		/// Do not call this method directly, this is called when property on a model element changes.
		/// </remarks>
		public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
		{
			// A directionality change on this control's own model also refreshes the read-only
			// JSON; the same name on another element does not.
			if (modelElement == Model && propertyName == IDirectionalControlConstants.DirectionalityName)
			{
				UpdateReadOnly();
			}

			// Must be set before dispatch because OnModelPropertyChanged may clear it; the base
			// handler then runs only for elements that are not a SelectorInfoModel.
			_callBaseModelPropertyChanged = true;
			OnModelPropertyChanged(modelElement, propertyName, transactionItem);
			if (_callBaseModelPropertyChanged)
			{
				base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
			}
		}

		/// <summary>
		/// Sets the value of this VisualViewModel's property named by the given identifier.
		/// </summary>
		/// <param name="identifier">The identifier of the property as defined by PropertyIdentifier.</param>
		/// <param name="value">The new value of the property.</param>
		/// <remarks>
		/// Derived types may override this method in order to customize the result of setting the named property.
		/// </remarks>
		protected override void SetProperty(PropertySymbol identifier, object value)
		{
			// The extras property, and any value set while the proxied object is still
			// initialising, is not pushed to the browser; everything else is regenerated from the
			// model and sent if generation succeeds.
			if (identifier != HtmlListBoxSelectorModel.ExtrasSymbol && !IsInitializingProxiedObject)
			{
				var generationContext = new HtmlGenerationContext(HtmlGenerationHints.BundleResourcesForLocalPage);
				if (HtmlGenerator.TryGeneratePropertyJson(Model, identifier, generationContext, out var json))
				{
					ConnectionHelper.UpdateProperty(json);
				}
			}

			// Runs for every identifier, including the extras and during initialisation.
			this.OnSetProperty(identifier, value, ConnectionHelper);

			// Only position and size are forwarded to the base class; every other property is
			// handled only by the JSON update and OnSetProperty above.
			switch (identifier.Name)
			{
				case nameof(VisualModel.Width):
				case nameof(VisualModel.Height):
				case nameof(VisualModel.Left):
				case nameof(VisualModel.Top):
					base.SetProperty(identifier, value);
					break;
			}
		}

		/// <summary>
		/// Expose SetProperty as public
		/// </summary>
		/// <param name="identifier">ViewModel defined identifier.</param>
		/// <param name="value">The value of the property.</param>
		public void DoSetProperty(PropertySymbol identifier, object value)
		{
			SetProperty(identifier, value);
		}

		/// <summary>
		/// Gets a value indicating whether this instance can set to control.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance can set to control; otherwise, <c>false</c>.
		/// </value>
		public bool CanSetToControl => true;

		/// <summary>
		/// Adds the element to HTML.
		/// </summary>
		public void AddElementToHtml()
		{
			// Needs Element to be an HtmlListBoxSelectorModel, a narrower type than the
			// constructor checks; otherwise the cast throws.
			var model = (HtmlListBoxSelectorModel)Element;
			_connectionHelper.AddElementToHtml(model);
		}

		/// <summary>
		/// Called when added to visual tree.
		/// </summary>
		protected override void OnAddedToVisualTree()
		{
			// Set before the base and helper run, so IsInVisualTree already reads true during
			// their work.
			_isInVisualTree = true;
			base.OnAddedToVisualTree();
			_connectionHelper.OnAddedToVisualTree();
		}

		/// <summary>
		/// Begins the interactive operation.
		/// </summary>
		/// <param name="kind">The kind.</param>
		public override void BeginInteractiveOperation(InteractiveOperationKind kind)
		{
			// Base handling runs first, then the preview and the label are told the operation
			// began.
			base.BeginInteractiveOperation(kind);
			UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.Start);
		}

		/// <summary>
		/// Ends the interactive operation.
		/// </summary>
		/// <param name="kind">The kind.</param>
		public override void EndInteractiveOperation(InteractiveOperationKind kind)
		{
			// Base handling runs first, then the preview and the label are told the operation
			// ended.
			base.EndInteractiveOperation(kind);
			UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.End);
		}

		/// <summary>
		/// User interaction changed for drag and resize operations.
		/// </summary>
		/// <param name="operationKind">Operation kind.</param>
		/// <param name="eventType">Event type.</param>
		private void UserInteractionChanged(InteractiveOperationKind operationKind, ConnectionHelperUserInteractionEvent eventType)
		{
			// The control's own preview is notified first, then its label's.
			_connectionHelper.UserInteractionChanged(operationKind, eventType);

			// No label, a label that is not an HtmlLabelModel, or a label without a view model is
			// skipped by the null-conditional; a view model that is found must implement
			// IHtmlViewModel or the cast throws.
			var label = ((HtmlListBoxSelectorModel)Element).ToPanelControl().Label as HtmlLabelModel;

			((IHtmlViewModel)EditControl.TryGetViewModelForModel(label))?.ConnectionHelper.UserInteractionChanged(operationKind, eventType);
		}

		/// <summary>
		/// Creates the editing presenter for the given proxied element.
		/// </summary>
		/// <param name="proxiedElement">The platform visual being proxied.</param>
		/// <returns>The editing presenter for the selector.</returns>
		protected override PlatformVisual CreateEditingPresenter(PlatformVisual proxiedElement)
		{
			// With no document editor or no browser service, the presenter is created with a null
			// browser.
			IHtmlBrowser htmlBrowser = null;
			if (DocumentEditor != null)
			{
				htmlBrowser = DocumentEditor.QueryService<IHtmlBrowser>().FirstOrDefault();
			}
			return new HtmlContentPresenter(htmlBrowser?.DesignBrowser, proxiedElement);
		}

		/// <summary>
		/// Sets the view text font to the value of the model.
		/// </summary>
		protected override void SetViewFontFromModel()
		{
			// Fonts go to the browser as JSON rather than to a WPF view; nothing is sent if
			// generation fails.
			var generationContext = new HtmlGenerationContext(HtmlGenerationHints.BundleResourcesForLocalPage);
			if (HtmlGenerator.TryGenerateFontJson(Model, generationContext, out var json))
			{
				ConnectionHelper.UpdateProperty(json);
			}
		}

		/// <summary>
		/// Either the element or one of its parents has been removed from the visual tree.
		/// </summary>
		public override void PreRemovedFromVisualTree()
		{
			base.PreRemovedFromVisualTree();
			// Cleared after the base runs, so IsInVisualTree is still true during base removal and
			// already false when the helper runs.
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
		public bool IsAllowedInArrays => false;

		/// <inheritdoc />
		public override bool CanCustomize => false;
		
		#region Abstract classes derived from LVSelectorViewModel

		/// <summary>
		/// Creates a view specific to our exact enum type.
		/// </summary>
		/// <param name="selectorType">Type of the selector.</param>
		protected override FrameworkElement CreateViewForType(Type selectorType)
		{
			// Most likely we are in the palette, so we don't really need this editable for now.
			return new System.Windows.Controls.Control();
		}

		/// <summary>
		/// Gets the resize capabilities of the element.
		/// </summary>
		/// <value>
		/// A <see cref="T:NationalInstruments.SourceModel.ResizeDirections" /> indicating the resize capabilities of this content in the
		/// document.
		/// </value>
		/// <remarks>
		/// This property is typically used by the UI designer to determine the resize manipulation handles that should be displayed on a
		/// selected element.
		/// </remarks>
		public override ResizeDirections ResizeDirections => ResizeDirections.Custom;

		/// <summary>
		/// Indicates to the base whether size should be updated when font size is changed
		/// </summary>
		protected override bool ShouldUpdateHeightWhenFontSizeChanges => false;

		/// <inheritdoc />
		public override void AddComponent(IUIViewModel componentViewModel)
		{
			// Base registration comes first, then the HTML-specific component handling.
			base.AddComponent(componentViewModel);
			this.AddComponentHelper(componentViewModel);
		}

		/// <inheritdoc />
		public override void RemoveComponent(IUIViewModel componentViewModel)
		{
			base.RemoveComponent(componentViewModel);
			this.RemoveComponentHelper(componentViewModel);
		}

		/// <summary>
		/// Creates the context menu contents (command set extensions) for this model.
		/// </summary>
		/// <param name="context">The context.</param>
		public override void CreateCommandContent(ICommandPresentationContext context)
		{
			base.CreateCommandContent(context);

			using (context.AddConfigurationPaneContent())
			{
				using (context.AddGroup(ConfigurationPaneCommands.ItemsGroupCommand))
				{
					context.Add(EditListBoxValuesCommand, SelectorItemsEditorVisualFactory.ForConfigurationPane);
				}

				using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
				{
					// Unlike the drop-down, these behaviour commands are added whatever the
					// ancestors are.
					context.Add(HtmlListBoxCommands.AllowEmptySelectionCommand);
					context.Add(HtmlListBoxCommands.SetListBoxSelectionModeCommand);
				}

				// Takes text alignment out of the configuration pane, including an entry the base
				// call may have added.
				context.Remove(TextCommands.TextAlignmentCommand);
			}
		}

		/// <summary>
		/// Create an instance of the appropriate ISelectorInfoModel type for this selector
		/// </summary>
		public ISelectorInfoModel CreateInfoModel()
		{
			// List boxes use their own selector info model rather than the enum kind the drop-down
			// uses.
			return ListBoxSelectorInfoModel.Create(ElementCreateInfo.ForNew);
		}

		/// <summary>
		/// Returns the foreground resource for the control
		/// </summary>
		protected override ResourceUri ForegroundUri => new ResourceUri(typeof(ControlsModelResources), "Resources/FrontPanel/NeutralListBoxControl");
		#endregion
		#endregion
	}
}
