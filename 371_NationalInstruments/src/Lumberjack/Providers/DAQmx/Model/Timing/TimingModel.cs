using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing
{
    /// <summary>
    /// A model that describes the timing for a module or task.
    /// </summary>
    public abstract class TimingModel : UIModel
    {
        /// <summary>
        /// Gets the property symbol for <see cref="Level" />.
        /// </summary>
        public static readonly PropertySymbol LevelSymbol = ExposePropertySymbol<TimingModel>(LevelName, SampleRateLevel.Slow);

        /// <summary>
        /// Gets the xml element name for <see cref="Level" />.
        /// </summary>
        public const string LevelName = "Level";

        /// <summary>
        /// Timing counts as applicable unless a caller clears it; InitializeModel also sets it back
        /// to true.
        /// </summary>
        private const bool AvailableDefaultValue = true;

        /// <summary>
        /// Gets the property symbol for <see cref="Available" />.
        /// </summary>
        public static readonly PropertySymbol AvailableSymbol = ExposeNonPersistedPropertySymbol<TimingModel>(AvailableName, AvailableDefaultValue);

        /// <summary>
        /// Gets the xml element name for <see cref="Available" />.
        /// </summary>
        public const string AvailableName = "Available";

        /// <summary>
        /// NaN marks a rate that could not be determined, so test it with IsInvalidTimingRate,
        /// because NaN never compares equal to itself.
        /// </summary>
        internal const double InvalidTimingRateValue = double.NaN;

        /// <summary>
        /// Gets a string for display when the module is filtered.
        /// </summary>
        public abstract string ForDisplay { get; }

        /// <summary>
        /// Gets the sample rate for the module.
        /// </summary>
        public abstract double DesiredRate { get; }

        /// <summary>
        /// Gets the sample rate level.
        /// </summary>
        public SampleRateLevel Level
        {
            get => ImmediateValueOrDefault<SampleRateLevel>(LevelSymbol);

            // The level is set only by this class or derived ones, through InitializeDefaults or
            // CopyFrom.
            protected set => SetOrReplaceImmediateValue(LevelSymbol, value);
        }

        /// <summary>
        /// Gets a value indicating whether timing configuration is currently applicable.
        /// </summary>
        public bool Available
        {
            get => ImmediateValueOrDefault<bool>(AvailableSymbol);
            set => SetOrReplaceImmediateValue(AvailableSymbol, value);
        }

        /// <summary>
        /// Applies the sample rate to the driver task; each timing kind supplies its own clock
        /// setup.
        /// </summary>
        internal abstract void ConfigureTiming(IDaqTask task, double sampleRate);

        /// <summary>
        /// Reads back the rate the driver actually chose, which can differ from the requested one,
        /// along with the timebase it derives from.
        /// </summary>
        internal abstract void QueryTiming(IDaqTask task, out double acquiredRate, out double sampleClockTimebaseRate);

        internal virtual void InitializeDefaults(SampleRateLevel level)
        {
            Level = level;
        }

        internal static bool IsInvalidTimingRate(double rate)
        {
            return double.IsNaN(rate);
        }

        /// <inheritdoc/>
        protected internal virtual void InitializeModel()
        {
            // Called when the model is set up, so every new or loaded model starts out as
            // applicable.
            Available = true;
        }

        /// <inheritdoc />
        public virtual void CopyFrom(TimingModel source)
        {
            // Copies only the level; derived models add their own settings after calling this.
            Level = source.Level;
        }
    }
}
