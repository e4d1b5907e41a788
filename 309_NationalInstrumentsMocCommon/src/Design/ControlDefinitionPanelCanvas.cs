using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using System.Windows.Media;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Panel visual for Control Definition.
    /// </summary>
    public class ControlDefinitionPanelCanvas : GuidelinePanel
    {
        /// <summary>
        /// The ControlSkin dependency property.
        /// </summary>
        public static readonly DependencyProperty ControlSkinProperty =
            DependencyProperty.Register("ControlSkin", typeof(string), typeof(ControlDefinitionPanelCanvas), null);

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public ControlDefinitionPanelCanvas()
        {
            PlatformSupport.SetFocusable(this, true);
            // No focus rectangle is drawn even though the canvas can take focus. Tab navigation
            // cycles within the canvas instead of leaving it.
            FocusVisualStyle = null;
            KeyboardNavigation.SetTabNavigation(this, KeyboardNavigationMode.Cycle);
            MouseLeftButtonDown += HandleMouseLeftButtonDown;
            HorizontalAlignment = HorizontalAlignment.Stretch;
            VerticalAlignment = VerticalAlignment.Stretch;
            Background = Brushes.White;
            ClipToBounds = true;
            // A name scope of its own keeps element names inside this panel from clashing with
            // names elsewhere in the tree.
            NameScope.SetNameScope(this, new NameScope());
            AllowDrop = true;
            // The style is a resource reference, so it follows later resource changes; this also
            // means any Style set before this line is overwritten.
            SetResourceReference(StyleProperty, LocalizationHelpers.NotLocalized("FrontPanelCanvasStyle"));
        }

        /// <summary>
        /// Gets or sets the control skin to rendered inside text controls.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string ControlSkin
        {
            get { return (string)GetValue(ControlSkinProperty); }
            set { SetValue(ControlSkinProperty, value); }
        }

        private void HandleMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // If mouse is over this canvas, set focus on it.  Otherwise we need to let the event go through 
            // up the event tree where some other control can set focus (e.g. a PXI wire).
            if (KeyboardHelpers.FocusedElement == null || Mouse.DirectlyOver is ControlDefinitionPanelCanvas)
            {
                Focus();
            }
        }
    }
}
