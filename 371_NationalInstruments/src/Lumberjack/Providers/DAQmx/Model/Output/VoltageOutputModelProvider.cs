/*
 * Exported as an IOutputModelProvider, this provider offers voltage-output models for analog
 * output devices. It sets the generation kind to Voltage, and it accepts a datasheet only if the
 * datasheet lists the voltage output type and has at least one voltage range. It builds a
 * VoltageOutputModel when asked.
 */
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Output
{
    [Export(typeof(IOutputModelProvider))]
    internal sealed class VoltageOutputModelProvider : AnalogOutputModelProvider
    {
        /// <inheritdoc />
        protected override PhysicalGeneration PhysicalGeneration => PhysicalGeneration.Voltage;

        /// <inheritdoc />
        protected override bool IsSupported(IAnalogOutputDatasheet datasheet)
        {
            if (!datasheet.SupportedOutputTypes.Contains(AOOutputChannelType.Voltage))
                return false;

            // An empty VoltageRanges collection gives false even when the voltage type is listed.
            return datasheet.VoltageRanges.Any();
        }

        /// <inheritdoc />
        public override OutputModel CreateModel(IElementCreateInfo info)
        {
            return VoltageOutputModel.Create(info);
        }
    }
}
