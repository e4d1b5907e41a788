using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Design;

namespace NationalInstruments.VI.Design
{
  /// <summary>
  /// Implementation of <see cref="IViewModel"/> for the node, <see cref="LogicalAnd"/>.
  /// </summary>
  public sealed class LogicalAndViewModel : GrowableArithmeticViewModel
  {
    /// <summary>
    /// Construct the view model for an LogicalAnd node.
    /// </summary>
    /// <param name="element">LogicalAnd element being displayed</param>
    public LogicalAndViewModel(LogicalAnd element)
      : base(element)
    {
    }

    /// <summary>
    /// Gets the element represented by the Arithmetic view.
    /// </summary>
    public LogicalAnd LogicalAnd
    {
      get
      {
        // The cast holds for instances built through the constructor, which only accepts a
        // LogicalAnd element.
        return (LogicalAnd)Element;
      }
    }
    
    /// <summary>
    /// Gets the render data for the glyphs that are displayed for the Arithmetic.
    /// </summary>
    public override IEnumerable<RenderData> RenderData
    {
      get
      {
        // Data to mask off the parent which will go behind this.
        if (IsIconView)
        {
          // Same 0.1 tolerance as the other growable nodes, so a node at minimum height shows no
          // grow background.
          if (Bounds.Height > MinimumSize.Height + 0.1)
          {          
            ViewModelImageData grow = new ViewModelImageData(this);
            grow.ImageUri = new ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "/Resources/Diagram/Nodes/Grow_LogicalAnd_Background");
            grow.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            grow.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            grow.Stretch = System.Windows.Media.Stretch.Fill;
            // The 10 top margin equals the 10 bottom slice, and the wide 9 right slice keeps the
            // curved edge unstretched.
            grow.Margin = new System.Windows.Thickness(0, 10, 0, 0);
            grow.Slicing = new System.Windows.Thickness(1, 1, 9, 10);
            yield return grow;
          }
        }
        
        ViewModelImageData dasherBorder = new ViewModelImageData(this);
        // The render border always uses the plain And background, even when the output is
        // inverted; only IconData switches to the Nand image.
        dasherBorder.ImageUri = new ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "/Resources/Palette/Backgrounds/PrimitiveAnd");
        yield return dasherBorder;
        
        // The on screen readout for the Logical And view.
        ViewModelImageData data = new ViewModelImageData(this);
        data.ImageUri = new ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "/Resources/Diagram/Nodes/LogicalAnd");
        yield return data;
      }
    }

    /// <summary>
    /// Gets the IconData used to draw the glyph representing the LogicalAnd node.
    /// </summary>
    public override IEnumerable<NineGridData> IconData
    {
      get
      {
        ViewModelIconData icon;
        // An inverted output shows the Nand background, otherwise the And background; exactly one
        // background is yielded before the symbol.
        if (LogicalAnd.InvertibleOutputTerminal.Inverted)
        {
          icon = new ViewModelIconData(this);
          icon.ImageUri = new ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "/Resources/Palette/Backgrounds/PrimitiveNand");
          yield return icon;
        }
        else
        {
          icon = new ViewModelIconData(this);
          icon.ImageUri = new ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "/Resources/Palette/Backgrounds/PrimitiveAnd");
          yield return icon;
        }
        // Data to draw the LogicalAnd.
        ViewModelIconData logicalAnd = new ViewModelIconData(this);
        // The same symbol is drawn in both cases; only the background tells And from Nand.
        logicalAnd.ImageUri = new ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "/Resources/Diagram/Nodes/LogicalAnd");
        yield return logicalAnd;
      }
    }
  }
}
