/*
 * Gives the system diagram a content service that turns each system model element into a
 * SystemHardwareArrow instead of a SystemHardware node.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Helper to define arrow in the diagram context
    /// </summary>
    internal sealed class SystemHardwareArrowSystemDiagramContentService : SystemHardwareContentService
    {
        /// <inheritdoc/>
        public override ISystemDocumentContent CreateContent(ISystemModelContent systemModelContent)
        {
            // Unlike the base CreateContent, ShouldCreateContent is not consulted, so every
            // element passed in gets an arrow.
            return SystemHardwareArrow.CreateSystemHardwareArrow(systemModelContent);
        }
    }
}
