/*
 * A placeholder input model with no measurement behind it, shared through one static instance. Its
 * properties return empty sequences, default values, a shared converter or NaN. The configure,
 * query, receive and initialize hooks leave the task and the model unchanged. The only hook that
 * builds anything is CreateMediator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CBSCommon;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    sealed class NullInputModel : RangeInputModel
    {
        /// <summary>
        /// The private constructor means this field holds the only instance, typed as the base
        /// InputModel so callers can use it wherever any input model is expected.
        /// </summary>
        public static readonly InputModel Instance = new NullInputModel();

        private NullInputModel()
        { }

        public override Unit DefaultElectricalUnits
        {
            get
            {
                return Unit.None;
            }
        }

        public override TerminalConfiguration DefaultTerminalConfiguration
        {
            get
            {
                return TerminalConfiguration.Default;
            }
        }

        public override IUnitConverter ElectricalUnitConverter
        {
            get 
            { 
                return PrefixUnitConverter.Instance; 
            }
        }

        public override IEnumerable<ValueAndUnit<Controls.Range<double>>> SupportedElectricalRanges
        {
            get 
            { 
                // A new empty list is built on each get, so enumerating it yields no ranges at all
                // rather than a shared collection.
                return new List<ValueAndUnit<Controls.Range<double>>>(); 
            }
        }

        public override IEnumerable<TerminalConfiguration> SupportedTerminalConfigurations
        {
            // A single-element sequence, matching DefaultTerminalConfiguration, so the default is
            // the only configuration offered.
            get { return TerminalConfiguration.Default.ToEnumerable(); }
        }

        internal override void InitializeDefaults()
        {
            // do nothing
        }

        public override IEnumerable<IMetadataItem> MetadataItems 
        {
            get 
            {
                return Enumerable.Empty<IMetadataItem>();
            }
        }

        internal override void ConfigureChannel(IDaqTask task, string physicalChannel, string nameToAssignToChannel)
        {
            // do nothing
        }

        internal override ConfigurationStatus CanReceiveConfiguration(InputModel otherInputModel, string userAlias, SensorModel copiedSensorModel)
        {
            // Every combination of arguments gets HiddenConfigurationError, so another model's
            // settings are never reported as copyable onto this one.
            return ConfigurationStatus.HiddenConfigurationError;
        }

        internal override void ReceiveConfiguration(InputModel otherInputModel)
        {
            //Do nothing
        }

        internal override void QueryChannel(IDaqTask task, string channelName)
        {
            // do nothing
        }

        /// <summary>
        /// NaN stands for no sample-rate bound; any less-than or greater-than comparison against it
        /// evaluates false, so callers must test with double.IsNaN.
        /// </summary>
        internal override double MinimumSampleRate { get { return Double.NaN; } }

        internal override double MaximumSampleRate { get { return Double.NaN; } }

        internal override void InitializeModel(ICompositionHost host, IDatasheet datasheet, IConfigurationMediator configurationMediator)
        {
            // do nothing
        }

        internal override IConfigurationMediator CreateMediator(InputChannelModel channel)
        {
            // Unlike the other hooks, this builds a real ConfigurationMediator for the given
            // channel, so the channel still gets a mediator even with this model.
            return new ConfigurationMediator(channel);
        }
    }
}
