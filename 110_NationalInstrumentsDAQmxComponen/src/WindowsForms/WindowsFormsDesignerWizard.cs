/*
 * Base for the Windows Forms DAQ wizards: it holds the error-handler options, runs either
 * interactively through a one-step dialog or silently, and applies the resulting update to the
 * designer's root control. Derived classes build the update in CreateUpdate. CreateUpdateCore
 * wraps that update, appending the Error handler when GenerateErrorHandler is set, and both
 * ApplyUpdates and the explicit interface member go through it. Helper factories create panels,
 * switches and waveform graphs through the host, adding styling and sub-objects only in the
 * Preview context. Reflection helpers set numeric format modes on numeric edit controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.DAQmx;
using NationalInstruments.MeasurementStudio;
using NationalInstruments.MeasurementStudio.WizardFramework;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    /// <summary>
    /// Represents the .NET DAQ designer wizard for Windows Forms architecture.
    /// </summary>
    internal abstract class WindowsFormsDesignerWizard : DesignerWizard, IDaqWindowsFormsDesignerWizard
    {
        /// <summary>
        /// Type, value and property are kept as strings and resolved at design time through
        /// Host.GetPropertyValue and DesignUtility.SetProperty, not through typed references.
        /// </summary>
        private const string SwitchStyleType = "NationalInstruments.UI.SwitchStyle";
        private const string SwitchStyleValueProperty = "VerticalToggle3D";
        private const string SwitchStylePropertyName = "SwitchStyle";

        private static readonly Color PanelBackColor = Color.Transparent;
        /// <summary>
        /// This size is applied only to preview switches; placed at x 258 in the graph wizard's 326
        /// by 171 panel, the switch ends at x 322 and y 98.
        /// </summary>
        private static readonly Size SwitchSize = new Size(64, 96);

        /// <summary>
        /// Both fields are changed only through their setters, so every change raises
        /// OnOptionChanged.
        /// </summary>
        private bool _generateErrorHandler;
        private string _errorHandler;

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowsFormsDesignerWizard"/> class.
        /// </summary>
        protected WindowsFormsDesignerWizard(IDesignerWizardContext context)
            : base(context)
        {
            ParameterCheck.NoValidation(context, "context");

            // The constructor sets both options through their setters, so the defaults raise
            // OnOptionChanged, and the generated handler name is validated just as a user edit
            // would be; ComponentName must already be available from the base.
            GenerateErrorHandler = true;
            ErrorHandler = Host.CreateEventHandlerName(ComponentName, "Error");
        }

        /// <summary>
        /// Indicates whether the wizard generates an error event handler.
        /// </summary>
        [ResourceDescription("WizardDescriptionGenerateErrorHandler")]
        [ResourceDisplayName("WizardDisplayNameGenerateErrorHandler")]
        [Category("Code Generation")]
        [DesignerWizardOption]
        public bool GenerateErrorHandler
        {
            get
            {
                return _generateErrorHandler;
            }
            set
            {
                ParameterCheck.NoValidation(value, "value");

                if (_generateErrorHandler != value)
                {
                    _generateErrorHandler = value;
                    OnOptionChanged();
                }
            }
        }

        /// <summary>
        /// Specifies the name to use for the generated ErrorHandler.
        /// </summary>
        [ResourceDescription("WizardDescriptionErrorHandler")]
        [ResourceDisplayName("WizardDisplayNameErrorHandler")]
        [Category("Code Generation")]
        [DesignerWizardOption]
        public string ErrorHandler
        {
            get
            {
                return _errorHandler;
            }
            set
            {
                ParameterCheck.NoValidation(value, "value");

                if (_errorHandler != value)
                {
                    ValidateEventHandlerName(value);
                    _errorHandler = value;
                    OnOptionChanged();       
                }
            }
        }

        /// <summary>
        /// Performs the .NET DAQ designer wizard execution.
        /// </summary>
        /// <returns>True, if designer wizard execution created changes; otherwise false.</returns>
        public sealed override bool Run(DesignerWizardMode mode)
        {
            // The designer type is checked first, so an unsupported designer gets neither a dialog
            // nor any change.
            if (Host.DesignerType != DesignerType.WindowsForms)
            {
                throw ExceptionBuilder.UnsupportedDesignerType();
            }

            // This stays false when the dialog does not end with success, which tells the caller
            // nothing was added.
            bool applied = false;
            try
            {
                switch (mode)
                {
                    case DesignerWizardMode.Interactive:
                        using (WizardDialog dialog = CreateDaqDesignerWizardDialog())
                        {
                            // Only a success result applies the updates; any other result leaves
                            // the designer untouched.
                            if (dialog.ShowDialog() == EnvDTE.wizardResult.wizardResultSuccess)
                            {
                                applied = ApplyUpdates();
                            }
                        }
                        break;

                    case DesignerWizardMode.Silent:
                        // Silent mode skips the dialog and applies an update built from the
                        // current option values.
                        applied = ApplyUpdates();
                        break;

                    default:
                        throw ExceptionBuilder.UnaccountedDesignerWizardMode();
                }
            }
            catch (Exception)
            {
                throw;
            }

            return applied;
        }

        #region IDaqWindowsFormsDesignerWizard implementation

        /// <summary>
        /// The explicit implementation hands code that holds the interface the same wrapped update,
        /// error handler included, while CreateUpdateCore stays private.
        /// </summary>
        DesignerWizardUpdate<Control> IDaqWindowsFormsDesignerWizard.CreateUpdate(DesignerWizardUpdateContext context)
        {
            return CreateUpdateCore(context);
        }

        #endregion

        #region Private methods

        private bool ApplyUpdates()
        {
            bool updatesApplied = false;

            // Uses the Project context, so the preview-only switch styling and graph axes and plot
            // are not created here.
            DesignerWizardUpdate<Control> update = CreateUpdateCore(DesignerWizardUpdateContext.Project);
            if (update != null)
            {
                // A null update returns false before the root is checked; otherwise the root must
                // be a Control that can hold the view control.
                Control rootControl = Host.RootComponent as Control;
                if (rootControl == null)
                {
                    throw ExceptionBuilder.DesignerIsNotWindowsFormsDesigner();
                }

                try
                {
                    // Changing and Changed bracket the edits, and the finally raises Changed even
                    // if adding the control or generating code throws; the exception then
                    // propagates.
                    Host.RaiseComponentChanging(rootControl);
                    rootControl.Controls.Add(update.ViewControl);
                    Host.SelectComponent(update.ViewControl);

                    // The event handlers and methods collected by the derived CreateUpdate and by
                    // CreateUpdateCore are generated only after the view control is on the form.
                    GenerateEventHandlers(update.GetEventHandlers());
                    GenerateMethods(update.GetMethods());

                    // This is reached only if every step above completed without throwing.
                    updatesApplied = true;
                }
                finally
                {
                    Host.RaiseComponentChanged(rootControl);
                }
            }

            return updatesApplied;
        }

        /// <summary>
        /// Builds a dialog with a single step over a new, empty settings dictionary; the step hides
        /// Back and Next, so the dialog shows as one page.
        /// </summary>
        private WizardDialog CreateDaqDesignerWizardDialog()
        {
            List<WizardStep> steps = new List<WizardStep>();
            Dictionary<string, object> wizardSettings = new Dictionary<string, object>();

            steps.Add(new DaqWindowsFormsDesignerWizardStep(this, wizardSettings, "FUsingNETDAQComponent"));

            return new WizardDialog(this, Resources.DesignerWizardDialogTitle, steps);
        }

        /// <summary>
        /// Creates the update control and context to select and place components in a control.
        /// </summary>
        protected Control CreateControl(DesignerWizardUpdateContext context, string controlType)
        {
            ParameterCheck.NoValidation(context, "context");
            ParameterCheck.NoValidation(controlType, "controlType");

            return CreateComponent<Control>(context, controlType);
        }

        /// <summary>
        /// Creates the update control and context to select and place components in a control.
        /// </summary>
        protected Control CreateControl(DesignerWizardUpdateContext context, string controlType, string name)
        {
            ParameterCheck.NoValidation(context, "context");
            ParameterCheck.NoValidation(controlType, "controlType");
            ParameterCheck.NoValidation(name, "name");

            return CreateComponent<Control>(context, controlType, name);
        }

        /// <summary>
        /// Creates a switch designer object.
        /// </summary>
        protected Control CreateSwitch(DesignerWizardUpdateContext context, string name)
        {
            ParameterCheck.NoValidation(context, "context");
            ParameterCheck.NoValidation(name, "name");

            // Passes the name through so the switch carries the wizard's SwitchName option rather
            // than a host-chosen name.
            Control switchControl = CreateControl(context, "NationalInstruments.UI.WindowsForms.Switch", name);

            // Preview objects are styled here only in the Preview context; in the Project context
            // the control keeps its designer defaults.
            if (context == DesignerWizardUpdateContext.Preview)
            {
                object switchStyle = Host.GetPropertyValue(SwitchStyleType, SwitchStyleValueProperty);
                DesignUtility.SetProperty(switchControl, SwitchStylePropertyName, switchStyle);
                switchControl.Size = SwitchSize;
            }

            return switchControl;
        }

        /// <summary>
        /// Creates a waveform graph designer object.
        /// </summary>
        protected Control CreateWaveformGraph(DesignerWizardUpdateContext context, string name)
        {
            ParameterCheck.NoValidation(context, "context");
            ParameterCheck.NoValidation(name, "name");

            Control waveformGraph = CreateControl(context, "NationalInstruments.UI.WindowsForms.WaveformGraph", name);

            if (context == DesignerWizardUpdateContext.Preview)
            {
                // In a preview graph, the plot is linked to new X and Y axes, and all three are
                // then added to the graph's collections, so the preview shows one plot on one axis
                // pair.
                IComponent xAxis = CreatePreviewComponent(SubObjectType.XAxis);
                IComponent yAxis = CreatePreviewComponent(SubObjectType.YAxis);
                IComponent plot = CreatePreviewComponent(SubObjectType.WaveformPlot);

                DesignUtility.SetProperty(plot, PropertyName.XAxis, xAxis);
                DesignUtility.SetProperty(plot, PropertyName.YAxis, yAxis);

                DesignUtility.AddCollectionItem(waveformGraph, PropertyName.XAxes, xAxis);
                DesignUtility.AddCollectionItem(waveformGraph, PropertyName.YAxes, yAxis);
                DesignUtility.AddCollectionItem(waveformGraph, PropertyName.Plots, plot);
            }

            return waveformGraph;
        }

        /// <summary>
        /// Creates a panel designer object.
        /// </summary>
        protected Control CreatePanel(DesignerWizardUpdateContext context)
        {
            ParameterCheck.NoValidation(context, "context");

            Control panel = CreateControl(context, "System.Windows.Forms.Panel");
            // The transparent back color lets the form's background show through the container
            // panel.
            panel.BackColor = PanelBackColor;

            return panel;
        }

        private void AddReferences(AssemblyReferenceManager manager)
        {
            ParameterCheck.ValidateNotNull(manager, "manager");

            // The UI assemblies are added only for wizards whose dependency includes Measurement
            // Studio; DataDisplayWizard seals its dependency to FrameworkAndMeasurementStudio.
            if (manager != null && UpdateDependency == DesignerWizardDependency.FrameworkAndMeasurementStudio)
            {
                manager.AddAssembly("NationalInstruments.UI.dll");
                manager.AddAssembly("NationalInstruments.UI.WindowsForms.dll");
            }
        }

        private DesignerWizardUpdate<Control> CreateUpdateCore(DesignerWizardUpdateContext context)
        {
            DesignerWizardUpdate<Control> update = CreateUpdate(context);            
            // A null update from the derived class stays null, which ApplyUpdates treats as
            // nothing to apply; the Error handler is added after the derived handlers.
            if (update != null && GenerateErrorHandler)
            {
                update.AddEventHandler(CreateErrorEventHandler());
            }

            return update;
        }        

        protected abstract DesignerWizardUpdate<Control> CreateUpdate(DesignerWizardUpdateContext context);
        
        /// <summary>
        /// The default handler only shows the exception message; ContinuousInputWizard overrides it
        /// to also set the switch Value to false.
        /// </summary>
        protected virtual DesignerWizardEventHandler CreateErrorEventHandler()
        {
            CodeWriter writer = new CodeWriter();
            writer.WriteComment(Resources.TodoHandleDaqErrors);

            // Emits a string variable named message read from e.Exception.Message of the Error
            // event arguments, which the next statement shows with the error caption.
            writer.WriteVariableDeclarationWithPropertyReference(typeof(string), "message", "e", "Exception", "Message");
            writer.WriteMessageBoxShowErrorStatementWithTextVariable("message", Resources.ErrorHandlerCaption);

            return new DesignerWizardEventHandler(Component, "Error", ErrorHandler, writer.GetCodeStatements());
        }
        #endregion
        
        #region DaqWindowsFormsDesignerStep Class
        /// <summary>
        /// Represents the step in the .NET DAQ designer wizard for Windows Forms architecture that the user selects
        /// which designer object their application will use, either the designer object with an array API or the
        /// designer object with a single-point API.
        /// </summary>
        private sealed class DaqWindowsFormsDesignerWizardStep : WizardStep
        {
            /// <summary>
            /// Held as the interface and passed to each step control that CreateControl builds.
            /// </summary>
            private IDaqWindowsFormsDesignerWizard _wizard;

            /// <summary>
            /// Initializes a new instance of the <see cref="DaqWindowsFormsDesignerWizardStep"/> class.
            /// </summary>
            /// <param name="wizardSettings">The wizard settings.</param>
            public DaqWindowsFormsDesignerWizardStep(IDaqWindowsFormsDesignerWizard wizard, Dictionary<string, object> wizardSettings, string helpKeyword)
                : base(wizard, wizardSettings, helpKeyword)
            {
                ParameterCheck.ValidateNotNull(wizard, "wizard");
                ParameterCheck.NoValidation(wizardSettings, "wizardSettings");
                ParameterCheck.NoValidation(helpKeyword, "helpKeyword");

                _wizard = wizard;
            }

            /// <summary>
            /// Creates the control for this step.
            /// </summary>
            public override WizardStepControl CreateControl()
            {
                // Each call returns a new control bound to the same wizard.
                return new WindowsFormsDesignerWizardStepControl(_wizard);
            }

            /// <summary>
            /// Gets the user-visible, localized text that contains instructions for using this step.
            /// </summary>
            public override string Description
            {
                get
                {
                    return Resources.DesignerWizardDescription;
                }
            }

            /// <summary>
            /// Gets the user-visible title for this step.
            /// </summary>
            public override string Title
            {
                get
                {
                    return Resources.DesignerWizardTitle;
                }
            }

            public override void BeforeShow()
            {
                // With one step, navigation is pointless, so Back and Next are hidden and the
                // dialog is made resizable.
                WizardDialog.WizardBackButton.Visible = false;
                WizardDialog.WizardNextButton.Visible = false;
                ((Form)WizardDialog).FormBorderStyle = FormBorderStyle.Sizable;
            }
        }
        #endregion

        #region SubObjectType Class
        /// <summary>
        /// Contains constants for different sub-objects types.
        /// </summary>
        private static class SubObjectType
        {
            /// <summary>
            /// The prefix is joined at compile time, so each public constant is a full type name
            /// passed to CreatePreviewComponent.
            /// </summary>
            private const string NationalInstrumentsPrefix = "NationalInstruments.UI.";

            public const string WaveformPlot = NationalInstrumentsPrefix + "WaveformPlot";
            public const string XAxis = NationalInstrumentsPrefix + "XAxis";
            public const string YAxis = NationalInstrumentsPrefix + "YAxis";
        }
        #endregion

        #region PropertyName Class
        /// <summary>
        /// Contains constants for different property names.
        /// </summary>
        private static class PropertyName
        {
            /// <summary>
            /// XAxis and YAxis are plot properties that link a plot to its axes; Plots, XAxes and
            /// YAxes are collections on the graph.
            /// </summary>
            public const string XAxis = "XAxis";
            public const string YAxis = "YAxis";
            public const string Plots = "Plots";
            public const string XAxes = "XAxes";
            public const string YAxes = "YAxes";
        }
        #endregion

        #region NumericFormatMode

        private const string NumericFormatMode = "NationalInstruments.UI.NumericFormatMode";

        /// <summary>
        /// Sets FormatMode by reflection: the property is found through TypeDescriptor, the format
        /// type through the host, and the value comes from a static factory named by method on that
        /// type.
        /// </summary>
        protected void SetNumericFormatMode(Control numericEdit, string method, string methodFormatString)
        {
            ParameterCheck.ValidateNotNull(numericEdit, "numericEdit");

            // A control with no FormatMode property fails here, before the type is resolved or any
            // value is created.
            PropertyDescriptor property = TypeDescriptor.GetProperties(numericEdit)["FormatMode"];
            if (property == null)
            {
                throw ExceptionBuilder.FailedToRetrievePropertyDescriptor();
            } 

            // The type is resolved through the host rather than referenced directly; null means
            // the host could not supply it.
            Type numericFormatMode = Host.GetType("NationalInstruments.UI.NumericFormatMode");
            if (numericFormatMode == null)
            {
                throw ExceptionBuilder.FailedToRetrieveTypeReference();
            }

            object formatModeObject = CreateFormatModeObject(numericFormatMode, method, methodFormatString);                       
            property.SetValue(numericEdit, formatModeObject);  
        }

        protected void SetNumericArrayFormatMode(Control numericEditArray, string method, string methodFormatString)
        {
            ParameterCheck.ValidateNotNull(numericEditArray, "numericEditArray");

            // The array control applies formatting through its ItemTemplate object, so FormatMode
            // is looked up and set on that template, not on the array control.
            PropertyDescriptor propertyItemTemplate = TypeDescriptor.GetProperties(numericEditArray)["ItemTemplate"];
            if (propertyItemTemplate == null)
            {
                throw ExceptionBuilder.FailedToRetrievePropertyDescriptor();
            }

            object itemPropert = propertyItemTemplate.GetValue(numericEditArray);

            // Properties are read from the template instance, so FormatMode must exist on its
            // runtime type.
            PropertyDescriptor propertyFormatMode = TypeDescriptor.GetProperties(itemPropert)["FormatMode"];
            if (propertyFormatMode == null)
            {
                throw ExceptionBuilder.FailedToRetrievePropertyDescriptor();
            }

            Type numericFormatMode = Host.GetType("NationalInstruments.UI.NumericFormatMode");
            if (numericFormatMode == null)
            {
                throw ExceptionBuilder.FailedToRetrieveTypeReference();
            }

            object formatModeObject = CreateFormatModeObject(numericFormatMode, method, methodFormatString);
            propertyFormatMode.SetValue(itemPropert, formatModeObject);
        }

        /// <summary>
        /// Picks the overload by whether a format string is given: a non-null string, empty
        /// included, calls method(string), and null calls method().
        /// </summary>
        private object CreateFormatModeObject(Type formatType, string method, string methodFormatString)
        {
            System.Reflection.MethodInfo methodInfo;
            object returnObject;

            if (methodFormatString != null)
            {
                // The exact parameter list restricts the lookup to an overload taking one string;
                // a name with no such overload throws.
                methodInfo = formatType.GetMethod(method, new Type[] { typeof(string) });
                if (methodInfo == null)
                {
                    throw ExceptionBuilder.FailedToRetrieveMethodInfoFromType();
                }

                // A null target invokes the static method, and its return value becomes the
                // FormatMode value; an exception in the factory reaches the caller wrapped in
                // TargetInvocationException.
                returnObject = methodInfo.Invoke(null, new object[] { methodFormatString });
            } 
            else
            {
                // The empty Type array restricts the lookup to a parameterless overload of the
                // named method.
                methodInfo = formatType.GetMethod(method, new Type[] { });
                if (methodInfo == null)
                {
                    throw ExceptionBuilder.FailedToRetrieveMethodInfoFromType();
                }

                returnObject = methodInfo.Invoke(null, null);
            }

            return returnObject;
        }

        #endregion
    }
}
