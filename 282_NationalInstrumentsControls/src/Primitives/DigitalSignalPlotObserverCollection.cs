using System.ComponentModel;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Primitives
{
  /// <summary>Provides interactions to a collection containing observed data
  /// via the 
  /// <see cref="NationalInstruments.Controls.Primitives.IObservedPlotCollection.ChildPlots"/>.
  /// </summary>
  /// <remarks>
  /// This class will only be public to allow users to use the 
  /// <see cref="System.ComponentModel.EditorBrowsableAttribute"/> 
  /// to remove it from the view in IntelliSense when inspecting 
  /// a IObservedPlotCollection object.
  /// The removal of this class from IntelliSense is to discourage
  /// the use of the program interface for 
  /// <see cref="NationalInstruments.Controls.Primitives.ILocatePlots"/> 
  /// objects via the <see cref="NationalInstruments.Controls.Primitives.IObservedPlotCollection"/> 
  /// interface and encourage the use of the IGraph interface or 
  /// program interface from NationalInstruments.Controls.Primitives.DigitalSignalPlotCollection 
  /// via the <see cref="NationalInstruments.Controls.Primitives.IGraph.DigitalSignalPlots"/> 
  /// interface.
  /// </remarks>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public sealed class DigitalSignalPlotObserverCollection :
    PlotObserverCollection<ChildPlotObserver<DigitalSignalPlot>>
  {
    /// <summary>Constructs a new instance of the 
    /// DigitalSignalPlotObserverCollection class.</summary>
    public DigitalSignalPlotObserverCollection(NotifyingCollection<ChildPlotObserver<DigitalSignalPlot>> collection) : base(collection)
    {
    }
  }
}
