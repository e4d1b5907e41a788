/*
 * Base model for a DAQmx analog input channel, building on the filtered-input base with
 * datasheet-driven sample rates, terminal configurations and an optional excitation component.
 * InitializeModel runs the base setup and then attaches or re-initializes excitation, choosing the
 * model through composition-exported providers. ConfigureChannel first creates the driver channel
 * through the abstract ConfigureAnalogInputChannel and then applies base settings, auto-zero and
 * the hardware range. QueryChannel reads that range back. Copying settings from another channel is
 * meant to run CanReceiveConfiguration before ReceiveConfiguration. When no excitation component
 * exists, ExcitationModel returns NullExcitationModel.Instance, so callers never get null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.CBSCommon;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.SourceModel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    /// <summary>
    /// Describes configuration for a DAQmx analog input channel.
    /// </summary>
    public abstract class AnalogInputModel : AnalogFilteredInputModel
    {
        /// <summary>
        /// Cache for the converted datasheet list, filled on the first read of
        /// SupportedTerminalConfigurations.
        /// </summary>
        private List<TerminalConfiguration> _supportedTerminalConfigurations;

        internal override double MinimumSampleRate => Datasheet.MinimumRate;

        internal override double MaximumSampleRate => Datasheet.MaximumSingleChannelRate;

        /// <summary>
        /// Derived types create the driver channel here. ConfigureChannel calls it before any other
        /// setting, so the channel named nameToAssignToChannel exists when those settings run.
        /// </summary>
        internal abstract void ConfigureAnalogInputChannel(IDaqTask task, string physicalChannel, string nameToAssignToChannel, string scaleName);

        /// <summary>
        /// Gets the default terminal configuration for the channel.
        /// </summary>
        public override TerminalConfiguration DefaultTerminalConfiguration => TerminalConfiguration.Differential;

        /// <summary>
        /// Gets the terminal configurations that are supported for the channel.
        /// </summary>
        public override IEnumerable<TerminalConfiguration> SupportedTerminalConfigurations
        {
            get
            {
                if (_supportedTerminalConfigurations == null)
                {
                    // The conversion runs once per instance. If the datasheet could change later,
                    // this cached list would not follow it.
                    _supportedTerminalConfigurations = TerminalConfigurationConverter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedTerminalConfigurations).ToList();
                }
                return _supportedTerminalConfigurations;
            }
        }

        /// <summary>
        /// Gets the excitation model configured for the channel.
        /// </summary>
        public ExcitationModel ExcitationModel
        {
            get
            {
                // SingleOrDefault throws if more than one excitation component was added.
                // InitializeExcitationModel adds one only when none is present.
                var excitationModel = Components.OfType<ExcitationModel>().SingleOrDefault();
                if (excitationModel == null)
                {
                    return NullExcitationModel.Instance;
                }

                return excitationModel;
            }
        }

        /// <summary>
        /// Becomes null when the base datasheet is not an IAnalogInputDatasheet, and every member
        /// that reads it would then throw.
        /// </summary>
        internal IAnalogInputDatasheet Datasheet => base.Datasheet as IAnalogInputDatasheet;

        internal override void InitializeModel(ICompositionHost host, IDatasheet datasheet, IConfigurationMediator configurationMediator)
        {
            base.InitializeModel(host, datasheet, configurationMediator);
            // Runs after base initialization because excitation setup reads Datasheet, which the
            // base call stores.
            InitializeExcitationModel(host);
        }

        internal void InitializeExcitationModel(ICompositionHost host)
        {
            // An excitation component that is already present is only re-bound to the datasheet,
            // so its current settings are kept and defaults are not reapplied.
            if (ExcitationModel != NullExcitationModel.Instance)
            {
                ExcitationModel.InitializeModel(Datasheet);
            }
            else
            {
                ExcitationModel excitationModel = CreateExcitationModel(host);
                if (excitationModel == NullExcitationModel.Instance)
                {
                    // No provider supports this channel, so the channel stays without excitation.
                    return;
                }
                // The component is added before initialization so that later reads of
                // ExcitationModel, which searches Components, find it.
                AddComponent(excitationModel);
                excitationModel.InitializeModel(Datasheet);
                excitationModel.InitializeDefaults();
            }
        }

        /// <summary>
        /// Gets the collection of <see cref="IMetadataItem"/> objects that describe static properties about the provider, channel,
        /// and measurement data.
        /// </summary>
        /// <remarks>
        /// This information is stored in the TDMS file.
        /// </remarks>
        public override IEnumerable<IMetadataItem> MetadataItems
        {
            get
            {
                // Copies the base items so that adding excitation items does not modify the base
                // sequence. A null excitation model contributes whatever its MetadataItems return.
                var items = new List<IMetadataItem>(base.MetadataItems);
                items.AddRange(ExcitationModel.MetadataItems);
                return items;
            }
        }

        internal override void ConfigureChannel(IDaqTask task, string physicalChannel, string nameToAssignToChannel)
        {
            // No custom scale is passed, so the channel is created without one.
            ConfigureAnalogInputChannel(task, physicalChannel, nameToAssignToChannel, string.Empty);
            base.ConfigureChannel(task, physicalChannel, nameToAssignToChannel);
            var autoZero = Datasheet.SupportedAutoZeroModes;
            // Auto-zero is turned off only when the device lists None as a supported mode.
            // Otherwise the driver setting is left unchanged.
            if (autoZero.Contains(AutoZeroType1.None))
            {
                task.SetAIAutoZeroMode(nameToAssignToChannel, AutoZeroType1.None);
            }
            if (ConfigurationMediator.UseHardwareRange)
                SetHardwareRange(task, nameToAssignToChannel);
        }

        internal virtual void SetHardwareRange(IDaqTask task, string channelName)
        {
            // Max and Min are set in the converted unit, while RngHigh and RngLow use the
            // electrical range divided by the attenuation. For example, a ±10 range with
            // attenuation 2 sets RngHigh 5 and RngLow -5.
            var valueAndUnit = ConvertToElectricalUnit(ElectricalRange);
            task.SetAIMax(channelName, valueAndUnit.Value.Maximum);
            task.SetAIMin(channelName, valueAndUnit.Value.Minimum);
            task.SetAIRngHigh(channelName, ElectricalRange.Value.Maximum / Datasheet.RangeAttenuation);
            task.SetAIRngLow(channelName, ElectricalRange.Value.Minimum / Datasheet.RangeAttenuation);
        }

        internal override void QueryChannel(IDaqTask task, string channelName)
        {
            double rangeHigh;
            task.GetAIRngHigh(channelName, out rangeHigh);

            double rangeLow;
            task.GetAIRngLow(channelName, out rangeLow);

            // Reverses SetHardwareRange. A task range of -5 to 5 with attenuation 2 becomes an
            // electrical range of -10 to 10.
            UpdateElectricalRangeFromTask(rangeLow * Datasheet.RangeAttenuation, rangeHigh * Datasheet.RangeAttenuation);
        }

        internal override ConfigurationStatus CanReceiveConfiguration(InputModel otherInputModel, string userAlias, Sensor.SensorModel copiedSensorModel)
        {
            var analogInputModel = otherInputModel as AnalogInputModel;
            if (analogInputModel == null)
            {
                // this is not expected to happen
                return ConfigurationStatus.HiddenConfigurationError;
            }
            // The copied terminal configuration must be one this channel supports, or the error
            // names the alias and the terminal configuration property.
            if (!SupportedTerminalConfigurations.Contains(analogInputModel.TerminalConfiguration))
            {
                return ConfigurationStatus.ConfigurationErrorForAliasAndProperty(userAlias, LocalizedStrings.TerminalConfiguration);
            }
            // Excitation compatibility decides the result only after the type and terminal checks
            // pass.
            return ExcitationModel.CanReceiveConfiguration(analogInputModel.ExcitationModel, userAlias);
        }

        internal override void ReceiveConfiguration(InputModel otherInputModel)
        {
            var analogInputModel = otherInputModel as AnalogInputModel;
            if (analogInputModel == null)
            {
                // An incompatible source is ignored without error. CanReceiveConfiguration reports
                // that case instead.
                return;
            }

            // Base settings are copied first, then excitation, then the terminal configuration.
            base.ReceiveConfiguration(otherInputModel);
            ExcitationModel.ReceiveConfiguration(analogInputModel.ExcitationModel);
            TerminalConfiguration = analogInputModel.TerminalConfiguration;
        }

        private ExcitationModel CreateExcitationModel(ICompositionHost host)
        {
            // Based on hardware, we might create an excitation model for this channel
            var modelProvider = host.GetSharedExportedValues<IExcitationModelProvider>().SingleOrDefault(p => p.IsSupported(this));
            if (modelProvider == null)
            {
                return NullExcitationModel.Instance;
            }

            IElementCreateInfo createInfo = new ElementCreateInfo(host);
            var excitationModel = modelProvider.Create(createInfo);
            if (excitationModel == null)
            {
                return NullExcitationModel.Instance;
            }

            return excitationModel;
        }

        internal override bool SetConfigurationErrorIfNeeded(Element originatingSource, IMessageContext context)
        {
            // Short-circuits, so the excitation model is checked only when the base reports no
            // error.
            return base.SetConfigurationErrorIfNeeded(originatingSource, context) || ExcitationModel.SetConfigurationErrorIfNeeded(originatingSource, context);
        }
    }
}
