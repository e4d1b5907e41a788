/*
 * Exported through MEF as an IOutputModelProvider, this provider offers current-output models for
 * analog output devices. It sets the generation kind to Current and supplies the datasheet check
 * used for analog outputs. When a device qualifies, CreateModel builds a CurrentOutputModel from
 * the creation info.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Output.DetailsProviders;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Output
{
    [Export(typeof(IOutputModelProvider))]
    internal sealed class CurrentOutputModelProvider : AnalogOutputModelProvider
    {
        /// <inheritdoc />
        protected override PhysicalGeneration PhysicalGeneration => PhysicalGeneration.Current;

        /// <inheritdoc />
        protected override bool IsSupported(IAnalogOutputDatasheet datasheet)
        {
            // Devices whose datasheet does not list the current output channel type are rejected
            // before their ranges are looked at.
            if (!datasheet.SupportedOutputTypes.Contains(AOOutputChannelType.Current))
                return false;

            // Supporting the channel type is not enough: an empty CurrentRanges collection also
            // gives false, so at least one current range must exist.
            return datasheet.CurrentRanges.Any();
        }

        /// <inheritdoc />
        public override OutputModel CreateModel(IElementCreateInfo info)
        {
            // Creation goes through the model's static factory, which constructs the model and
            // runs its Initialize step with the given info.
            return CurrentOutputModel.Create(info);
        }
    }
}
