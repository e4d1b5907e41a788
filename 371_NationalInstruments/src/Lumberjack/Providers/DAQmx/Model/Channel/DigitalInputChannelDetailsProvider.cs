/*
 * Builds the details text for a digital input channel by taking the details produced by the base
 * input-channel provider and, when the channel has counter owners, adding a line that lists them.
 * The class has a single shared instance exposed through Instance.
 */
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using System;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel
{
    /// <summary>
    /// Implements <see cref="IDetailsProvider"/> for <see cref="DigitalInputChannelModel"/>.
    /// </summary>
    internal class DigitalInputChannelDetailsProvider : InputChannelDetailsProvider<DigitalInputChannelModel>
    {
        /// <summary>
        /// The constructor is private, so Instance is the only object of this type.
        /// </summary>
        private DigitalInputChannelDetailsProvider()
        {
        }

        public static IDetailsProvider Instance { get; } = new DigitalInputChannelDetailsProvider();

        /// <summary>
        /// Gets the details for the given model.
        /// </summary>
        public override string GetDetails(DigitalInputChannelModel model)
        {
            string baseDetails = base.GetDetails(model);

            // With no counter owners, the base details are returned as they are. CounterOwners
            // must not be null, since Any() would throw on null.
            if(!model.CounterOwners.Any()) { return baseDetails; }

            // For example, owners "ctr0" and "ctr1" become "ctr0, ctr1".
            string counterOwners = string.Join(", ", model.CounterOwners);
            string counterOwnersDetails = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DigitalChannelCounterOwnersFormat, counterOwners);

            // When the base details are null or empty, only the owners text is returned, so the
            // two-item format is never filled with an empty first item.
            if (String.IsNullOrEmpty(baseDetails))
            {
                return counterOwnersDetails;
            }
            else
            {
                return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DetailsFormatTwoItems, baseDetails, counterOwnersDetails);
            }
        }
    }
}
