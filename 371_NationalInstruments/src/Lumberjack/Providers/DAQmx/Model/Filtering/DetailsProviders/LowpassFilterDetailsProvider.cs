/*
 * Builds the details text for a lowpass filter: the cutoff frequency formatted in hertz, or a
 * localized calculating message while the frequency is invalid. One shared instance is exposed,
 * and only CutoffFrequency is reported as affecting the text.
 */
using System.Collections.Generic;
using NationalInstruments.CBSCommon;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;

using MeasurementValueFormatter = NationalInstruments.CBSCommon.MeasurementValueFormatter;
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.DetailsProviders
{
    internal class LowpassFilterDetailsProvider : DetailsProvider<LowpassFilterModel>
    {
        public static IDetailsProvider Instance { get; } = new LowpassFilterDetailsProvider();

        private LowpassFilterDetailsProvider()
        {
        }

        public override string GetDetails(LowpassFilterModel model)
        {
            // Checked before formatting, so a value that IsInvalidFrequency rejects is never
            // passed to the unit formatter.
            if (LowpassFilterModel.IsInvalidFrequency(model.CutoffFrequency))
            {
                return LocalizedStrings.Calculating;
            }

            return model.CutoffFrequency.FormatForDisplayWithUnits(MeasurementValueFormatter.Unit.Hertz);
        }

        public override IReadOnlyCollection<string> GetPropertiesAffectingDetails(LowpassFilterModel model)
        {
            return new[] { "CutoffFrequency" };
        }
    }
}
