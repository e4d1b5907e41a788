using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing
{
    /// <summary>
    /// A model that describes the sample timing for a module or task.
    /// </summary>
    public class TopLevelSampleTimingModel : BaseSampleTimingModel
    {
        /// <summary>
        /// Hides the base name, so this model persists under its own element name.
        /// </summary>
        private new const string LocalName = "SampleTiming";

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(LocalName, "http://www.vendor.example/FlexLogger/DAQmx");

        /// <summary>
        /// Creates a new instance of the <see cref="TopLevelSampleTimingModel" /> class.
        /// </summary>
        /// <param name="info">The parent info.</param>
        /// <returns>The created model.</returns>
        [XmlParserFactoryMethod("SampleTiming", "http://www.vendor.example/FlexLogger/DAQmx")]
        public static TopLevelSampleTimingModel Create(IElementCreateInfo info)
        {
            // Initialize must run before the model is returned, because the factory attribute lets
            // the XML parser call this method directly.
            var model = new TopLevelSampleTimingModel();
            model.Initialize(info);
            return model;
        }
    }
}
