/*
 * A movable cabling terminal tied to one SystemHardware item that stands in for that hardware on
 * the diagram. Its wiring behavior comes from the owning SystemDiagramDefinition. Its connection
 * facilitator is a placeholder facilitator over the hardware's system model content. It offers the
 * hardware's cable terminals that are still unconnected as the ones it supports.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// PlaceholdMoveabletPort for PlaceholderHardware
    /// </summary>
    class MoveablePlaceHolderCablingTerminal : MoveableTerminal
    {
        /// <summary>
        /// This is null when the definition is missing or is not a SystemDiagramDefinition.
        /// </summary>
        public override IWiringBehavior WiringBehavior => (Definition as SystemDiagramDefinition)?.WiringBehavior;
        internal SystemHardware AssociatedSystemHardware { get; }

        public override SMSize DefaultSize
        {
            get => SystemHardwareWiringConstants.TerminalSizeInPartsView;
        }

        internal MoveablePlaceHolderCablingTerminal(SystemHardware systemHardware) : base()
        {
            AssociatedSystemHardware = systemHardware;
        }

        private ConnectionFacilitator _connectionFacilitator;

        /// <summary>
        /// Created on first use, like the placeholder terminal's: it stands for the associated hardware's content.
        /// </summary>
        internal override ConnectionFacilitator ConnectionFacilitator
        {
            get
            {
                if (_connectionFacilitator == null)
                {
                    // Setting Owner links the facilitator back to this terminal.
                    _connectionFacilitator = new PlaceholderConnectionFacilitator(AssociatedSystemHardware.SystemModelContent);
                    _connectionFacilitator.Owner = this;
                }
                return _connectionFacilitator;
            }
        }

        /// <summary>
        /// This is recomputed on each access, so a cable terminal drops out as soon as it becomes
        /// connected.
        /// </summary>
        internal IEnumerable<MoveableCablingTerminal> SupportedTerminals => AssociatedSystemHardware.MyCableTerminals.OfType<MoveableCablingTerminal>().Where(ct => !ct.Connected);

        public override WiringContext CreateWiringContext(IWiringBehavior wiringBehavior, WiringScope scope = WiringScope.Local, WireDanglingEndHandling danglingEndHandling = default)
        {
            // Builds the context from this terminal's own WiringBehavior, not from the
            // wiringBehavior argument.
            return new CableWiringContext(WiringBehavior, scope, danglingEndHandling);
        }
    }

}
