using System.ComponentModel;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Primitives
{
  /// <summary>Provides interactions with 
  /// <see cref="NationalInstruments.Controls.DigitalAxis"/> objects 
  /// via the 
  /// <see cref="NationalInstruments.Controls.Primitives.IObservedPlotCollection"/> 
  /// interface.</summary>
  /// <remarks>
  /// This class will only be public to allow users to use the 
  /// <see cref="System.ComponentModel.EditorBrowsableAttribute"/> 
  /// to remove it from the view in IntelliSense when inspecting 
  /// a IObservedPlotCollection object.
  /// The removal of this class from IntelliSense is to discourage
  /// the use of the program interface for 
  /// <see cref="NationalInstruments.Controls.Primitives.ILocateAxes"/> 
  /// objects via the <see cref="NationalInstruments.Controls.Primitives.IObservedPlotCollection"/> 
  /// interface and encourage the use of the IGraph interface or 
  /// program interface from NationalInstruments.Controls.DigitalAxisCollection 
  /// via the <see cref="NationalInstruments.Controls.Primitives.IGraph.DigitalAxes"/> 
  /// interface.
  /// </remarks>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public sealed class DigitalAxisObserver : ScaleObserver
  {
    /// <summary>Constructs a new instance of the DigitalAxisObserver class.</summary>
    public DigitalAxisObserver(IQueryableGraph parent, DigitalAxis axis)
      : base(parent, axis, ObserverConstants.DigitalAxisProperties)
    {
    }
  }
}
