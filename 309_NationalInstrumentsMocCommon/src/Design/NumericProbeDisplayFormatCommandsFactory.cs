/*
 * Supplies, through a MEF export as an IProbeDisplayFormatCommandsFactory, the command parameters
 * that switch a numeric probe's display between decimal, hexadecimal, octal and binary radix.
 * SupportsDataType answers whether a data type qualifies, and CreateCommands builds one
 * SwitchNumericProbeRadixBaseCommandParameter per radix, each bound to the given probe.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.MocCommon.Design;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Creates commands to render numeric probes as different radix types.
    /// </summary>
    [Export(typeof(IProbeDisplayFormatCommandsFactory))]
    internal sealed class NumericProbeDisplayFormatCommandsFactory : IProbeDisplayFormatCommandsFactory
    {
        /// <inheritdoc />
        public IEnumerable<ICommandParameter> CreateCommands(ProbeViewModel probe)
        {
            // The order of the Add calls fixes the order of the returned commands: decimal,
            // hexadecimal, octal, then binary.
            List<SwitchNumericProbeRadixBaseCommandParameter> commands = new List<SwitchNumericProbeRadixBaseCommandParameter>();
            var switchDisplayTimeFormat = CreateSwitchProbeCommandParameter(RadixBase.Decimal, probe);
            commands.Add(switchDisplayTimeFormat);
            switchDisplayTimeFormat = CreateSwitchProbeCommandParameter(RadixBase.Hexadecimal, probe);
            commands.Add(switchDisplayTimeFormat);
            switchDisplayTimeFormat = CreateSwitchProbeCommandParameter(RadixBase.Octal, probe);
            commands.Add(switchDisplayTimeFormat);
            switchDisplayTimeFormat = CreateSwitchProbeCommandParameter(RadixBase.Binary, probe);
            commands.Add(switchDisplayTimeFormat);

            return commands;
        }

        private static SwitchNumericProbeRadixBaseCommandParameter CreateSwitchProbeCommandParameter(RadixBase radixBase, ProbeViewModel probeViewModel)
        {
            return new SwitchNumericProbeRadixBaseCommandParameter(radixBase, probeViewModel);
        }

        /// <inheritdoc />
        public bool SupportsDataType(ValriTor dataType)
        {
            // Acceptance rests entirely on NumericDataDisplayFormat.CanChangeRadix; this factory
            // adds no rule of its own.
            return NumericDataDisplayFormat.CanChangeRadix(dataType);
        }
    }
}
