using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents an item in the <see cref = "LVTabControl" />.
    /// </summary>
    public class LVTabItem : System.Windows.Controls.TabItem
    {
        #region Dependency Properties

        /// <summary>
        /// Identifies the UnselectedBrush dependency property.
        /// </summary>
        public static readonly DependencyProperty UnselectedBrushProperty =
            DependencyProperty.Register(nameof(UnselectedBrush), typeof(Brush), typeof(LVTabItem), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the HeaderForeground dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderForegroundProperty =
            DependencyProperty.Register(nameof(HeaderForeground), typeof(Brush), typeof(LVTabItem), new PropertyMetadata(Brushes.Black));
        #endregion
        #region Properties

        /// <summary>
        /// Gets or sets the brush to use for diplaying unselected tabs.
        /// </summary>
        public Brush UnselectedBrush 
        {
            get => (Brush)GetValue(UnselectedBrushProperty);

            set => SetValue(UnselectedBrushProperty, value);
        }

        /// <summary>
        /// Gets or sets the brush to use for displaying tab headers.
        /// </summary>
        public Brush HeaderForeground 
        {
            get => (Brush)GetValue(HeaderForegroundProperty);

            set => SetValue(HeaderForegroundProperty, value);
        }
        #endregion
        #region Method Overrides

        /// <inheritdoc/>
        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            // Shift+Tab that lands on the tab itself from outside its content is passed on into
            // the content. Backward tabbing therefore continues inside the page instead of
            // stopping on the tab.
            base.OnGotKeyboardFocus(e);

            // Make sure our tab can get the focus.
            if (IsFocused && IsTabStop &&
                e.KeyboardDevice.IsKeyDown(Key.Tab) &&
                KeyboardHelpers.IsShiftKeyDown())
            {
                var content = Content as FrameworkElement;
                // OldFocus may be null or not a FrameworkElement. Either case counts as focus
                // arriving from outside the content.
                var oldFocus = e.OldFocus as FrameworkElement;

                // The focus moved from out of our sub tree to us, so pass focus down to the correct child.
                if (content != null && (oldFocus == null || !oldFocus.IsDescendantOf(content)))
                {
                    // Previous matches the backward direction of Shift+Tab.
                    content.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                }
            }
        }
        #endregion
    }
}
