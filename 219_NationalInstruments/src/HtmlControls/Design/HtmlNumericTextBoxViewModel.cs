/*
 * Viewmodel for an HTML numeric text box in the designer that sends most property changes to the
 * browser as JSON instead of applying them to its own view. In SetProperty, the
 * entangled-properties helper gets the first look at each change. Anything it does not claim is
 * turned into JSON by HtmlGenerator and sent through the connection helper. Only Width, Height,
 * Left and Top reach the base class. The designer-side view is a plain Control, wrapped by an
 * HtmlContentPresenter tied to the document's design browser. Visual-tree and interaction
 * notifications are passed to the connection helper and, where one exists, to the label's
 * viewmodel.
 */
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Json;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Core;
using NationalInstruments.HtmlVI.Design;
using NationalInstruments.DataTypes;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// Viewmodel for the HTML NumericTextBox.
    /// </summary>
    public class HtmlNumericTextBoxViewModel : NumericTextViewModel, IHtmlViewModel, IAllowedInHtmlArrays
    {
        /// <summary>
        /// Created in the constructor with this instance; every JSON update, visual-tree
        /// notification and interaction event for this control goes through it.
        /// </summary>
        private HtmlConnectionHelper _connectionHelper;
        private EntangledPropertiesHelper _entangledPropertiesHelper;
        /// <summary>
        /// Static, so it is shared by every instance of this class; it is true only while
        /// ReplaceHtmlView runs and is passed to AddElementToHtml.
        /// </summary>
        private static bool _replacingView;
        /// <summary>
        /// Static and true only inside CreateVisualControl; while it is set, ReplaceHtmlView does
        /// nothing, so a view replacement cannot start during base view creation.
        /// </summary>
        private static bool _creatingView = false;
        /// <summary>
        /// Set before base.OnAddedToVisualTree and cleared after base.PreRemovedFromVisualTree, so
        /// base code sees the control as in the tree for both calls.
        /// </summary>
        private bool _isInVisualTree;

        /// <summary>
        /// Indicates whether or not the view is in the visual tree.
        /// </summary>
        public bool IsInVisualTree => _isInVisualTree;

        /// <summary>
        /// Helper class for connection with the UI browser.
        /// </summary>
        public IHtmlConnectionHelper ConnectionHelper => _connectionHelper;

        /// <summary>
        /// The constructor for the HTML NumericTextBox's viewmodel.
        /// </summary>
        /// <param name="model">The <see cref="Element"/> for the viewmodel.</param>
        public HtmlNumericTextBoxViewModel(Element model) : base(model)
        {
            _connectionHelper = new HtmlConnectionHelper(this);
            // Must run in the constructor because SetProperty dereferences the helper before
            // anything else.
            RegisterEntangledProperties();
        }

        private void RegisterEntangledProperties()
        {
            // Ties value, minimum, maximum, interval and formatter to the value type, so a set on
            // any of these is handled as a group with the type.
            _entangledPropertiesHelper = new EntangledPropertiesHelper(
                this,
                NumericControlModel.ValueTypeSymbol,
                new PropertySymbol[]
                {
                    NumericControlModel.ValueSymbol,
                    NumericControlModel.MinimumSymbol,
                    NumericControlModel.MaximumSymbol,
                    NumericControlModel.IntervalSymbol,
                    NumericTextBoxModel.ValueFormatterSymbol
                }
                );
        }

        /// <inheritdoc/>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            // FirstOrDefault yields null when no bounds service is registered, and registration is
            // then skipped.
            var updateService = this.DocumentEditor.QueryService<IHtmlBoundsUpdateEventService>().FirstOrDefault();
            if (updateService != null)
            {
                updateService.RegisterForBoundsUpdates(this);
            }
        }

        /// <summary>
        /// Creates a new platform view based on this model.
        /// </summary>
        public void ReplaceHtmlView()
        {
            // Both flags block re-entry: a replacement triggered during another replacement, or
            // during CreateVisualControl, is dropped.
            if (!_replacingView && !_creatingView)
            {
                _replacingView = true;
                // CreateView returns a Control, which is a FrameworkElement, so this cast holds.
                var hiddenControlVisual = (FrameworkElement)CreateView();
                ReplaceView(hiddenControlVisual);
                _replacingView = false;
            }
        }

        /// <inheritdoc/>
        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            _creatingView = true;
            PlatformVisual returnValue = base.CreateVisualControl(parent);
            _creatingView = false;
            return returnValue;
        }

        private object _specialView;

        /// <inheritdoc/>
        public override object CreateView()
        {
            _specialView = null;
            // CreateView hands back a fresh plain Control on every call; the control's appearance
            // is driven by JSON sent through the connection helper.
            if (_specialView == null)
            {
                _specialView = new Control();
            }
            return _specialView;
        }

        /// <summary>
        /// Updates the control in the HTML to be readonly or not.
        /// </summary>
        public void UpdateReadOnly()
        {

            JsonObject properties;
            var context = new HtmlGenerationContext(HtmlGenerationHints.UserInteraction);
            // When no read-only JSON can be generated, nothing is sent.
            if (HtmlGenerator.TryGenerateReadOnlyJson(Model, context, out properties))
            {
                ConnectionHelper.UpdateProperty(properties);
            }
        }

        private bool _callBaseModelPropertyChanged;

        /// <inheritdoc/>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only a directionality change on this control's own model refreshes read-only state;
            // every change still reaches the base handler.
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

        /// <inheritdoc />
        protected override void UserModificationComplete()
        {
            base.UserModificationComplete();
            // Base completion runs first, then the entangled helper finishes any grouped changes
            // it held back.
            _entangledPropertiesHelper.HandleUserModificationComplete();
        }

        /// <inheritdoc/>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // If the helper claims the change, the method returns early, so no JSON is sent and
            // the base setter is not called; NeedUserModificationComplete arranges for
            // UserModificationComplete to follow.
            if (_entangledPropertiesHelper.HandleSetProperty(identifier, value))
            {
                NeedUserModificationComplete();
                return;
            }

            // The Extras property is never sent as JSON, and nothing is sent while the proxied
            // object is being initialized.
            if (identifier != HtmlNumericTextBoxModel.ExtrasSymbol && !IsInitializingProxiedObject)
            {
                JsonObject properties;
                HtmlGenerationContext context = new HtmlGenerationContext(HtmlGenerationHints.UserInteraction);
                if (HtmlGenerator.TryGeneratePropertyJson(Model, identifier, context, out properties))
                {
                    ConnectionHelper.UpdateProperty(properties);
                }
            }

            // Runs for every identifier not claimed by the entangled helper, Extras included.
            HtmlViewModelExtensions.OnSetProperty(this, identifier, value, ConnectionHelper);

            // Only these four geometry names reach base.SetProperty, which keeps the designer's
            // layout in step; any other name changes the HTML only.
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

        /// <inheritdoc/>
        public void DoSetProperty(PropertySymbol identifier, object value)
        {
            // Writes straight to the base setter, skipping the entangled helper, JSON generation
            // and the geometry filter.
            base.SetProperty(identifier, value);
        }

        /// <inheritdoc/>
        public bool CanSetToControl => true;

        /// <summary>
        /// Applies necessary chages to the control's HTML when added to the visual tree.
        /// </summary>
        public void AddElementToHtml()
        {
            var model = (HtmlNumericTextBoxModel)Element;
            // Passes the shared replacing flag, so an element added while ReplaceHtmlView runs is
            // marked as part of a replacement.
            _connectionHelper.AddElementToHtml(model, _replacingView);
        }

        /// <inheritdoc/>
        protected override void OnAddedToVisualTree()
        {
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

        /// <summary>
        /// Forwards the user interaction event to all relevant things.
        /// </summary>
        /// <param name="operationKind"></param>
        /// <param name="eventType"></param>
        private void UserInteractionChanged(InteractiveOperationKind operationKind, ConnectionHelperUserInteractionEvent eventType)
        {
            _connectionHelper.UserInteractionChanged(operationKind, eventType);

            //make sure to mark any html label as having a user interacion too
            HtmlLabelModel label = ((HtmlNumericTextBoxModel)Element).ToPanelControl().Label as HtmlLabelModel;
            // The null-conditional call skips the label when it is not an HTML label or has no
            // HTML viewmodel.
            var viewmodel = EditControl.TryGetViewModelForModel(label) as IHtmlComponentViewModel;
            viewmodel?.ConnectionHelper.UserInteractionChanged(operationKind, eventType);
        }

        /// <inheritdoc/>
        protected override PlatformVisual CreateEditingPresenter(PlatformVisual proxiedElement)
        {
            // The browser stays null when there is no document editor or no IHtmlBrowser service;
            // the presenter then receives a null design browser.
            IHtmlBrowser browser = null;
            if (DocumentEditor != null)
            {
                browser = DocumentEditor.QueryService<IHtmlBrowser>().FirstOrDefault();
            }
            return new HtmlContentPresenter(browser?.DesignBrowser, (FrameworkElement)proxiedElement);
        }

        /// <inheritdoc />
        protected override void SetViewFontFromModel()
        {
            JsonObject properties;
            var context = new HtmlGenerationContext(HtmlGenerationHints.UserInteraction);
            // Font changes go to the HTML as JSON instead of being set on the designer view.
            if (HtmlGenerator.TryGenerateFontJson(Model, context, out properties))
            {
                ConnectionHelper.UpdateProperty(properties);
            }
        }

        /// <inheritdoc/>
        public override void PreRemovedFromVisualTree()
        {
            base.PreRemovedFromVisualTree();
            _isInVisualTree = false;
            _connectionHelper.PreRemovedFromVisualTree();
        }

        /// <inheritdoc/>
        public void HandleHtmlEvent(string eventName, JsonValue eventData)
        {
        }

        #region IHtmlViewModel

        /// <inheritdoc/>
        public ContentId Identifier => ((Content)Element).Identifier;

        /// <inheritdoc/>
        public IElementServices ElementServices => ((Content)Element).ElementServices;
        #endregion IHtmlViewModel
        #region IAllowedInHtmlArrays
        /// <inheritdoc/>
        public bool IsAllowedInArrays => true;
        #endregion IAllowedInHtmlArrays

        /// <inheritdoc />
        public override bool CanCustomize => false;

        /// <inheritdoc />
        protected override bool ListensForRadixProperty => false;

        /// <inheritdoc />
        public override ResizeDirections ResizeDirections => ResizeDirections.All;

        /// <inheritdoc/>
        public override IEnumerable<NumericDisplayFormat> GetFormatsSupported(ValriTor type)
        {
            // Floating-point types offer FloatingPoint and Scientific; every other type gets the
            // four radix formats Octal, Decimal, Hexadecimal and Binary.
            if (type.IsFloatingPoint())
            {
                return new Collection<NumericDisplayFormat>()
                {
                    NumericDisplayFormat.FloatingPoint,
                    NumericDisplayFormat.Scientific
                };
            }

            return new Collection<NumericDisplayFormat>()
            {
                NumericDisplayFormat.Octal,
                NumericDisplayFormat.Decimal,
                NumericDisplayFormat.Hexadecimal,
                NumericDisplayFormat.Binary
            };
        }

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            // The removal is scoped to configuration-pane content, so the unit annotation command
            // is dropped from that pane after the base class adds its commands.
            using (context.AddConfigurationPaneContent())
            {
                //Don't surface Unit Annotation commands
                context.Remove(LiteralCommands.UnitAnnotationCommand);
            }
        }

        /// <inheritdoc />
        protected override bool ShouldCreateViewHelper => false;

        /// <inheritdoc/>
        protected override bool ShouldUpdateHeightWhenFontSizeChanges => false;
    }
}
