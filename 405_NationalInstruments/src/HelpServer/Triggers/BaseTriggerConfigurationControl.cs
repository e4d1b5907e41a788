using System;
using System.Windows.Controls;
using NationalInstruments.InteractiveDocumentation.Model;

namespace NationalInstruments.HelpServer.Triggers
{
    // Written new (declared in no part): the base of the trigger configuration views (341's highlight triggers, the VI
    // run/abort triggers of 351/381): a user control that is the trigger configuration it edits. Each view gives the
    // trigger's operation, button text, CSS class and selected trigger information; the defaults say "nothing chosen,
    // no error".

    /// <summary>
    /// A user control that configures a guided-help trigger.
    /// </summary>
    public class BaseTriggerConfigurationControl : UserControl, ITriggerConfiguration
    {
        /// <inheritdoc />
        public virtual TriggerInformation SelectedTriggerInfo => null;

        /// <inheritdoc />
        public virtual string TriggerOperation => null;

        /// <inheritdoc />
        public virtual string ButtonDisplayText => null;

        /// <inheritdoc />
        public virtual string TriggerCssClassName => null;

        /// <inheritdoc />
        public virtual event EventHandler PostErrorTriggerConfigurationChanged;

        /// <inheritdoc />
        public virtual bool InputHasError(out string errorMessage)
        {
            errorMessage = null;
            return false;
        }
    }
}
