/*
 * Fills the configuration pane for message data-comms items and supplies the element types their
 * type picker offers. Within a single settings group, PopulateContext adds the element-type check
 * box, the shape combo box, a separator and the type picker, then registers the model's service.
 * Receive and send check boxes are added only when the model's type is a message endpoint.
 * IsSupported accepts both endpoint and configuration types.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Restricted.DataComms.DataTypes;

namespace NationalInstruments.Restricted.DataComms.VI.Design.Commands.Helpers
{
    internal class MessageCommandHelper
    {
        /// <summary>
        /// Lazy, so the String and Boolean array is built on the first read of PossibleDataType and
        /// the same instance is returned afterwards.
        /// </summary>
        private static readonly Lazy<IEnumerable<ValriTor>> _possibleDataTypesLazy = new Lazy<IEnumerable<ValriTor>>(
            () => new[]
            {
                PFTypes.String,
                PFTypes.Boolean
            });

        public static void PopulateContext(
            DataCommsRightRailBaseModel model,
            ICommandPresentationContext context)
        {
            // Every Add made before these two scopes are disposed goes into the settings group of
            // the configuration pane.
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(MocCommonCommands.SettingsRibbonGroupCommand))
            {
                // settings
                context.Add(GenericParameterCommand.Command);
                context.Add(
                    DataTypeShapeCommand.CommandDataAccessorAndNameControl,
                    ChoiceComboBoxFactory.ForConfigurationPane);
                context.Add(CommandHelpers.SeparatorItem);

                // data type picker
                TypePickerHelpers.AddTypePicker(
                    context,
                    DataTypePickerCommand.GetDataTypeCommandByRightRailModel(
                        model.GetType()));
                model.RegisterService();

                // Define the different options for receiving and sending, shown only for message endpoints
                if (MessageInterfaces.IsMessageEndpoint(model.ModelDataType))
                {
                    // Nested inside the settings group; configuration types, which IsSupported
                    // also accepts, get no receive or send checks.
                    using (context.AddGroup(MessageInterfaceChecksCommand.GroupCommand))
                    {
                        context.Add(MessageInterfaceChecksCommand.ReceiveCommand,
                            CheckBoxFactory.ForConfigurationPane);
                        context.Add(MessageInterfaceChecksCommand.SendCommand,
                            CheckBoxFactory.ForConfigurationPane);
                    }
                }
            }
        }

        public static IEnumerable<ValriTor> PossibleDataType => _possibleDataTypesLazy.Value;

        public static bool IsSupported(ValriTor type)
        {
            // True for either message endpoint or message configuration types.
            return MessageInterfaces.IsMessageEndpoint(type) ||
                MessageInterfaces.IsMessageConfiguration(type);
        }
    }
}
