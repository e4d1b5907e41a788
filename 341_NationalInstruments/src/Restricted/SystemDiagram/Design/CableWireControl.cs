using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
  /// <summary>
  /// WireControl for cable wires, wherein InnerWireStrokeThickness and OuterWireStrokeThickness remains constant in any state
  /// </summary>
  internal class CableWireControl : WireControl
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="CableWireControl"/> class.
    /// </summary>
    public CableWireControl()
    {
      InnerWireStrokeThickness = 2;
      OuterWireStrokeThickness = 4;
    }

    /// <inheritdoc/>
    protected override void UpdateStrokeThickness(WirePathPresentationState state)
    {
      // The same fixed values as the constructor, whatever the presentation state, so hover,
      // selection or highlight never changes a cable's thickness.
      InnerWireStrokeThickness = 2;
      OuterWireStrokeThickness = 4;
    }

    /// <summary>
    /// Method to update wire status.
    /// </summary>
    protected override void UpdateWireStatus()
    {
      base.UpdateWireStatus();
      // Only wires on the root diagram notify their composite wires, and the cast assumes the view
      // model is a CableWireViewModel.
      if (Wire.Diagram is RootDiagram)
      {
        (ViewModel as CableWireViewModel).NotifyPropertyChangedForCompositeWires("IsBroken");
      }
    }

    /// <inheritdoc/>
    protected override void InvalidateWire()
    {
      base.InvalidateWire();
      // Like the status update, only root diagram wires push a "Selection" change to their
      // composite wires.
      if (Wire.Diagram is RootDiagram)
      {
        (ViewModel as CableWireViewModel).NotifyPropertyChangedForCompositeWires("Selection");
      }
    }

    /// <inheritdoc/>
    protected override bool DisplayTypeToolTip
    {
      get
      {
        return false;
      }
    }
  }
}
