/*
 * Design-time view model for an HTML cursor that keeps the editor's HTML copy of the control in
 * step with its model. SetProperty turns each changed property into JSON with HtmlGenerator and
 * pushes it through the HtmlConnectionHelper. Only the size and position properties are also
 * handed to the base class. The helper is created in the constructor and told when the view model
 * enters or leaves the visual tree, and _isInVisualTree records that state for IsInVisualTree.
 * Start and end of interactive operations go to both this helper and the helper of the control's
 * HTML label, so the two stay in step.
 */
using System.Json;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.HtmlControls.Design
{
	/// <summary>
	/// ViewModel for HtmlCursor.
	/// </summary>
	public class HtmlCursorViewModel : NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer.CursorViewModel, IHtmlViewModel, IAllowedInHtmlArrays
	{
		/// <summary>
		/// Created once in the constructor with this view model as owner; every JSON update and
		/// every tree or interaction notification goes through it.
		/// </summary>
		private HtmlConnectionHelper _connectionHelper;
		/// <summary>
		/// Set true in OnAddedToVisualTree and false in PreRemovedFromVisualTree; read through
		/// IsInVisualTree.
		/// </summary>
		private bool _isInVisualTree;
		private object _specialView;
		private bool _callBaseModelPropertyChanged;
		
		/// <summary>
		/// Determines if the view model is in the visual tree.
		/// </summary>
		public bool IsInVisualTree => _isInVisualTree;
		
		/// <summary>
		/// Returns the helper responsible for handling the HTML interactions.
		/// </summary>
		public IHtmlConnectionHelper ConnectionHelper => _connectionHelper;
		
		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="model">The View Model's Model</param>
		public HtmlCursorViewModel(Element model)
			: base(model as CursorModel)
		{
			_connectionHelper = new HtmlConnectionHelper(this);
		}
		
		///<inheritdoc/>
		protected override void OnInitialized()
		{
			base.OnInitialized();
		}
		
		///<inheritdoc/>
		public override object CreateView()
		{
			_specialView = null;
			if (_specialView == null)
			{
				_specialView = new Control();
			}

			return _specialView;
		}
		
		/// <summary>
		/// Sends the read-only information to HTML.
		/// </summary>
		public void UpdateReadOnly()
		{
			JsonObject jsonResult;
			var context = new HtmlGenerationContext(HtmlGenerationHints.ForEditor);
			
			// JSON is sent only when the generator reports success; a false result leaves the HTML
			// side as it was.
			if (HtmlGenerator.TryGenerateReadOnlyJson(Model, context, out jsonResult))
			{
				ConnectionHelper.UpdateProperty(jsonResult);
			}
		}
		
		/// <inheritdoc/>
		public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
		{
			// Only a directionality change on this view model's own model refreshes the read-only
			// JSON; changes to other elements or properties skip that refresh.
			if (modelElement == Model && propertyName == IDirectionalControlConstants.DirectionalityName)
			{
				UpdateReadOnly();
			}
			_callBaseModelPropertyChanged = true;
			
			if (_callBaseModelPropertyChanged)
			{
				base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
			}
		}
		
		/// <inheritdoc/>
		protected override void SetProperty(PropertySymbol identifier, object value)
		{
			// The extras property, and any property set while the proxied object is being
			// initialized, is not turned into JSON; every other property is sent to HTML before
			// anything else happens.
			if (identifier != HtmlCursorModel.ExtrasSymbol && !IsInitializingProxiedObject)
			{
				JsonObject jsonResult;
				var context = new HtmlGenerationContext(HtmlGenerationHints.ForEditor);
				
				if (HtmlGenerator.TryGeneratePropertyJson(Model, identifier, context, out jsonResult))
				{
					ConnectionHelper.UpdateProperty(jsonResult);
				}
			}
			
			// Runs for every identifier, whether or not JSON was sent above.
			this.OnSetProperty(identifier, value, ConnectionHelper);
			
			// For example, a change to Width reaches both HTML and the base view model, while a
			// property with any other name reaches HTML only.
			switch (identifier.Name) // Because we don't control CursorModel we must set these properties
			{
				case "Width": 
				case "Height": 
				case "Left": 
				case "Top": 
					base.SetProperty(identifier, value);
					break;
			}
		}
		
		/// <inheritdoc/>
		public void DoSetProperty(PropertySymbol identifier, object value)
		{
			// Skips the JSON step and the layout filter in SetProperty and hands any property
			// straight to the base class; the font setters below rely on this.
			base.SetProperty(identifier, value);
		}

		/// <summary>
		/// Returns if this control can be set to a HTML control.
		/// </summary>
		public bool CanSetToControl 
		{ 
			get { return true; } 
		}
		
		/// <summary>
		/// Adds the model to the visual tree.
		/// </summary>
		public void AddElementToHtml()
		{
			// The cast throws if the element is not an HtmlCursorModel.
			var model = (HtmlCursorModel)Element;
			_connectionHelper.AddElementToHtml(model);
		}
		
		/// <inheritdoc/>
		protected override void OnAddedToVisualTree()
		{
			// The flag is set before the base and the helper run, so anything they call already
			// sees IsInVisualTree as true.
			_isInVisualTree = true;
			base.OnAddedToVisualTree();
			_connectionHelper.OnAddedToVisualTree();
		}

		/// <inheritdoc/>
		public override void BeginInteractiveOperation(InteractiveOperationKind kind)
		{
			base.BeginInteractiveOperation(kind);
			UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.Start);
		}

		/// <inheritdoc/>
		public override void EndInteractiveOperation(InteractiveOperationKind kind)
		{
			base.EndInteractiveOperation(kind);
			UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.End);
		}

		private void UserInteractionChanged(InteractiveOperationKind operationKind, ConnectionHelperUserInteractionEvent eventType)
		{
			_connectionHelper.UserInteractionChanged(operationKind, eventType);
			// The label is reached through the panel control; if it is not an HtmlLabelModel or no
			// HTML view model is found for it, the null-conditional call below skips it.
			var label = ((HtmlCursorModel)Element).ToPanelControl().Label as HtmlLabelModel;
			var labelViewModel = EditControl.TryGetViewModelForModel(label) as IHtmlComponentViewModel;
			labelViewModel?.ConnectionHelper.UserInteractionChanged(operationKind, eventType);
		}
		
		///<inheritdoc/>
		public override void SetContentFontToView()
		{
			// A null font setting leaves the view untouched; a set one goes to the base through
			// DoSetProperty rather than through the JSON path.
			var fontSetting = ((UIComponentModel)Model).ContentFontSetting;
			if (fontSetting != null)
				DoSetProperty(UIComponentModel.ContentFontSymbol, fontSetting);
		}

		///<inheritdoc/>
		public override void SetLabelFontToView()
		{
			// Same rule as the content font: null means no change.
			var fontSetting = ((UIComponentModel)Model).LabelFontSetting;
			if (fontSetting != null)
				DoSetProperty(UIComponentModel.LabelFontSymbol, fontSetting);
		}

		/// <inheritdoc/>
		public void HandleHtmlEvent(string eventName, JsonValue eventData)
		{
		}
		
		/// <inheritdoc/>
		public ContentId Identifier
		{
			get { return ((Content)Element).Identifier; }
		}
		
		/// <inheritdoc/>
		public IElementServices ElementServices
		{
			get { return Element.ElementServices; }
		}
		
		/// <inheritdoc/>
		public bool IsAllowedInArrays
		{
			get { return true; }
		}
		
		/// <inheritdoc/>
		public void AddToHtml()
		{
			_connectionHelper.AddToHtml();
		}
		
		/// <inheritdoc/>
		public Core.SMRect Bounds { get; set; }
		
		/// <inheritdoc/>
		public void PreRemovedFromVisualTree()
		{
			// The helper is notified while IsInVisualTree is still true, and only then is the flag
			// cleared.
			_connectionHelper.PreRemovedFromVisualTree();
			_isInVisualTree = false;
		}
		
		/// <inheritdoc/>
		public override void CreateCommandContent(ICommandPresentationContext context)
		{
			base.CreateCommandContent(context);
			// Inside the configuration pane, the label font subgroup, the three label font
			// commands and the cursor plot and fill commands are removed.
			using (context.AddConfigurationPaneContent())
			{
				context.Remove(NationalInstruments.Controls.Design.GraphCommands.LabelFontSubgroupCommand);
				
				context.Remove(NationalInstruments.Design.ContentFontSettingCommand.UIComponentModelLabelFontFamilyCommand);
				context.Remove(NationalInstruments.Design.ContentFontSettingCommand.UIComponentModelLabelFontSizeCommand);
				context.Remove(NationalInstruments.Design.ContentFontSettingCommand.UIComponentModelLabelFontStyleCommand);
				
				context.Remove(NationalInstruments.Controls.Design.GraphCursorCommands.CursorAllowablePlotsCommand);
				context.Remove(NationalInstruments.Controls.Design.GraphCursorCommands.SetCursorFillCommand);
			}
		}
	}
}
