/*
 * Placeholder terminal that stands in for the unconnected cabling terminals of a hardware item,
 * since its connection facilitator aggregates theirs. When preparing an endpoint yields a real
 * terminal, the placeholder deletes itself and passes its hotspot to that terminal.
 */
using System.Linq;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal sealed class IconViewPlaceholderCablingTerminal : MoveableTerminal
    {
        public IconViewPlaceholderCablingTerminal(SystemHardware systemHardware)
        {
            // Only terminals that are not yet connected contribute a facilitator.
            var connectionFacilitators = systemHardware.Terminals.OfType<MoveableCablingTerminal>()
                                                       .Where(t => !t.Connected)
                                                       .Select(t => t.ConnectionFacilitator);
            ConnectionFacilitator = new AggregateConnectionFacilitator(connectionFacilitators) { Owner = this };
        }

        internal override ConnectionFacilitator ConnectionFacilitator { get; }

        internal override MoveableTerminal PrepareTerminalAndReplaceIfNeeded(
            ConnectionFacilitatorEndpoint endpointToPrepare)
        {
            var selectedTerminal = base.PrepareTerminalAndReplaceIfNeeded(endpointToPrepare);
            if (selectedTerminal != null)
            {
                // We replace the customer's selected terminal with this terminal.
                // As such we need to delete this placeholder and add the new terminal where this used to live.
                Delete();
                // Hotspot is read after Delete, so the selected terminal takes the position the
                // placeholder held.
                selectedTerminal.Hotspot = Hotspot;
            }

            return selectedTerminal;
        }
    }
}
