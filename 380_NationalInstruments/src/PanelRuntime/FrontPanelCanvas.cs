using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Controls;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// The root of the Front Panel visual tree.
    /// </summary>
    public class FrontPanelCanvas : GuidelinePanel, INotifyPropertyChanged
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FrontPanelCanvas"/> class.
        /// </summary>
        public FrontPanelCanvas()
        {
            // The canvas must be focusable so that a click on bare panel area can take keyboard
            // focus away from a control.
            PlatformSupport.SetFocusable(this, true);
            // No focus rectangle is drawn around the whole panel while it holds focus.
            FocusVisualStyle = null;
            // Tab from the last element wraps back to the first instead of leaving the panel.
            KeyboardNavigation.SetTabNavigation(
                this,
                KeyboardNavigationMode.Cycle);
            MouseLeftButtonDown += HandleMouseLeftButtonDown;
            HorizontalAlignment = HorizontalAlignment.Stretch;
            VerticalAlignment = VerticalAlignment.Stretch;
            Background = Brushes.White;
            ClipToBounds = true;
            AllowDrop = true;
            // The style is a dynamic resource reference, so it follows later changes to the
            // resource. The key is a fixed name and is not translated.
            SetResourceReference(
                StyleProperty,
                LocalizationHelpers.NotLocalized("FrontPanelCanvasStyle"));
        }

        /// <summary>
        /// Identifies the <see cref="ControlSkin"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ControlSkinProperty =
            DependencyProperty.Register(
               "ControlSkin",
               typeof(string),
               typeof(FrontPanelCanvas),
               null);

        /// <summary>
        /// Identifies the <see cref="FrontPanelResizeMode"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FrontPanelResizeModeProperty =
            DependencyProperty.Register(
            "FrontPanelResizeMode",
            typeof(FrontPanelResizeMode),
            typeof(FrontPanelCanvas),
            new PropertyMetadata(FrontPanelResizeMode.FixedSize));

        /// <summary>
        /// Gets or sets the resize behavior of the panel.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public FrontPanelResizeMode FrontPanelResizeMode
        {
            get { return (FrontPanelResizeMode)GetValue(FrontPanelResizeModeProperty); }
            set { SetValue(FrontPanelResizeModeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the skin for controls on panel.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string ControlSkin
        {
            // The property is registered without metadata, so the skin is null until set.
            get { return (string)GetValue(ControlSkinProperty); }
            set { SetValue(ControlSkinProperty, value); }
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="name">The name of the property.</param>
        protected virtual void OnPropertyChanged(string name)
        {
            // The handler is copied first so that an unsubscribe between the null check and the
            // call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        private static bool ParentHasFocus(UIElement source)
        {
            // This walks up from the event source and reports whether some element on the way to
            // the canvas holds keyboard focus.
            return VisualTreeWalker.FindAncestorOfType<UIElement>(
                source, // Start at event source and work up the visual tree
                true,
                element =>
                    element.AsUIElement != null &&
                    element.AsUIElement.IsKeyboardFocused, // To find one that has keyboard focus
                element => element.AsUIElement is FrontPanelCanvas) != null; // But don't go past FrontPanelCanvas ancestor
        }

        private void HandleMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            bool noFocusedElement = KeyboardHelpers.FocusedElement == null;
            bool frontPanelIsUnderMouse = Mouse.DirectlyOver is FrontPanelCanvas;
            // The canvas takes focus when nothing has focus, when the click hit the bare canvas,
            // or when nothing between the clicked element and the canvas is focused. Otherwise, as
            // when clicking inside a focused control, that control keeps focus.
            if (noFocusedElement || frontPanelIsUnderMouse || !ParentHasFocus(e.OriginalSource as UIElement))
            {
                Focus();
            }
        }
    }
}
