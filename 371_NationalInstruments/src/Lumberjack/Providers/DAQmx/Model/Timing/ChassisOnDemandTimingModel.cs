using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing
{
    /// <summary>
    /// Represents a configured on demand timing model for chassis. Distinct from top-level onDemand timing.
    /// </summary>
    public sealed class ChassisOnDemandTimingModel : BaseOnDemandTimingModel
    {
        /// <summary>
        /// Serves as the XML element name and the factory key, so renaming the class changes the
        /// saved file format.
        /// </summary>
        private const string LocalName = nameof(ChassisOnDemandTimingModel);

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(LocalName, FlexLoggerNamespace.NamespaceName);
        
        // ReSharper disable once UnusedMember.Local  Replacement for XML ctor, called by persistence via reflection.
        /// <summary>
        /// Retrieves a new chassis timing model instance.
        /// </summary>
        /// <param name="info">Parameters for element creation, usually obtained from deserialization.</param>
        [XmlParserFactoryMethod(LocalName, FlexLoggerNamespace.NamespaceName)]
        public static ChassisOnDemandTimingModel Create(IElementCreateInfo info)
        {
            // Persistence builds the model through this method rather than a constructor;
            // Initialize applies the saved element data.
            var model = new ChassisOnDemandTimingModel();
            model.Initialize(info);
            return model;
        }
    }
}
