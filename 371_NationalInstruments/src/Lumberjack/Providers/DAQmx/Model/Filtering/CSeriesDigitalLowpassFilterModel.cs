/*
 * Shared base for the Comb, Brickwall and Butterworth models, which write a filter response and
 * cutoff frequency through a lowpass configuration strategy. InitializeModel must run first,
 * because it creates that strategy from the nearest InputModel ancestor. ConfigureHardwareFilter
 * then sets the response and, only for a valid cutoff, the frequency. Subclasses call it before
 * writing their filter order. FilterResponseConverter maps the three Filter values to their
 * FilterResponse1 driver values.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Restricted;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.DetailsProviders;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack.Core;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.DAQmx.Datasheet.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering 
{
    /// <summary>   Provides an abstract model of the configuration of filtering through  
    /// CSeries-hardware/driver defined DSP (digital signal processing) filtering on <see
    /// cref="CSeriesChannelModel">CSeries channels</see>. </summary>
    public abstract class CSeriesDigitalLowpassFilterModel : LowpassFilterModel
    {
        /// <summary>
        /// Lookup for the driver values that correspond to the possible filter responses available in this filtering model.
        /// </summary>
        internal static readonly DriverValueConverter<Filter, FilterResponse1> FilterResponseConverter =
            new DriverValueConverter<Filter, FilterResponse1>(
                new Dictionary<Filter, FilterResponse1>
                {
                 { Filter.Comb, FilterResponse1.Comb },
                 { Filter.Brickwall, FilterResponse1.Brickwall },
                 { Filter.Butterworth, FilterResponse1.Butterworth }
                });

        /// <summary>
        /// Null until InitializeModel assigns it. ConfigureHardwareFilter dereferences it without a
        /// check, so calling that method earlier throws.
        /// </summary>
        internal ILowpassFilterConfigurationStrategy LowpassFilterConfigurationStrategy { get; set; }

        internal override void ConfigureHardwareFilter(IDaqTask task, string physicalChannelName, Filter filter)
        {
            // The response is written before the cutoff check, so the filter type still reaches
            // the task when the frequency is skipped.
            LowpassFilterConfigurationStrategy.SetFilterResponse(task, physicalChannelName, filter);
            // A cutoff rejected by IsInvalidFrequency is never sent to the task.
            if (IsInvalidFrequency(CutoffFrequency))
            {
                // Returning here ends only this method; subclass overrides that called base still
                // go on to write their order.
                return;
            }

            LowpassFilterConfigurationStrategy.SetFilterFrequency(task, physicalChannelName, CutoffFrequency);
        }

        internal override void InitializeModel(IAnalogFilterCapabilities datasheet, ICompositionHost host)
        {
            // Base initialization runs before the strategy is built.
            base.InitializeModel(datasheet, host);
            // Replaces any earlier strategy, so re-initializing re-reads the model's current
            // ancestor.
            LowpassFilterConfigurationStrategy = CreateLowpassFilterConfigurationStrategy();
        }

        /// <summary>
        /// The choice of strategy depends only on the nearest InputModel ancestor.
        /// </summary>
        private ILowpassFilterConfigurationStrategy CreateLowpassFilterConfigurationStrategy()
        {
            InputModel firstAncestorInputModel;
            // The read lock covers only the ancestor walk; the factory call below runs outside it.
            using (AcquireModelReadLock())
            {
                firstAncestorInputModel = GetFirstAncestorOfType<InputModel>();
            }

            // The factory picks the strategy for that input model.
            return LowpassFilterConfigurationStrategyFactory.CreateLowpassFilterConfigurationStrategy(firstAncestorInputModel);
        }
    }
}
