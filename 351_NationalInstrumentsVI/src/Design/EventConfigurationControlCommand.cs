namespace NationalInstruments.VI.Design
{
    using System.Linq;
    using NationalInstruments.Composition;
    using NationalInstruments.Controls.Shell;
    using NationalInstruments.Core;
    using NationalInstruments.Shell;
    using NationalInstruments.VI.Resources;

    /// <summary>
    /// Provides commands for event configuration.
    /// </summary>
    internal static class EventConfigurationControlCommand
    {
        #region Fields        
        /// <summary>
        /// Command for adding event type.
        /// </summary>
        public static readonly ICommandEx AddAdditionalEventTypeCommand = new ShellRelayCommand(AddAdditionalEventType)
        {
            UniqueId = "EventConfigurationControlCommand:AddAdditionalEventTypeCommand",
            LabelTitle = LocalizedStrings.EventConfigurationControlCommand_AddAdditionalEventType,
        };

        /// <summary>
        /// Command for removing event specifier.
        /// </summary>
        public static readonly ICommandEx RemoveEventSpecifierCommand = new ShellRelayCommand(RemoveEventSpecifier)
        {
            UniqueId = "EventConfigurationControlCommand:RemoveEventSpecifierCommand",
            LabelTitle = LocalizedStrings.EventConfigurationControlCommand_RemoveEventSpecifier,
        };
        #endregion

        #region Methods
        /// <summary>
        /// Add event type.
        /// </summary>
        /// <param name="parameter">The view model selection.</param>
        /// <param name="host">The exported host.</param>
        /// <param name="site">The current edit site.</param>
        private static void AddAdditionalEventType(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // This does nothing when no event source configuration view model is in the
            // parameter's services.
            parameter.QueryService<EventSourceConfigurationViewModel>().FirstOrDefault()?.InitializeEventTypeSelectionRow();
        }

        /// <summary>
        /// Remove event.
        /// </summary>
        /// <param name="parameter">The view model selection.</param>
        /// <param name="host">The exported host.</param>
        /// <param name="site">The current edit site.</param>
        private static void RemoveEventSpecifier(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The configuration asks its own parent structure configuration to remove it, so a row
            // can only remove itself.
            var eventSourceConfigViewModel = parameter.QueryService<EventSourceConfigurationViewModel>().FirstOrDefault();
            eventSourceConfigViewModel?.EventStructureConfigurationViewModel.RemoveEventSourceConfiguration(eventSourceConfigViewModel);
        }
        #endregion
    }
}
