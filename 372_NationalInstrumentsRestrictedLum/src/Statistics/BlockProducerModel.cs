using System;
using System.Globalization;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Resources;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Statistics
{
	/// <summary>
	/// Base model for block-based statistics.
	/// </summary>
	public abstract class BlockProducerModel : StatisticsProducerModel
    {
        /// <summary>
        /// Default ctor
        /// </summary>
        protected BlockProducerModel()
        {
        }
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="host">composition host</param>
        /// <param name="aliasRoot">alias root</param>
        protected BlockProducerModel(ICompositionHost host, string aliasRoot)
            : base(host, aliasRoot)
        {
        }

        /// <summary>
        /// Set the sampling rate based on block size and consumer sample rate when a relevant property transacted to model.
        /// </summary>
        protected override void OnPropertyTransacted(TransactionItem item)
        {
            base.OnPropertyTransacted(item);
            if(item.PropertyName == ConsumerSampleRateName || item.PropertyName == BlockSizeName)
            {
                // Skipped when the consumer rate is zero or negative, which avoids dividing by
                // zero. The actual size then keeps its previous value, or 1.0 if it was never set.
                if(0 < this.ConsumerSampleRate)
                {
                    // Round the requested length up to whole input samples, so a block never holds
                    // a partial sample. For example, 0.25 s at 10 Hz is 2.5 samples, which rounds
                    // to 3, giving 0.3 s.
                    var dblBlockCount = BlockSizeInSeconds * this.ConsumerSampleRate;
                    this.ActualBlockSizeInSeconds = Math.Ceiling(dblBlockCount) / this.ConsumerSampleRate;
                    // The description stays empty until the actual size has been computed at least
                    // once.
                    _blockSizeUpdated = true;
                }
                
                // The requested size is checked too because the actual size can still hold an
                // earlier value while the consumer rate is zero. A zero size yields rate 0 rather
                // than an infinite rate.
                if(BlockSizeInSeconds == 0 || ActualBlockSizeInSeconds == 0)
                {
                    SampleRate = SampleRate.WithSameRate(0);
                }
                else
                {
                    // One output value per block, so 0.3 s gives about 3.33 Hz.
                    SampleRate = SampleRate.WithSameRate(1.0 / ActualBlockSizeInSeconds);
                }
            }
        }

        private bool _blockSizeUpdated = false;
        /// <summary>
        /// Property Symbol for block size.
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol BlockSizeInSecondsProperty =
            UIModel.ExposePropertySymbol<BlockProducerModel>(
               BlockSizeName,
               1.0,
               PropertyExpressionSerializer.StaticInstance);

        /// <summary>
        /// Property Symbol for actual block size.
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol ActualBlockSizeInSecondsProperty =
            UIModel.ExposeNonPersistedPropertySymbol<BlockProducerModel>(
               ActualBlockSizeName,
               1.0);

        /// <summary>
        /// Block size property name.
        /// </summary>
        public const string BlockSizeName = "BlocksizeInSeconds";
        /// <summary>
        /// Actual block size property name.
        /// </summary>
        public const string ActualBlockSizeName = "ActualBlocksizeInSeconds";

        /// <summary>
        /// One day, in seconds.
        /// </summary>
        internal static int MaximumBlockSize = 24 * 60 * 60;
        /// <inheritdoc/>
        public override string ParameterJson => FormattableString.Invariant($"{{\"Blocksize\": {Math.Min(this.ActualBlockSizeInSeconds, MaximumBlockSize) * this.ConsumerSampleRate}}}");
        /// <summary>
        /// Get localized statistic channel description text.
        /// </summary>
        public override string LocalizedChannelDescription => _blockSizeUpdated ? string.Format(CultureInfo.CurrentCulture, LocalizedStrings.Statistics_BlockBased_Description, ActualBlockSizeInSeconds) : string.Empty;
        /// <summary>
        /// Get or set block size in seconds.
        /// </summary>
        public double BlockSizeInSeconds
        {
            get
            {
                return ImmediateValueOrDefault<double>(BlockSizeInSecondsProperty);
            }
            set
            {
                SetOrReplaceImmediateValue(BlockSizeInSecondsProperty, value);
            }
        }

        /// <summary>
        /// Get or set actual block size in seconds.
        /// </summary>
        public double ActualBlockSizeInSeconds
        {
            get
            {
                return ImmediateValueOrDefault<double>(ActualBlockSizeInSecondsProperty);
            }
            set
            {
                SetOrReplaceImmediateValue(ActualBlockSizeInSecondsProperty, value);
            }
        }

        /// <inheritdoc/>
        public override StatisticsErrorCode DetermineProducerErrorCode(IProducerSubsystemChannel mappedProducer)
        {
            var consumerSampleRate = mappedProducer.SampleRate.StreamedRate;
            // The rate comes from the mapped producer, not ConsumerSampleRate. A block shorter
            // than one sample is reported before an oversized block. A zero rate skips this check.
            if ((consumerSampleRate != 0) && ((double)this.ActualBlockSizeInSeconds * consumerSampleRate < 1))
            {
                return StatisticsErrorCode.SampleRateBlockSizeMismatch;
            }
            if (this.ActualBlockSizeInSeconds > MaximumBlockSize)
            {
                return StatisticsErrorCode.BlockSizeTooLarge;
            }
            return StatisticsErrorCode.None;
        }
    }
}
