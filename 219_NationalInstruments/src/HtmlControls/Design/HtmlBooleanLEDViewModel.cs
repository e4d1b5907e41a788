/*
 * Links a boolean LED in the designer to its HTML element. Property changes become JSON from
 * HtmlGenerator and are sent through the connection helper. Only Width, Height, Left and Top also
 * go to the base view model. Visual tree entry and exit toggle IsInVisualTree and notify the
 * helper, and interactive operations reach both this control's helper and its HTML label's helper.
 * Text editing is refused, and the configuration pane drops the text alignment command.
 */
using System.Collections.Generic;
using System.Json;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using HtmlConnectionHelper = NationalInstruments.PanelCommon.Design.HtmlConnectionHelper;
using IHtmlViewModel = NationalInstruments.PanelCommon.Design.IHtmlViewModel;
using ConnectionHelperUserInteractionEvent = NationalInstruments.PanelCommon.Design.ConnectionHelperUserInteractionEvent;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.HtmlVI.Design;
using NationalInstruments.Restricted;

namespace NationalInstruments.HtmlControls.Design
{
    #region HtmlBooleanLEDViewModel Class

    /// <summary>
    /// This class is the designer for the HTMLBooleanLED control.
    /// </summary>
    public class HtmlBooleanLEDViewModel : BooleanLEDViewModel, IHtmlViewModel, IAllowedInHtmlArrays
    {
        #region Members
        /// <summary>
        /// Built in the constructor and used for every JSON update, tree notification and
        /// interaction notification in this class.
        /// </summary>
        private HtmlConnectionHelper _connectionHelper;
        /// <summary>
        /// True between OnAddedToVisualTree and PreRemovedFromVisualTree; read through
        /// IsInVisualTree.
        /// </summary>
        private bool _isInVisualTree;
        /// <summary>
        /// Assigned in ModelPropertyChanged just before the check that decides whether the base
        /// handler runs.
        /// </summary>
        bool _callBaseModelPropertyChanged;
        /// <summary>
        /// Holds the Control returned by the latest CreateView call.
        /// </summary>
        object _specialView;
        #endregion

        #region Properties

        /// <inheritdoc />
        public bool IsInVisualTree
        {
            get
            {
                return _isInVisualTree;
            }
        }

        /// <inheritdoc />
        public IHtmlConnectionHelper ConnectionHelper
        {
            get
            {
                return _connectionHelper;
            }
        }

        #endregion

        #region Constructors

        /// <inheritdoc />
        public HtmlBooleanLEDViewModel(Element model): base((NationalInstruments.Controls.SourceModel.BooleanLEDModel)model)
        {
            _connectionHelper = new HtmlConnectionHelper(this);
        }

        /// <inheritdoc />
        protected override void OnInitialized()
        {
            base.OnInitialized();
            // When no bounds update service is available, FirstOrDefault yields null and the LED
            // does not register.
            IHtmlBoundsUpdateEventService service = DocumentEditor.QueryService<IHtmlBoundsUpdateEventService>().FirstOrDefault();
            if (service != null)
            {
                service.RegisterForBoundsUpdates(this);
            }
        }
        #endregion

        #region Methods
        /// <inheritdoc />
        public override object CreateView()
        {
            // Each call replaces the stored view with a new plain Control and returns it.
            _specialView = null;
            if (_specialView == null)
            {
                _specialView = new Control();
            }

            return _specialView;
        }

        /// <summary>
        /// Update the read only json for the control.
        /// </summary>
        public void UpdateReadOnly ()
        {
            JsonObject readOnlyProperty;

            // If the generator cannot produce read-only JSON, the HTML element keeps its current
            // state.
            if (HtmlGenerator.TryGenerateReadOnlyJson (Model, new HtmlGenerationContext (HtmlGenerationHints.Runtime), out readOnlyProperty))
            {
                ConnectionHelper.UpdateProperty(readOnlyProperty);
            }
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged (Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only a directionality change on this LED's own model triggers the read-only update.
            if (modelElement == Model && propertyName == IDirectionalControlConstants.DirectionalityName)
            {
                UpdateReadOnly();
            }

            // Set right before the test, so the base handler runs for every property change.
            _callBaseModelPropertyChanged = true;

            if (_callBaseModelPropertyChanged)
            {
                base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            }
        }

        /// <inheritdoc />
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            bool shouldSetOriginalValue = false;

            // Extras is never sent as property JSON, and nothing is sent while the proxied object
            // is initializing.
            if(identifier != HtmlBooleanLEDModel.ExtrasSymbol && !IsInitializingProxiedObject)
            {
                JsonObject json;

                if (HtmlGenerator.TryGeneratePropertyJson(Model, identifier, new HtmlGenerationContext(HtmlGenerationHints.Runtime), out json)) 
                {
                    ConnectionHelper.UpdateProperty(json);
                }
            }

            // OnSetProperty runs with the connection helper for every property, whether or not
            // JSON was pushed above.
            this.OnSetProperty(identifier, value, ConnectionHelper);

            //only the layout properties are passed on to the base implementation.
            switch (identifier.Name)
            {
                // Setting Height to 30 reaches base.SetProperty; any other property name is
                // handled only on the HTML side.
                case "Width":
                case "Height":
                case "Left":
                case "Top":
                    shouldSetOriginalValue = true;
                    break;
            }

            if (shouldSetOriginalValue)
            {
                base.SetProperty (identifier, value);
            } 
        }

        /// <inheritdoc />
        public void DoSetProperty(PropertySymbol identifier, object value)
        {
            // Lets outside callers use the protected SetProperty, with the same JSON push and
            // layout filtering.
            this.SetProperty(identifier, value);
        }

        /// <inheritdoc />
        public bool CanSetToControl
        {
            get
            {
                return true;
            }
        }

        /// <inheritdoc />
        public void AddElementToHtml()
        {
            // Throws InvalidCastException when Element is not an HtmlBooleanLEDModel.
            HtmlBooleanLEDModel model = (HtmlBooleanLEDModel)Element;
            _connectionHelper.AddElementToHtml(model);
        }

        /// <inheritdoc />
        protected override void OnAddedToVisualTree()
        {
            // IsInVisualTree reads true before the base handler and the helper are notified.
            _isInVisualTree = true;
            base.OnAddedToVisualTree();
            _connectionHelper.OnAddedToVisualTree();
        }

        /// <inheritdoc />
        public override void BeginInteractiveOperation(InteractiveOperationKind kind)
        {
            base.BeginInteractiveOperation(kind);
            // The base operation starts before the HTML side receives Start.
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.Start);
        }

        /// <inheritdoc />
        public override void EndInteractiveOperation(InteractiveOperationKind kind)
        {
            base.EndInteractiveOperation(kind);
            // The base operation ends before End is sent, matching the begin order.
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.End);
        }

        /// <summary>
        /// Passes the interaction event to this LED's HTML element and, when the label is an
        /// HtmlLabelModel with a view model, to the label too.
        /// </summary>
        void UserInteractionChanged(InteractiveOperationKind operationKind, ConnectionHelperUserInteractionEvent eventType)
        {
            _connectionHelper.UserInteractionChanged(operationKind, eventType);

            // A non-HTML label becomes null here; the null-conditional on the next line skips the
            // label when no view model is returned.
            var model = ((HtmlBooleanLEDModel) Element).ToPanelControl().Label as HtmlLabelModel;
            ((IHtmlViewModel)EditControl.TryGetViewModelForModel(model))?.ConnectionHelper.UserInteractionChanged(operationKind, eventType);
        }

        /// <inheritdoc />
        protected override PlatformVisual CreateEditingPresenter(PlatformVisual proxiedElement)
        {          
            IHtmlBrowser htmlBrowser = null;

            // A missing document editor or IHtmlBrowser service gives the presenter a null design
            // browser.
            if (DocumentEditor != null)
            {
                htmlBrowser = DocumentEditor.QueryService<IHtmlBrowser>().FirstOrDefault();
            }

            return new HtmlContentPresenter(htmlBrowser != null ? htmlBrowser.DesignBrowser : null, proxiedElement);
        }

        /// <inheritdoc/>
        protected override void SetViewFontFromModel()
        {
            JsonObject fontJson;

            // Font settings reach the HTML element only as runtime font JSON; the base font
            // handling is not invoked.
            if (HtmlGenerator.TryGenerateFontJson(Model, new HtmlGenerationContext(HtmlGenerationHints.Runtime), out fontJson))
            {
                ConnectionHelper.UpdateProperty(fontJson);
            }
        }

        /// <inheritdoc />
        public override bool CanEditText (PlatformVisual source)
        {
            // Text editing is turned off: both EditText overloads return the null visual, and
            // FinishEdit returns false.
            return false;
        }

        /// <inheritdoc />
        public override PlatformVisual EditText (PlatformVisual source)
        {
            return PlatformVisual.NullVisual;
        }

        /// <inheritdoc />
        public override PlatformVisual EditText (PlatformVisual source, TextEditorNavigation navigate)
        {
            return PlatformVisual.NullVisual;
        }

        /// <inheritdoc />
        public override bool FinishEdit(PlatformVisual source, TextEntryEditResult result)
        {
            return false;
        }

        /// <inheritdoc />
        public override void PreRemovedFromVisualTree()
        {
            base.PreRemovedFromVisualTree();
            // The base handler runs while IsInVisualTree is still true, and the flag drops before
            // the helper is told.
            _isInVisualTree = false;
            _connectionHelper.PreRemovedFromVisualTree();
        }

        /// <inheritdoc/>
        public void HandleHtmlEvent(string eventName, JsonValue eventData)
        {
        }
        #endregion

        #region IAllowedInHtmlArrays

        /// <inheritdoc/>
        public bool IsAllowedInArrays
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region IAllowedInPanel

        /// <inheritdoc/>
        public override bool CanCustomize
        {
            get { return false; }
        }
        #endregion

        #region ISourceModel

        /// <inheritdoc />
        public ContentId Identifier
        {
            get
            {
                // Throws InvalidCastException if Element is not a Content.
                return ((Content)Element).Identifier;
            }
        }

        /// <inheritdoc />
        public IElementServices ElementServices
        {
            get
            {
                return ((Content)Element).ElementServices;
            }
        }

        /// <inheritdoc/>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // The base commands come first, so the Remove below acts on the pane content the base
            // has added.
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                context.Remove(TextCommands.TextAlignmentCommand);                
            }
        }

        #endregion
    }
    #endregion
}
