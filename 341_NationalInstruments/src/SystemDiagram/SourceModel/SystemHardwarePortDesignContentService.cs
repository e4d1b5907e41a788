/*
 * Creates design-view content for generic ports as a moveable cabling terminal built from the
 * port, which is cast to IPort. ShouldCreateContent skips ports whose parent's parent is a slot
 * kind, and CreateContent then returns null. A port with no parent or no grandparent still gets a
 * terminal.
 */
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Provides and configures the generic Port <see cref="SystemHardware"/> for the Design view
    /// </summary>
    public class SystemHardwarePortDesignContentService : SystemHardwareContentService
    {
        /// <summary>
        /// Initializes a new instance of <see cref="SystemHardwarePortDesignContentService"/>.
        /// </summary>
        public SystemHardwarePortDesignContentService()
        {
            // The live subclass overwrites this keyword in its own constructor.
            BindsToKeywords = new[]
            {
                new BindingKeyword("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")
            };
        }

        /// <inheritdoc />
        public override ISystemDocumentContent CreateContent(ISystemModelContent systemModelContent) =>
            ShouldCreateContent(systemModelContent)
            ? MoveableCablingTerminal.CreateSystemDiagramMovableCablingTerminal((IPort)systemModelContent)
            : null;
        
        /// <inheritdoc />
        public override bool ShouldCreateContent(ISystemModelContent systemModelContent) =>
            systemModelContent.Parent?.Parent is null ||
            !KindUtilities.IsKind<SlotKind>(systemModelContent.Parent.Parent);
    }
}
