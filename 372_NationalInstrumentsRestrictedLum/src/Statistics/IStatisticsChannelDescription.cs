using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Statistics
{
	/// <summary>
	/// The type of statistics channel.
	/// </summary>
	public enum StatisticsType
	{
		/// <summary>
		/// The source is averaged using the block RMS technique.
		/// </summary>
		RmsBlock,

		/// <summary>
		/// The source is averaged using the block average technique.
		/// </summary>
		MeanBlock,

		/// <summary>
		/// The source is a result of a Butterworth filter used with the origin source.
		/// </summary>
		ButterworthFilter,
	}

	/// <summary>
	/// Marks which error a channel has.
	/// </summary>
	public enum StatisticsErrorCode
	{
		/// <summary>
		/// Marks no errors present.
		/// </summary>
		None = 0,

		/// <summary>
		/// Marks that the source does not exist.
		/// </summary>
		SourceDoesNotExist = 1,

		/// <summary>
		/// Source is disabled.
		/// </summary>
		DisabledSource = 2,

		/// <summary>
		/// Source is invalid.
		/// </summary>
		InvalidSource = 3,

		/// <summary>
		/// Marks that the statistics source doesn't have the required RIAF properties (sample rate for butterworths and block size
		/// for statistics).
		/// </summary>
		SampleRateBlockSizeMismatch = 4,

		/// <summary>
		/// The block size was too large to be handled by consumer
		/// </summary>
		BlockSizeTooLarge = 5,

		/// <summary>
		/// Indicates the statistics source created a data cycle.
		/// </summary>
		Cycle = 6,

		/// <summary>
		/// Marks that the butterworth's cutoff frequency is greater than or equal to the Nyquist rate (sampleRate / 2).
		/// </summary>
		CutoffFrequencyNyquistError = 7
	}

	/// <summary>
	/// Describes what calculation will occur.
	/// </summary>
	public interface IStatisticsChannelDescription
	{
        /// <summary>
        /// The type of calculation.
        /// </summary>
        StatisticsType CalculationType { get; }

        /// <summary>
        /// Gets or sets the full name of Source for this statistics channel.
        /// </summary>
        string Source { get; set; }

        /// <summary>
        /// Gets or sets the full name of this channel.
        /// </summary>
        string FullName { get; set; }

        /// <summary>
        /// Gets the producer subsystem channel associated with this object.
        /// </summary>
        ProducerSubsystemChannel AssociatedProducer { get; }

		/// <summary>
		/// Json containing the parameters for this channel.
		/// </summary>
		string ParameterJson { get; }

		/// <summary>
		/// Gets the localized description of the channel for the UI.
		/// </summary>
		string LocalizedChannelDescription { get; }

        /// <summary>
        /// Whether UserAlias is automatically generated.
        /// </summary>
        bool AutomaticUserAlias { get; set; }

        /// <summary>
        /// Gets or sets the description for this channel.
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Gets or sets whether or not this signal is disabled.
        /// </summary>
        bool Disabled { get; set; }

        /// <summary>
        /// Gets the error code from the determine producer error delegate for the mapped producer.
        /// </summary>
        /// <param name="mappedProducer">The mapped producer.</param>
        /// <returns>The reason this producer has an error.</returns>
        StatisticsErrorCode DetermineProducerErrorCode(IProducerSubsystemChannel mappedProducer);
    }
}
