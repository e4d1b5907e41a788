using System.Json;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    // Written new (part 351 holds a later version in NationalInstruments.VI.Design): the helper the panel view models
    // make for themselves.

    /// <summary>
    /// Talks to the HTML page of the editor for one view model, through the editor's
    /// <see cref="IHtmlEditorUpdateService"/>; without that service (no page) it does nothing.
    /// </summary>
    public class HtmlConnectionHelper : IHtmlConnectionHelper
    {
        private readonly IHtmlComponentViewModel _viewModel;
        private IHtmlEditorUpdateService _updateService;

        /// <summary>Initializes a new instance of the <see cref="HtmlConnectionHelper"/> class.</summary>
        /// <param name="viewModel">The view model the helper talks for.</param>
        public HtmlConnectionHelper(IHtmlComponentViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        /// <inheritdoc />
        public string HtmlId => GetHtmlId(_viewModel.Element);

        /// <summary>Gets the editor's update service, once the view model is in an editor that has one.</summary>
        protected IHtmlEditorUpdateService EditorUpdateService
        {
            get
            {
                if (_updateService == null)
                {
                    _updateService = _viewModel.DocumentEditor?.QueryService<IHtmlEditorUpdateService>().FirstOrDefault();
                }
                return _updateService;
            }
        }

        /// <inheritdoc />
        public void AddElementToHtml(UIModel model, bool removeExistingIfPresent)
        {
            var updateService = EditorUpdateService;
            if (updateService == null || _viewModel.ParentViewModel == null)
            {
                return;
            }
            var context = new HtmlGenerationContext(HtmlGenerationHints.RequiresInlineStyles);
            var settings = ((IControlBuilderProvider)HtmlGenerationHelper2.GenerateHtmlForModel(model, context)).ControlBuilder;
            var parentId = GetParentId(model);
            if (removeExistingIfPresent)
            {
                updateService.AddOrUpdateHtmlElement(settings, parentId);
            }
            else
            {
                updateService.AddElementToHtml(settings, parentId, FindNextModelId(model));
            }
        }

        /// <inheritdoc />
        public void AddElementToHtml(UIModel model)
        {
            AddElementToHtml(model, false);
        }

        /// <inheritdoc />
        public void AddOrUpdateHtmlElement()
        {
            var model = (UIModel)_viewModel.Element;
            var updateService = EditorUpdateService;
            if (updateService != null)
            {
                var context = new HtmlGenerationContext(HtmlGenerationHints.RequiresInlineStyles);
                updateService.AddOrUpdateHtmlElement(((IControlBuilderProvider)HtmlGenerationHelper2.GenerateHtmlForModel(model, context)).ControlBuilder, GetParentId(model));
            }
        }

        /// <inheritdoc />
        public void OnAddedToVisualTree()
        {
            AddToHtml();
        }

        /// <inheritdoc />
        public void AddToHtml()
        {
            (_viewModel as IHtmlViewModel)?.AddElementToHtml();
        }

        /// <summary>Tells the view model's element in the page that it is in an editor (219's graph legends and tools, the
        /// data grid): the page is only ever told so, never the reverse.</summary>
        public void SetIsInEditMode()
        {
            var isInEditMode = new JsonObject();
            isInEditMode["isInEditMode"] = JsonModelDataTypeSerializer.SerializeBoolean(true);
            UpdateProperty(isInEditMode);
        }

        /// <inheritdoc />
        public void PreRemovedFromVisualTree()
        {
            // The page is told whether the model is still attached (a view taken out while its model stays) or is leaving.
            EditorUpdateService?.RemoveElementFromHtml(HtmlId, _viewModel.Element?.Rooted ?? true);
        }

        /// <inheritdoc />
        public void UpdateProperty(JsonObject settings)
        {
            EditorUpdateService?.PropertyChange(HtmlId, settings);
        }

        /// <inheritdoc />
        public Task<JsonValue> TriggerHtmlControlFunctionAsync(string controlId, string functionName)
        {
            return EditorUpdateService?.InvokeHtmlControlFunctionAsync(controlId, functionName, null) ?? Task.FromResult<JsonValue>(null);
        }

        /// <inheritdoc />
        public void UserInteractionChanged(InteractiveOperationKind? operationKind, ConnectionHelperUserInteractionEvent eventType)
        {
            EditorUpdateService?.UserInteractionChanged(HtmlId, operationKind.ToString(), eventType.ToString());
        }

        /// <inheritdoc />
        public void OnPanelReloaded()
        {
            // The reloaded page may come with another update service; it is looked up again on next use.
            _updateService = null;
        }

        private static string GetHtmlId(Element element)
        {
            var model = element as UIModel;
            return model != null ? HtmlGenerationHelper2.GetHtmlIdentifier(model) : string.Empty;
        }

        private static string GetParentId(UIModel model)
        {
            // The panel itself goes into the page's wrapper; a panel's direct children go into the panel's element.
            return model is ControlPanelModel || model.Owner == null
                ? ControlPanelModel.HtmlPanelWrapperNIControlId
                : GetHtmlId(model.Owner);
        }

        private static string FindNextModelId(UIModel model)
        {
            var owner = model.Owner;
            if (owner == null)
            {
                return string.Empty;
            }
            var next = owner.Components.SkipWhile(c => c != model).Skip(1).OfType<UIModel>().FirstOrDefault();
            return next != null ? GetHtmlId(next) : string.Empty;
        }
    }
}
