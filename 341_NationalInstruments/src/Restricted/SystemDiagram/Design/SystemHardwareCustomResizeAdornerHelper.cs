/*
 * Resize helper for system hardware elements that lets a resize change only the horizontal extent
 * of the bounding rectangle.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
   /// <summary>
   /// Makes sure resizing only updates desired properties on the bounding rectangle.
   /// </summary>
   public class SystemHardwareCustomResizeAdornerHelper : ResizeAdornerHelper
   {
      /// <inheritdoc/>
      public SystemHardwareCustomResizeAdornerHelper(DesignerEditControlViewModel editControl, IViewElementViewModel viewModel)
          : base(editControl, viewModel)
      {
      }

      /// <inheritdoc/>
      public override SMRect ConvertBounds(SMRect rect, ResizeDirections direction)
      {
         // The top edge and height are copied from the current rectangle before the base
         // conversion, so dragging a rectangle at Y 10, height 20 to Y 5, height 40 still passes Y
         // 10, height 20.
         SMRect currentRect = GetCurrentRect();
         rect.Height = currentRect.Height;
         rect.Y = currentRect.Y;
         return base.ConvertBounds(rect, direction);
      }
   }
}
