/*
 * A WizardStep whose title, description and control come from private fields rather than
 * overrides. Title and Description default to empty strings. The constructor is protected and
 * passes its arguments straight to WizardStep's checks.
 */
namespace NationalInstruments.MeasurementStudio.WizardFramework
{
    #region Using Directives

    using System;
    using System.Collections.Generic;

    #endregion Using Directives

    /// <summary>
    /// This is a wrapper class to allow us to avoid subclassing WizardStep when we don't need to.
    /// </summary>
    internal class WizardStepWrapper : WizardStep
    {
        protected WizardStepWrapper(
            IServiceProvider serviceProvider,
            Dictionary<String, Object> wizardSettings,
            String helpKeyword)
                : base(serviceProvider, wizardSettings, helpKeyword)
        {
        }

        #region Public Properties

        public override string Title
        {
            get { return _title; }
        }

        public override string Description
        {
            get { return _description; }
        }

        #endregion Public Properties

        /// <summary>
        /// WizardStep.Control calls this once and caches the result, so the step keeps whatever
        /// _control holds at first access.
        /// </summary>
        public override WizardStepControl CreateControl()
        {
            return _control;
        }

        #region Data Members

        private WizardStepControl _control;

        private string _title = String.Empty;
        private string _description = String.Empty;

        #endregion Data Members
    }
}
