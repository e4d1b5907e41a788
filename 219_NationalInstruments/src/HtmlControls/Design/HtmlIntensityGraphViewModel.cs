/*
 * Presents an intensity graph in the HTML-based designer, keeping the graph and its components in
 * step with the page through an HtmlConnectionHelper. Each property set is turned into JSON by
 * HtmlGenerator and sent through the helper, and only the four bounds properties also reach the
 * base view model. Components added or removed while the graph is in the visual tree are mirrored
 * into the HTML at once; PostAddedToVisualTree adds every existing component, and removal strips
 * them all before the helper is told. The start and end of each interactive operation are relayed
 * to the graph's helper, its HTML label and each follower control. The command pane drops
 * unsupported graph commands and adds axis collection editors.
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
	public class HtmlIntensityGraphViewModel : IntensityGraphViewModel, IHtmlViewModel, IHtmlComponentViewModel, IAllowedInHtmlArrays
	{
		/// <summary>
		/// One helper per view model, made in the constructor and handed this instance; it carries
		/// all JSON updates and visual-tree steps.
		/// </summary>
		private HtmlConnectionHelper _connectionHelper;
		/// <summary>
		/// Gates AddComponentToGraph and RemoveComponentFromGraph; it is true between
		/// OnAddedToVisualTree and PreRemovedFromVisualTree.
		/// </summary>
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

		public HtmlIntensityGraphViewModel(Element model)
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
			if (identifier != HtmlIntensityGraphModel.ExtrasSymbol && !IsInitializingProxiedObject)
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
			var model = (HtmlIntensityGraphModel)Element;
			_connectionHelper.AddElementToHtml(model);
		}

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
		/// For example, a drag start notifies this graph's helper, then the label's helper when the
		/// label is an HtmlLabelModel with an HTML view model, then each follower that has one;
		/// those without such a view model are skipped.
		/// </summary>
		private void UserInteractionChanged(InteractiveOperationKind operationKind, ConnectionHelperUserInteractionEvent eventType)
		{
			_connectionHelper.UserInteractionChanged(operationKind, eventType);

			var model = (HtmlIntensityGraphModel)Element;

			//dispatch subcomponents with operationKind
			var label = model.ToPanelControl().Label as HtmlLabelModel;
			var labelViewModel = EditControl.TryGetViewModelForModel(label) as IHtmlComponentViewModel;
			labelViewModel?.ConnectionHelper.UserInteractionChanged(operationKind, eventType);

			foreach (var followerControl in model.FollowerControls)
			{
				// Each follower is cast to Element, which throws if it is not one.
				var followerViewModel = EditControl.TryGetViewModelForModel((Element)followerControl) as IHtmlComponentViewModel;
				followerViewModel?.ConnectionHelper.UserInteractionChanged(operationKind, eventType);
			}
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

		/// <summary>
		/// Removes the HTML of every component; it is called after the flag is cleared and before
		/// the helper's own removal.
		/// </summary>
		private void OnPreRemovedFromVisualTree()
		{
			foreach (var component in AllComponents)
			{
				HtmlGraphViewModelHelper.RemoveComponentHtml(component);
			}
		}

		public override void PreRemovedFromVisualTree()
		{
			base.PreRemovedFromVisualTree();
			_isInVisualTree = false;
			OnPreRemovedFromVisualTree();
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
				return false;
			}
		}

		///<summary>Gets a value indicating whether a user can customize this control (it can be assigned to a VI element) but can not be added as an element.</summary>
		public override bool CanCustomize
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Adds every component already on the graph, covering those added earlier while
		/// AddComponentToGraph was skipping them.
		/// </summary>
		public override void PostAddedToVisualTree()
		{
			base.PostAddedToVisualTree();
			foreach (var component in AllComponents)
			{
				HtmlGraphViewModelHelper.AddComponentToHtml(Element, component);
			}
		}

		///<summary>
		///Called when a component is being Added to this graph.
		///</summary>
		protected override void AddComponentToGraph(IUIViewModel componentViewModel)
		{
			// Before the graph enters the visual tree nothing is added here; the loop in
			// PostAddedToVisualTree picks the component up later.
			if (_isInVisualTree)
			{
				HtmlGraphViewModelHelper.AddComponentToHtml(Element, componentViewModel);
			}
		}

		///<summary>
		///Called when a component is being removed from this graph.
		///</summary>
		protected override void RemoveComponentFromGraph(IUIViewModel componentViewModel)
		{
			if (_isInVisualTree)
			{
				HtmlGraphViewModelHelper.RemoveComponentHtml(componentViewModel);
			}
		}

		public override void CreateCommandContent(ICommandPresentationContext context)
		{
			base.CreateCommandContent(context);
			// Runs after the base content is built and before the axis editors are added.
			HtmlGraphCommands.RemoveUnsupportedCommands(context);

			using (context.AddConfigurationPaneContent())
			{
				using (context.AddGroup(HtmlGraphCommands.AxesPropertyGridTabCommand))
				{
					// Both axis collections get a CollectionEditorFactory inside the axes group of
					// the configuration pane.
					context.Add(HtmlGraphCommands.VerticalAxesCollectionCommand, new CollectionEditorFactory());
					context.Add(HtmlGraphCommands.HorizontalAxesCollectionCommand, new CollectionEditorFactory());
				}
			}
		}

		public override System.Windows.Thickness PlotAreaMargin
		{
			get
			{
				// The cast throws if the model is not an IntensityGraphModel.
				return ((IntensityGraphModel)Model).PlotAreaMargin;
			}
		}
	}
}
