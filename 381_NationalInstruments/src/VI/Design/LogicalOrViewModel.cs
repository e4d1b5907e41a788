using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Design;

namespace NationalInstruments.VI.Design
{
  /// <summary>
  /// Implementation of <see cref="IViewModel"/> for the node, <see cref="LogicalOr"/>.
  /// </summary>
  public sealed class LogicalOrViewModel : GrowableArithmeticViewModel
  {
    /// <summary>
    /// Construct the view model for an LogicalOr node.
    /// </summary>
    /// <param name="element">LogicalOr element being displayed</param>
    public LogicalOrViewModel(LogicalOr element)
      : base(element)
    {
    }

    /// <summary>
    /// Gets the element represented by the Arithmetic view.
    /// </summary>
    public LogicalOr LogicalOr
    {
      get
      {
        // The cast holds for instances built through the constructor, which only accepts a
        // LogicalOr element.
        return (LogicalOr)Element;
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
          // The 0.1 tolerance avoids switching on the grow background from rounding at minimum
          // height.
          if (Bounds.Height > MinimumSize.Height + 0.1)
          {
            ViewModelImageData leftBackground = new ViewModelImageData(this);
            // Unlike LogicalExclusiveOr, only a left and right piece are drawn here, with no bar.
            leftBackground.ImageUri = new ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "/Resources/Diagram/Nodes/LogicalOrGrowableBackground-Left");
            leftBackground.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            leftBackground.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            leftBackground.Stretch = System.Windows.Media.Stretch.Fill;
            leftBackground.Slicing = new System.Windows.Thickness(2, 1, 1, 2);
            // The -0.5 bottom margin extends the left piece half a unit below the node, and 18.5
            // keeps it clear of the fixed top shape.
            leftBackground.Margin = new System.Windows.Thickness(0, 18.5, 0, -0.5);
            yield return leftBackground;
            
            ViewModelImageData rightBackground = new ViewModelImageData(this);
            rightBackground.ImageUri = new ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "/Resources/Diagram/Nodes/LogicalOrGrowableBackground-Right");
            rightBackground.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            rightBackground.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            rightBackground.Stretch = System.Windows.Media.Stretch.Fill;
            rightBackground.Slicing = new System.Windows.Thickness(2, 1, 2, 10);
            // The 10 top margin equals the 10 bottom slice of this piece, so the fixed corner sits
            // at the node bottom.
            rightBackground.Margin = new System.Windows.Thickness(0, 10, 0, 0);
            yield return rightBackground;
          }
        }

        ViewModelImageData dasherBorder = new ViewModelImageData(this);
        // The render border always uses the plain Or background; only IconData switches to the
        // NotOr image.
        dasherBorder.ImageUri = new ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "/Resources/Palette/Backgrounds/PrimitiveOr");
        yield return dasherBorder;
        
        // The on screen readout for the Logical Or view.
        ViewModelImageData data = new ViewModelImageData(this);
        data.ImageUri = new ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "/Resources/Diagram/Nodes/LogicalOr");
        yield return data;
      }
    }

    /// <summary>
    /// Gets the IconData used to draw the glyph representing the LogicalOr node.
    /// </summary>
    public override IEnumerable<NineGridData> IconData
    {
      get
      {
        ViewModelIconData icon;
        // An inverted output shows the NotOr background, otherwise Or; one background is always
        // yielded before the symbol.
        if (LogicalOr.InvertibleOutputTerminal.Inverted)
        {
          icon = new ViewModelIconData(this);
          icon.ImageUri = new ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "/Resources/Palette/Backgrounds/PrimitiveNotOr");
          yield return icon;
        }
        else
        {
          icon = new ViewModelIconData(this);
          icon.ImageUri = new ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "/Resources/Palette/Backgrounds/PrimitiveOr");
          yield return icon;
        }

        // Data to draw the LogicalOr.
        ViewModelIconData logicalOr = new ViewModelIconData(this);
        // The symbol is the same for both states and is drawn on top of the chosen background.
        logicalOr.ImageUri = new ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "/Resources/Diagram/Nodes/LogicalOr");
        yield return logicalOr;
      }
    }
  }
}
