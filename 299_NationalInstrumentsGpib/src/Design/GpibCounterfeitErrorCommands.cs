/*
 * A single text-box command shows the short counterfeit-hardware message in the error brush. It
 * has no execute action. Its can-execute step sets the text and colour, then reads the
 * operational-state message descriptor from the first selected system model content. It translates
 * that descriptor through the composition host's shared translator and shows the result as the
 * tooltip. The step returns true, so the message appears wherever a content service adds this
 * command.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using Resources = NationalInstruments.Gpib.Resources;

namespace NationalInstruments.Gpib.Design
{
    /// <summary>
    /// A set of commands related to the basic item of the GPIB discovery item.
    /// </summary>
    public static class GpibCounterfeitErrorCommands
    {
        /// <summary>
        /// A Message stating hardware is not genuine
        /// </summary>
        public static readonly ICommandEx Message =
            new ShellSelectionRelayCommand(null, UpdateCounterfeitErrorText)
            {
                UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(GpibCounterfeitErrorCommands), nameof(Message)),
                SupportsMultipleSelection = false,
                SupportsEmptySelection = false,
                Weight = 0.21000000000000002,
                UIType = CommandParameterKnownTypes.TextBox,
            };

        /// <summary>
        /// This runs each time the shell queries the command, so the text, brush and tooltip are
        /// set again on every query.
        /// </summary>
        private static bool UpdateCounterfeitErrorText(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Update displayed text
            TextCommandParameter.SetText(parameter, Resources.LocalizedStrings.GpibDisplayMessage_CounterfeitShort);

            // Update Color of text to read like an error
            var testMsgCommandParam = parameter as TextCommandParameter;
            testMsgCommandParam!.Brush = PlatformBrushes.NIError;

            // Grab discovery info
            var content = SystemDiagramCommandHelpers.GetSelectedSystemModelContents(selection).FirstOrDefault();
            // The translator, taken from the composition host, turns the descriptor stored under
            // OperationalStateMessageDescriptor into the text used for the tooltip.
            var msgDescriptor = content!.GetValue<MessageDescriptor>(DiscoverySymbols.OperationalStateMessageDescriptor);
            var message = host.GetSharedExportedValue<IMessageDescriptorTranslator>().TranslateError(msgDescriptor);

            // The existing info tip on the associated visual is removed before the new tooltip is
            // configured. The as-cast passes null when that visual is not a FrameworkElement.
            InfoTipFramework.RemoveInfoTip(parameter.AssociatedVisual as System.Windows.FrameworkElement);
            GpibCommandHelpers.ConfigureCommandParameterToShowToolTip(parameter, message);
            return true;
        }
    }
}
