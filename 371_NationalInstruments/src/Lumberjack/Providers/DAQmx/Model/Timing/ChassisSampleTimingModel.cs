using System.Xml.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing
{
    /// <summary>
    /// Timing model for chassis sample timing
    /// </summary>
    public sealed class ChassisSampleTimingModel : BaseSampleTimingModel
    {
        /// <summary>
        /// Get the symbol for the "RequestedSampleClockTimebaseRate" property exposed from ChassisSampleTimingModel <see cref="ChassisSampleTimingModel" />
        /// </summary>
        public static readonly PropertySymbol RequestedSampleClockTimebaseRateSymbol = ExposePropertySymbol<ChassisSampleTimingModel>(RequestedSampleClockTimebaseRateName, double.NaN);

        /// <summary>
        /// Gets the property name for "RequestedSampleClockTimebaseRate".
        /// </summary>
        public const string RequestedSampleClockTimebaseRateName = "RequestedSampleClockTimebaseRate";

        private const string LocalName = nameof(ChassisSampleTimingModel);

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(LocalName, FlexLoggerNamespace.NamespaceName);

        // ReSharper disable once UnusedMember.Local  Replacement for XML ctor, called by persistence via reflection.
        /// <summary>
        /// Retrieves a new chassis timing model instance.
        /// </summary>
        /// <param name="info">Parameters for element creation, usually obtained from deserialization.</param>
        [XmlParserFactoryMethod(LocalName, FlexLoggerNamespace.NamespaceName)]
        public static ChassisSampleTimingModel Create(IElementCreateInfo info)
        {
            var model = new ChassisSampleTimingModel();
            model.Initialize(info);
            return model;
        }

        /// <summary>
        /// Gets the requested sample clock timebase rate, may be updated with new requests at any time
        /// </summary>
        public double RequestedSampleClockTimebaseRate
        {
            get { return ImmediateValueOrDefault<double>(RequestedSampleClockTimebaseRateSymbol); }
            set { SetOrReplaceImmediateValue(RequestedSampleClockTimebaseRateSymbol, value); }
        }

        /// <summary>
        /// Configures the given task.
        /// </summary>
        /// <param name="task">The task to configure.</param>
        /// <param name="sampleRate">The desired sample rate to configure.</param>
        internal override void ConfigureTiming(IDaqTask task, double sampleRate)
        {
            // A NaN request leaves the timebase on the driver's automatic choice; only a valid
            // request is forced onto the task.
            if (!IsInvalidTimingRate(RequestedSampleClockTimebaseRate))
            {
                task.SetSampClkTimebaseRate(RequestedSampleClockTimebaseRate);
            }

            base.ConfigureTiming(task, sampleRate);
        }

        /// <summary>
        /// Invalidates the requested sample clock timebase rate, making it to use the auto timebase.
        /// </summary>
        public void InvalidateRequestedSampleClockTimebaseRate()
        {
            // NaN is the "no request" marker tested in ConfigureTiming.
            RequestedSampleClockTimebaseRate = double.NaN;
        }

        /// <inheritdoc cref="IReconfigureCurator"/>
        public override void GetPendingChannelsForPropertyChanged(string propertyName, IReconfigureCuratorContext context)
        {
            // if this was us setting the sample rate, we don't need to notify
            // value and units will be notified by base
            if(propertyName == RequestedSampleClockTimebaseRateName)
            {
                // Changing the timebase request alone queues no channel reconfiguration here.
                return;
            }

            // we only need to re-configure configured channels when the available timebase rates change (possible with synchronization or module add/remove etc)
            if (propertyName == AvailableName)
            {
                // Assumes a chassis ancestor exists; without one, chassisModel is null and the
                // next line throws NullReferenceException.
                var chassisModel = GetFirstAncestorOfType<DAQmxChassisModelProxy>();
                var channels = GetConfiguredInputChannelsFromModules(chassisModel.DAQmxModules);
                context.AddPendingChannelToModifyRange(channels);
                return;
            }

            // call base implementation
            base.GetPendingChannelsForPropertyChanged(propertyName, context);
        }
    }
}
