/*
 * Draws cable wires with fixed stroke thicknesses. When the wire belongs to the root diagram, it
 * passes status and invalidation changes to the composite wires through the cable view model.
 */
using System.Windows;
using NationalInstruments.Design;
using NationalInstruments.Restricted.SystemDiagram.Design;

namespace NationalInstruments.SystemDiagram.Design
{
    internal sealed class CableWireControl : WireControl
    {
        public CableWireControl()
        {
            InnerWireStrokeThickness = 2;
            OuterWireStrokeThickness = 4;
        }

        /// <summary>
        /// Ignores the presentation state, so the thickness stays at 2 inner and 4 outer in every
        /// state.
        /// </summary>
        protected override void UpdateStrokeThickness(WirePathPresentationState state)
        {
            InnerWireStrokeThickness = 2;
            OuterWireStrokeThickness = 4;
        }

        protected override void UpdateWireStatus()
        {
            base.UpdateWireStatus();

            // Only wires on the root diagram forward these notifications; base status handling
            // runs for every wire first.
            if (Wire.OwningDiagram is NationalInstruments.SourceModel.RootDiagram)
            {
                var viewModel = ViewModel as CableWireViewModel;
                viewModel.NotifyPropertyChangedForCompositeWires("IsBroken");
            }
        }

        protected override void InvalidateWire()
        {
            base.InvalidateWire();

            if (Wire.OwningDiagram is NationalInstruments.SourceModel.RootDiagram)
            {
                var viewModel = ViewModel as CableWireViewModel;
                viewModel.NotifyPropertyChangedForCompositeWires("Selection");
            }
        }

        /// <summary>
        /// Hides the data-type tooltip for cable wires.
        /// </summary>
        protected override bool DisplayTypeToolTip => false;
    }
}
