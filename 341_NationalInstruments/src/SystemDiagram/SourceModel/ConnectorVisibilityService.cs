using System.Collections.Generic;
using System.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Service for explicitly controlling the visibility of 
    /// <see cref="SystemHardwareInsideSystemDiagram"/>s and <see cref="SystemHardwareInsideSystemHardwareDiagram{T}"/>s
    /// inside of a <see cref="SystemDefinition"/>.
    /// </summary>
    internal sealed class ConnectorVisibilityService : SystemDiagramContentVisibilityService
    {
        /// <inheritdoc />
        /// <remarks>
        /// This method is misnamed, it handles two things. One is just updating the stretch factor
        /// of the terminal rectangle. This is fairly trivial based on just the presence or absence
        /// of a cable.
        /// 
        /// The second is when the content is or is not visible. The most obvious way to make something
        /// not show sup in the diagram is to have its equivalent SystemHardware not draw its outer
        /// layers. There is a secondary symbol value call DRAWING INSTRUCTIONS, this value is special
        /// because it allows people to dermine at a content's provided layer the drawing instructions
        /// for this content in the diagram, in exactly the format the metdiagram does it.
        /// 
        /// The basic way this is done here is to look at the equivalent system model symbol, which
        /// could come from a user tool, such as the edit ports viewer or from the parent device, for
        /// example, in the case of a RIO device where the user can choose what ports are visible.
        /// 
        /// Then, this code generates the correct drawing instructions and extracts specific pieces of
        /// that data and sets it on the instrument. This has two side effects. It automatically
        /// triggers the service this method overrides to update the stretch factor. It allows us
        /// to take advantage of the existing SystemHardware code path that knows how to layout
        /// a piece of SystemHardware that turns itself off, which will layout ports and cables
        /// correctly even if a single port is invisible on an instrument.
        /// 
        /// It's also required that when such a piece of hardware is not visible that we not show
        /// any wires attached to it.
        /// </remarks>
        public override void HandleShowInDiagramSymbolValueChange(ISystemModelContent systemModelContent, ISystemDocumentContentManager contentManager)
        {
            // Hidden hardware loses its wires first, then its view and wire shapes are refreshed
            // for the new layout.
            bool visible = systemModelContent.GetValueOrProvidedSymbolDefault(SystemDocumentSymbols.ShowInDiagram);

            if (contentManager.TryGetSystemDocumentContent(systemModelContent, out IEnumerable<ISystemDocumentContent> systemDocumentContents))
            {
                foreach (SystemHardware hardware in systemDocumentContents.OfType<SystemHardware>())
                {
                    if (!visible)
                    {
                        hardware.UnwireConnectedTerminals();
                    }
                    hardware.EnsureView(EnsureViewHints.Bounds | EnsureViewHints.Lightweight);
                    ReshapeWires(hardware);
                }
            }
        }

        private void ReshapeWires(SystemHardware hardware)
        {
            // When no root-level hardware is found, there are no terminals and no wires are
            // reshaped.
            IEnumerable<MoveableTerminal> terminals = SystemHardwareUtilities.FindRootLevelHardware(hardware)?.MyCableTerminals ?? Enumerable.Empty<MoveableCablingTerminal>();
            foreach (MoveableTerminal terminal in terminals)
            {
                Wire wire = terminal.ConnectedWire;
                if (wire != null)
                {
                    IEnumerable<IWireShapingElement> elements = wire.ConnectedWireables.OfType<IWireShapingElement>();
                    wire.Shape(elements, true);
                }
            }
        }

        /// <inheritdoc />
        public override void HandleSystemDocumentContentOwnerChange(OwnerChange<ISystemModelContent, ISystemModelContent> change, ISystemDocumentContentManager contentManager, bool createdNewSystemDocumentContent)
        {
        }

        /// <summary>
        /// Determines whether the service should create and add system document content for the
        /// provided <see cref="systemModelContent"/>.
        /// </summary>
        /// <param name="systemModelContent">The system model content.</param>
        /// <returns><see langword="true"/> if all content should be added to the diagram.</returns>
        public override bool ShouldCreateAndAddSystemDocumentContent(ISystemModelContent systemModelContent)
        {
            // If there is no parent, it isn't hidden.
            // The problem would arise for a port owned by certain modules.
            if (!systemModelContent.IsRooted())
            {
                // Unrooted content has no parent to hide it, so it is always created.
                return true;
            }

            // If all hardware content is hidden,
            // then we don't want to create any system document content for this systemModelContent.
            return !SystemDocumentContentUtilities.IsHidden(systemModelContent);
        }

        /// <inheritdoc />
        public override void SetContentVisibilityWithinDiagram(SystemHardware hardware, SystemHardwareDiagram diagram)
        {
            // Connectors don't depend on diagrams for visibility.
        }

        /// <inheritdoc />
        public override void SetContentVisibilityOnEnsureView(SystemHardware hardware)
        {
            // This service handles setting visibility via HandleShowInDiagramSymbolValueChange
            // but the criteria for visibility is different when hardware is placed on the diagram.
            // All inactive connectors must be shown if they are wired.
            hardware.IsContentVisible = hardware.SystemModelContent.GetValueOrProvidedSymbolDefault(SystemDocumentSymbols.ShowInDiagram) ||
                IsPortWired(hardware);
        }

        private bool IsPortWired(SystemHardware hardware)
        {
            return hardware.MyCableTerminals.Any(terminal => terminal.Connected);
        }

        /// <inheritdoc />
        public override float LayoutHiddenContent(SystemHardware hardware, LayoutableData layoutableData)
        {
            // Hidden content takes no height: it is pinned to the top offset and reports 0 so
            // later content does not move down.
            hardware.Top = layoutableData.TopOffset;
            return 0f;
        }
    }
}
