/*
 * Links a boolean button in the designer to its HTML element. Property changes are turned into
 * JSON by HtmlGenerator and pushed through the connection helper. Only Width, Height, Left and Top
 * also reach the base view model. Entering or leaving the visual tree flips IsInVisualTree and
 * notifies the helper, and interactive operations are passed to both this control's helper and its
 * HTML label's helper. Text editing is refused, and the configuration pane replaces the shape,
 * arrow and alignment commands with a glyph combo box whose selection is written back to the model
 * in a transaction.
 */
using System;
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
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.HtmlVI.Design;
using NationalInstruments.Restricted;

namespace NationalInstruments.HtmlControls.Design
{
    #region HtmlBooleanButtonViewModel Class

    /// <summary>
    /// This class is the designer for the HTMLBooleanButton control.
    /// </summary>
    public class HtmlBooleanButtonViewModel : BooleanButtonViewModel, IHtmlViewModel, IAllowedInHtmlArrays
    {
        #region Members
        /// <summary>
        /// Created once in the constructor and shared by every JSON update, visual tree
        /// notification and interaction notification below.
        /// </summary>
        private HtmlConnectionHelper _connectionHelper;
        /// <summary>
        /// Raised in OnAddedToVisualTree and cleared in PreRemovedFromVisualTree; read through
        /// IsInVisualTree.
        /// </summary>
        private bool _isInVisualTree;
        /// <summary>
        /// Assigned in ModelPropertyChanged just before it decides whether the base handler runs.
        /// </summary>
        bool _callBaseModelPropertyChanged;
        /// <summary>
        /// Holds the Control most recently returned by CreateView.
        /// </summary>
        object _specialView;
        #endregion
        #region Commands
        /// <summary>
        /// Command for changing the glyph using a font.
        /// </summary>
        public static readonly ShellSelectionRelayCommand FontGlyphCommand = new ShellSelectionRelayCommand(ChangeFontGlyph, CanChangeFontGlyph)
        {
            LabelTitle = "Glyph",
            UIType = "comboBox",
            UniqueId = "NI.BooleanCommands:FontGlyphCommand",
            LargeImageSource = ResourceHelpers.LoadBitmapImage
                            (
                                typeof(ImageCommands),
                                "SourceModel/Design/Resources/SetEmbeddedImageData_32x32.png"
                            ),
            SmallImageSource = ResourceHelpers.LoadBitmapImage
                            (
                                typeof(ImageCommands),
                                "SourceModel/Design/Resources/SetEmbeddedImageData_16x16.png"
                            )
        };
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
        public HtmlBooleanButtonViewModel(Element model): base((NationalInstruments.Controls.SourceModel.BooleanButtonModel)model)
        {
            // The helper is handed this view model, and SetProperty, the font and read-only
            // updates and the tree callbacks all reach the HTML side through it.
            _connectionHelper = new HtmlConnectionHelper(this);
        }

        /// <inheritdoc />
        protected override void OnInitialized()
        {
            base.OnInitialized();
            // If no provider of the bounds service is found, FirstOrDefault gives null and
            // registration is skipped.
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
            // Each call drops the previous view and stores a new plain Control, so every call
            // returns a different instance.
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

            // The read-only JSON is built with runtime hints; when the generator returns false,
            // nothing is sent to the HTML element.
            if (HtmlGenerator.TryGenerateReadOnlyJson (Model, new HtmlGenerationContext (HtmlGenerationHints.Runtime), out readOnlyProperty))
            {
                ConnectionHelper.UpdateProperty(readOnlyProperty);
            }
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged (Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only a directionality change on this control's own model regenerates the read-only
            // JSON; changes on other elements or to other properties skip it.
            if (modelElement == Model && propertyName == IDirectionalControlConstants.DirectionalityName)
            {
                UpdateReadOnly();
            }

            // The flag is set right before the test, so the base handler runs for every change,
            // including the directionality case.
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

            // The Extras property is never pushed as property JSON, and no property is pushed
            // while the proxied object is being initialized.
            if(identifier != HtmlBooleanButtonModel.ExtrasSymbol && !IsInitializingProxiedObject)
            {
                JsonObject json;

                // Builds JSON for this single property from the model's state; if the generator
                // returns false, the HTML element is not updated.
                if (HtmlGenerator.TryGeneratePropertyJson(Model, identifier, new HtmlGenerationContext(HtmlGenerationHints.Runtime), out json)) 
                {
                    ConnectionHelper.UpdateProperty(json);
                }
            }

            // OnSetProperty also receives the connection helper, and it runs whether or not JSON
            // was sent above.
            this.OnSetProperty(identifier, value, ConnectionHelper);

            //only the layout properties are passed on to the base implementation.
            switch (identifier.Name)
            {
                // Matching is by name: setting Left to 20 reaches base.SetProperty, while any
                // other property name stops after the HTML-side handling.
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
            // Exposes the protected SetProperty path to outside callers, including the same JSON
            // push and layout filtering.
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
            // The cast throws InvalidCastException if Element is not an HtmlBooleanButtonModel.
            HtmlBooleanButtonModel model = (HtmlBooleanButtonModel)Element;
            _connectionHelper.AddElementToHtml(model);
        }

        /// <inheritdoc />
        protected override void OnAddedToVisualTree()
        {
            // The flag is raised before the base call, so IsInVisualTree already reads true during
            // the base handler and the helper notification.
            _isInVisualTree = true;
            base.OnAddedToVisualTree();
            _connectionHelper.OnAddedToVisualTree();
        }

        /// <inheritdoc />
        public override void BeginInteractiveOperation(InteractiveOperationKind kind)
        {
            base.BeginInteractiveOperation(kind);
            // The base operation starts first, and then the HTML side receives Start.
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.Start);
        }

        /// <inheritdoc />
        public override void EndInteractiveOperation(InteractiveOperationKind kind)
        {
            base.EndInteractiveOperation(kind);
            // This mirrors BeginInteractiveOperation: the base operation ends, and then End is
            // sent.
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.End);
        }

        /// <summary>
        /// Sends the start or end of an interactive operation to this control's HTML element. If
        /// the panel control's label is an HtmlLabelModel with a view model, the label receives it
        /// as well.
        /// </summary>
        void UserInteractionChanged(InteractiveOperationKind operationKind, ConnectionHelperUserInteractionEvent eventType)
        {
            _connectionHelper.UserInteractionChanged(operationKind, eventType);

            // The as cast gives null when the label is not an HtmlLabelModel; the null-conditional
            // on the next line skips the label when the lookup returns no view model.
            var model = ((HtmlBooleanButtonModel) Element).ToPanelControl().Label as HtmlLabelModel;
            ((IHtmlViewModel)EditControl.TryGetViewModelForModel(model))?.ConnectionHelper.UserInteractionChanged(operationKind, eventType);
        }

        /// <inheritdoc />
        protected override PlatformVisual CreateEditingPresenter(PlatformVisual proxiedElement)
        {          
            IHtmlBrowser htmlBrowser = null;

            // Without a document editor or an IHtmlBrowser service, the presenter receives a null
            // design browser instead of this method failing.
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

            // Font changes reach the HTML element only as font JSON built with runtime hints; the
            // base font handling is not called.
            if (HtmlGenerator.TryGenerateFontJson(Model, new HtmlGenerationContext(HtmlGenerationHints.Runtime), out fontJson))
            {
                ConnectionHelper.UpdateProperty(fontJson);
            }
        }

        /// <inheritdoc />
        public override bool CanEditText (PlatformVisual source)
        {
            // Text editing is disabled here: CanEditText returns false, both EditText overloads
            // return the null visual, and FinishEdit reports false.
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
            // The base commands are added first, so the Remove calls below act on what the base
            // has placed in the configuration pane.
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                context.Remove(BooleanControlCommands.ButtonShapeCommand);
                context.Remove(BooleanControlCommands.ArrowDirectionCommand);
                context.Remove(TextCommands.TextAlignmentCommand);

                // The Glyph commands
                using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                using (context.AddGroup(BooleanControlCommands.ValuesSubgroupCommand))
                {
                    // The item template is looked up by key in the design assembly's generic.xaml;
                    // if the resource is not a DataTemplate, the as cast leaves it null.
                    var template = new ResourceDictionary
                    {
                        Source = new Uri("/NationalInstruments.Html.Controls.LabVIEW.Design;component/Themes/generic.xaml", UriKind.RelativeOrAbsolute)
                    }["GlyphEditorItemTemplate"] as DataTemplate;

                    // The combo box virtualizes its items; the list holds one entry per permitted
                    // icon-font character plus None.
                    ChoiceComboBoxFactory choiceFactory = new ChoiceComboBoxFactory
                    {
                        CreateLabel = true,
                        Virtualize = true,
                        ItemTemplate = template
                    };
                    context.Add(FontGlyphCommand, choiceFactory);
                }
            }
        }

        /// <summary>
        /// Determines whether the font glyph on the boolean button can be set.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="selection">The selection of the boolean control.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">The document edit site.</param>
        /// <returns>Whether the font glyph can be set.<see langword="true"/> if font glyph can be set; <see langword="false"/> otherwise.</returns>
        private static bool CanChangeFontGlyph(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Only the first HtmlBooleanButtonViewModel in the selection supplies the displayed
            // value; if none is selected, the command is disabled.
            var arg = selection.OfType<HtmlBooleanButtonViewModel>().FirstOrDefault();

            if (arg == null)
            {
                return false;
            }

            // A parameter that is not a ChoiceCommandParameter also disables the command.
            var choiceParameter = parameter as ChoiceCommandParameter;
            if (choiceParameter != null && arg != null)
            {
                //Create the list if there's no list yet.
                if (choiceParameter.Choices == null || !choiceParameter.Choices.Any())
                {
                    // The list is built once and kept on the parameter, so later queries reuse it
                    // and only refresh Chosen.
                    var choices = new List<ChoiceCommandParameterChoice>
                    {
                        new ChoiceCommandParameterChoice(0, NationalInstruments.Core.PlatformImage.NullImage, "None")
                    };

                    // Choice 0 is None; each permitted font entry follows, with its code point as
                    // the value.
                    foreach (AwesomeFontInfo choice in AwesomeFonts.AwesomeFontList)
                    {
                        if (choice.Permitted)
                        {
                            // The label is the character followed by its name; for Value 65 and
                            // Label X the text is "A X". ConvertFromUtf32 throws for surrogate or
                            // out-of-range values.
                            string formattedString = $"{char.ConvertFromUtf32(choice.Value)} {choice.Label}";
                            choices.Add(new ChoiceCommandParameterChoice(choice.Value, PlatformImage.NullImage, formattedString));
                        }
                    }

                    choiceParameter.Choices = choices;
                }

                //Set the chosen name according to the current value.
                choiceParameter.Chosen = ((HtmlBooleanButtonModel)arg.Model).Glyph;
                // The command is enabled only after Chosen has been synced to the first selected
                // button's Glyph; a Glyph of 0 shows as None.
                return true;
            }

            return false;          
        }

        /// <summary>
        /// Performs a change font glyph operation on a boolean button.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="selection">The selection of the boolean control.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">The document edit site.</param>
        private static void ChangeFontGlyph(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The chosen value is the code point stored in the choice, or 0 for None; the casts
            // throw if the parameter is not a ChoiceCommandParameter or its value is not a boxed
            // int.
            int fontGlyph = (int)((ChoiceCommandParameter)parameter).Value;

            // Each selected button model receives the same glyph; for each one, a user transaction
            // named "Set boolean glyph" wraps the assignment and is committed right after it.
            selection.OfType<HtmlBooleanButtonViewModel>()
                .WhereNotNull()
                .GetSelectedModels<HtmlBooleanButtonModel>()
                .TransactOnElements("Add boolean glyph", booleanModel =>
                 {
                     using (var transaction = booleanModel.TransactionManager.BeginTransaction("Set boolean glyph", TransactionPurpose.User))
                     {
                         booleanModel.Glyph = fontGlyph;
                         transaction.Commit();
                     }
                 });
        }

        #endregion
    }
    #endregion
}
