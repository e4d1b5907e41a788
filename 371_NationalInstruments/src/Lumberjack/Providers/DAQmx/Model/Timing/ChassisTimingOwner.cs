/*
 * Builds a chassis's timing models by creating, for each sample rate level in SupportedLevels, one
 * model from the first exported chassis provider that lists that level, then seeding it from the
 * top-level owner's model for the same level. Create is the persistence factory.
 * InitializeDefaults relies on the processing element's top-level timing owner already holding its
 * per-level models, because every chassis model copies its settings from there.
 */
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
// ReSharper disable VirtualMemberCallInConstructor

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing
{
    /// <inheritdoc cref="NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing.TimingOwner"/>
    public class ChassisTimingOwner : TimingOwner
    {
        private const string LocalName = nameof(ChassisTimingOwner);

        /// <inheritdoc cref="Element.XmlElementName" />
        public override XName XmlElementName { get; } = XName.Get(LocalName, FlexLoggerNamespace.NamespaceName);

        // ReSharper disable once UnusedMember.Local  Replacement for XML ctor, called by persistence via reflection.
        /// <summary>
        /// Retrieves a new ChassisTimingOwner instance.
        /// </summary>
        /// <param name="info">Parameters for element creation, usually obtained from deserialization.</param>
        [XmlParserFactoryMethod(LocalName, FlexLoggerNamespace.NamespaceName)]
        public static TimingOwner Create(IElementCreateInfo info)
        {
            var model = new ChassisTimingOwner();
            model.Initialize(info);
            return model;
        }

        internal override void InitializeDefaults()
        {
            var _chassisTimingModelProviders = Host.GetSharedExportedValues<IChassisTimingModelProvider>().ToList();

            var topLevelModel = Host.GetProcessingElementModel().TopLevelTimingOwner;

            foreach (var level in SupportedLevels)
            {
                // First throws if no provider lists the level; if several do, the earliest one in
                // the returned sequence wins.
                var chassisTimingModelProvider =
                    _chassisTimingModelProviders
                        .First(possibleFactory => possibleFactory.SupportedLevels.Contains(level));

                var chassisTimingModel = chassisTimingModelProvider.CreateModel(new ElementCreateInfo(Host));
                AddTimingModel(chassisTimingModel);
                // For sample timing models this copies value, units and limits from the top-level
                // model of the same level.
                chassisTimingModel.CopyFrom(topLevelModel.GetTimingForLevel(level));
            }
        }
    }
}
