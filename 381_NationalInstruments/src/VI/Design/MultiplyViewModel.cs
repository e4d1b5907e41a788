using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Design;

namespace NationalInstruments.VI.Design
{
  /// <summary>
  /// Implementation of <see cref="IViewModel"/> for the node, <see cref="Multiply"/>.
  /// </summary>
  public sealed class MultiplyViewModel : GrowableArithmeticViewModel
  {
    /// <summary>
    /// Construct the view model for a Multiply node.
    /// </summary>
    /// <param name="element">Multiply element being displayed</param>
    public MultiplyViewModel(Multiply element)
      : base(element)
    {
    }

    /// <summary>
    /// Gets the element represented by the multiply view.
    /// </summary>
    public Multiply Multiply
    {
      get
      {
        // The cast holds for instances built through the constructor, which only accepts a
        // Multiply element.
        return (Multiply)Element;
      }
    }
    
    /// <summary>
    /// Gets the render data for the glyphs that are displayed for the multiply.
    /// </summary>
    public override IEnumerable<RenderData> RenderData
    {
      get
      {
        // Data to mask off the parent which will go behind this.
        if (IsIconView)
        {
          // The 0.1 tolerance avoids showing the grow background from rounding when the node is at
          // minimum height.
          if (Bounds.Height > MinimumSize.Height + 0.1)
          {          
            ViewModelImageData grow = new ViewModelImageData(this);
            // Same triangle grow background, margin and slicing as Add, so the two nodes grow
            // identically.
            grow.ImageUri = new ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "/Resources/Diagram/Nodes/Grow_Triangle_Background");
            grow.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            grow.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            grow.Stretch = System.Windows.Media.Stretch.Fill;
            // The 15 top margin matches the 15 bottom slice so the fixed triangle body is not
            // covered by the stretched part.
            grow.Margin = new System.Windows.Thickness(0, 15, 0, 0);
            grow.Slicing = new System.Windows.Thickness(4, 1, 4, 15);
            yield return grow;
          }
        }
        
        // Yielded after the grow background so the border draws over it.
        ViewModelImageData dasherBorder = new ViewModelImageData(this);
        dasherBorder.ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_Primitive_Triangle");
        yield return dasherBorder;
        
        // The on screen readout for the multiply view.
        ViewModelImageData data = new ViewModelImageData(this);
        data.ImageUri = new ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "/Resources/Diagram/Nodes/Multiply");
        yield return data;
      }
    }    
  }
}
