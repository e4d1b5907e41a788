using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Json;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.HtmlVI.Design;
using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// View model for an HTML Label
    /// </summary>
    public class HtmlTextViewModel : TextViewModel, IHtmlViewModel, IAllowedInHtmlArrays, IControlEditInitialize
    {
        #region HtmlConnectionHelper
        
        /// <summary>
        /// HtmlConnectionHelper instance that takes care of proper establishment and teardown
        /// of the connection with HTML code running in browser.
        /// </summary>
        /// <value>Is initialized in the ctor.</value>
        HtmlConnectionHelper _connectionHelper;

        /// <summary>
        /// Gets the Browser connection helper of the current Model
        /// </summary>
        public IHtmlConnectionHelper ConnectionHelper
        {
            get { return _connectionHelper; }
        }
       
        #endregion

        #region Visual Tree

        /// <summary>
        /// If true, this element's view is in the visual tree
        /// </summary>
        private bool _isInVisualTree = false;

        /// <summary>
        /// Gets whether this element is in the visual tree.
        /// </summary>
        public bool IsInVisualTree { get { return _isInVisualTree; } }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the HtmlTextViewModel class.
        /// </summary>
        /// <param name="model">The model</param>
        public HtmlTextViewModel(NationalInstruments.SourceModel.Element model)
            :base(model)
        {
            // Initialize the HtmlConnectionHelper
            _connectionHelper = new HtmlConnectionHelper(this);
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets the identifier of the model content.
        /// </summary>
        public ContentId Identifier
        {
            get { return (Element as Content).Identifier; }
        }

        #region IHtmlComponentViewModel implementation


        /// <summary>
        /// Gets the ElementServices of the Model.
        /// </summary>
        public IElementServices ElementServices
        {
            get { return (((Content)Element).ElementServices); }
        }

        #endregion

        #region IAllowedInHtmlArrays implementation

        /// <summary>
        /// Gets whether this element can be in a GObject array.
        /// </summary>
        public bool IsAllowedInArrays
        {
            get
            {
                // Unlike the tab item, a text label is never allowed in arrays.
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Gets whether this control can be customized.
        /// </summary>
        public bool CanCustomize
        {
            get
            {
                // This control never offers customization.
                return false;
            }
        }

        #endregion

        #region Methods

        #region IViewModel Implementation

        /// <summary>
        /// Override of the OnInitialized method to register for bounds updates.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();

            // Register for bounds update events
            var updateService = DocumentEditor.QueryService<IHtmlBoundsUpdateEventService>().FirstOrDefault();
            // Without a bounds update service the element is simply not registered for bounds
            // updates.
            if (updateService != null)
            {
                updateService.RegisterForBoundsUpdates(this);
            }
        }

        private void CreateSpecialView()
        {
            // We need to set DataContext to get the Binding to work.
            var textBox = new HtmlTransactedTextBox(_connectionHelper)
            {
                AcceptsReturn = true,
            };
            // With the view model as DataContext, the "Text" binding path resolves to this view
            // model's Text property.
            textBox.DataContext = this;
            // TextBox.Text binds two-way by default and writes back when focus is lost, so edits
            // reach Text when typing ends rather than on every keystroke.
            textBox.SetBinding(TextBox.TextProperty, new Binding("Text"));
            // These are initial values only. Later alignment and foreground changes arrive through
            // OnModelPropertyChanged.
            textBox.TextDecorations = Model.Font.AsWpfTextDecorations;
            textBox.TextAlignment = SMTextAlignmentConverter.ToTextAlignment(Model.TextAlignment);
            // This colour applies only while the text is being edited in the text box.
            textBox.ForegroundWhenEditing = Model.Foreground;
            _specialView = textBox;
        }

        /// <summary>
        /// CreateView wrapper
        /// </summary>
        /// <returns>The view</returns>
        public override object CreateView()
        {
            // Every call builds a fresh text box, so the DataContext and binding are set up again.
            _specialView = null;
            CreateSpecialView();

            if (_specialView == null)
            {
                _specialView = new Control();
            }

            return _specialView;
        }

        /// <summary>
        /// Forwards changes of the model's properties to the view.
        /// </summary>
        /// <param name="modelElement">the model element.</param>
        /// <param name="propertyName">the model property name.</param>
        /// <param name="transactionItem">the transaction item.</param>
        private void OnModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only changes on this element's own model are forwarded; changes on other elements
            // are passed straight on to the base implementation.
            if (modelElement == Model)
            {
                HtmlTransactedTextBox htmlTransactedTextBox = ProxiedElement as HtmlTransactedTextBox;

                switch (propertyName)
                {
                    // Width, Height and SizeMode are forwarded unconditionally. Text,
                    // TextAlignment and Foreground are forwarded only when the proxied element is
                    // the HtmlTransactedTextBox.
                    case "Width":
                        // Calling base.SetProperty directly bypasses this class's override, so no
                        // property JSON is generated for changes that are forwarded here.
                        base.SetProperty(VisualModel.WidthSymbol, Model.Width);
                        break;
                    case "Height":
                        base.SetProperty(VisualModel.HeightSymbol, Model.Height);
                        break;
                    case "Text":
                        if(htmlTransactedTextBox != null)
                        {
                            base.SetProperty(TextModel.TextSymbol, Model.Text);
                        }
                        break;
                    case "TextAlignment":
                        if(htmlTransactedTextBox != null)
                        {
                            base.SetProperty(TextModel.TextAlignmentSymbol, Model.TextAlignment);
                        }
                        HtmlViewModelExtensions.UpdateTextViewPadding(htmlTransactedTextBox);
                        break;
                    case "Foreground":
                        if (htmlTransactedTextBox != null)
                        {
                            htmlTransactedTextBox.ForegroundWhenEditing = Model.Foreground;
                        }
                        break;
                    case "SizeMode":
                        base.SetProperty(TextModel.SizeModeSymbol, Model.SizeMode);
                        break;
                    case "Font":
                        HtmlViewModelExtensions.UpdateTextViewPadding(htmlTransactedTextBox);
                        break;
                }
            }
        }

        /// <summary>
        /// Sends the read-only state of the model to the browser.
        /// </summary>
        public void UpdateReadOnly()
        {
            JsonObject content;

            HtmlGenerationContext generationContext = new HtmlGenerationContext(HtmlGenerationHints.ForFrontPanel);
            // If generation fails, nothing is sent and the browser keeps its previous read-only
            // state.
            if (HtmlGenerator.TryGenerateReadOnlyJson(this.Model, generationContext, out content))
            {
                ConnectionHelper.UpdateProperty(content);
            }
        }

        /// <summary>
        /// Overrides ModelPropertyChanged to detect changed properties on the model
        /// </summary>
        /// <param name="modelElement">The model element.</param>
        /// <param name="propertyName">the name of the property which changed</param>
        /// <param name="transactionItem">the transaction that changed the property</param>
        public override
        void ModelPropertyChanged(NationalInstruments.SourceModel.Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // The read-only JSON is resent only when directionality changes on this element's own
            // model.
            if (modelElement == Model && propertyName == IDirectionalControlConstants.DirectionalityName)
            {
                UpdateReadOnly();
            }

            _callBaseModelPropertyChanged = true;

            // This runs after the read-only update and before the base implementation, so the view
            // is already updated when the base handles the change.
            OnModelPropertyChanged(modelElement, propertyName, transactionItem);

            if (_callBaseModelPropertyChanged)
            {
                // call base implementation
                base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            }
        }

        #endregion

        #region ViewModelBase Implementation

        /// <summary>
        /// Sets the property value for the Model
        /// </summary>
        /// <param name="identifier">the name of the property</param>
        /// <param name="value">the value of the property</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            JsonObject content;
            HtmlGenerationContext generationContext;
            // Changes to the extras symbol are never pushed to the browser, and nothing is pushed
            // during proxied-object initialization. OnSetProperty still runs for every identifier.
            if (identifier != HtmlTextModel.ExtrasSymbol && !IsInitializingProxiedObject)
            {
                generationContext = new HtmlGenerationContext(HtmlGenerationHints.ForFrontPanel);
                if (HtmlGenerator.TryGeneratePropertyJson(Model, identifier, generationContext, out content))
                {
                    ConnectionHelper.UpdateProperty(content);
                }
            }

            this.OnSetProperty(identifier, value, ConnectionHelper);

            // Only the four bounds properties reach the base implementation. All other properties
            // reach the browser solely through the generated JSON.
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
        /// Sets a property value on the model.
        /// </summary>
        /// <param name="identifier">the name of the property</param>
        /// <param name="value">the new value of the property</param>
        public void DoSetProperty(PropertySymbol identifier, object value)
        {
            SetProperty(identifier, value);
        }

        #endregion
        #region IHtmlComponentViewModel Implementation

        /// <summary>
        /// Flag that shows wether this model can be updated
        /// </summary>
        public bool CanSetToControl
        {
            get { return true; }
        }

        /// <summary>
        /// Adds the element to the HTML page.
        /// </summary>
        public void AddElementToHtml()
        {
            var textModel = (HtmlTextModel)Element;
            // This throws InvalidCastException if the element is not an HtmlTextModel.
            _connectionHelper.AddElementToHtml(textModel);
        }

        #endregion

        /// <summary>
        /// Override of OnAddedToVisualTree to indicate when this element is put in the visual tree.
        /// </summary>
        protected override void OnAddedToVisualTree()
        {
            // The flag is set before the base call, so code reached from it already sees the
            // element as being in the visual tree.
            _isInVisualTree = true;
            base.OnAddedToVisualTree();

            _connectionHelper.OnAddedToVisualTree();
        }

        /// <summary>
        /// Called when an interactive operation begins. Forwards the invocation to the proxied view, if needed.
        /// </summary>
        /// <param name="kind">The kind of InteractiveOperation that is occurring</param>
        public override void BeginInteractiveOperation(InteractiveOperationKind kind)
        {
            base.BeginInteractiveOperation(kind);
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.Start);
        }

        /// <summary>
        /// Called when an interactive operation ends. Forwards the invocation to the proxied view, if needed.
        /// </summary>
        /// <param name="kind">The kind of InteractiveOperation that has finished</param>
        public override void EndInteractiveOperation(InteractiveOperationKind kind)
        {
            base.EndInteractiveOperation(kind);
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.End);
        }

        /// <summary>
        /// Sends data to the browser about the kind of user interaction that is occurring
        /// currently or that occurred most recently.
        /// </summary>
        /// <param name="operationKind">the kind of user interaction that is starting
        /// or the kind that is finishing</param>
        /// <param name="eventType">the type of the user interaction event</param>
        private void UserInteractionChanged(InteractiveOperationKind operationKind,
           ConnectionHelperUserInteractionEvent eventType)
        {
            _connectionHelper.UserInteractionChanged(operationKind, eventType);
            // The label has its own browser connection, so the interaction is forwarded to it too.
            // The null-conditional call skips this when no label view model is found.
            var panelControl = ((HtmlTextModel)Element).ToPanelControl();
            var labelModel = panelControl.Label as HtmlLabelModel;
            ((IHtmlViewModel)this.EditControl.TryGetViewModelForModel(labelModel))?.ConnectionHelper.
                UserInteractionChanged(operationKind, eventType);
        }

        /// <summary>
        /// Creates the editing presenter that hosts the proxied element in the design browser.
        /// </summary>
        /// <param name="proxiedElement">An element that will be set as <see cref="ViewModelBase.ProxiedElement">ProxiedElement</see>
        /// and inserted into the childrenView.</param>
        /// <returns>a framework element that will be the value of <see cref="ViewModelBase.ParentPresenter">ParentPresenter</see> property.</returns>
        protected override
           PlatformVisual CreateEditingPresenter(PlatformVisual proxiedElement)
        {
            // Without a document editor or a browser service, the presenter is given a null design
            // browser.
            IHtmlBrowser htmlBrowser = null;
            if (DocumentEditor != null)
            {
                htmlBrowser = DocumentEditor.QueryService<IHtmlBrowser>().FirstOrDefault();
            }
            
            // The proxied element is hosted together with the design browser, which renders the
            // HTML label.
            return new HtmlContentPresenter(htmlBrowser?.DesignBrowser, proxiedElement);
        }

        /// <summary>
        /// Updates text style with extras follow from model. 
        /// Different from base SetViewFontFromModel, this func. will also update Html content with font style.
        /// </summary>
        protected
            override void SetViewFontFromModel()
        {
            JsonObject content;
            HtmlGenerationContext generationContext = new HtmlGenerationContext(HtmlGenerationHints.ForFrontPanel);
            // The font JSON reaches the browser before the base applies the font to the WPF view.
            // If generation fails, only the WPF view changes.
            if (HtmlGenerator.TryGenerateFontJson(Model, generationContext, out content))
            {
                ConnectionHelper.UpdateProperty(content);
            }

            base.SetViewFontFromModel();
        }

        /// <summary>
        /// Called just before this element is removed from the visual tree.
        /// </summary>
        public override void PreRemovedFromVisualTree()
        {
            base.PreRemovedFromVisualTree();
            // The flag is cleared only after the base removal has run, and the browser connection
            // is torn down last.
            _isInVisualTree = false;

            _connectionHelper.PreRemovedFromVisualTree();
        }

        /// <summary>
        /// Reacts to the names and data sent from the browser by invoking
        /// methods defined on this element's model.
        /// </summary>
        /// <param name="eventName">the name of the event</param>
        /// <param name="eventData">the "eventData" json object specified in the event(native responsibility)</param>
        public void HandleHtmlEvent(string eventName, JsonValue eventData)
        {
            //do nothing TextBox does not react to events
        }

        #endregion

        protected override void OnBoundViewChanged(PlatformVisual oldView)
        {
            // The handler is detached from the old view so that its later size changes no longer
            // resize the browser label.
            var oldShape = oldView.AsFrameworkElement;
            if(oldShape != null)
            {
                oldShape.SizeChanged -= OnTextViewSizeChanged;
            }
            base.OnBoundViewChanged(oldView);

            // The handler is attached to the new proxied element only after the base has switched
            // views.
            var shape = ProxiedElement as FrameworkElement;
            if (shape != null)
            {
                shape.SizeChanged += OnTextViewSizeChanged;
                // Workaround to keep text aligned correctly when the text view is resized
                HtmlViewModelExtensions.UpdateTextViewPadding(shape);

                (ProxiedElement as HtmlTransactedTextBox)?.UpdateForeground();
            }

        }

        private void OnTextViewSizeChanged(object sender, SizeChangedEventArgs sizeChangedEventArgs)
        {
            // Every size change of the text view resizes the HTML label in the browser, including
            // changes that do not come from model edits.
            UpdateHtmlLabelSize(sizeChangedEventArgs.NewSize);
        }

        private void UpdateHtmlLabelSize(Size newSize)
        {
            // This starts from an empty JSON object, so only width and height are sent.
            var jsonObject = new JsonObject(new System.Collections.Generic.KeyValuePair<string, JsonValue>[] { });
            // The browser receives CSS pixel strings. For example, a view resized to 120 by 24.5
            // sends width "120px" and height "24.5px".
            jsonObject["width"] = newSize.Width + "px";
            jsonObject["height"] = newSize.Height + "px";
            _connectionHelper.UpdateProperty(jsonObject);
        }

        #region IControlEditInitialize Implementation
        /// <summary>
        /// Not supported on this control since we are not using the Control Launcher
        /// </summary>
        /// <param name="controlPartsModel">Control model (document) that contains model for control parts (controls).</param>
        public void InitializeControlParts(IControlEditInfo controlPartsModel)
        {
            // This always throws, so this view model cannot be used to initialize control parts.
            throw new NotSupportedException();
        }


        /// <summary>
        /// Not supported on this control since we are not using the Control Launcher
        /// </summary>
        /// <param name="name">The name of the content placeholder (control).</param>
        /// <param name="bounds">Place holder's preferred bounds</param>
        /// <returns>Content placeholder image.</returns>
        public PlatformImage GetContentPlaceholderImage(string name, SMRect bounds)
        {
            // This always throws; no placeholder image is ever produced.
            throw new NotSupportedException();
        }

        #endregion

        #region FIELDS
                        
        /// <summary>
        /// The special view that will be shown in LabVIEW instead of the <see cref="ViewModelBase.ParentPresenter">ParentPresenter</see>.
        /// </summary>
        private object _specialView;

        // A flag to indicate whether or not to call base.ModelPropertyChanged, which causes dirty problem
        private bool _callBaseModelPropertyChanged;
        #endregion
    }
}
