using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using NationalInstruments.Core;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// GuidelinePanel for the <see cref="VisualDefinitionPanelViewModel"/>
    /// </summary>
    public class VisualDefinitionPanelCanvas : PanelCanvas
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VisualDefinitionPanelCanvas"/> class.
        /// </summary>
        public VisualDefinitionPanelCanvas()
        {
            // Tab cycles among the children and wraps around, so focus does not leave the canvas.
            KeyboardNavigation.SetTabNavigation(this, KeyboardNavigationMode.Cycle);

            // Clicking the canvas gives it keyboard focus, so key input reaches the panel.
            MouseLeftButtonDown += HandleMouseLeftButtonDown;

            // Set a default Namescope so we can find things within definition panels.
            NameScope.SetNameScope(this, new NameScope());
            // Layout rounding is off, so designer positions and sizes keep fractional values
            // instead of snapping to whole pixels.
            UseLayoutRounding = false;
        }

        /// <summary>
        /// When focus is elsewhere and the click lands on a child, focus is left as it is.
        /// </summary>
        private void HandleMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // If we have no focused element or are clicking directly on
            // this panel then focus. We already would have focused in other cases.
            if (KeyboardHelpers.FocusedElement == null || Mouse.DirectlyOver is VisualDefinitionPanelCanvas)
            {
                Focus();
            }
        }
    }
}
