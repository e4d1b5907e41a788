using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing
{
    /// <summary>
    /// Provides instances of OnDemandTimingModel
    /// </summary>
    [Export(typeof(ITopLevelTimingModelProvider))]
    public class TopLevelOnDemandTimingModelProvider : ITopLevelTimingModelProvider
    {
        /// <inheritdoc cref="ITimingModelProvider"/>
        public IReadOnlyCollection<SampleRateLevel> SupportedLevels => new List<SampleRateLevel> { SampleRateLevel.OnDemand };

        /// <inheritdoc cref="ITimingModelProvider"/>
        public TimingModel CreateModel(ElementCreateInfo info) => TopLevelOnDemandTimingModel.Create(info);
    }

    /// <summary>
    /// Represents a <see cref="NationalInstruments.SourceModel.Element"/> that stores timing information for the task.
    /// </summary>
    public class TopLevelOnDemandTimingModel : BaseOnDemandTimingModel
    {
        /// <summary>
        /// The saved element name differs from the class name, so renaming the class does not
        /// change the format.
        /// </summary>
        private const string LocalName = "OnDemandTiming";

        /// <inheritdoc cref="Element.XmlElementName"/>
        public override XName XmlElementName => XName.Get(LocalName, FlexLoggerNamespace.NamespaceName);

        // ReSharper disable once UnusedMember.Local  Replacement for XML ctor, called by persistence via reflection.
        [XmlParserFactoryMethod(LocalName, FlexLoggerNamespace.NamespaceName)]
        public static TimingModel Create(IElementCreateInfo info)
        {
            // Persistence creates the model through this method; Initialize applies the saved
            // element data.
            var model = new TopLevelOnDemandTimingModel();
            model.Initialize(info);
            return model;
        }
    }
}
