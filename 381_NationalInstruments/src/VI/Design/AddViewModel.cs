using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Design;

namespace NationalInstruments.VI.Design
{
  /// <summary>
  /// Implementation of <see cref="IViewModel"/> for the node, <see cref="Add"/>.
  /// </summary>
  public sealed class AddViewModel : GrowableArithmeticViewModel
  {
    /// <summary>
    /// Construct the view model for an Add node.
    /// </summary>
    /// <param name="element">Add element being displayed</param>
    public AddViewModel(Add element)
      : base(element)
    {
    }

    /// <summary>
    /// Gets the element represented by the add view.
    /// </summary>
    public Add Add
    {
      get
      {
        // The cast cannot fail for instances built through the constructor, which only accepts an
        // Add element.
        return (Add)Element;
      }
    }
    
    /// <summary>
    /// Gets the render data for the glyphs that are displayed for the add.
    /// </summary>
    public override IEnumerable<RenderData> RenderData
    {
      get
      {
        // Data to mask off the parent which will go behind this.
        if (IsIconView)
        {
          // The 0.1 tolerance keeps rounding noise in the bounds from switching the grow
          // background on when the node is at its minimum height.
          if (Bounds.Height > MinimumSize.Height  + 0.1)
          {          
            ViewModelImageData grow = new ViewModelImageData(this);
            // Shares the triangle grow background with Multiply, so changing this image or its
            // slicing affects both nodes.
            grow.ImageUri = new ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "/Resources/Diagram/Nodes/Grow_Triangle_Background");
            grow.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            grow.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            grow.Stretch = System.Windows.Media.Stretch.Fill;
            // The 15 top margin matches the 15 bottom slice, so the stretched part starts below
            // the fixed triangle body.
            grow.Margin = new System.Windows.Thickness(0, 15, 0, 0);
            // Nine-grid slicing: 4 units at each side and 15 at the bottom stay fixed while the
            // middle stretches with the node height.
            grow.Slicing = new System.Windows.Thickness(4, 1, 4, 15);
            yield return grow;
          }
        }
        
        // Yielded after the grow background so the border draws over it; order in this sequence is
        // drawing order.
        ViewModelImageData dasherBorder = new ViewModelImageData(this);
        dasherBorder.ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_Primitive_Triangle");
        yield return dasherBorder;
        
        // The on screen readout for the add view.
        ViewModelImageData data = new ViewModelImageData(this);
        data.ImageUri = new ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "Resources/Diagram/Nodes/Add");
        // The symbol is yielded last so it sits on top of the border.
        yield return data;
      }
    }    
  }
}
