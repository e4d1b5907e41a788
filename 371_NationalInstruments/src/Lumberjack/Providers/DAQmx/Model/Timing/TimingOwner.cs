using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CBSCommon;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing
{
    /// <inheritdoc cref="NationalInstruments.SourceModel.UIModel"/>
    public abstract class TimingOwner : UIModel, ITimingOwner
    {
        private readonly LockingSourceModelCollection<TimingModel> _timingModelCollection;

        /// <summary>
        /// Initializes a new instance of the <see cref="TimingOwner"/> class.
        /// </summary>
        protected TimingOwner()
        {
            var timingSubset = new OwnerComponentSubsetCollection<TimingModel>(this);
            // Access to the collection goes through the model read lock.
            _timingModelCollection = new LockingSourceModelCollection<TimingModel>(timingSubset, AcquireModelReadLock);
        }

        internal abstract void InitializeDefaults();

        /// <summary>
        /// Gets the supported levels for this timing owner.
        /// </summary>
        protected IList<SampleRateLevel> SupportedLevels
        {
            get
            {
                // A new list is built on each read, so callers may change it without affecting
                // other callers. Both owners build one model per entry, in this order.
                return new List<SampleRateLevel>
                {
                    SampleRateLevel.Slow,
                    SampleRateLevel.Medium,
                    SampleRateLevel.Fast,
                    SampleRateLevel.Counter,
                    SampleRateLevel.LegacyCounter,
                    SampleRateLevel.Digital,
                    SampleRateLevel.OnDemand
                };
            }
        }

        /// <summary>
        /// The list of timing models associated with this owner
        /// </summary>
        public IReadOnlyList<TimingModel> TimingModels => _timingModelCollection.ToReadOnlyCollection();

        /// <summary>
        /// Protected access to add a timing model to the available timing models collection
        /// </summary>
        protected void AddTimingModel(TimingModel timingModel)
        {
            _timingModelCollection.Add(timingModel);
        }

        internal void InitializeModel()
        {
            // Each model rebuilds its derived state, such as sample limits, after loading.
            foreach (var model in TimingModels)
            {
                model.InitializeModel();
            }
        }

        /// <inheritdoc cref="ITimingOwner"/>
        /// Iterates through the supported/available Sample Rate Levels <see cref="TimingModels" /> and gets the sample rate / update rate relevant to 
        /// the input sampleRateLevel
        public double GetDesiredSampleRateForLevel(SampleRateLevel sampleRateLevel)
        {
            // No switch here for OnDemand. The On-Demand timing models have a rate of NaN.
            return GetTimingForLevel(sampleRateLevel).DesiredRate;
        }

        /// <summary>
        /// Gets the timing model appropriate for the given sample rate level
        /// </summary>
        /// <param name="sampleRateLevel">The desired sample rate level</param>
        public TimingModel GetTimingForLevel(SampleRateLevel sampleRateLevel)
        {
            // Returns null when no model has this level, and the rate lookup then throws
            // NullReferenceException. If levels repeat, the first added wins.
            return TimingModels.FirstOrDefault(m => m.Level == sampleRateLevel);
        }
    }
}
