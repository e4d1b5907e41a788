/*
 * Shows one of three visual states in a single group: spinning, stopped after having spun, or not
 * yet started. When the template is applied, it starts the "SpinStoryBoard" storyboard from the
 * LayoutRoot resources, marks the template as applied, and sets the state without transitions.
 * Later changes to IsSpinning set the state with transitions.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace NationalInstruments.Config.Controls
{
    [TemplatePart(Name = "LayoutRoot", Type = typeof(FrameworkElement))]
    [TemplateVisualState(GroupName = SpinStatesGroupName, Name = StoppedVisualStateName)]
    [TemplateVisualState(GroupName = SpinStatesGroupName, Name = NotStartedVisualStateName)]
    [TemplateVisualState(GroupName = SpinStatesGroupName, Name = SpinningVisualStateName)]
    public class WaitSpinner : Control
    {
        public const string SpinStatesGroupName = "SpinStates";
        public const string NotStartedVisualStateName = "NotStarted";
        public const string SpinningVisualStateName = "Spinning";
        public const string StoppedVisualStateName = "Stopped";

        /// <summary>
        /// Defaults to true, so a new spinner enters the Spinning state as soon as its template is
        /// applied.
        /// </summary>
        public static readonly DependencyProperty IsSpinningProperty =
            DependencyProperty.Register
            (
                "IsSpinning",
                typeof(bool),
                typeof(WaitSpinner),
                new PropertyMetadata(true, OnIsSpinningPropertyChanged)
            );

        /// <summary>
        /// Until OnApplyTemplate runs, a true IsSpinning does not count as having started.
        /// </summary>
        private bool _templateApplied;
        /// <summary>
        /// Latches true the first time the control spins with a template applied and is never
        /// cleared, so later turning IsSpinning off shows Stopped rather than NotStarted.
        /// </summary>
        private bool _started;

        public WaitSpinner()
        {
            DefaultStyleKey = typeof(WaitSpinner);
        }

        public bool IsSpinning
        {
            get { return (bool) GetValue(IsSpinningProperty); }
            set { SetValue(IsSpinningProperty, value); }
        }

        private static void OnIsSpinningPropertyChanged(
            object sender, 
            DependencyPropertyChangedEventArgs e
        )
        {
            ((WaitSpinner)sender).UpdateState(true);
        }

        public override void OnApplyTemplate()
        {
            FrameworkElement layoutRoot = GetTemplateChild("LayoutRoot") as FrameworkElement;
            if (layoutRoot != null)
            {
                // If the resource is missing or is not a Storyboard, the animation is skipped
                // rather than failing.
                Storyboard storyboard = layoutRoot.Resources["SpinStoryBoard"] as Storyboard;
                if (storyboard != null)
                {
                    storyboard.Begin();
                }
            }
            
            _templateApplied = true;

            UpdateState(false);
        }

        private void UpdateState(bool useTransitions)
        {
            if (IsSpinning)
            {
                // Example: setting IsSpinning to false before any template is applied leaves
                // _started false, so the control shows NotStarted.
                if (_templateApplied) 
                {
                    _started = true;
                }

                VisualStateManager.GoToState(this, SpinningVisualStateName, useTransitions);
            }
            else if (_started)
            {
                VisualStateManager.GoToState(this, StoppedVisualStateName, useTransitions);
            }
            else
            {
                VisualStateManager.GoToState(this, NotStartedVisualStateName, useTransitions);
            }
        }
    }
}
