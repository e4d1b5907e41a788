/*
 * A base user control for wizard pages that also acts as a service provider. GetService tries the
 * control's own site-based lookup first and falls back to an inner ServiceProvider, which the
 * owning step sets through SetServiceProvider. The control stores the dialog it belongs to, and
 * BeforeShow is where derived pages receive the settings dictionary before display.
 */
namespace NationalInstruments.MeasurementStudio.WizardFramework
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    #endregion Using Directives

    public class WizardStepControl : UserControl, IServiceProvider
    {
        #region Constructor

        public WizardStepControl()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Methods

        public virtual void SetServiceProvider(IServiceProvider serviceProvider)
        {
            ParameterCheck.ValidateNotNull(serviceProvider, "serviceProvider");
            _serviceProvider.SetServiceProvider(serviceProvider);
        }

        /// <summary>
        /// Implements <see cref="IServiceProvider.GetService"/>.
        /// </summary>
        public new object GetService(Type serviceType)
        {
            // The 'new' keyword hides Component.GetService with a public method that implements
            // IServiceProvider; a null from the base lookup, as when the control has no site,
            // falls through to the inner provider.
            ParameterCheck.ValidateNotNull(serviceType, "serviceType");
            object service = base.GetService(serviceType);
            if (service != null)
            {
                return service;
            }

            return _serviceProvider.GetService(serviceType);
        }

        #endregion Public Methods

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion Public Methods

        #region Public Properties

        /// <summary>
        /// Specifies the wizard dialog in which the step resides.
        /// </summary>
        public WizardDialog WizardDialog
        {
            get
            {
                return _wizardDialog;
            }

            set
            {
                ParameterCheck.ValidateNotNull(value, "value");
                _wizardDialog = value;
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// The base version only checks that the settings are not null.
        /// </summary>
        public virtual void BeforeShow(Dictionary<string, object> wizardSettings)
        {
            ParameterCheck.ValidateNotNull(wizardSettings, "wizardSettings");
        }

        #endregion Public Methods

        #region Private Methods

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "WizardStepControl";
            this.ResumeLayout(false);
        }

        #endregion Private Methods

        #region Data members

        /// <summary>
        /// Its target is set by SetServiceProvider, and GetService uses it only when the base
        /// lookup returns null.
        /// </summary>
        private ServiceProvider _serviceProvider = new ServiceProvider();
        private Container components = null;
        private WizardDialog _wizardDialog;

        #endregion Data members
    }
}
