/*
 * Presents a graph-tools control in the HTML-based designer: its own view is a bare WPF Control,
 * and model changes reach the page as JSON through one HtmlConnectionHelper. Each property set is
 * turned into JSON by HtmlGenerator and sent through the helper. Only the four bounds properties
 * also reach the base view model. Visual-tree hooks update IsInVisualTree and forward the add,
 * edit-mode and removal steps to the helper. The start and end of each interactive operation are
 * relayed to the helper and to the control's HTML label.
 */
using System.Json;
using System.Linq;
using NationalInstruments.Controls.LabVIEW.Design;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlVI.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Controls.LabVIEW.Design;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.HtmlControls.Design
{
	public class HtmlGraphToolsViewModel : GraphToolsViewModel, IHtmlViewModel, IHtmlComponentViewModel, IAllowedInHtmlArrays
	{
		/// <summary>
		/// Created once in the constructor and bound to this view model; every JSON update and
		/// visual-tree step for the control passes through it.
		/// </summary>
		private HtmlConnectionHelper _connectionHelper;
		private bool _isInVisualTree;
		private object _specialView;
		private bool _callBaseModelPropertyChanged;
		public bool IsInVisualTree
		{
			get { return _isInVisualTree; }
		}

		public IHtmlConnectionHelper ConnectionHelper
		{
			get { return _connectionHelper; }
		}

		public HtmlGraphToolsViewModel(Element model)
		: base(model)
		{
			_connectionHelper = new HtmlConnectionHelper(this);
		}

		protected override void OnInitialized()
		{
			base.OnInitialized();
			var boundsEventService = DocumentEditor.QueryService<IHtmlBoundsUpdateEventService>().FirstOrDefault();
			if (boundsEventService != null)
			{
				boundsEventService.RegisterForBoundsUpdates(this);
			}
		}

		/// <summary>
		/// Each call builds a new bare WPF Control and returns it; the field keeps only the latest
		/// one.
		/// </summary>
		public override object CreateView()
		{
			_specialView = null;
			if (_specialView == null)
			{
				_specialView = new System.Windows.Controls.Control();
			}
			return _specialView;
		}

		/// <summary>
		/// Generates the read-only state as JSON with the recursive hint and sends it only when
		/// generation succeeds; on failure nothing is sent.
		/// </summary>
		public void UpdateReadOnly()
		{
			var context = new HtmlGenerationContext(HtmlGenerationHints.IncludeRecursive);
			JsonObject modelReadOnlyJson;
			if (HtmlGenerator.TryGenerateReadOnlyJson(Model, context, out modelReadOnlyJson))
			{
				ConnectionHelper.UpdateProperty(modelReadOnlyJson);
			}
		}

		public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
		{
			// Only a directionality change on this control's own model resends the read-only
			// state; a change on any other element skips that step, and the base handler runs in
			// both cases.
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
			// For example, setting Width sends its JSON, runs OnSetProperty and then reaches the
			// base; setting any non-bounds property stops after OnSetProperty, so the base view
			// never applies it.
			JsonObject realJson;

			//No action for the extras symbol for now.
			if (identifier != HtmlGraphToolsModel.ExtrasSymbol && !IsInitializingProxiedObject)
			{
				// Skipped for the extras symbol and while the proxied object is initializing, so
				// values set in those cases send no JSON.
				var context = new HtmlGenerationContext(HtmlGenerationHints.IncludeRecursive);
				if (HtmlGenerator.TryGeneratePropertyJson(Model, identifier, context, out realJson))
				{
					ConnectionHelper.UpdateProperty(realJson);
				}
			}
			this.OnSetProperty(identifier, value, ConnectionHelper);
			//only bounds are passed on to the base view model.
			switch (identifier.Name)
			{
				case "Width":
				case "Height":
				case "Left":
				case "Top":
					base.SetProperty(identifier, value);
					return;
			}
		}

		/// <summary>
		/// Calls the base setter directly for any symbol, bypassing both the JSON push and the
		/// bounds-only filter in SetProperty.
		/// </summary>
		public void DoSetProperty(PropertySymbol identifier, object value)
		{
			base.SetProperty(identifier, value);
		}

		public bool CanSetToControl
		{
			get
			{
				return true;
			}
		}

		public void AddElementToHtml()
		{
			var model = (HtmlGraphToolsModel)Element;
			_connectionHelper.AddElementToHtml(model);
		}

		/// <summary>
		/// The flag is set before the base and the helper run, so IsInVisualTree already reads true
		/// during both calls.
		/// </summary>
		protected override void OnAddedToVisualTree()
		{
			_isInVisualTree = true;
			base.OnAddedToVisualTree();
			_connectionHelper.OnAddedToVisualTree();
		}

		public override void BeginInteractiveOperation(InteractiveOperationKind kind)
		{
			base.BeginInteractiveOperation(kind);
			UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.Start);
		}

		public override void EndInteractiveOperation(InteractiveOperationKind kind)
		{
			base.EndInteractiveOperation(kind);
			UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.End);
		}

		/// <summary>
		/// Notifies this control's helper first, then the label's helper if the label is an
		/// HtmlLabelModel with an HTML component view model; otherwise the label is skipped.
		/// </summary>
		private void UserInteractionChanged(InteractiveOperationKind operationKind, ConnectionHelperUserInteractionEvent eventType)
		{
			_connectionHelper.UserInteractionChanged(operationKind, eventType);

			//dispatch subcomponents with operationKind
			var model = (HtmlGraphToolsModel)Element;
			var label = model.ToPanelControl().Label as HtmlLabelModel;
			var labelViewModel = EditControl.TryGetViewModelForModel(label) as IHtmlComponentViewModel;
			labelViewModel?.ConnectionHelper.UserInteractionChanged(operationKind, eventType);
		}

		protected override PlatformVisual CreateEditingPresenter(PlatformVisual proxiedElement)
		{
			var browser = DocumentEditor?.QueryService<IHtmlBrowser>().FirstOrDefault();
			return new HtmlContentPresenter(browser?.DesignBrowser, proxiedElement);
		}

		protected override void SetViewFontFromModel()
		{
			var context = new HtmlGenerationContext(HtmlGenerationHints.IncludeRecursive);
			JsonObject fontJson;
			if (HtmlGenerator.TryGenerateFontJson(Model, context, out fontJson))
			{
				ConnectionHelper.UpdateProperty(fontJson);
			}
		}

		public override void PreRemovedFromVisualTree()
		{
			base.PreRemovedFromVisualTree();
			// Cleared after the base removal runs and before the helper is told, the reverse of
			// the add order.
			_isInVisualTree = false;
			_connectionHelper.PreRemovedFromVisualTree();
		}

		public void HandleHtmlEvent(string eventName, JsonValue eventData)
		{
			//no event support
		}

		public ContentId Identifier
		{
			get { return ((Content)Element).Identifier; }
		}

		public IElementServices ElementServices
		{
			get { return Element.ElementServices; }
		}

		public bool IsAllowedInArrays
		{
			get
			{
				return true;
			}
		}
		public override bool IsSelectable(PlatformVisual source)
		{
			//Bounds behavior will always consider these "Active" because they're not in the VisualTree, so check visibility as well.
			var proxiedElement = (System.Windows.Controls.Control)ProxiedElement;
			// Hidden or Collapsed makes the control unselectable; the cast throws if the proxied
			// element is not a Control.
			return proxiedElement.Visibility == System.Windows.Visibility.Visible;
		}

		public override void PostAddedToVisualTree()
		{
			base.PostAddedToVisualTree();
			_connectionHelper.SetIsInEditMode();
		}

		public override bool Moveable
		{
			get
			{
				// A locked model cannot be moved in the editor.
				return !((HtmlGraphToolsModel)Model).Locked;
			}
		}

		public override ViewSizeMode ViewSizeMode
		{
			get
			{
				return ViewSizeMode.Fixed;
			}
		}
	}
}
