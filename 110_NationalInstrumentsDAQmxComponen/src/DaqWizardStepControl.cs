/*
 * Base for the DAQ wizard pages: a WizardStepControl fixed at 604 by 275 with font-based scaling,
 * which the toolbox selection page inherits.
 */
using System.ComponentModel;
using NationalInstruments.MeasurementStudio.WizardFramework;

namespace NationalInstruments.DAQmx.ComponentModel.Design
{
    public class DaqWizardStepControl : WizardStepControl
    {
        private IContainer components;

        public DaqWizardStepControl()
            : base()
        {
            InitializeComponent();
        }

        #region Public Properties

        /// <summary>
        /// Matches the Size set in InitializeComponent, so the control starts at 604 by 275 even
        /// before that runs.
        /// </summary>
        protected override System.Drawing.Size DefaultSize
        {
            get { return new System.Drawing.Size(604, 275); }
        }

        #endregion // Public Properties

        #region Pubic Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion //Pubic Methods

        #region Private Methods

        private void InitializeComponent()
        {
            SuspendLayout();
            //
            // DaqWizardStepControl
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "DaqWizardStepControl";
            Size = new System.Drawing.Size(604, 275);
            ResumeLayout(false);
        }

        #endregion // Private Methods
    }
}
