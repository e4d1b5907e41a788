using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
  /// <summary>
  /// ViewModel for the convert timestamp to double precision float primitive node.
  /// This node is internal.
  /// </summary>
  public class TimestampToDoublePrecisionFloatViewModel : NodeViewModel
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="TimestampToDoublePrecisionFloatViewModel" /> class.
    /// </summary>
    /// <param name="model">The Model.</param>
    public TimestampToDoublePrecisionFloatViewModel(TimestampToDoublePrecisionFloat model)
      : base(model)
    {
    }

    /// <inheritdoc/>
    public override IEnumerable<RenderData> RenderData
    {
      get
      {
        // The primitive bullet is yielded first so that the conversion image is drawn on top of
        // it.
        yield return StockAssets.GetPrimitiveBullet(this);

        yield return new ViewModelImageData(this)
        {
          ImageUri = new ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource),
                                     "Resources/Diagram/Nodes/ToDoublePrecisionFloat")
        };
      }
    }
  }
}
