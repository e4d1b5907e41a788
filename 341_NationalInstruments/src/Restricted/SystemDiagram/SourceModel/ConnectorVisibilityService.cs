/*
 * Controls how connector hardware appears on a system diagram, based on its ShowInDiagram symbol.
 * When the symbol changes, each SystemHardware view of the content is unwired if it is now hidden,
 * then laid out again, and the cable wires of its root-level hardware are reshaped. A hidden
 * connector still shows its content while any of its cable terminals is connected.
 */
using System.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    internal class ConnectorVisibilityService : SystemDiagramContentVisibilityService
    {
        public override void HandleShowInDiagramSymbolValueChange(ISystemModelContent systemModelContent, ISystemDocumentContentManager contentManager)
        {
            // The symbol's provided default is used when no value is set.
            var showInDiagram = systemModelContent.GetValueOrProvidedSymbolDefault<bool>(SystemDocumentSymbols.ShowInDiagram);

            if (contentManager.TryGetSystemDocumentContent(systemModelContent, out IEnumerable<ISystemDocumentContent> systemDocumentContents))
            {
                foreach (SystemHardware hardware in systemDocumentContents.OfType<SystemHardware>())
                {
                    // Terminals are unwired only when the connector is hidden; showing it keeps
                    // existing wires.
                    if (!showInDiagram)
                    {
                        hardware.UnwireConnectedTerminals();
                    }

                    // Layout is forced before reshaping so the wires are shaped against the
                    // updated hardware positions.
                    hardware.EnsureView(EnsureViewHints.ForceLayout);
                    ReshapeWires(hardware);
                }
            }
        }

        private void ReshapeWires(SystemHardware hardware)
        {
            // Cable terminals come from the root-level hardware above this one. When none is found
            // the loop has nothing to do.
            var cablingTerminals = SystemHardwareUtilities.FindRootLevelHardware(hardware)?.MyCableTerminals ?? Enumerable.Empty<MoveableCablingTerminal>();
            foreach (var terminal in cablingTerminals)
            {
                var wire = terminal.ConnectedWire;
                // Unconnected terminals are skipped.
                if (wire != null)
                {
                    var wireableElements = wire.ConnectedWireables.OfType<IWireShapingElement>();
                    wire.Shape(wireableElements, true);
                }
            }
        }

        public override void HandleSystemDocumentContentOwnerChange(OwnerChange<ISystemModelContent, ISystemModelContent> change, ISystemDocumentContentManager contentManager, bool createdNewSystemDocumentContent)
        {

        }

        public override bool ShouldCreateAndAddSystemDocumentContent(ISystemModelContent systemModelContent)
        {
            // Content not yet rooted in the model always gets document content. Rooted content
            // gets it only when it is not hidden.
            if (!systemModelContent.IsRooted())
                return true;

            return !SystemDocumentContentUtilities.IsHidden(systemModelContent);
        }

        public override void SetContentVisibilityWithinDiagram(SystemHardware hardware, SystemHardwareDiagram diagram)
        {
            // Intentionally left empty.
        }

        public override void SetContentVisibilityOnEnsureView(SystemHardware hardware)
        {
            // For example, ShowInDiagram false with one connected cable terminal still gives
            // IsContentVisible true.
            hardware.IsContentVisible = hardware.SystemModelContent.GetValueOrProvidedSymbolDefault<bool>(SystemDocumentSymbols.ShowInDiagram)
                                        || IsPortWired(hardware);
        }

        private bool IsPortWired(SystemHardware hardware)
        {
            return hardware.MyCableTerminals.Any(terminal => terminal.Connected);
        }

        public override float LayoutHiddenContent(SystemHardware hardware, LayoutableData layoutableData)
            {
            // Hidden content is placed at the current top offset and the method reports 0.
            hardware.Top = layoutableData.TopOffset;
            return 0;
        }
    }
}
