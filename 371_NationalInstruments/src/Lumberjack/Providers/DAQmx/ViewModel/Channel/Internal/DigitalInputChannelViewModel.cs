/*
 * Shows a digital input channel's live value as an enum of digital states and, while the channel
 * is unconfigured, puts the counters that own it into the details panel. A change to the model's
 * CounterOwners property refreshes the details so that text stays current.
 */
using NationalInstruments.Hmi.Core.Services;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.SourceModel;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Channel.Internal
{
    /// <summary>
    /// Channel view model for <see cref="DigitalInputChannelModel"/>.
    /// </summary>
    internal sealed class DigitalInputChannelViewModel : InputChannelViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DigitalInputChannelViewModel"/> class.
        /// </summary>
        /// <param name="model">The associated model.</param>
        /// <param name="strategy">The strategy for updating the DAQmx hardware.</param>
        internal DigitalInputChannelViewModel(DigitalInputChannelModel model, IChannelProviderStrategy strategy)
            : base(model, strategy)
        {
        }

        /// <summary>
        /// The cast holds because the constructor only accepts a DigitalInputChannelModel.
        /// </summary>
        private DigitalInputChannelModel Model => (DigitalInputChannelModel)base.Model;

        /// <summary>
        /// Create <see cref="ChannelSpecIOAttributeKeys.LiveValueEnumKey"/>.
        /// </summary>
        protected override void CreateLiveValueAttribute()
        {
            // The host is taken from the channel's module model.
            ChannelSpecIOAttributeFactory.AddLiveValueEnumAttribute(
                this,
                DigitalUtilities.DigitalValuePairs,
                Model.ModuleModel.Host,
                Model.FullName,
                DigitalUtilities.ConvertDigitalValueToString);
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Only a CounterOwners change refreshes the details; other property changes get only
            // the base handling.
            if (propertyName == nameof(DigitalInputChannelModel.CounterOwners))
            {
                RefreshDetails();
            }
        }

        /// <inheritdoc/>
        protected override void SetUnconfiguredVisuals()
        {
            // The base visuals come first, so when owners exist the owners text written below is
            // what remains as the current value.
            base.SetUnconfiguredVisuals();
            // With no owners the base visuals are left as they are; the null check skips the write
            // when there is no details view model.
            if (Model.CounterOwners.Any() && DetailsViewModel != null)
            {
                // Example: owners "ctr0" and "ctr1" become "ctr0, ctr1", which is then placed into
                // the localized format string.
                string output = string.Join(", ", Model.CounterOwners);
                string formatted = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DigitalChannelCounterOwnersFormat, output);
                DetailsViewModel.CurrentValueAsObject = formatted;
            }
        }
    }
}
