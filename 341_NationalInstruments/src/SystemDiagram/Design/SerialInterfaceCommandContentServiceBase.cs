using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Shell;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Base class for adding commands for structured serial interface content types. This base class handles the
    /// common logic for grouping serial ports by slot.
    /// </summary>
    public abstract class SerialInterfaceCommandContentServiceBase : CommandContentService
    {
        #region Structs, Enums, Constants, and Delegates

        /// <summary>
        /// The command group ID for serial port commands.
        /// </summary>
        public const string PortDetailsGroupIdBase = "SerialInterfaceCommands:PortDetailsGroup";
        /// <summary>
        /// One shared command template; each group is given its own ID, label and weight through
        /// the Set calls in AddSerialPortCommands.
        /// </summary>
        private static readonly ICommandEx _portDetailsGroup;

        #endregion

        #region Public Methods

        /// <summary>
        /// Order serial interfaces by slot and serial port, in that order.
        /// </summary>
        /// <param name="interfaces">The serial interfaces.</param>
        /// <returns>The serial interfaces, ordered by slot and serial port, respectively.</returns>
        public static IEnumerable<ISystemModelContent> GetOrderedSerialInterfaces(IEnumerable<ISystemModelContent> interfaces)
        {
            // Interfaces without a slot sort first, because the slot defaults to -1; within a
            // slot, port bindings are ordered as strings.
            return interfaces
                .OrderBy(GetSlotOrDefault)
                .ThenBy(GetSerialPortBindingOrDefault);
        }

        #endregion

        #region Protected Methods

        /// <inheritdoc />
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context,
            ISystemModelContent content)
        {
            using (context.AddConfigurationPaneContent())
            {
                // Only interfaces with a non-empty serial port binding get a group.
                var serialInterfaces = GetContentsWithSerialPortBinding(content);
                AddSerialPortCommands(context, serialInterfaces);
            }
        }

        /// <summary>
        /// Gets all of the contents whose type this service handles with serial port bindings from the content.
        /// </summary>
        /// <param name="content">The content from which to gather the serial interfaces.</param>
        /// <returns>All of the contained serial interfaces with serial port bindings.</returns>
        protected virtual IEnumerable<ISystemModelContent> GetContentsWithSerialPortBinding(
            ISystemModelContent content)
        {
            // The search includes the content itself as well as all its descendants.
            return content.SelfAndDescendantContent.OfKind<SerialInterfaceKind>()
                .Where(SerialPortBindingIsSet);
        }


        /// <summary>
        /// Adds the serial port commands for the specified interface.
        /// </summary>
        /// <param name="context">The command presentation context.</param>
        /// <param name="serialInterface">The serial interface for which commands are being added.</param>
        protected abstract void AddSerialPortCommandsForInterface(ICommandPresentationContext context,
            ISystemModelContent serialInterface);
        #endregion

        #region Private Methods

        private void AddSerialPortCommands(ICommandPresentationContext context,
            IEnumerable<ISystemModelContent> serialInterfaces)
        {
            // Weights go up by 0.01 for each group so groups keep the slot and port order, for
            // example 0.1, 0.11, 0.12.
            double groupStartWeight = 0.1;
            var serialPortCommandGroupUniqueIdCount = 0;

            var ordered = GetOrderedSerialInterfaces(serialInterfaces);

            foreach (var serialInterface in ordered)
            {
                // The counter is appended to the base ID so every group's ID is unique, for
                // example "…PortDetailsGroup0", "…PortDetailsGroup1".
                var serialPortCommandGroup = _portDetailsGroup
                    .SetUniqueId(PortDetailsGroupIdBase + serialPortCommandGroupUniqueIdCount)
                    .SetLabelTitle(GetFormattedLabelForSerialPort(serialInterface))
                    .SetWeight(groupStartWeight);

                using (context.AddGroup(serialPortCommandGroup))
                { 
                    AddSerialPortCommandsForInterface(context, serialInterface); 
                }

                groupStartWeight += 0.01;
                ++serialPortCommandGroupUniqueIdCount;
            }
        }

        private static string GetFormattedLabelForSerialPort(ISystemModelContent content)
        {
            var serialPortBinding = GetSerialPortBindingOrDefault(content);
            // When no slot number is set, the label uses the no-slot format with the port alone.
            if (content.TryGetValue(Symbols.SlotNumber, out int slot))
            {
                return string.Format(
                    System.Globalization.CultureInfo.CurrentCulture, 
                    LocalizedStrings.PortWithSlotNumberGroupLabelFormat, slot,
                    serialPortBinding);
            }

            return string.Format(
                System.Globalization.CultureInfo.CurrentCulture, 
                LocalizedStrings.PortWithNoSlotNumberGroupLabelFormat,
                serialPortBinding);
        }

        private static int GetSlotOrDefault(ISystemModelContent content)
        {
            return content.TryGetValue(Symbols.SlotNumber, out int slot) ? slot : -1;
        }

        private static bool SerialPortBindingIsSet(ISystemModelContent content)
        {
            return !string.IsNullOrEmpty(GetSerialPortBindingOrDefault(content));
        }

        private static string GetSerialPortBindingOrDefault(ISystemModelContent content)
        {
            // A missing binding gives an empty string rather than null, so sorting and labels
            // never see null.
            return content.TryGetValue(DiscoverySymbols.SerialPortBinding, out string serialPortBinding) ? serialPortBinding : String.Empty;
        }
        #endregion

        static SerialInterfaceCommandContentServiceBase()
        {
            _portDetailsGroup = new ShellSelectionRelayCommand(null) { MultipleSelectionBehavior = NationalInstruments.Shell.MultipleSelectionSupport.Disabled };
        }
    }
}
