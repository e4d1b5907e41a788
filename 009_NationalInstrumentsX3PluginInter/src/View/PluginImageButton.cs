using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.X3.PluginInterfaces.View
{
    /// <summary>
    /// A Button whose ControlTemplate comes from the theme. It can raise itself with Canvas.ZIndex
    /// while hovered or pressed.
    /// </summary>
    public class PluginImageButton : Button
    {
        /// <summary>
        /// Defaults to true, so buttons change their ZIndex unless this is turned off.
        /// </summary>
        public static readonly DependencyProperty ModifyZIndexOnMouseOverProperty =
            DependencyProperty.Register("ModifyZIndexOnMouseOver", typeof(bool), typeof(PluginImageButton), new PropertyMetadata(true));

        public static readonly DependencyProperty ImageSourceProperty =
            DependencyProperty.Register("ImageSource", typeof(ImageSource), typeof(PluginImageButton), null);

        public static readonly DependencyProperty ImageSourcePressedProperty =
            DependencyProperty.Register("ImageSourcePressed", typeof(ImageSource), typeof(PluginImageButton), null);

        public static readonly DependencyProperty ImageSourceMouseOverProperty =
            DependencyProperty.Register("ImageSourceMouseOver", typeof(ImageSource), typeof(PluginImageButton), null);

        public static readonly DependencyProperty ImageSourceDisabledProperty =
            DependencyProperty.Register("ImageSourceDisabled", typeof(ImageSource), typeof(PluginImageButton), null);

        public bool ModifyZIndexOnMouseOver
        {
            get { return (bool)GetValue(ModifyZIndexOnMouseOverProperty); }
            set { SetValue(ModifyZIndexOnMouseOverProperty, value); }
        }

        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        public ImageSource ImageSourcePressed
        {
            get { return (ImageSource)GetValue(ImageSourcePressedProperty); }
            set { SetValue(ImageSourcePressedProperty, value); }
        }

        public ImageSource ImageSourceMouseOver
        {
            get { return (ImageSource)GetValue(ImageSourceMouseOverProperty); }
            set { SetValue(ImageSourceMouseOverProperty, value); }
        }

        public ImageSource ImageSourceDisabled
        {
            get { return (ImageSource)GetValue(ImageSourceDisabledProperty); }
            set { SetValue(ImageSourceDisabledProperty, value); }
        }

        public PluginImageButton()
        {
            // this is important because the style (ControlTemplate, in fact)
            // is actually part of the theme and not part of this assembly.
            DefaultStyleKey = typeof(PluginImageButton);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // wireup specific vsm methods

            // well, if you write your own style/ct, this will fail. 
            // I can't find a way around it... I can't derive the type of the root grid or find the first grid descendent via appropriate extension methods...
            var child = (Grid)VisualTreeHelper.GetChild(this, 0);

            var groups = VisualStateManager.GetVisualStateGroups(child);

            // Throws if the template has no VisualStateGroup named "CommonStates", because First()
            // requires a match. The handler is added on every template application and never
            // removed.
            var commonStatesGroup = groups.Cast<VisualStateGroup>().Where(a => a.Name == "CommonStates").First();

            commonStatesGroup.CurrentStateChanged += CommonStates_CurrentStateChanged;
        }

        private void CommonStates_CurrentStateChanged(object sender, VisualStateChangedEventArgs e)
        {
            // When this is off, ZIndex is left as it is. Turning it off while raised leaves the
            // button at 2.
            if (ModifyZIndexOnMouseOver)
            {
                // Only MouseOver and Pressed raise the button. Every other CommonStates state,
                // such as Normal or Disabled, drops it back to 0.
                if (e.NewState.Name == "MouseOver" ||
                    e.NewState.Name == "Pressed")
                {
                    // using '2' because the selected edge/block "sticks" above the chrome
                    SetValue(Canvas.ZIndexProperty, 2);
                }
                else
                {
                    // This writes a local value of 0, which replaces any ZIndex set on the button
                    // from outside.
                    SetValue(Canvas.ZIndexProperty, 0);
                }
            }
        }
    }
}
