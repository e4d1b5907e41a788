/*
 * Designer view model for a gauge that is drawn by an HTML widget in a browser rather than by a
 * native WPF control, so the WPF view it builds is only an empty placeholder. Model and view-model
 * property changes become JSON through HtmlGenerator and reach the widget through the connection
 * helper. Only Width, Height, Left and Top also reach the base view model. Visual-tree add and
 * remove, interactive drag or resize operations, font and read-only changes are all forwarded to
 * the helper as well. A static constructor builds one shared set of selection commands, which
 * CreateCommandContent arranges into the configuration pane and whose handlers change every
 * selected HtmlGaugeModel inside a named transaction.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.Design.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlVI.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Controls.LabVIEW.Design;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System;
using System.Collections.Generic;
using System.Json;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using Res = NationalInstruments.HtmlControls.Resources.LocalizedStrings;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// HtmlGaugeViewModel class
    /// </summary>
    public class HtmlGaugeViewModel : GaugeViewModel, IHtmlViewModel, IAllowedInHtmlArrays
    {
        /// <summary>
        /// Static constructor to create the gauge commands
        /// </summary>
        static HtmlGaugeViewModel()
        {
            // Header command for the analog display type combo box; it has no execute handler and
            // serves as the PopupMenuParent of the three child commands below. Weight values on
            // the top-level commands rise from 0.1 to 0.5 in the same order the commands are added
            // in CreateCommandContent.
            var analogDisplayTypeCommandInfo = new ShellSelectionRelayCommand(null)
            {
                LabelTitle = Res.AnalogDisplayTypeCommandName,
                UniqueId = "NI.HtmlGaugeCommands:AnalogDisplayTypeCommand",
                Weight = 0.1
            };
            AnalogDisplayTypeCommand = analogDisplayTypeCommandInfo;

            // The three display-type children share one execute and can-execute pair. SetParameter
            // attaches the AnalogDisplayType value that both handlers read back from
            // parameter.Parameter, so the children differ only in label, id and that value.
            var analogDisplayTypeNeedleCommandInfo = new ShellSelectionRelayCommand(ChangeAnalogDisplayType, CanChangeAnalogDisplayType)
            {
                LabelTitle = Res.AnalogDisplayTypeNeedleCommandName,
                PopupMenuParent = AnalogDisplayTypeCommand,
                UniqueId = "NI.HtmlGaugeCommands:AnalogDisplayTypeNeedleCommand"
            }.SetParameter(AnalogDisplayType.Needle);
            AnalogDisplayTypeNeedleCommand = analogDisplayTypeNeedleCommandInfo;

            var analogDisplayTypeFillCommandInfo = new ShellSelectionRelayCommand(ChangeAnalogDisplayType, CanChangeAnalogDisplayType)
            {
                LabelTitle = Res.AnalogDisplayTypeFillCommandName,
                PopupMenuParent = AnalogDisplayTypeCommand,
                UniqueId = "NI.HtmlGaugeCommands:AnalogDisplayTypeFillCommand"
            }.SetParameter(AnalogDisplayType.Fill);
            AnalogDisplayTypeFillCommand = analogDisplayTypeFillCommandInfo;


            var analogDisplayTypeLineCommandInfo = new ShellSelectionRelayCommand(ChangeAnalogDisplayType, CanChangeAnalogDisplayType)
            {
                LabelTitle = Res.AnalogDisplayTypeLineCommandName,
                PopupMenuParent = AnalogDisplayTypeCommand,
                UniqueId = "NI.HtmlGaugeCommands:AnalogDisplayTypeLineCommand"
            }.SetParameter(AnalogDisplayType.Line);
            AnalogDisplayTypeLineCommand = analogDisplayTypeLineCommandInfo;

            // Checkbox command with no SetParameter call; its handlers use the IsChecked state of
            // a CheckableCommandParameter instead of an enum value.
            var digitalDisplayVisibleCommandInfo = new ShellSelectionRelayCommand(ChangeDigitalDisplayVisible, CanChangeDigitalDisplayVisible)
            {
                LabelTitle = Res.DigitalDisplayVisibleCommandName,
                PopupMenuParent = DigitalDisplayVisibleCommand,
                UniqueId = "NI.HtmlGaugeCommands:DigitalDisplayVisibleFillCommand",
                Weight = 0.2
            };
            DigitalDisplayVisibleCommand = digitalDisplayVisibleCommandInfo;

            // Header for the position combo box; it has no execute handler, and its can-execute
            // returns true only when the selected gauges report DigitalDisplayVisible as true,
            // which ties it to the checkbox above.
            var digitalDisplayPositionCommandInfo = new ShellSelectionRelayCommand(null, CanChangAnyDigitalDisplayPosition)
            {
                LabelTitle = Res.DigitalDisplayPositionCommandName,
                UniqueId = "NI.HtmlGaugeCommands:DigitalDisplayPositionCommand",
                Weight = 0.3,
            };
            DigitalDisplayPositionCommand = digitalDisplayPositionCommandInfo;

            // The five position children (Bottom, Top, Left, Right, Center) follow the same
            // pattern as the display-type children: shared handlers, with the
            // DigitalDisplayPosition value carried as the parameter.
            var digitalDisplayPositionBottomCommandInfo = new ShellSelectionRelayCommand(ChangeDigitalDisplayPosition, CanChangeDigitalDisplayPosition)
            {
                LabelTitle = Res.DigitalDisplayPositionBottomCommandName,
                PopupMenuParent = DigitalDisplayPositionCommand,
                UniqueId = "NI.HtmlGaugeCommands:DigitalDisplayPositionBottomCommand",
            }.SetParameter(DigitalDisplayPosition.Bottom);
            DigitalDisplayPositionBottomCommand = digitalDisplayPositionBottomCommandInfo;

            var digitalDisplayPositionTopCommandInfo = new ShellSelectionRelayCommand(ChangeDigitalDisplayPosition, CanChangeDigitalDisplayPosition)
            {
                LabelTitle = Res.DigitalDisplayPositionTopCommandName,
                PopupMenuParent = DigitalDisplayPositionCommand,
                UniqueId = "NI.HtmlGaugeCommands:DigitalDisplayPositionTopCommand",
            }.SetParameter(DigitalDisplayPosition.Top);
            DigitalDisplayPositionTopCommand = digitalDisplayPositionTopCommandInfo;

            var digitalDisplayPositionLeftCommandInfo = new ShellSelectionRelayCommand(ChangeDigitalDisplayPosition, CanChangeDigitalDisplayPosition)
            {
                LabelTitle = Res.DigitalDisplayPositionLeftCommandName,
                PopupMenuParent = DigitalDisplayPositionCommand,
                UniqueId = "NI.HtmlGaugeCommands:DigitalDisplayPositionLeftCommand",
            }.SetParameter(DigitalDisplayPosition.Left);
            DigitalDisplayPositionLeftCommand = digitalDisplayPositionLeftCommandInfo;

            var digitalDisplayPositionRightCommandInfo = new ShellSelectionRelayCommand(ChangeDigitalDisplayPosition, CanChangeDigitalDisplayPosition)
            {
                LabelTitle = Res.DigitalDisplayPositionRightCommandName,
                PopupMenuParent = DigitalDisplayPositionCommand,
                UniqueId = "NI.HtmlGaugeCommands:DigitalDisplayPositionRightCommand",
            }.SetParameter(DigitalDisplayPosition.Right);
            DigitalDisplayPositionRightCommand = digitalDisplayPositionRightCommandInfo;

            var digitalDisplayPositionCenterCommandInfo = new ShellSelectionRelayCommand(ChangeDigitalDisplayPosition, CanChangeDigitalDisplayPosition)
            {
                LabelTitle = Res.DigitalDisplayPositionCenterCommandName,
                PopupMenuParent = DigitalDisplayPositionCommand,
                UniqueId = "NI.HtmlGaugeCommands:DigitalDisplayPositionCenterCommand",
            }.SetParameter(DigitalDisplayPosition.Center);
            DigitalDisplayPositionCenterCommand = digitalDisplayPositionCenterCommandInfo;

            // The start and end angle commands exchange a double through a ValueCommandParameter;
            // CreateCommandContent gives each one a numeric text box limited to -360 to 360.
            var startAngleCommandInfo = new ShellSelectionRelayCommand(ChangeStartAngle, CanChangeStartAngle)
            {
                LabelTitle = Res.StartAngleCommandName,
                PopupMenuParent = StartAngleCommand,
                UniqueId = "NI.HtmlGaugeCommands:StartAngleFillCommand",
                Weight = 0.4
            };
            StartAngleCommand = startAngleCommandInfo;

            var endAngleCommandInfo = new ShellSelectionRelayCommand(ChangeEndAngle, CanChangeEndAngle)
            {
                LabelTitle = Res.EndAngleCommandName,
                PopupMenuParent = EndAngleCommand,
                UniqueId = "NI.HtmlGaugeCommands:EndAngleFillCommand",
                Weight = 0.5
            };
            EndAngleCommand = endAngleCommandInfo;
        }

        /// <summary>
        /// Returns a bool indicating if the current instance is in a visual tree or not.
        /// </summary>
        public bool IsInVisualTree
        {
            get
            {
                // Set to true in OnAddedToVisualTree before the base call and back to false in
                // PreRemovedFromVisualTree after the base call.
                return _isInVisualTree;
            }
        }

        /// <summary>
        /// The HTML connection helper for the current view model instance
        /// </summary>
        public IHtmlConnectionHelper ConnectionHelper
        {
            get
            {
                return _connectionHelper;
            }
        }

        /// <summary>
        /// Creates an instance of HtmlGaugeViewModel.
        /// </summary>
        /// <param name="model">The model for which a view model should be created.</param>
        public HtmlGaugeViewModel(Element model)
            : base((Controls.SourceModel.GaugeModel)model)
        {
            // The helper is created before the entangled properties are registered, so
            // ConnectionHelper is available to every later override, including SetProperty.
            _connectionHelper = new HtmlConnectionHelper(this);
            RegisterEntangledProperties();
        }

        /// <summary>
        /// Registers the pairs of properties that need to be updated when the other property is changed
        /// </summary>
        void RegisterEntangledProperties()
        {
            // Value type, value, minimum, maximum, interval and label presenter are grouped so
            // that SetProperty first offers any of them to this helper, which can hold the change
            // until UserModificationComplete.
            _entangledPropertiesHelper =
                new EntangledPropertiesHelper(
                    this,
                    Controls.SourceModel.NumericControlModel.ValueTypeSymbol,
                    Controls.SourceModel.NumericControlModel.ValueSymbol,
                    Controls.SourceModel.NumericControlModel.MinimumSymbol,
                    Controls.SourceModel.NumericControlModel.MaximumSymbol,
                    Controls.SourceModel.NumericControlModel.IntervalSymbol,
                    Controls.SourceModel.NumericPointerModel.LabelPresenterSymbol);
        }

        /// <summary>
        /// Replace the visual initialization to register the html bounds update.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            // The bounds-update service is optional; when the editor provides none, FirstOrDefault
            // yields null and the gauge is not registered.
            var eventService = DocumentEditor.QueryService<IHtmlBoundsUpdateEventService>().FirstOrDefault();
            if (eventService != null)
            {
                eventService.RegisterForBoundsUpdates(this);
            }
        }

        /// <summary>
        /// Updates the visual that represents the view model with the HTML control.
        /// </summary>
        public void ReplaceHtmlView()
        {
            // Re-entry guard: a replace request is ignored while another replace is running or
            // while CreateVisualControl is building the visual. Both flags are static, so a
            // replace or a creation in progress on one gauge also blocks every other instance.
            if (!_replacingView && !_creatingView)
            {
                _replacingView = true;
                // CreateView returns a new placeholder Control, so each replace swaps in a fresh
                // dummy visual for the HTML content to be presented over.
                var control = (FrameworkElement)CreateView();
                ReplaceView((PlatformVisual)control);
                _replacingView = false;
            }
        }

        /// <inheritdoc/>
        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            // The flag covers only the base creation call, which keeps ReplaceHtmlView from
            // starting a nested replace while the visual is being built.
            _creatingView = true;
            var visual = base.CreateVisualControl(parent);
            _creatingView = false;
            return visual;
        }

        /// <summary>
        /// Creates a View for this Element.
        /// </summary>
        /// <returns>The view object.</returns>
        public override object CreateView()
        {
            // The field is cleared before the test, so every call builds and returns a new empty
            // Control instead of reusing the previous one.
            _specialView = null;
            if (_specialView == null)
            {
                // Create a dummy view
                _specialView = new Control();
            }
            return _specialView;
        }

        /// <summary>
        /// Updates the html widget with the changed readonly directionality.
        /// </summary>
        public void UpdateReadOnly()
        {
            // Read-only state is sent as JSON only when the generator succeeds; otherwise nothing
            // is sent to the widget.
            var context = new HtmlGenerationContext(HtmlGenerationHints.None);
            JsonObject jsonObject;
            if (HtmlGenerator.TryGenerateReadOnlyJson(Model, context, out jsonObject))
            {
                ConnectionHelper.UpdateProperty(jsonObject);
            }
        }

        /// <summary>
        /// This method is called when one of the observed properties of the model object changes. It processes the model property
        /// change and, if needed, updates the view object.
        /// </summary>
        /// <param name="modelElement">The element whose property changed.</param>
        /// <param name="propertyName">The property that changed.</param>
        /// <param name="transactionItem">The Undo/Redo transaction data.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only a directionality change on this gauge's own model pushes a read-only update.
            // The update is sent before the base handling runs.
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
            // Runs after the base completion so the entangled helper can finish any property
            // changes it held back during SetProperty.
            _entangledPropertiesHelper.HandleUserModificationComplete();
        }

        /// <summary>
        /// Sets model property.
        /// </summary>
        /// <param name="identifier">The property identifier</param>
        /// <param name="value">The property value</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // When the helper takes an entangled property, the value is not sent to HTML here.
            // NeedUserModificationComplete asks for the completion step, and the
            // UserModificationComplete override then hands off to the helper.
            if (_entangledPropertiesHelper.HandleSetProperty(identifier, value))
            {
                NeedUserModificationComplete();
                return;
            }

            // Extras is never turned into property JSON here, and no JSON is sent while the
            // proxied object is still being initialized; in both cases OnSetProperty below still
            // runs.
            if (identifier != HtmlGaugeModel.ExtrasSymbol
                && !IsInitializingProxiedObject)
            {
                var context = new HtmlGenerationContext(HtmlGenerationHints.None);
                JsonObject jsonObject;
                if (HtmlGenerator.TryGeneratePropertyJson(Model, identifier, context, out jsonObject))
                {
                    ConnectionHelper.UpdateProperty(jsonObject);
                }
            }

            // Extension method that receives the connection helper; it runs for every property
            // that the entangled helper did not take, including Extras.
            this.OnSetProperty(identifier, value, ConnectionHelper);

            // Only geometry properties are applied to the base view model. For example, a Value
            // change is sent only as JSON, while Width is sent as JSON and also applied through
            // base.SetProperty.
            switch (identifier.Name)
            {
                case "Width":
                case "Height":
                case "Left":
                case "Top":
                    base.SetProperty(identifier, value);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Calls the base set property method for handling the case when the font size updates.
        /// </summary>
        /// <param name="identifier">The property identifier</param>
        /// <param name="value">The property value</param>
        public void DoSetProperty(PropertySymbol identifier, object value)
        {
            // Goes straight to the base setter, skipping the entangled helper, the JSON push and
            // the geometry filter in SetProperty.
            base.SetProperty(identifier, value);
        }

        /// <summary>
        /// Property to tell desktop to use proxied properties instead of view
        /// </summary>
        public bool CanSetToControl
        {
            get
            {
                // Returning false makes desktop code use proxied properties instead of writing to
                // the placeholder view.
                return false;
            }
        }

        /// <summary>
        /// This method generates the browser control creation JSON.
        /// </summary>
        public void AddElementToHtml()
        {
            // Direct cast, so an Element that is not an HtmlGaugeModel throws
            // InvalidCastException. _replacingView tells the helper whether the add is part of a
            // ReplaceHtmlView pass.
            var gaugeModel = (HtmlGaugeModel)Element;
            _connectionHelper.AddElementToHtml(gaugeModel, _replacingView);
        }

        /// <summary>
        /// Called when the view model has been added to the visual tree.
        /// </summary>
        protected override void OnAddedToVisualTree()
        {
            // The flag is set before the base and helper calls so both already see the instance as
            // being in the visual tree.
            _isInVisualTree = true;
            base.OnAddedToVisualTree();
            _connectionHelper.OnAddedToVisualTree();
        }

        /// <summary>
        /// This method is called when a user interactive operation such as dragging or resizing
        /// has begun.
        /// </summary>
        /// <param name="kind">The kind of operation that has begun.</param>
        public override void BeginInteractiveOperation(InteractiveOperationKind kind)
        {
            base.BeginInteractiveOperation(kind);
            // The start of a drag or resize is forwarded to the widget and to the gauge's HTML
            // label; EndInteractiveOperation sends the matching End event.
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.Start);
        }

        /// <summary>
        /// This method is called when a user interactive operation such as dragging or resizing
        /// has concluded.
        /// </summary>
        /// <param name="kind">The kind of operation that has concluded.</param>
        public override void EndInteractiveOperation(InteractiveOperationKind kind)
        {
            base.EndInteractiveOperation(kind);
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.End);
        }

        /// <summary>
        /// Handles tell the JS to update the element if it is in a user interactive operation.
        /// </summary>
        /// <param name="operationKind">The operation kind.</param>
        /// <param name="eventType">Type of event to which this update is a response.</param>
        void UserInteractionChanged(
            InteractiveOperationKind operationKind,
            ConnectionHelperUserInteractionEvent eventType)
        {
            // The gauge's own widget is notified first, then the label, so both HTML elements
            // follow the same drag or resize.
            _connectionHelper.UserInteractionChanged(operationKind, eventType);

            // The soft cast gives null when the label is not an HtmlLabelModel.
            var labelModel = ((HtmlGaugeModel)Element).ToPanelControl().Label as HtmlLabelModel;
            // A direct cast of a null result stays null, so the null-conditional call below skips
            // a missing label view model. A view model that exists but does not implement
            // IHtmlComponentViewModel throws InvalidCastException.
            var labelVM = (IHtmlComponentViewModel)EditControl.TryGetViewModelForModel(labelModel);
            labelVM?.ConnectionHelper.UserInteractionChanged(operationKind, eventType);
        }

        /// <summary>
        /// Given the proxied element, creates a proxied element presenter.
        /// </summary>
        /// <param name="proxiedElement">The proxied element</param>
        /// <returns>The designer visual</returns>
        protected override PlatformVisual CreateEditingPresenter(PlatformVisual proxiedElement)
        {
            // With no DocumentEditor, or no browser service, htmlBrowser stays null and the
            // presenter receives a null design browser.
            IHtmlBrowser htmlBrowser = null;
            if (DocumentEditor != null)
            {
                htmlBrowser = DocumentEditor.QueryService<IHtmlBrowser>().FirstOrDefault();
            }
            return new HtmlContentPresenter(htmlBrowser?.DesignBrowser, (FrameworkElement)proxiedElement);
        }

        /// <inheritdoc />
        protected override void SetViewFontFromModel()
        {
            // Font changes are sent to the widget as JSON instead of being applied to the
            // placeholder view, and only when font JSON can be generated.
            var context = new HtmlGenerationContext(HtmlGenerationHints.None);
            JsonObject jsonObject;
            if (HtmlGenerator.TryGenerateFontJson(Model, context, out jsonObject))
            {
                ConnectionHelper.UpdateProperty(jsonObject);
            }
        }

        /// <summary>
        /// This method is called before the view removed from the visual tree.
        /// </summary>
        public override void PreRemovedFromVisualTree()
        {
            // Teardown order is the reverse of OnAddedToVisualTree: base first, then the flag,
            // then the connection helper.
            base.PreRemovedFromVisualTree();
            _isInVisualTree = false;
            _connectionHelper.PreRemovedFromVisualTree();
        }


        /// <summary>
        /// Called when a Title, Body, or Help event is received by the
        /// window.NationalInstruments.HtmlElement instance
        /// </summary>
        /// <param name="eventName">
        /// The Title, Body, or Help event that occurred
        /// </param>
        /// <param name="eventData">
        /// The JSON data for the event
        /// </param>
        public void HandleHtmlEvent(string eventName, JsonValue eventData)
        {
        }

        /// <summary>
        /// Gets the content identifier for this visual view model.
        /// </summary>
        public ContentId Identifier
        {
            // Direct cast; Element must derive from Content or this getter throws
            // InvalidCastException.
            get { return ((Content)Element).Identifier; }
        }

        /// <summary>
        /// Gets the element services for this visual view model.
        /// </summary>
        public IElementServices ElementServices
        {
            get { return Element.ElementServices; }
        }

        /// <summary>
        /// If it is allowed to be in the cluster array and the numeric array.
        /// </summary>
        public bool IsAllowedInArrays
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating if this instance can be customized.
        /// </summary>
        public override bool CanCustomize
        {
            get { return false; }
        }

        /// <inheritdoc/>
        public override IEnumerable<NumericDisplayFormat> GetFormatsSupported(ValriTor type)
        {
            // The list of supported formats comes from the HTML-specific table rather than from
            // the base gauge.
            return HtmlNumericDisplayFormats.GetFormatsSupported(type);
        }

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // The base commands are built first. Six of them are then removed from the
            // configuration pane, and the HTML gauge groups are added under the control design
            // group.
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                context.Remove(GaugeViewModel.SaveStyleCommand);
                context.Remove(NumericDesignerCommands.RadialNumericPointerInvertScaleCommand);
                context.Remove(NumericDesignerCommands.TextLabelsCommand);
                context.Remove(NumericDesignerCommands.EditTextLabelItemsCommand);
                context.Remove(NumericDesignerCommands.SetScaleMappingCommandInstance);
                context.Remove(NumericDesignerCommands.ScaleColorCommand);

                using (context.AddGroup(MocCommonCommands.ControlDesignCommand))
                {
                    // The display-type header is shown as a combo box whose entries are the three
                    // child commands in Needle, Fill, Line order.
                    using (context.AddGroup(AnalogDisplayTypeCommand, ComboBoxLayoutFactory.ForConfigurationPane))
                    {
                        context.Add(AnalogDisplayTypeNeedleCommand);
                        context.Add(AnalogDisplayTypeFillCommand);
                        context.Add(AnalogDisplayTypeLineCommand);
                    }
                    // Visibility is shown as a checkbox; its can-execute copies the selection's
                    // DigitalDisplayVisible state into IsChecked.
                    context.Add(DigitalDisplayVisibleCommand, CheckBoxFactory.ForConfigurationPane);
                    using (context.AddGroup(DigitalDisplayPositionCommand, ComboBoxLayoutFactory.ForConfigurationPane))
                    {
                        context.Add(DigitalDisplayPositionBottomCommand);
                        context.Add(DigitalDisplayPositionTopCommand);
                        context.Add(DigitalDisplayPositionLeftCommand);
                        context.Add(DigitalDisplayPositionRightCommand);
                        context.Add(DigitalDisplayPositionCenterCommand);
                    }
                    // Both angle boxes share one range from -360 to 360 degrees and take doubles.
                    var allRange = Range.Create(-360.0, 360.0);
                    context.Add(StartAngleCommand, new NumericTextBoxFactory(PFTypes.Double, allRange));
                    context.Add(EndAngleCommand, new NumericTextBoxFactory(PFTypes.Double, allRange));
                }
            }
        }

        /// <summary>
        /// Gets a boolean indicating whether to listen for range changed messages.
        /// </summary>
        protected override bool ListensForRangeProperty
        {
            // Returning false turns off the base class's handling of range-changed messages for
            // this gauge.
            get { return false; }
        }

        /// <summary>
        /// Gets whether to create a ViewHelper for this instance.
        /// </summary>
        protected override bool ShouldCreateViewHelper
        {
            get
            {
                // No ViewHelper is created, because the placeholder view has nothing for one to
                // manage.
                return false;
            }
        }

        /// <inheritdoc/>
        protected override bool ShouldUpdateHeightWhenFontSizeChanges
        {
            // Font-size changes do not resize the height here; SetViewFontFromModel sends the font
            // as JSON instead.
            get { return false; }
        }

        private static bool CanChangeAnalogDisplayType(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Every display-type child runs this check, so exactly the child whose parameter
            // matches the selection's display type is marked checked. It always returns true,
            // leaving the command enabled.
            var displayType = (AnalogDisplayType)parameter.Parameter;
            var value = selection.GetSelectedValue<HtmlGaugeModel, AnalogDisplayType>(model => model.AnalogDisplayType);
            ((ICheckableCommandParameter)parameter).IsChecked = value == displayType;
            return true;
        }

        private static void ChangeAnalogDisplayType(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // All selected HTML gauges are updated inside one transaction named "Change analog
            // display type".
            var displayType = (AnalogDisplayType)parameter.Parameter;
            (selection.GetSelectedModels<HtmlGaugeModel>()).TransactOnElements("Change analog display type", model => model.AnalogDisplayType = displayType);
        }

        private static bool CanChangeDigitalDisplayVisible(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Direct cast, so this handler requires a CheckableCommandParameter. It mirrors the
            // selection's visibility into IsChecked and returns true.
            var checkableParameter = (CheckableCommandParameter)parameter;
            var value = selection.GetSelectedValue<HtmlGaugeModel, bool>(model => model.DigitalDisplayVisible);
            checkableParameter.IsChecked = value;
            return true;
        }

        private static void ChangeDigitalDisplayVisible(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The new checkbox state is read from the parameter before the transaction, and that
            // same value is written to every selected gauge.
            var digitalDisplayVisible = ((CheckableCommandParameter)parameter).IsChecked;
            (selection.GetSelectedModels<HtmlGaugeModel>()).TransactOnElements("Change digital display visible", model => model.DigitalDisplayVisible = digitalDisplayVisible.Value);
        }

        private static bool CanChangAnyDigitalDisplayPosition(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Enabled only when the selected value equals true.
            var value = selection.GetSelectedValue<HtmlGaugeModel, bool>(model => model.DigitalDisplayVisible);
            return value == true;
        }

        private static bool CanChangeDigitalDisplayPosition(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Same check pattern as the display type: the child whose position matches the
            // selection is marked checked, and the command stays enabled.
            var digitalDisplayPosition = (DigitalDisplayPosition)parameter.Parameter;
            var value = selection.GetSelectedValue<HtmlGaugeModel, DigitalDisplayPosition>(model => model.DigitalDisplayPosition);
            ((ICheckableCommandParameter)parameter).IsChecked = value == digitalDisplayPosition;
            return true;
        }

        private static void ChangeDigitalDisplayPosition(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Every selected gauge gets the position carried by the clicked child, inside one
            // transaction.
            var digitalDisplayPosition = (DigitalDisplayPosition)parameter.Parameter;
            (selection.GetSelectedModels<HtmlGaugeModel>()).TransactOnElements("Change digital display position", model => model.DigitalDisplayPosition = digitalDisplayPosition);
        }

        private static bool CanChangeStartAngle(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Any parameter that is not a ValueCommandParameter is left alone, and the command
            // still reports that it can run.
            var valueParameter = parameter as ValueCommandParameter;
            if (valueParameter != null)
            {
                // The text box shows the arc's start angle as stored.
                var value = selection.GetSelectedValue<HtmlGaugeModel, double>(model => model.ScaleArc.StartAngle);
                valueParameter.Value = value;
            }
            return true;
        }

        private static void ChangeStartAngle(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var valueParameter = parameter as ValueCommandParameter;
            // The start moves while the end stays fixed, so the sweep is recomputed from the old
            // end. Example: start 30 and sweep 240 give an end of 270; entering 90 gives
            // ArcSweep(90, 30 + 240 - 90 = 180), and the end is still 270.
            if (valueParameter != null)
            {
                (selection.GetSelectedModels<HtmlGaugeModel>()).TransactOnElements("Change start angle", model => model.ScaleArc = new ArcSweep((double)valueParameter.Value, model.ScaleArc.StartAngle + model.ScaleArc.SweepAngle - (double)valueParameter.Value));
            }
        }

        private static bool CanChangeEndAngle(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var valueParameter = parameter as ValueCommandParameter;
            if (valueParameter != null)
            {
                // The end angle is not stored; it is derived as start plus sweep, for example 30 +
                // 240 = 270.
                var value = selection.GetSelectedValue<HtmlGaugeModel, double>(model => model.ScaleArc.SweepAngle + model.ScaleArc.StartAngle);
                valueParameter.Value = value;
            }
            return true;
        }

        private static void ChangeEndAngle(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var valueParameter = parameter as ValueCommandParameter;
            // The start stays fixed and the sweep becomes the new end minus the start. Example:
            // start 30 and a new end of 300 give ArcSweep(30, 270).
            if (valueParameter != null)
            {
                (selection.GetSelectedModels<HtmlGaugeModel>()).TransactOnElements("Change end angle", model => model.ScaleArc = new ArcSweep(model.ScaleArc.StartAngle, (double)valueParameter.Value - model.ScaleArc.StartAngle));
            }
        }

        /// <summary>
        /// Created in the constructor and used for every JSON update, visual-tree notification and
        /// interaction event.
        /// </summary>
        private PanelCommon.Design.HtmlConnectionHelper _connectionHelper;

        /// <summary>
        /// Assigned in RegisterEntangledProperties during construction; SetProperty and
        /// UserModificationComplete dereference it.
        /// </summary>
        private EntangledPropertiesHelper _entangledPropertiesHelper;

        /// <summary>
        /// Static, so it is shared by all gauge view models. It is also passed to AddElementToHtml.
        /// </summary>
        private static bool _replacingView = false;

        /// <summary>
        /// Static as well; it is true only while base.CreateVisualControl runs.
        /// </summary>
        private static bool _creatingView = false;

        private bool _isInVisualTree;

        /// <summary>
        /// Holds the most recent placeholder Control returned by CreateView.
        /// </summary>
        private object _specialView;

        /// <summary>
        /// Flag used to determine whether or not to call the base view model method when calling
        /// "ModelPropertyChanged". Only to be used when absolutely necessary.
        /// </summary>
        private bool _callBaseModelPropertyChanged = false;
        #region HTML Gauge Widget Commands

        /// <summary>
        /// Each command is assigned once in the static constructor and shared by every instance.
        /// Header commands group their children through PopupMenuParent.
        /// </summary>
        internal static readonly ICommandEx AnalogDisplayTypeCommand;
        internal static readonly ICommandEx AnalogDisplayTypeNeedleCommand;
        internal static readonly ICommandEx AnalogDisplayTypeFillCommand;
        internal static readonly ICommandEx AnalogDisplayTypeLineCommand;
        internal static readonly ICommandEx DigitalDisplayVisibleCommand;
        internal static readonly ICommandEx DigitalDisplayPositionCommand;
        internal static readonly ICommandEx DigitalDisplayPositionBottomCommand;
        internal static readonly ICommandEx DigitalDisplayPositionTopCommand;
        internal static readonly ICommandEx DigitalDisplayPositionLeftCommand;
        internal static readonly ICommandEx DigitalDisplayPositionRightCommand;
        internal static readonly ICommandEx DigitalDisplayPositionCenterCommand;

        /// <summary>
        /// Angle commands whose values pass through ValueCommandParameter; see ChangeStartAngle and
        /// ChangeEndAngle for how ScaleArc is rebuilt.
        /// </summary>
        internal static readonly ICommandEx StartAngleCommand;
        internal static readonly ICommandEx EndAngleCommand;
        #endregion
    }
}
