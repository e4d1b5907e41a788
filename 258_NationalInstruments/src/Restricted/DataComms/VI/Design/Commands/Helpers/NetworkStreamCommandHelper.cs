/*
 * Builds the configuration pane for network stream items and rebuilds a stream type when a new
 * element type is picked. PopulateContext adds the data-type check box, the type picker and three
 * read/write/unspecified options laid out as a radio group. GetDataType keeps the read and write
 * access of the current model type while putting in the picked element type. PossibleDataType
 * lists the twenty element types offered.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Restricted.DataComms.VI.Dfir;

namespace NationalInstruments.Restricted.DataComms.VI.Design.Commands.Helpers
{
    internal class NetworkStreamCommandHelper
    {
        /// <summary>
        /// Created on first access and then shared: every caller gets the same array instance, so a
        /// write to it would be seen by all callers.
        /// </summary>
        private static readonly Lazy<ValriTor[]> _possibleDataType = new Lazy<ValriTor[]>(
            () => new[]
            {
                PFTypes.String,
                PFTypes.Boolean,
                PFTypes.DoubleAnalogWaveform,
                PFTypes.Int16AnalogWaveform,
                PFTypes.BooleanArray1D,
                PFTypes.Int8Array1D,
                PFTypes.UInt8Array1D,
                PFTypes.Int16Array1D,
                PFTypes.UInt16Array1D,
                PFTypes.Int32Array1D,
                PFTypes.UInt32Array1D,
                PFTypes.Int64Array1D,
                PFTypes.UInt64Array1D,
                PFTypes.SingleArray1D,
                PFTypes.DoubleArray1D,
                PFTypes.DoubleAnalogWaveformArray1D,
                PFTypes.Int16AnalogWaveformArray1D,
                PFTypes.StringArray1D,
                PFTypes.Variant,
                PFTypes.Timestamp
            });

        public static void PopulateContext(
            DataCommsRightRailBaseModel model,
            ICommandPresentationContext context)
        {
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(MocCommonCommands.SettingsRibbonGroupCommand))
            {
                // settings
                context.Add(ToggleDataTypeCommand.CommandNetworkStreams, CheckBoxFactory.ForConfigurationPane);

                // data type picker
                TypePickerHelpers.AddTypePicker(
                    context,
                    DataTypePickerCommand.GetDataTypeCommandByRightRailModel(
                        model.GetType()));
                model.RegisterService();

                context.Add(CommandHelpers.SeparatorItem);

                // Make use of the radio box layout to make the selection options clear.
                using (context.AddGroup(
                    NetworkStreamReadWriteCommand.CommandGroup,
                    RadioGroupLayoutFactory.ForConfigurationPane))
                {
                    // All three commands belong to one group, which is the unit the radio layout
                    // is applied to.
                    context.Add(NetworkStreamReadWriteCommand.CommandRead);
                    context.Add(NetworkStreamReadWriteCommand.CommandWrite);
                    context.Add(NetworkStreamReadWriteCommand.CommandUnspecified);
                }
            }
        }

        public static bool IsSupported(ValriTor type)
        {
            return NetworkStreamsRefnumDataType.IsNetworkStreamsType(type);
        }

        public static ValriTor[] PossibleDataType => _possibleDataType.Value;

        public static ValriTor GetDataType(ValriTor modelDataType, DataTypeOption dataTypeOption)
        {
            // For a model type that is not a network stream, the builder starts from
            // PFTypes.Unknown.
            var defaultReferenceType = PFTypes.Unknown;
            var genericType = dataTypeOption.DataType;

            if (NetworkStreamsRefnumDataType.IsNetworkStreamsType(modelDataType))
            {
                // For stream models, the builder starts from the generic stream reference, and the
                // picked element type is set on it next.
                defaultReferenceType = NetworkStreamsBaseNode.NetworkStreamsGenericReferenceType;
            }

            var builder = new NetworkStreamsTypeBuilder(defaultReferenceType);

            builder.SetGenericParameter(genericType);

            // Access is copied from the old type. A read-only model stays read-only, a read/write
            // model gets both accesses, and a model with neither gets neither.
            if (NetworkStreamsRefnumDataType.IsNetworkStreamsReadInterface(modelDataType))
            {
                builder.AddReadAccess();
            }
            if (NetworkStreamsRefnumDataType.IsNetworkStreamsWriteInterface(modelDataType))
            {
                builder.AddWriteAccess();
            }

            // The result combines the base reference, the picked element type and the copied
            // access interfaces.
            return builder.CreateType();
        }
    }
}
