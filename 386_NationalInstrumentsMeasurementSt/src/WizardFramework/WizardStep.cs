/*
 * Base for one wizard page: a derived class supplies the title, the description and a
 * WizardStepControl. The step gives that control the shared settings dictionary, the dialog it
 * sits in, and itself as the control's service provider. The control is built lazily on first
 * access to Control, so setting WizardDialog or calling BeforeShow creates it. OnHelp shows the
 * step's help keyword through the IDE help service when available, and otherwise launches a help
 * request.
 */
namespace NationalInstruments.MeasurementStudio.WizardFramework
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Windows.Forms;
    using NationalInstruments.MeasurementStudio.Interfaces80;

    #endregion Using Directives

    /// <summary>
    /// Provides step behavior of the Complex Instrument wizard.
    /// </summary>
    public abstract class WizardStep : ServiceProvider
    {
        /// <summary>
        /// The settings dictionary is kept by reference, not copied, so changes made through
        /// WizardSettings are seen by anyone holding the same dictionary.
        /// </summary>
        protected WizardStep(IServiceProvider serviceProvider, Dictionary<string, object> wizardSettings, string helpKeyword)
            : base(serviceProvider)
        {
            ParameterCheck.ValidateNotNull(serviceProvider, "serviceProvider");
            ParameterCheck.ValidateNotNull(wizardSettings, "wizardSettings");
            ParameterCheck.ValidateNotEmpty(helpKeyword, "helpKeyword");

            _wizardSettings = wizardSettings;
            _helpKeyword = helpKeyword;
        }

        #region Public Properties

        /// <summary>
        /// Gets the title of the step.
        /// </summary>
        public abstract string Title { get; }

        /// <summary>
        /// Gets the description of the step.
        /// </summary>
        public abstract string Description { get; }

        /// <summary>
        /// Specifies the wizard dialog in which the step resides.
        /// </summary>
        public WizardDialog WizardDialog
        {
            get
            {
                return _wizardDialog;
            }

            // Reading Control here creates the control if needed, so the dialog reference is
            // passed on to the control every time it is set.
            set
            {
                ParameterCheck.ValidateNotNull(value, "value");

                _wizardDialog = value;
                Control.WizardDialog = value;
            }
        }

        #endregion Public Properties

        #region Protected Properties

        protected Dictionary<string, object> WizardSettings
        {
            get { return _wizardSettings; }
        }

        #endregion Protected Properties

        public WizardStepControl Control
        {
            // Created once through CreateControl, then given this step as its service provider, so
            // any service the control cannot resolve itself falls back to the step.
            get
            {
                if (_control == null)
                {
                    _control = CreateControl();
                    _control.SetServiceProvider(this);
                }

                return _control;
            }
        }

        #region Public Methods

        /// <summary>
        /// Creates the control for this wizard page.
        /// </summary>
        /// <returns>The control for this wizard page.</returns>
        public abstract WizardStepControl CreateControl();

        public virtual void OnKeyDown(KeyEventArgs e)
        {
        }

        public virtual void SaveWizardSettings()
        {
        }

        public virtual void BeforeShow()
        {
            Control.BeforeShow(_wizardSettings);
        }

        /// <summary>
        /// An exception from either help route is caught and reported as a warning rather than
        /// passed to the caller.
        /// </summary>
        public void OnHelp()
        {
            try
            {
                if (_helpKeyword == null)
                {
                    return;
                }

                IMsHelp ide = TryGetService<IMsHelp>();
                if (ide != null)
                {
                    ide.DisplayTopicFromF1Keyword(_helpKeyword);
                }
                else
                {
                    DisplayTopicFromF1Keyword(_helpKeyword);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(this, ex, MeasurementStudio.PublicResources.ContactNationalInstruments,
                    ErrorType.Warning);
            }
        }

        #endregion Public Methods

        #region Private Methods

        private void DisplayTopicFromF1Keyword(string keyword)
        {
            ParameterCheck.ValidateNotEmpty(keyword, "keyword");
            // The keyword is placed into a help request format string and handed to the shell,
            // which opens it with the handler registered for that protocol.
            Process.Start(string.Format(MStudioF1Command, keyword));
        }

        #endregion Private Methods

        #region Data members

        public const string VisualStudioHelpLink = "InstalledHelpFiles";

        public const string HelpPath = "Help\\";

        private const string MStudioF1Command = "ms-xhelp:///?method=f1&query={0}&product=vs&productversion=100" +
            "&locale=en-us";

        private WizardStepControl _control;
        private Dictionary<string, object> _wizardSettings;
        private string _helpKeyword;
        private WizardDialog _wizardDialog;

        #endregion Data members
    }
}
