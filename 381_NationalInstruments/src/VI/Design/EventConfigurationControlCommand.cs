/*
 * Defines two shell relay commands for the event configuration UI, each backed by a private
 * helper. Both helpers take the first EventSourceConfigurationViewModel that the command parameter
 * provides and do nothing when there is none. The add command asks that view model to start a new
 * event type selection row. The remove command asks the event structure view model that owns the
 * source to remove it.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using System.Linq;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Implementation of Add, Remove Event type commands in UserInterfaceEvents.
    /// </summary>
    internal static class EventConfigurationControlCommand
    {
        #region Helper
        private static void AddAdditionalEventType(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var vm = parameter.QueryService<EventSourceConfigurationViewModel>().FirstOrDefault();
            // A new selection row is started on the view model; no event type is chosen at this
            // point.
            vm?.InitializeEventTypeSelectionRow();
        }

        private static void RemoveEventSpecifier(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            EventSourceConfigurationViewModel vm = parameter.QueryService<EventSourceConfigurationViewModel>().FirstOrDefault();
            // Removal goes through the parent EventStructureConfigurationViewModel, passing the
            // source view model itself as the item to remove.
            vm?.EventStructureConfigurationViewModel.RemoveEventSourceConfiguration(vm);
        }
        #endregion

        /// <summary>
        /// This command adds an event type specifier.
        /// </summary>
        public static readonly ICommandEx AddAdditionalEventTypeCommand = new ShellRelayCommand(AddAdditionalEventType) { UniqueId = "EventConfigurationControlCommand:AddAdditionalEventTypeCommand", LabelTitle = LabVIEW.VI.Resources.LocalizedStrings.EventConfigurationControlCommand_AddAdditionalEventType };

        /// <summary>
        /// This command removes an event type specifier.
        /// </summary>
        public static readonly ICommandEx RemoveEventSpecifierCommand = new ShellRelayCommand(RemoveEventSpecifier) { UniqueId = "EventConfigurationControlCommand:RemoveEventSpecifierCommand", LabelTitle = LabVIEW.VI.Resources.LocalizedStrings.EventConfigurationControlCommand_RemoveEventSpecifier };
    }
}
