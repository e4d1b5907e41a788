using System;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// Wrapper class which embeds all the required structures to allow embedding all the necessary pieces of a LogicalEndpoint link and undo link together in a DFIR
    /// </summary>
    class UndoLinkWrapper
    {
        public Terminal ErrorInTerm { get; private set; }
        public Terminal TimedOutTerm { get; private set; }
        public Terminal ErrorOutTerm { get; private set; }
        public ErrorHandlingHelper ErrorHandling { get; private set; }
        public Diagram TrueCaseDiagram { get; private set; }

        private UndoLinkWrapper()
        {
        }

        /// <summary>
        /// Create a new wrapper which embeds all of the necessary pieces of a LogicalEndpoint link and undo link together in a DFIR
        /// </summary>
        public static UndoLinkWrapper Create(Diagram diagram, bool hasTimedOut)
        {
            UndoLinkWrapper undoLinkInstance = new UndoLinkWrapper();

            // Boolean case on the timed-out flag: diagram 1 runs for true and diagram 0 for false.
            // Ranges are assigned by diagram index, so falseRange and trueRange must match that
            // order.
            var caseStruct = CaseStructure.Create(diagram);
            caseStruct.CreateDiagram();
            caseStruct.Selector.SetDataType(PFTypes.Boolean);
            undoLinkInstance.TimedOutTerm = caseStruct.Selector.GetOuterTerminal(0);

            var errInTunnel = caseStruct.CreateTunnel(Direction.Input, TunnelMode.LastValue, PFTypes.Error, PFTypes.Error);
            var errOutTunnel = caseStruct.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.Error, PFTypes.Error);

            var falseRange = 0;
            var trueRange = 1;

             caseStruct.Selector.CreateRange(trueRange, DataRange.CreateSingleValueRange(true));
            caseStruct.Selector.CreateRange(falseRange, DataRange.CreateSingleValueRange(false));

            var trueCaseDiagram = caseStruct.Diagrams[trueRange];

            // Exposed so callers can place the undo nodes here and wire them through
            // ErrorHandling.
            undoLinkInstance.TrueCaseDiagram = trueCaseDiagram;

            // Create the true case diagram, which will execute additional nodes if linker has timed out
            var errorHandler = ErrorHandlingHelper.Create(trueCaseDiagram, true);

            undoLinkInstance.ErrorHandling = errorHandler;

            // Wire the diagram params for the true case
            undoLinkInstance.ErrorInTerm = errInTunnel.GetOuterTerminal();
            WiringHelpers.WireTogether(errInTunnel.GetInnerTerminal(trueRange), errorHandler.ErrorInWhenAlwaysExecuteTerm);
            WiringHelpers.WireTogether(errorHandler.ErrorOutTerm, errOutTunnel.GetInnerTerminal(trueRange));

            // Wire in the false case diagram, which just passes the error straight through
            WiringHelpers.WireTogether(errInTunnel.GetInnerTerminal(falseRange), errOutTunnel.GetInnerTerminal(falseRange));

            // Wire parameters required by whole node
            undoLinkInstance.ErrorOutTerm = errOutTunnel.GetOuterTerminal();

            return undoLinkInstance;
        }
    }
}
