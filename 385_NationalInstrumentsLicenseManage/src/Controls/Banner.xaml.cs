/*
 * Shows a message bar whose visibility follows the IsShowing property. Hosts bind MessageText and
 * IsShowing. IsShowingChangedCallback turns each change of IsShowing into a Visibility change. The
 * close button clears IsShowing, and the two-way binding carries that dismissal back to the bound
 * source.
 */
using NationalInstruments.LicenseManagement.Engine;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace NationalInstruments.LicenseManagement.UI.Controls
{
    [ExcludeFromCodeCoverage]
    public partial class Banner
    {
        /// <summary>
        /// Defaults to an empty string, so a banner with no binding shows no text rather than null.
        /// </summary>
        public static readonly DependencyProperty MessageTextProperty = DependencyProperty.Register("MessageText",
            typeof(string), typeof(Banner), new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// The binding is two-way by default, so when CloseButton_Click sets false the value is
        /// written back to the host's source property without the XAML having to ask for
        /// Mode=TwoWay.
        /// </summary>
        public static readonly DependencyProperty IsShowingProperty = DependencyProperty.Register("IsShowing", typeof(bool), typeof(Banner),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, IsShowingChangedCallback));

        private static readonly TimeSpan AnimationDuration = TimeSpan.FromSeconds(0.3);

        private bool _isAnimating;

        public Banner()
        {
            InitializeComponent();
            IsShowing = false;
            // Hidden keeps the banner's layout space, unlike the Collapsed state that the callback
            // sets when IsShowing later turns false.
            Visibility = Visibility.Hidden;
        }

        public string MessageText
        {
            get => (string) GetValue(MessageTextProperty);
            set => SetValue(MessageTextProperty, value);
        }

        public bool IsShowing
        {
            get => (bool) GetValue(IsShowingProperty);
            set => SetValue(IsShowingProperty, value);
        }

        /// <summary>
        /// Maps the new value to Visibility: true gives Visible and false gives Collapsed. A sender
        /// that is not a Banner is ignored.
        /// </summary>
        private static void IsShowingChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            if (args.OldValue == args.NewValue)
            {
                return;
            }

            if (dependencyObject is Banner banner)
            {
                banner.Visibility = (bool) args.NewValue ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// While _isAnimating is set, clicks are dropped. Otherwise clearing IsShowing both
        /// collapses the banner through the change callback and pushes false to the bound source.
        /// </summary>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            if (_isAnimating)
            {
                return;
            }

            IsShowing = false;
        }

        private void SlideAnimation(Visibility targetVisibility)
        {
            try
            {
                if (_isAnimating)
                {
                    return;
                }

                _isAnimating = true;

                Visibility = Visibility.Visible;

                DoubleAnimation animation;

                if (targetVisibility == Visibility.Visible)
                {
                    Height = 0;
                    animation = new DoubleAnimation(MaxHeight, AnimationDuration);
                }
                else
                {
                    Height = MaxHeight;
                    animation = new DoubleAnimation(0, AnimationDuration);
                }

                animation.Completed += (sender, args) =>
                {
                    Visibility = targetVisibility;
                    _isAnimating = false;
                };

                BeginAnimation(HeightProperty, animation);
            }
            catch (Exception e)
            {
                Logger.LogException(e.Message);
                Visibility = targetVisibility;
                _isAnimating = false;
            }
        }
    }
}
