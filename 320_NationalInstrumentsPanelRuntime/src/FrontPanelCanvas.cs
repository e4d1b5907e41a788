using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Core;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// A front panel that provides editable properties and can be hosted by
    /// another front panel.
    /// </summary>
    [StableApi]
    public class FrontPanelCanvas : PanelCanvas, IFrontPanelRoot
    {
        /// <summary>
        /// Initializes a new instance of FrontPanelCanvas.
        /// </summary>
        public FrontPanelCanvas()
        {
            // The handler is attached directly, not as a class handler, so each canvas sees
            // mouse-downs that bubble up from its children unless they are marked handled.
            MouseLeftButtonDown += HandleMouseLeftButtonDown;
        }

        /// <inheritdoc/>
        public FrameworkElement VisualObject
        {
            get { return this; }
        }

        /// <inheritdoc/>
        public DependencyObject FindControl(uint controlId)
        {
            return FrontPanelRuntimeOwner.FindControlFromScope(this, controlId);
        }

        /// <inheritdoc/>
        public void ExecutionCompleted()
        {

        }

        /// <summary>
        /// Moves focus to the canvas when nothing has focus, when the click lands on the bare
        /// canvas, or when no ancestor of the clicked element up to the canvas holds keyboard
        /// focus. This clears focus from controls the user clicked away from.
        /// </summary>
        private void HandleMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            bool focusedElementNull = KeyboardHelpers.FocusedElement == null;
            bool mouseDirectlyOver = Mouse.DirectlyOver is FrontPanelCanvas;
            if (focusedElementNull || mouseDirectlyOver || !ParentHasFocus(e.OriginalSource as UIElement))
            {
                // Focus the front panel canvas. If a control gets the focus this code will be skipped. On a 
                // mouse down event move the focus to the panel canvas. This will remove focus from any control
                // that currently has focus including controls inside a DataContextControl.
                Focus();
            }
        }

        private static bool ParentHasFocus(UIElement source)
        {
            // The search stops at the canvas; a source with no focused ancestor before it gives null.
            var ancestor = Core.VisualTreeWalker.FindAncestorOfType<UIElement>(
                source,
                false,
                element => element.Visual is UIElement uiElement && uiElement.IsKeyboardFocused,
                element => element.Visual is FrontPanelCanvas);

            return ancestor != null;
        }

        /// <summary>
        /// <see cref="FrontPanelResizeMode"/>
        /// </summary>
        public static readonly DependencyProperty FrontPanelResizeModeProperty =
            DependencyProperty.Register("FrontPanelResizeMode", typeof(FrontPanelResizeMode), typeof(FrontPanelCanvas),
            new PropertyMetadata(FrontPanelResizeMode.FixedSize));

        /// <summary>
        /// Determines how the panel will be viewed or resized when shown in a window. This is intended for in Window shown panels
        /// such as TopOLevelPanel, or control dialogs.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public FrontPanelResizeMode FrontPanelResizeMode
        {
            get { return (FrontPanelResizeMode)GetValue(FrontPanelResizeModeProperty); }
            set { SetValue(FrontPanelResizeModeProperty, value); }
        }
    }
}
