using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
  /// <summary>
  /// Designer bindings for the <see cref="LeftTimingErrorBorderNode"/>.
  /// </summary>
  public sealed class TimingErrorBorderNodeViewModel : TimedLoopBuiltInViewModel
  {
    /// <summary>
    /// Initializes a new instance of the TimingErrorBorderNodeViewModel class.
    /// </summary>
    /// <param name="element">Element being converted to a view model.</param>
    public TimingErrorBorderNodeViewModel(LeftTimingErrorBorderNode element)
        : base(element)
    {
    }

    /// <summary>
    /// Initializes a new instance of the TimingErrorBorderNodeViewModel class.
    /// </summary>
    /// <param name="element">Element being converted to a view model.</param>
    public TimingErrorBorderNodeViewModel(RightTimingErrorBorderNode element)
        : base(element)
    {
    }

    /// <summary>
    /// Gets the current RenderData for this node.
    /// </summary>
    public override IEnumerable<RenderData> RenderData
    {
      get
      {
        var error = new ViewModelImageData(this)
        {
          ImageUri = new ResourceUri(typeof(VIResourceKey), "Design/Resources/TimingErrorBorderNode"),
          HorizontalAlignment = HorizontalAlignment.Center,
          VerticalAlignment = VerticalAlignment.Center
        };
        // The error glyph is appended after the base background so that it renders above it.
        return base.RenderData.Append(error);
      }
    }
  }
}
