using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Json;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using Cn = NationalInstruments.PanelCommon.Design;
using I = NationalInstruments;
using LLabelModel = NationalInstruments.VI.SourceModel.HtmlLabelModel;
using LVIEWDesigner = NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;

namespace NationalInstruments.HtmlControls.Design
{
	/// <summary>
	/// Interaction logic for a ColorScaleViewModel.
	/// </summary>
	public class HtmlColorScaleViewModel : LVIEWDesigner.ColorScaleViewModel, Cn.IHtmlViewModel, IAllowedInHtmlArrays
	{
		private NationalInstruments.PanelCommon.Design.HtmlConnectionHelper _connectionHelper;
		private bool _isInVisualTree;
		private object _specialView;
		private bool _callBaseModelPropertyChanged;
		
		public HtmlColorScaleViewModel(Element model)
			: base((ColorScaleModel)model)
		{
			// Created once here, so ConnectionHelper is never null after construction.
			_connectionHelper = new NationalInstruments.PanelCommon.Design.HtmlConnectionHelper(this);
		}

		public bool IsInVisualTree { get { return _isInVisualTree; } }

		public I.PanelCommon.Design.IHtmlConnectionHelper ConnectionHelper { get { return _connectionHelper; } }

		protected override void OnInitialized()
		{
			base.OnInitialized();
		}

		public override object CreateView()
		{
			// The View is cached in the ViewModel
			// To fix bug 1507026, return a new View every time.
			_specialView = null;
			if (_specialView == null)
			{
				// A new placeholder Control is returned on every call, so no view instance is
				// shared between callers.
				_specialView = new System.Windows.Controls.Control();
			}

			return _specialView;
		}

		/// <summary>
		/// Sends a "Readonly" JSON message using the ConnectionHelper.
		/// This is needed for several of the HTML panel functions.
		/// </summary>
		public void UpdateReadOnly()
		{
			JsonObject readOnlyJson;
			var generationContext = new HtmlGenerationContext(HtmlGenerationHints.CdfProperty);
			// When no read-only JSON can be generated, nothing is sent.
			if (HtmlGenerator.TryGenerateReadOnlyJson(Model, generationContext, out readOnlyJson))
			{
				ConnectionHelper.UpdateProperty(readOnlyJson);
			}
		}

		public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
		{
			// A directionality change on this model resends the Readonly JSON before the base
			// handling runs. Changes on other elements or other properties do not.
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

		protected override void SetProperty(PropertySymbol identifier, object value)
		{
			// Extras is never forwarded, and while the proxied object is initializing nothing goes
			// to the browser. Any other property is sent only if JSON can be generated for it.
			if (identifier != HtmlColorScaleModel.ExtrasSymbol && !IsInitializingProxiedObject)
			{
				// Send the message to the control to update the property using the ConnectionHelper
				var generationContext = new HtmlGenerationContext(HtmlGenerationHints.CdfProperty);
				JsonObject json;
				if (HtmlGenerator.TryGeneratePropertyJson(Model, identifier, generationContext, out json))
				{
					this.ConnectionHelper.UpdateProperty(json);
				}
			}
			
			// This runs for every identifier, including Extras and calls made during
			// initialization.
			this.OnSetProperty(identifier, value, ConnectionHelper);
			
			// Continue on to base class for size and location.
			switch (identifier.Name)
			{
				// Only size and location reach the base class. All other properties are handled
				// solely through the connection helper.
				case "Width":
				case "Height":
				case "Left":
				case "Top":
					base.SetProperty(identifier, value);
					break;
			}
		}

		public void DoSetProperty(PropertySymbol identifier, object value)
		{
			// Gives access to the protected set property method above
			SetProperty(identifier, value);
		}

		public bool CanSetToControl { get { return true; } }

		/// <summary>
		/// Called by the Checker. Makes this component visible in the Checker's DOM Tree.
		/// </summary>
		public void AddElementToHtml()
		{
			// Throws if the element is not an HtmlColorScaleModel.
			var model = (HtmlColorScaleModel)Element;
			_connectionHelper.AddElementToHtml(model);
		}

		protected override void OnAddedToVisualTree()
		{
			// The flag is set before the base call, so anything the base triggers already sees
			// IsInVisualTree as true. The connection helper is told only after the base has run.
			_isInVisualTree = true;
			base.OnAddedToVisualTree();

			_connectionHelper.OnAddedToVisualTree();
		}

		public override void BeginInteractiveOperation(InteractiveOperationKind kind)
		{
			// The base operation starts first, then the control and its label are notified.
			base.BeginInteractiveOperation(kind);
			UserInteractionChanged(kind, Cn.ConnectionHelperUserInteractionEvent.Start);
		}

		public override void EndInteractiveOperation(InteractiveOperationKind kind)
		{
			base.EndInteractiveOperation(kind);
			UserInteractionChanged(kind, Cn.ConnectionHelperUserInteractionEvent.End);
		}

		private void UserInteractionChanged(InteractiveOperationKind operationKind,
			                                                              Cn.ConnectionHelperUserInteractionEvent eventType)
		{
			_connectionHelper.UserInteractionChanged(operationKind, eventType);

			// Following thru on a numeric to call to the label as well to execute this code        
			var model = (HtmlColorScaleModel)Element;
			// If the label is not an HtmlLabelModel, or has no view model, only the control is
			// notified. A label view model that is not an IHtmlViewModel makes the cast throw.
			var label = model.ToPanelControl().Label as LLabelModel;
			var label_vm = (Cn.IHtmlViewModel)EditControl.TryGetViewModelForModel(label);
			if (label_vm != null)
			{
				label_vm.ConnectionHelper.UserInteractionChanged(operationKind, eventType);
			}
		}

		public override void SetContentFontToView()
		{
			var setting = ((UIComponentModel)Model).ContentFontSetting;
			// A null font setting sends nothing, so the view keeps its current font.
			if (setting != null)
			{
				// Going through DoSetProperty gives the font the same JSON forwarding as any other
				// property.
				DoSetProperty(HtmlColorScaleModel.ContentFontSymbol, setting);
			}
		}

		public override void SetLabelFontToView()
		{
			var setting = ((UIComponentModel)Model).LabelFontSetting;
			if (setting != null)
			{
				DoSetProperty(HtmlColorScaleModel.LabelFontSymbol, setting);
			}
		}

		/// <summary>
		/// HandleHtmlEvent - called by the ConnectionHelper
		/// </summary>
		public void HandleHtmlEvent(string eventName, JsonValue eventData)
		{
			// Not used
		}

		// IHtmlComponentViewModel
		public ContentId Identifier { get { return ((Content)Element).Identifier; } }
		public IElementServices ElementServices { get { return Element.ElementServices; } }

		/// <summary>
		/// Gets a value indicating whether this component model is allowed to be used in arrays.
		/// </summary>
		public bool IsAllowedInArrays
		{
			get { return true; }
		}

		public override void AddComponent(
			[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", 
			Justification="Arguments are validated in CompoundShapeModel.AddComponentShape()"), SuppressMessage(
			"Microsoft.Design", "CA1062:Validate arguments of public methods", Justification=
			"Arguments are validated in CompoundShapeModel.AddComponentShape()")]IUIViewModel componentViewModel)
		{
			// HTML does not support components
		}
		public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
		{
			// HTML does not support components
		}

		/// <summary>
		/// Called by the parent Panel to create a View for this.
		/// </summary>
		public void AddToHtml()
		{
			_connectionHelper.AddToHtml();
		}

		/// <summary>
		/// Get / Set the bounds that are set in the HTML Panel View
		/// </summary>
		public I.Core.SMRect Bounds { get; set; }

		/// <summary>
		/// Method called to let the component know it is going to be removed from the visual tree. Allows the component
		/// to tell the browser to dispose of the actual HTML View associated with it.
		/// </summary>
		public void PreRemovedFromVisualTree()
		{
			_connectionHelper.PreRemovedFromVisualTree();
			_isInVisualTree = false;
		}

	}
}
