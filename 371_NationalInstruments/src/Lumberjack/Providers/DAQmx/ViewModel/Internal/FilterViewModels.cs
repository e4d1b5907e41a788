using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    // Written new (declared in no file): the view models of the filter models. The filtered input view models hold one,
    // create it through the configuration view-model providers (below) and show its commands in the filtering tab.

    /// <summary>
    /// The view model of an analog input's filter: the filter's settings in the filtering tab.
    /// </summary>
    internal abstract class FilterViewModel : ConfigurationViewModel
    {
        protected FilterViewModel(FilterModel model) : base(model)
        {
        }

        protected FilterModel FilterModel => (FilterModel)Model;

        public override IEnumerable<string> PropertiesCausingRefresh => Array.Empty<string>();

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
        }
    }

    /// <summary>The view model of no filter: no settings.</summary>
    internal sealed class NullFilterViewModel : FilterViewModel
    {
        private NullFilterViewModel() : base(NullFilterModel.Instance)
        {
        }

        public static readonly FilterViewModel Instance = new NullFilterViewModel();
    }

    /// <summary>
    /// The view model of a lowpass filter: its order where the device offers more than one, its cutoff frequency where
    /// cutoff frequencies are available, and its cutoff band where the device offers bands.
    /// </summary>
    internal sealed class LowpassFilterViewModel : FilterViewModel
    {
        public LowpassFilterViewModel(LowpassFilterModel model) : base(model)
        {
        }

        private LowpassFilterModel LowpassModel => (LowpassFilterModel)Model;

        public override IEnumerable<string> PropertiesCausingRefresh => new[]
        {
            nameof(LowpassFilterModel.CutoffFrequency), nameof(LowpassFilterModel.Order), nameof(LowpassFilterModel.CutoffBand),
        };

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            if (LowpassModel.SupportedOrders.Count() > 1)
                context.AddEnumCommand(SetOrderCommand.Instance);
            if (LowpassModel.GetAvailableCutoffBands().Any())
                context.AddEnumCommand(SetCutoffBandCommand.Instance);
            if (LowpassModel.AreCutoffFrequenciesAvailable)
                context.AddEnumCommand(SetCutoffFrequencyCommand.Instance);
        }
    }

    /// <summary>
    /// The view model of a filter chosen by the device's ADC timing mode: the mode is the only setting (the filtered
    /// input's mode command shows it).
    /// </summary>
    internal sealed class AdcTimingModeBasedFilterViewModel : FilterViewModel
    {
        public AdcTimingModeBasedFilterViewModel(AdcTimingModeBasedFilterModel model) : base(model)
        {
        }
    }

    /// <summary>
    /// The view model of a digital input's or counter's digital filter: its type and minimum pulse width (a choice among
    /// the device's discrete widths, or a range and a value).
    /// </summary>
    internal class DigitalFilterViewModel : ConfigurationViewModel
    {
        public DigitalFilterViewModel(DigitalFilterModel model) : base(model)
        {
        }

        private DigitalFilterModel FilterModel => (DigitalFilterModel)Model;

        public override IEnumerable<string> PropertiesCausingRefresh => new[]
        {
            DigitalFilterModel.DigitalFilterTypeName, DigitalFilterModel.DigitalFilterMinimumPulseWidthRangeName, DigitalFilterModel.DigitalFilterMinimumPulseWidthName,
        };

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            context.AddEnumCommand(SetDigitalFilterTypeCommand.Instance);
            if (FilterModel.UseDiscreteDigitalFilterMinimumPulseWidths)
            {
                context.AddEnumCommand(SetDigitalFilterMinimumPulseWidthSelectionCommand.Instance);
            }
            else
            {
                context.AddEnumCommand(SetDigitalFilterMinimumPulseWidthRangeCommand.Instance);
                context.Add(SetDigitalFilterMinimumPulseWidthCommand.Instance, ControlFactories.ErrorNumericTextBoxFactory);
            }
        }
    }

    /// <summary>The view model of no digital filter: no settings.</summary>
    internal sealed class NullDigitalFilterViewModel : DigitalFilterViewModel
    {
        private NullDigitalFilterViewModel() : base(NullDigitalFilterModel.Instance)
        {
        }

        public static readonly DigitalFilterViewModel Instance = new NullDigitalFilterViewModel();

        public override IEnumerable<string> PropertiesCausingRefresh => Array.Empty<string>();

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
        }
    }

    /// <summary>Creates the view model of an analog filter model, by the filter's kind.</summary>
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class FilterViewModelProvider : ConfigurationViewModelProvider<FilterModel>
    {
        public override bool IsSupported(ConfigurationModel model) => model is FilterModel;

        protected override ConfigurationViewModel CreateViewModel(FilterModel model)
        {
            switch (model)
            {
                case LowpassFilterModel lowpass:
                    return new LowpassFilterViewModel(lowpass);
                case AdcTimingModeBasedFilterModel adcTimingModeBased:
                    return new AdcTimingModeBasedFilterViewModel(adcTimingModeBased);
                default:
                    return NullFilterViewModel.Instance;
            }
        }
    }

    /// <summary>Creates the view model of a digital filter model.</summary>
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class DigitalFilterViewModelProvider : ConfigurationViewModelProvider<DigitalFilterModel>
    {
        public override bool IsSupported(ConfigurationModel model) => model is DigitalFilterModel;

        protected override ConfigurationViewModel CreateViewModel(DigitalFilterModel model) =>
            model is NullDigitalFilterModel ? NullDigitalFilterViewModel.Instance : new DigitalFilterViewModel(model);
    }
}
