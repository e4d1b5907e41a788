/*
 * Stands in for the unconnected cabling terminals of a piece of system hardware, exposing them
 * through one aggregate connection facilitator, and deletes itself once a real terminal has been
 * prepared.
 */
using NationalInstruments.Restricted.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.Linq;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    internal class IconViewPlaceholderCablingTerminal : NationalInstruments.SystemDiagram.SourceModel.MoveableTerminal
    {
        public IconViewPlaceholderCablingTerminal(SystemHardware systemHardware)
        {
            // Only cabling terminals that are not yet connected contribute, so the placeholder
            // offers just the endpoints still free.
            var facilitatorsWithoutConnectedEndpoints =
                systemHardware.Terminals.OfType<MoveableCablingTerminal>()
                    .Where(t => !t.Connected)
                    .Select(t => t.ConnectionFacilitator);

            ConnectionFacilitator = new AggregateConnectionFacilitator(facilitatorsWithoutConnectedEndpoints) { Owner = this };
        }

        internal override ConnectionFacilitator ConnectionFacilitator
        {
            get;
        }

        internal override NationalInstruments.SystemDiagram.SourceModel.MoveableTerminal PrepareTerminalAndReplaceIfNeeded(ConnectionFacilitatorEndpoint endpointToPrepare)
        {
            var preparedTerminal = base.PrepareTerminalAndReplaceIfNeeded(endpointToPrepare);
            // A non-null result means a real terminal took over, so the placeholder removes
            // itself.
            if (preparedTerminal != null)
                Delete();

            return preparedTerminal;
        }
    }
}
