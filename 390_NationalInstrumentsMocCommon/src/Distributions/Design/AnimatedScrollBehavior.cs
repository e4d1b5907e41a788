using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using System.Linq;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// Provides attached properties that enable xaml controls to synchronize a scroll viewer's vertical position.
    /// </summary>
    internal static class AnimatedScrollBehavior
    {
        // Current implementation uses an C# runtime created storyboard to animate storyboards.
        // Given the unusual geometry of our scroll viewers - both horizontal and vertical scroll bars, with horizontal
        // content that expands to the left we are not able to easily use a native scroll pattern. 
        private static EasingMode EasingMode { get; set; } = EasingMode.EaseOut;
        /// <summary>
        /// Ranges from 1 to 5 through the power command; 3 gives a cubic ease.
        /// </summary>
        private static int EasingPower { get; set; } = 3;

        /// <summary>
        /// Animated scroll viewer "vertical offset" attached property.
        /// </summary>
        public static readonly DependencyProperty VerticalOffsetProperty =
            DependencyProperty.RegisterAttached("VerticalOffset", typeof(double), typeof(AnimatedScrollBehavior),
                new UIPropertyMetadata(0.0, OnVerticalOffsetChanged));

        /// <summary>
        /// Picks the easing mode for every later scroll animation, since the setting is static and
        /// shared by all scroll viewers.
        /// </summary>
        internal static readonly ShellRelayCommand EasingModeCommand = new ShellRelayCommand(ExecuteEasingMode, CanExecuteEasingMode)
        {
            UniqueId = DistributionCommands.DistributionCommandsUniqueIdPrefix + "EasingMode",
            LabelTitle = "Easing mode",
            Weight = 1
        };

        /// <summary>
        /// Picks the easing power for every later scroll animation, shared the same way as the
        /// easing mode.
        /// </summary>
        internal static readonly ShellRelayCommand EasingPowerCommand = new ShellRelayCommand(ExecuteEasingPower, CanExecuteEasingPower)
        {
            UniqueId = DistributionCommands.DistributionCommandsUniqueIdPrefix + "EasingPower",
            LabelTitle = "Easing power",
            Weight = 1
        };

        /// <summary>
        /// Setter for the vertical offset attached property.
        /// </summary>
        /// <param name="target">The target to set.</param>
        /// <param name="value">The value to set.</param>
        public static void SetVerticalOffset(FrameworkElement target, double value)
        {
            target.SetValue(VerticalOffsetProperty, value);
        }

        /// <summary>
        /// Getter for the vertical offset attached property.
        /// </summary>
        /// <param name="target">The target to get.</param>
        /// <returns>The vertical scroll offset position.</returns>
        public static double GetVerticalOffset(FrameworkElement target)
        {
            return (double)target.GetValue(VerticalOffsetProperty);
        }

        /// <summary>
        /// Setting the attached property does nothing on elements that are not scroll viewers; this
        /// is what lets the storyboard drive ScrollToVerticalOffset.
        /// </summary>
        private static void OnVerticalOffsetChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            (target as ScrollViewer)?.ScrollToVerticalOffset((double)e.NewValue);
        }

        /// <summary>
        /// Animate vertical offset to given point
        /// </summary>
        /// <param name="scrollViewer">Scroll viewer to animate</param>
        /// <param name="offset">Point position in scroll viewer</param>
        public static void AnimateScrollToPosition(ScrollViewer scrollViewer, Point offset)
        {
            // The offset is relative, so the target is the current offset plus offset.Y; for
            // example 200 plus 650 gives 850 over 250 ms.
            var animation = new DoubleAnimation()
            {
                From = scrollViewer.VerticalOffset,
                To = scrollViewer.VerticalOffset + offset.Y,
                Duration = GetDurationForScrollDistance(offset),
                EasingFunction = new PowerEase() { Power = EasingPower, EasingMode = EasingMode }
            };

            var storyboard = new Storyboard();

            storyboard.Children.Add(animation);
            // The animation drives the attached property rather than VerticalOffset, because
            // ScrollViewer.VerticalOffset is read-only.
            Storyboard.SetTarget(animation, scrollViewer);
            Storyboard.SetTargetProperty(animation, new PropertyPath(VerticalOffsetProperty));
            storyboard.Begin();
        }

        /// <summary>
        /// Longer jumps get more time, based on the absolute distance: up to 500 gives 100 ms, up
        /// to 1000 gives 250 ms, and more gives 500 ms.
        /// </summary>
        private static Duration GetDurationForScrollDistance(SMPoint offset)
        {
            if (Math.Abs(offset.Y) <= 500)
            {
                return new Duration(new TimeSpan(0, 0, 0, 0, 100));
            }
            else if (Math.Abs(offset.Y) <= 1000)
            {
                return new Duration(new TimeSpan(0, 0, 0, 0, 250));
            }
            else
            {
                return new Duration(new TimeSpan(0, 0, 0, 0, 500));
            }
        }

        private static bool CanExecuteEasingMode(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Filling Choices and Chosen here keeps the choice list in step with the current
            // static value each time the command is queried.
            var choice = (IChoiceCommandParameter)parameter;
            choice.Choices = Enum.GetValues(typeof(EasingMode)).Cast<EasingMode>().Select(e => new ChoiceCommandParameterChoice(e, null, e.ToString()));
            choice.Chosen = EasingMode;
            return true;
        }

        private static void ExecuteEasingMode(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            EasingMode = (EasingMode)((IChoiceCommandParameter)parameter).Chosen;
        }

        private static bool CanExecuteEasingPower(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var choice = (IChoiceCommandParameter)parameter;
            // Only powers 1 to 5 are offered, so ExecuteEasingPower can cast Chosen to int.
            choice.Choices = new int[] { 1, 2, 3, 4, 5 }.Select(e => new ChoiceCommandParameterChoice(e, null, e.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            choice.Chosen = EasingPower;
            return true;
        }

        private static void ExecuteEasingPower(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            EasingPower = (int)((IChoiceCommandParameter)parameter).Chosen;
        }
    }
}
