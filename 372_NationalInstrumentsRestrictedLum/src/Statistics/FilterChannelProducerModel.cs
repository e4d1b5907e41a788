/*
 * Defines the Butterworth filter calculation's output channel. Its cutoff frequency and filter
 * type are kept as property symbols and written into ParameterJson for the statistics element, and
 * into a localized description for the user. One Create overload serves parsing and takes the name
 * from the file, while the other builds a new channel named uniquely after aliasRoot. Whenever the
 * source rate is transacted, the channel's own rate is rederived from it, and a cutoff that the
 * source rate cannot carry is reported as an error.
 */
using System;
using System.Globalization;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Statistics
{
    // Written new (declared in no file; the filter's view model and commands edit it through its symbols): the Butterworth
    // filter channel. Its element name is a name no file gives.
    /// <summary>
    /// The source's samples through a low-pass or high-pass Butterworth filter at a cutoff frequency; the output keeps the
    /// source's rate.
    /// </summary>
    public sealed class FilterChannelProducerModel : StatisticsProducerModel
    {
        private const string LocalName = "FilterChannelProducer";

        /// <summary>
        /// Defaults to 1.0 Hz when no value has been set.
        /// </summary>
        public static readonly PropertySymbol CutoffFrequencySymbol =
            UIModel.ExposePropertySymbol<FilterChannelProducerModel>("CutoffFrequency", 1.0, PropertyExpressionSerializer.StaticInstance);

        /// <summary>
        /// Defaults to low-pass.
        /// </summary>
        public static readonly PropertySymbol FilterTypeSymbol =
            UIModel.ExposePropertySymbol<FilterChannelProducerModel>("FilterType", ButterworthFilterType.LowPass, PropertySerializers.CreateEnumSerializer<ButterworthFilterType>());

        /// <summary>
        /// Used only by the parse factory, which leaves the name to the file being read.
        /// </summary>
        private FilterChannelProducerModel()
        {
        }

        private FilterChannelProducerModel(ICompositionHost host, string aliasRoot)
            : base(host, aliasRoot)
        {
        }

        public override XName XmlElementName => XName.Get(LocalName, StatisticsModel.ProviderNamespace);

        [XmlParserFactoryMethod(LocalName, StatisticsModel.ProviderNamespace)]
        public static FilterChannelProducerModel Create(IElementCreateInfo info)
        {
            var model = new FilterChannelProducerModel();
            model.InitializeNew(info);
            return model;
        }

        public static FilterChannelProducerModel Create(IElementCreateInfo info, string aliasRoot)
        {
            var model = new FilterChannelProducerModel(info.Host, aliasRoot);
            model.InitializeNew(info);
            return model;
        }

        public override StatisticsType CalculationType => StatisticsType.ButterworthFilter;

        /// <summary>The cutoff frequency, in hertz.</summary>
        public double CutoffFrequency
        {
            get { return ImmediateValueOrDefault<double>(CutoffFrequencySymbol); }
            set { SetOrReplaceImmediateValue(CutoffFrequencySymbol, value); }
        }

        public ButterworthFilterType FilterType
        {
            get { return ImmediateValueOrDefault<ButterworthFilterType>(FilterTypeSymbol); }
            set { SetOrReplaceImmediateValue(FilterTypeSymbol, value); }
        }

        /// <summary>
        /// Invariant formatting keeps a '.' decimal separator in every culture, so the
        /// configuration parses as JSON; for example, high-pass at 50.5 gives {"FilterType":
        /// "HighPass", "CutoffFrequency": 50.5}.
        /// </summary>
        public override string ParameterJson =>
            FormattableString.Invariant($"{{\"FilterType\": \"{FilterType}\", \"CutoffFrequency\": {CutoffFrequency}}}");

        /// <summary>
        /// Every type other than LowPass is labelled high-pass.
        /// </summary>
        public override string LocalizedChannelDescription => string.Format(
            CultureInfo.CurrentCulture,
            LocalizedStrings.Statistics_Filter_Description,
            FilterType == ButterworthFilterType.LowPass ? LocalizedStrings.Statistics_Label_FilterLowpass : LocalizedStrings.Statistics_Label_FilterHighpass,
            CutoffFrequency);

        /// <summary>The output follows the source's rate.</summary>
        protected override void OnPropertyTransacted(TransactionItem item)
        {
            // The base handles the transaction first, so its state is updated before the rate is
            // read.
            base.OnPropertyTransacted(item);
            if (item.PropertyName == ConsumerSampleRateName)
            {
                // This runs only for the source-rate property, so edits to the cutoff or filter
                // type leave the rate alone.
                SampleRate = SampleRate.WithSameRate(ConsumerSampleRate);
            }
        }

        /// <summary>A cutoff at or above half the source's rate (the Nyquist frequency) can't be filtered.</summary>
        public override StatisticsErrorCode DetermineProducerErrorCode(IProducerSubsystemChannel mappedProducer)
        {
            // A rate of 0 is never flagged; at 1000 Hz, a cutoff of 500 gives the error, while
            // 499.9 passes.
            var rate = mappedProducer.SampleRate.StreamedRate;
            return rate != 0 && CutoffFrequency >= rate / 2 ? StatisticsErrorCode.CutoffFrequencyNyquistError : StatisticsErrorCode.None;
        }
    }
}
