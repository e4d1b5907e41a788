/*
 * Presents a graph scale legend in the HTML-based designer, sending model changes to the page as
 * JSON through an HtmlConnectionHelper while its own view is a bare WPF Control. Legend items are
 * the axes of the owning graph when that graph model exposes them. Each property set is generated
 * by HtmlGenerator and pushed through the helper, and only the four bounds properties also reach
 * the base view model. Visual-tree hooks track IsInVisualTree and forward the add, edit-mode and
 * removal steps to the helper. The start and end of each interactive operation go to the helper
 * and to the HTML label.
 */
using System;
using System.Collections.Generic;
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
	public class HtmlScaleLegendViewModel : GraphLegendViewModel, IHtmlViewModel, IHtmlComponentViewModel, IAllowedInHtmlArrays
	{
		/// <summary>
		/// Created once in the constructor and bound to this view model; all JSON updates and
		/// visual-tree steps for the legend go through it.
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

		public HtmlScaleLegendViewModel(Element model)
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
		/// Each call returns a new bare WPF Control; the field keeps only the latest one.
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
			// Only a directionality change on this legend's own model resends the read-only JSON;
			// changes on other elements skip that step, and the base handler runs either way.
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
			JsonObject realJson;

			//No action for the extras symbol for now.
			if (identifier != HtmlScaleLegendModel.ExtrasSymbol && !IsInitializingProxiedObject)
			{
				// Skipped for the extras symbol and while the proxied object is initializing, so
				// those values send no JSON.
				var context = new HtmlGenerationContext(HtmlGenerationHints.IncludeRecursive);
				if (HtmlGenerator.TryGeneratePropertyJson(Model, identifier, context, out realJson))
				{
					ConnectionHelper.UpdateProperty(realJson);
				}
			}
			// Any property not named Width, Height, Left or Top stops after this call and never
			// reaches the base view model.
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
		/// Reaches the base setter for any symbol, without the JSON push or the bounds filter.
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
			var model = (HtmlScaleLegendModel)Element;
			_connectionHelper.AddElementToHtml(model);
		}

		protected override void OnAddedToVisualTree()
		{
			// Set before the base and the helper run, so IsInVisualTree already reads true during
			// both calls.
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
		/// Notifies this legend's helper first, then the label's helper if the label is an
		/// HtmlLabelModel with an HTML component view model; otherwise the label is skipped.
		/// </summary>
		private void UserInteractionChanged(InteractiveOperationKind operationKind, ConnectionHelperUserInteractionEvent eventType)
		{
			_connectionHelper.UserInteractionChanged(operationKind, eventType);

			//dispatch subcomponents with operationKind
			var model = (HtmlScaleLegendModel)Element;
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
			// Cleared after the base removal runs and before the helper is told.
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

		protected override IEnumerable<UIComponentViewModel> LegendItems
		{
			get
			{
				// If the graph model is null or not an IGraphViewModelWithAxes, the legend has no
				// items rather than failing.
				return (GraphModel as IGraphViewModelWithAxes)?.Axes ?? Enumerable.Empty<UIComponentViewModel>();
			}
		}

		protected override object CreateLegendView()
		{
			// Always throws; CreateView is overridden here and builds the view without calling
			// this method.
			throw new NotSupportedException("The HTML cursor legend creates its view through a direct override of 'CreateView', thus bypassing the code path that would call this method.");
		}

		public override ResizeDirections ResizeDirections
		{
			get
			{
				// The legend can be resized in every direction, while ViewSizeMode stays Fixed.
				return ResizeDirections.All;
			}
		}

		public override void PostAddedToVisualTree()
		{
			base.PostAddedToVisualTree();
			// Switches the helper to edit mode only after the base post-add work completes.
			_connectionHelper.SetIsInEditMode();
		}

		public override ViewSizeMode ViewSizeMode
		{
			get
			{
				return ViewSizeMode.Fixed;
			}
		}

		protected override ResourceUri ForegroundUri
		{
			get
			{
				return new ResourceUri(typeof(NationalInstruments.Restricted.Controls.LabVIEW.Design.ControlsModelResources), "Resources/FrontPanel/NeutralScaleLegend");
			}
		}
	}
}
