/*
 * Creates a movable cabling terminal for a port on the system diagram and makes it non-selectable.
 * A port whose grandparent is a slot gets no content, and CreateContent returns null for it.
 */
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// An implementation of IDrawingContentService service for SystemHardware.
    /// </summary>
    public class SystemHardwarePortContentService : SystemHardwareContentService
    {
        /// <inheritdoc />
        public override ISystemDocumentContent CreateContent(ISystemModelContent systemModelContent)
        {
            if (!ShouldCreateContent(systemModelContent))
            {
                return null;
            }

            // The cast assumes that only ports reach this service.
            return MoveableCablingTerminal.CreateSystemDiagramMovableCablingTerminal((IPort)systemModelContent);
        }
        /// <inheritdoc />
        public override bool ShouldCreateContent(ISystemModelContent systemModelContent)
        {
            // Example: a port under a module under a slot gives false. A port with no parent or no
            // grandparent gives true, and so does one whose grandparent is of another kind.
            if (((ISystemModelContent)systemModelContent.Parent)?.Parent != null
                && ((ISystemModelContent)((ISystemModelContent)systemModelContent.Parent).Parent).IsKind<SystemModel.SlotKind>())
            {
                return false;
            }
            return true;
        }
        /// <inheritdoc />
        public override bool Selectable => false;
    }
}
