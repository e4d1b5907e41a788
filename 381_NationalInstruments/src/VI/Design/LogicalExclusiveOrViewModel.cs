/*
 * Supplies the images that draw a LogicalExclusiveOr node on the diagram. RenderData yields
 * layered image data in a fixed order: when the node is shown as an icon and has been grown taller
 * than its minimum size, three stretched background pieces come first, then the border and the
 * readout glyph. IconData picks its first glyph from the Inverted flag of the
 * InvertibleOutputTerminal, then yields the same node glyph. Both getters are iterators, so each
 * enumeration builds new data objects from the element's state at that moment.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Design;

namespace NationalInstruments.VI.Design
{
  /// <summary>
  /// Implementation of <see cref="IViewModel"/> for the node, <see cref="LogicalExclusiveOr"/>.
  /// </summary>
  public sealed class LogicalExclusiveOrViewModel : GrowableArithmeticViewModel
  {
    /// <summary>
    /// Construct the view model for an LogicalExclusiveOr node.
    /// </summary>
    /// <param name="element">LogicalExclusiveOr element being displayed</param>
    public LogicalExclusiveOrViewModel(LogicalExclusiveOr element)
      : base(element)
    {
    }

    /// <summary>
    /// Gets the element represented by the Arithmetic view.
    /// </summary>
    public LogicalExclusiveOr LogicalExclusiveOr
    {
      get
      {
        // The constructor only accepts a LogicalExclusiveOr, so this cast relies on Element still
        // holding that object.
        return (LogicalExclusiveOr)Element;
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
          // The 0.1 tolerance keeps small rounding differences from counting as growth: a node
          // whose height is within 0.1 of MinimumSize.Height yields no grow backgrounds, and only
          // a clearly taller node gets them.
          if (Bounds.Height > MinimumSize.Height + 0.1)
          {
            ViewModelImageData leftBackground = new ViewModelImageData(this);
            leftBackground.ImageUri = new ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "/Resources/Diagram/Nodes/ExclusiveOrGrowableBackground-Left");
            leftBackground.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            leftBackground.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            leftBackground.Stretch = System.Windows.Media.Stretch.Fill;
            // Thickness values are in left, top, right, bottom order, so this slicing reserves 2
            // on the left and bottom and 1 on the top and right.
            leftBackground.Slicing = new System.Windows.Thickness(2, 1, 1, 2);
            // The negative bottom margin lets this piece reach 0.5 past the bottom of the bounds,
            // while the top margin of 18.5 starts it well below the top edge.
            leftBackground.Margin = new System.Windows.Thickness(0, 18.5, 0, -0.5);
            yield return leftBackground;

            ViewModelImageData leftBackgroundBar = new ViewModelImageData(this);
            leftBackgroundBar.ImageUri = new ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "/Resources/Diagram/Nodes/ExclusiveOrGrowableBackground-Left-Bar");
            leftBackgroundBar.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            leftBackgroundBar.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            leftBackgroundBar.Stretch = System.Windows.Media.Stretch.Fill;
            leftBackgroundBar.Slicing = new System.Windows.Thickness(2, 1, 1, 2);
            // This bar starts at 17.5, one unit higher than the left background it is yielded
            // after.
            leftBackgroundBar.Margin = new System.Windows.Thickness(0, 17.5, 0, -0.5);
            yield return leftBackgroundBar;
            
            ViewModelImageData rightBackground = new ViewModelImageData(this);
            rightBackground.ImageUri = new ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "/Resources/Diagram/Nodes/ExclusiveOrGrowableBackground-Right");
            rightBackground.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            rightBackground.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            rightBackground.Stretch = System.Windows.Media.Stretch.Fill;
            rightBackground.Slicing = new System.Windows.Thickness(2, 1, 2, 10);
            // Unlike the two left pieces, this piece is inset by 1 on the right and starts at 10
            // from the top.
            rightBackground.Margin = new System.Windows.Thickness(0, 10, 1, 0);
            yield return rightBackground;

          }
        }
        // The border and the readout are yielded in every case, so a node that is not in icon
        // view, or is at its minimum height, gets exactly these two items.
        ViewModelImageData dasherBorder = new ViewModelImageData(this);
        dasherBorder.ImageUri = new ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "/Resources/Palette/Backgrounds/PrimitiveXor");
        yield return dasherBorder;
        
        // The on screen readout for the Logical Exclusive Or view.
        ViewModelImageData data = new ViewModelImageData(this);
        data.ImageUri = new ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "/Resources/Diagram/Nodes/LogicalExclusiveOr");        
        yield return data;
      }
    }

    /// <summary>
    /// Gets the IconData used to draw the glyph representing the LogicalExclusiveOr node.
    /// </summary>
    public override IEnumerable<NineGridData> IconData
    {
      get
      {
        ViewModelIconData icon;
        // An inverted output selects the NotXor background instead of the Xor one; either way
        // exactly one background comes before the node glyph, so IconData always yields two items.
        if (LogicalExclusiveOr.InvertibleOutputTerminal.Inverted)
        {
          icon = new ViewModelIconData(this);
          icon.ImageUri = new ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "/Resources/Palette/Backgrounds/PrimitiveNotXor");
          yield return icon;
        }
        else
        {
          icon = new ViewModelIconData(this);
          icon.ImageUri = new ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "/Resources/Palette/Backgrounds/PrimitiveXor");
          yield return icon;
        }

        // Data to draw the LogicalExclusiveOr.
        ViewModelIconData logicalExclusiveOr = new ViewModelIconData(this);
        logicalExclusiveOr.ImageUri = new ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "/Resources/Diagram/Nodes/LogicalExclusiveOr");
        yield return logicalExclusiveOr;
      }
    }
  }
}
