/*
 * Shows a label on the design surface as an HTML element, and keeps a hidden WPF TextBlock for
 * text layout and measurement. Model changes come in through ModelPropertyChanged, which applies a
 * few label properties to the WPF side and then lets the base label run. SetProperty turns each
 * property into JSON, which HtmlConnectionHelper sends to the HTML element, and it forwards only
 * position and size to the base. The TextBlock's SizeChanged event writes the measured size back
 * to the model and to the HTML element. Visual tree entry, removal and interactive operations are
 * passed on to the connection helper, and text editing swaps the HTML foreground until the edit
 * ends.
 */
using System;
using System.Json;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlVI.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using HtmlLabelModel = NationalInstruments.VI.SourceModel.HtmlLabelModel;
using JsonModelDataTypeSerializer = NationalInstruments.PanelCommon.SourceModel.JsonModelDataTypeSerializer;

namespace NationalInstruments.HtmlControls.Design
{
    public class HtmlLabelViewModel : LabelViewModel, IHtmlViewModel, IAllowedInHtmlArrays
    {
        /// <summary>
        /// Carries property updates, lifecycle events and interaction events to the HTML element;
        /// it is created once in the constructor and used by every member that talks to HTML.
        /// </summary>
        private HtmlConnectionHelper _connectionHelper;
        /// <summary>
        /// Set before the base OnAddedToVisualTree runs and cleared after the base
        /// PreRemovedFromVisualTree runs; it is read only through IsInVisualTree.
        /// </summary>
        private bool _isInVisualTree;
        /// <summary>
        /// Holds the view last returned by CreateView.
        /// </summary>
        private object _specialView;
        /// <summary>
        /// Set to true before each OnModelPropertyChanged call and checked afterwards to decide
        /// whether the base handler runs.
        /// </summary>
        private bool _callBaseModelPropertyChanged;
        /// <summary>
        /// Foreground saved when text editing starts; FinishEdit sends it back to the HTML element.
        /// </summary>
        private SMColor _currentForeground;

        public bool IsInVisualTree => _isInVisualTree;

        public IHtmlConnectionHelper ConnectionHelper => _connectionHelper;

        public HtmlLabelViewModel(Element model)
            : base(model)
        {
            _connectionHelper = new HtmlConnectionHelper(this);
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            // Registration is skipped when the editor offers no bounds update service.
            IHtmlBoundsUpdateEventService service = DocumentEditor.QueryService<IHtmlBoundsUpdateEventService>().FirstOrDefault();
            if (service != null)
            {
                service.RegisterForBoundsUpdates(this);
            }
        }

        private void CreateSpecialView()
        {
            // The base label view is cast to TextBlock, so a view of another type would throw
            // here.
            TextBlock tb = (TextBlock)base.CreateView();

            tb.Text = Model.Text;

            // Hidden, not Collapsed: a hidden WPF element is not drawn but still takes part in
            // layout, so its measured size keeps driving the HTML element through SizeChanged.
            tb.Visibility = System.Windows.Visibility.Hidden;

            HtmlViewModelExtensions.UpdateTextViewPadding(tb);

            _specialView = tb;
        }

        public override object CreateView()
        {
            // Reset first so that a view from an earlier call is never returned; the Control
            // fallback applies only if CreateSpecialView left no view.
            _specialView = null;
            CreateSpecialView();
            if (_specialView == null)
            {
                _specialView = new Control();
            }
            return _specialView;
        }

        /// <summary>
        /// Applies selected label properties straight to the WPF label through base.SetProperty.
        /// This skips this class's SetProperty override, which would forward only position and
        /// size. Each handled name returns at once; other names and other elements pass through
        /// with no action here.
        /// </summary>
        private void OnModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            if (modelElement == Model) // Some things should be set on the TextBlock, others should be what already happens on the Label.
            {
                LabelModel labelModel = Model;
                String propertyNamePrev = propertyName;
                if (propertyNamePrev != null)
                {
                    if (propertyNamePrev != null && propertyNamePrev == "Background")
                    {
                        base.SetProperty(VisualModel.BackgroundSymbol, Model.Background);
                        return;
                    }
                    if (propertyNamePrev != null && propertyNamePrev == "Foreground")
                    {
                        base.SetProperty(VisualModel.ForegroundSymbol, Model.Foreground);
                        return;
                    }
                    if (propertyNamePrev != null && propertyNamePrev == "Text")
                    {
                        base.SetProperty(LabelModel.TextSymbol, labelModel.Text);
                        return;
                    }
                    if (propertyNamePrev != null && propertyNamePrev == "LabelOwner")
                    {
                        // After the owner changes, the visibility is sent again to both the
                        // TextBlock and the HTML element.
                        base.SetProperty(LabelModel.LabelOwnerSymbol, labelModel.LabelOwner);
                        UpdateVisibility();
                        return;
                    }
                    if (propertyNamePrev != null && propertyNamePrev == "Visible")
                    {
                        UpdateVisibility();
                        return;
                    }
                    if (propertyNamePrev != null && propertyNamePrev == "Font")
                    {
                        // For a font change, only the TextBlock padding is recomputed here.
                        HtmlViewModelExtensions.UpdateTextViewPadding(ProxiedElement as TextBlock);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Regenerates the read-only state as JSON, including element dependencies, and sends it
        /// only when generation succeeds.
        /// </summary>
        public void UpdateReadOnly()
        {
            JsonObject json;
            var hgc = new HtmlGenerationContext(HtmlGenerationHints.IncludeElementDependencies);
            if (HtmlGenerator.TryGenerateReadOnlyJson(Model, hgc, out json))
            {
                ConnectionHelper.UpdateProperty(json);
            }
        }

        public override void ModelPropertyChanged(Element modelElement, string propertyName,
            TransactionItem transactionItem)
        {
            // A directionality change on this label refreshes the read-only JSON before the other
            // handlers run.
            if ((modelElement == Model) && (propertyName == IDirectionalControlConstants.DirectionalityName))
            {
                UpdateReadOnly();
            }
            // OnModelPropertyChanged does not change this flag, so the base handler runs after the
            // label-specific handler for every change.
            _callBaseModelPropertyChanged = true;
            OnModelPropertyChanged(modelElement, propertyName, transactionItem);
            if (_callBaseModelPropertyChanged)
            {
                base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            }
        }

        /// <summary>
        /// Every property change first becomes JSON for the HTML element, except the Extras symbol
        /// and changes made while the proxied object is being initialized. Only Width, Height, Left
        /// and Top then reach the base, so on this path other properties update the HTML element
        /// but not the WPF label.
        /// </summary>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            if (identifier != NationalInstruments.VI.SourceModel.HtmlLabelModel.ExtrasSymbol
                && !IsInitializingProxiedObject)
            {
                JsonObject result;
                var hgc = new HtmlGenerationContext(HtmlGenerationHints.IncludeElementDependencies);
                if (HtmlGenerator.TryGeneratePropertyJson(Model, identifier, hgc, out result))
                {
                    ConnectionHelper.UpdateProperty(result);
                }
            }

            // Shared HTML handling runs for every property, after the JSON has been sent.
            HtmlViewModelExtensions.OnSetProperty(this, identifier, value, ConnectionHelper);

            switch (identifier.Name)
            {
                case "Width":
                case "Height":
                case "Left":
                case "Top":
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <summary>
        /// Lets callers apply any property to the base view, skipping the JSON send and the
        /// geometry filter in SetProperty.
        /// </summary>
        public void DoSetProperty(PropertySymbol identifier, object value)
        {
            base.SetProperty(identifier, value);
        }

        public bool CanSetToControl
        {
            get { return true; }
        }

        public void AddElementToHtml()
        {
            // Element must be an HtmlLabelModel or the cast throws.
            HtmlLabelModel hnm = (HtmlLabelModel)Element;
            _connectionHelper.AddElementToHtml(hnm);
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
        /// Sends the start or end of an interactive operation to this element's helper. It also
        /// sends it to the helper of the label found through ToPanelControl().Label, when that
        /// label has a view model implementing IHtmlViewModel.
        /// </summary>
        private void UserInteractionChanged(InteractiveOperationKind operationKind, ConnectionHelperUserInteractionEvent eventType)
        {
            _connectionHelper.UserInteractionChanged(operationKind, eventType);
            HtmlLabelModel labelModel;
            labelModel = ((HtmlLabelModel)Element).ToPanelControl().Label as HtmlLabelModel;
            var viewModelForModel = EditControl.TryGetViewModelForModel(labelModel) as IHtmlViewModel;
            viewModelForModel?.ConnectionHelper.UserInteractionChanged(operationKind, eventType);
        }

        protected override PlatformVisual CreateEditingPresenter(PlatformVisual proxiedElement)
        {
            // Stays null when there is no editor or no browser service, and the presenter then
            // gets a null design browser.
            IHtmlBrowser htmlBrowser = null;
            if (DocumentEditor != null)
            {
                htmlBrowser = DocumentEditor.QueryService<IHtmlBrowser>().FirstOrDefault();
            }
            return new HtmlContentPresenter(htmlBrowser?.DesignBrowser, (FrameworkElement)proxiedElement);
        }

        /// <summary>
        /// The font goes to the HTML element as JSON first, then the base applies it to the WPF
        /// view.
        /// </summary>
        protected override void SetViewFontFromModel()
        {
            JsonObject result;
            var hgc = new HtmlGenerationContext(HtmlGenerationHints.IncludeElementDependencies);
            if (HtmlGenerator.TryGenerateFontJson(Model, hgc, out result))
            {
                ConnectionHelper.UpdateProperty(result);
            }
            base.SetViewFontFromModel();
        }

        public override void PreRemovedFromVisualTree()
        {
            base.PreRemovedFromVisualTree();
            // Cleared after the base removal, the reverse of the order used in
            // OnAddedToVisualTree.
            _isInVisualTree = false;
            _connectionHelper.PreRemovedFromVisualTree();
        }

        /// <summary>
        /// Events raised by the HTML element are accepted and not acted on.
        /// </summary>
        public void HandleHtmlEvent(string eventName, JsonValue eventData)
        {
        }

        public ContentId Identifier => ((Content) Element).Identifier;

        public IElementServices ElementServices => ((Element) ((Content) Element)).ElementServices;

        public bool IsAllowedInArrays => true;

        /// <summary>
        /// Subscribed in OnBoundViewChanged to the bound TextBlock.
        /// </summary>
        void ControlOnSizeChanged(Object sender, SizeChangedEventArgs sizeChangedEventArgs)
        {
            UpdateHtmlLabelSize(sizeChangedEventArgs.NewSize);
        }

        /// <summary>
        /// Writes the measured size to the model inside a size transaction only when the width or
        /// height differs. It then always sends both values to the HTML element, rounded up to
        /// whole pixels. For example, a size of 40.2 by 16.7 stores 40.2 and 16.7 in the model and
        /// sends width 41px and height 17px.
        /// </summary>
        void UpdateHtmlLabelSize(Size newSize)
        {
            var newWidth = (float)newSize.Width;
            var newHeight = (float)newSize.Height;

            if(Model.Width != newWidth || Model.Height != newHeight)
            {
                TransactionManager.TransactViewControlsSizeBehavior("Update size of the label", () =>
                {
                    Model.Width = newWidth;
                    Model.Height = newHeight;
                });
            }

            var dict = new JsonObject();
            dict["width"] = $"{Math.Ceiling(newWidth)}px";
            dict["height"] = $"{Math.Ceiling(newHeight)}px";
            _connectionHelper.UpdateProperty(dict);
        }

        /// <summary>
        /// Saves the model foreground. When the base returned a non-empty editor, it sends a fixed
        /// foreground value to the HTML element for the length of the edit.
        /// </summary>
        public override PlatformVisual EditText(PlatformVisual source)
        {
            var editor = base.EditText(source);

            _currentForeground = this.Model.Foreground;
            if (!editor.IsEmpty)
            {
                var borderResetDictionary = new JsonObject();
                borderResetDictionary["foreground"] = "#00000000";
                _connectionHelper.UpdateProperty(borderResetDictionary);
            }

            return editor;
        }

        /// <summary>
        /// Sends the foreground saved by EditText back to the HTML element whatever the edit
        /// result, and returns the base result unchanged.
        /// </summary>
        public override bool FinishEdit(PlatformVisual source, TextEntryEditResult result)
        {
            bool retVale = base.FinishEdit(source, result);

            var dict = new JsonObject();
            dict["foreground"] = JsonModelDataTypeSerializer.SerializeSMColor(_currentForeground);
            _connectionHelper.UpdateProperty(dict);

            return retVale;
        }

        /// <summary>
        /// Moves the SizeChanged subscription from the old TextBlock to the new one, so only the
        /// current view drives the size. It then sends the new TextBlock's current size, rounded
        /// up, when both width and height are above zero. A zero-sized block, as before the first
        /// WPF layout pass, is left to SizeChanged.
        /// </summary>
        protected override void OnBoundViewChanged(PlatformVisual oldView)
        {
            base.OnBoundViewChanged(oldView);
            var oldTextBlock = GetTextBlockView(oldView);
            if (oldTextBlock != null)
                oldTextBlock.SizeChanged -= ControlOnSizeChanged;

            var textBlock = ProxiedElement as TextBlock;
            if (textBlock != null)
            {
                textBlock.SizeChanged += ControlOnSizeChanged;
                var width = (float)Math.Ceiling(textBlock.ActualWidth);
                var height = (float)Math.Ceiling(textBlock.ActualHeight);
                if (width > 0 && height > 0)
                    UpdateHtmlLabelSize(new Size(width, height));
            }
        }

        /// <summary>
        /// Finds the TextBlock either as the view itself or as the first TextBlock child of an
        /// HtmlContentPresenter; any other view gives null.
        /// </summary>
        private TextBlock GetTextBlockView(PlatformVisual view)
        {
            var textBlock = view.AsPlatformSpecificView as TextBlock;
            if (textBlock != null)
            {
                return textBlock;
            }
            var htmlContentPresenter = view.AsPlatformSpecificView as HtmlContentPresenter;
            if (htmlContentPresenter == null)
                return null;
            return htmlContentPresenter.Children.OfType<TextBlock>().FirstOrDefault();
        }

        /// <summary>
        /// A visible label keeps its TextBlock Hidden so it still lays out, while a label that is
        /// not visible is Collapsed and takes no space. The Visible property is then sent to the
        /// HTML element as JSON.
        /// </summary>
        private void UpdateVisibility()
        {
            LabelModel labelModel = Model;
            TextBlock tbModel = ProxiedElement as TextBlock;
            if (tbModel != null)
            {
                tbModel.Visibility = labelModel.Visible ?
                    System.Windows.Visibility.Hidden : System.Windows.Visibility.Collapsed;
            }

            JsonObject result;
            var hgc = new HtmlGenerationContext(HtmlGenerationHints.IncludeElementDependencies);
            if (HtmlGenerator.TryGeneratePropertyJson(labelModel, VisualModel.VisibleSymbol, hgc, out result))
            {
                ConnectionHelper.UpdateProperty(result);
            }
        }
    }
}
