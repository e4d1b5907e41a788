using System;
using NationalInstruments.InteractiveDocumentation.Model;

namespace NationalInstruments.HelpServer.Triggers
{
    /// <summary>
    /// Defines a trigger configuration user interface.
    /// </summary>
    public interface ITriggerConfiguration : ITriggerConfigurationBase
    {
        /// <summary>
        /// Gets the information of the selected trigger.
        /// </summary>
        TriggerInformation SelectedTriggerInfo { get; }

        /// <summary>
        /// Gets whether the current input has an error.
        /// </summary>
        /// <param name="errorMessage">The error message, if any.</param>
        /// <returns><c>true</c> if the input has an error, otherwise <c>false</c>.</returns>
        bool InputHasError(out string errorMessage);

        /// <summary>
        /// Raised after the error state of the trigger configuration changed.
        /// </summary>
        event EventHandler PostErrorTriggerConfigurationChanged;
    }
}
