/*
 * Dims a StackPanel's background while it is adorned and puts the original back on restore. The
 * first call caches a clone of the panel's background and a derived copy of it. Later calls on the
 * same instance reuse both, so one instance always follows the first panel's brush.
 */
using NationalInstruments.Comparison.Shell;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design.ProjectCompare
{
    public class StackPanelBackgroundOpacityModifierForProjectDiff : IAdornedElementModifier
    {
        private Brush _stackPanelOriginalBackground, _stackPanelNewBackground;

        public void ModifyAdornedElement(UIElement adornedElement)
        {
            var stackPanel = adornedElement as StackPanel;

            if (stackPanel == null)
            {
                return;
            }

            if (_stackPanelOriginalBackground == null)
            {
                _stackPanelOriginalBackground = stackPanel.Background?.Clone();
            }

            if (_stackPanelNewBackground == null)
            {
                // Only a SolidColorBrush is dimmed, with alpha set to 26 and RGB kept; a null or
                // other brush leaves the panel untouched.
                var colorBrushOfNewBackground = _stackPanelOriginalBackground?.Clone() as SolidColorBrush;
                if (colorBrushOfNewBackground != null)
                {
                    colorBrushOfNewBackground.Color = Color.FromArgb(26, colorBrushOfNewBackground.Color.R, colorBrushOfNewBackground.Color.G, colorBrushOfNewBackground.Color.B);
                    _stackPanelNewBackground = colorBrushOfNewBackground;
                }
            }

            if (_stackPanelNewBackground != null)
            {
                stackPanel.Background = _stackPanelNewBackground;
            }
        }

        public void RestoreAdornedElement(UIElement adornedElement)
        {
            var stackPanel = adornedElement as StackPanel;

            if (stackPanel == null)
            {
                return;
            }

            if (_stackPanelOriginalBackground != null)
            {
                // A fresh clone is assigned, so the cached original is never shared with the
                // panel.
                stackPanel.Background = _stackPanelOriginalBackground.Clone();
            }
        }
    }
}
