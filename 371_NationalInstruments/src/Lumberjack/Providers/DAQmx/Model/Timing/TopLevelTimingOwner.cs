using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

// ReSharper disable VirtualMemberCallInConstructor

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing
{
    /// <summary>
    /// Represents the high-level timing properties for a task associated to a DAQmx Acquisition.
    /// </summary>
    public class TopLevelTimingOwner : TimingOwner
    {
        internal const string FallbackMediumSampleRateLevelName = nameof(FallbackMediumSampleRateLevel);
        
        /// <summary>
        /// The default is Fast when the value was never set or saved.
        /// </summary>
        internal static readonly PropertySymbol FallbackMediumSampleRateLevelSymbol =
            ExposePropertySymbol<TopLevelTimingOwner>(FallbackMediumSampleRateLevelName, SampleRateLevel.Fast);

        internal SampleRateLevel FallbackMediumSampleRateLevel
        {
            get { return ImmediateValueOrDefault<SampleRateLevel>(FallbackMediumSampleRateLevelSymbol); }
            set { SetOrReplaceImmediateValue(FallbackMediumSampleRateLevelSymbol, value); }
        }

        private const string LocalName = nameof(TopLevelTimingOwner);

        /// <inheritdoc cref="Element.XmlElementName" />
        public override XName XmlElementName { get; } = XName.Get(LocalName, FlexLoggerNamespace.NamespaceName);

        // ReSharper disable once UnusedMember.Local  Replacement for XML ctor, called by persistence via reflection.
        /// <summary>
        /// Retrieves a new TopLevelTimingOwner instance.
        /// </summary>
        /// <param name="info">Parameters for element creation, usually obtained from deserialization.</param>
        [XmlParserFactoryMethod(LocalName, FlexLoggerNamespace.NamespaceName)]
        public static TimingOwner Create(IElementCreateInfo info)
        {
            var model = new TopLevelTimingOwner();
            model.Initialize(info);
            return model;
        }

        internal override void InitializeDefaults()
        {
            // Each supported level must have a top-level provider, or First throws
            // InvalidOperationException.
            var topLevelTimingModelProviders = Host.GetSharedExportedValues<ITopLevelTimingModelProvider>().ToList();

            foreach (var level in SupportedLevels)
            {
                var topLevelTimingModelProvider =
                    topLevelTimingModelProviders
                        .First(possibleFactory => possibleFactory.SupportedLevels.Contains(level));

                var topLevelTimingModel = topLevelTimingModelProvider.CreateModel(new ElementCreateInfo(Host));
                AddTimingModel(topLevelTimingModel);
                // Defaults are applied after the model is added, so each model fills in its
                // level-specific values only once attached.
                topLevelTimingModel.InitializeDefaults(level);
            }
        }
    }
}
