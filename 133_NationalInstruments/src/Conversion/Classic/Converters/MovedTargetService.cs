using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.SourceMapping;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Abstract class for a service that reports moved targets for an item node.
    /// </summary>
    public abstract class MovedTargetService
    {
        /// <summary>
        /// Reports moved targets for an item node
        /// </summary>
        /// <param name="item">The item node to report moved targets for.</param>
        /// <param name="context">The project conversion context to report a dependency move.</param>
        public abstract void ReportMovedTargetForFile(ItemNode item, ProjectConversionContext context);

        /// <summary>
        /// Refers to the target node in its new location. This property is set during the constructor.
        /// </summary>
        protected BaseXmlNode DestinationTarget { get; set; }

        /// <summary>
        /// Refers to the target in the old location. This property is set during the constructor.
        /// </summary>
        protected BaseXmlNode SourceTarget { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MovedTargetService"/> class.
        /// </summary>
        /// <param name="sourceTarget">The target node in its old location.</param>
        /// <param name="destinationTarget">The target node in its new location.</param>
        protected MovedTargetService(BaseXmlNode sourceTarget, BaseXmlNode destinationTarget)
        {
            // Both targets are fixed at construction so that derived services can report the move
            // for any item without being given the targets again.
            this.SourceTarget = sourceTarget;
            this.DestinationTarget = destinationTarget;
        }
    }
}
