/*
 * Configures slot hardware to show its slot label and alias with a 25-unit item height, and builds
 * its content as system hardware.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Provides and configures the Slot <see cref="SystemHardware"/>
    /// </summary>
    internal sealed class SystemHardwareSlotContentService : SystemHardwareContentService
    {
        /// <inheritdoc />
        public override bool ShowSlotLabel => true;

        /// <inheritdoc />
        public override float ItemHeight => 25;

        /// <inheritdoc />
        public override bool ShowAlias => true;

        /// <inheritdoc />
        public override ISystemDocumentContent CreateContent(ISystemModelContent systemModelContent)
        {
            // No filtering happens here, so whatever model content reaches this call becomes
            // system hardware.
            return SystemHardwareDiagram.CreateSystemHardware(systemModelContent);
        }
    }
}
