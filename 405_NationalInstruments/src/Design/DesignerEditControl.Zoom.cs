using System.Windows;
using System.Windows.Media;
using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
    // Written new: the designer's zoom to the width of its content, which part 318's panel commands call when a panel
    // turns to the flexible layout.
    public partial class DesignerEditControl
    {
        /// <summary>
        /// Zooms the edit control's window so that the width of the designer's content fits into the designer: wider
        /// content (with a margin of 32) is zoomed out to fit, narrower content is shown at 100%. Nothing changes when
        /// there is no edit control, its zoom is off or there is no designer's panel.
        /// </summary>
        public void ZoomToWidth()
        {
            var editControl = EditControl;
            var panel = EditPanel.AsUIElement;
            if (editControl == null || !editControl.ZoomEnabled || panel == null)
            {
                return;
            }
            Rect bounds = VisualTreeHelper.GetDescendantBounds(panel);
            if (bounds.IsEmpty)
            {
                bounds = new Rect(panel.DesiredSize);
            }
            editControl.WindowZoom = DocumentEditControl.GetZoomToFit(new Size(ActualWidth, double.PositiveInfinity), bounds.Size);
        }
    }
}
