using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
  /// <summary>
  /// Interface for initializing graphs
  /// </summary>
  public interface IGraphInitializer
  {
    /// <summary>
    /// Create a graph control
    /// </summary>
    GraphBaseModel CreateControl(BasicObjectConversionContext context, IControlContext controlContext);

    /// <summary>
    /// Configure a graph control
    /// </summary>
    void ConfigureGraphControl(BasicObjectConversionContext context, VisualModel model, IControlContext controlContext);
  }
}
