using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Animation;

namespace NationalInstruments.Config.Hardware
{
    /// <summary>
    /// ProgressInfo is a custom ProgressBar (of type ProgressBar) which
    /// enters an Indeterminate state while its progress is zero and
    /// animates any other progress change.
    /// </summary>
    public class ProgressInfo : ProgressBar
    {
        /// <summary>
        /// The update interval for updating the progress of the progress bar.
        /// </summary>
        static readonly TimeSpan UpdateInterval = new TimeSpan(0, 0, 0, 1);

        /// <summary>
        /// Created once in the constructor and reused for every non-zero progress change, so a new
        /// change restarts the same storyboard rather than adding a second one.
        /// </summary>
        private Storyboard _progressStoryboard;
        private DoubleAnimation _progressAnimation;

        /// <summary>
        /// Create the ProgressInfo (progress bar or progress bar)
        /// </summary>
        public ProgressInfo()
        {
            // Default the progress bar to indeterminate. This is a workaround
            // due to the fact that the style defined for this control's visual
            // states doesn't explicity state an IsIndeterminate animation.
            // This effectively enforces users to have to set IsIndeterminate.
            this.IsIndeterminate = true;
            // Must run in the constructor, because UpdateProgress uses both fields as soon as
            // Progress changes to a non-zero value.
            InitializeStoryboard();
        }

        private void InitializeStoryboard()
        {
            this._progressStoryboard = new Storyboard();
            this._progressAnimation = new DoubleAnimation();

            // The storyboard and the animation share one interval, so each non-zero change takes
            // one second to play out.
            this._progressStoryboard.Duration = new Duration(UpdateInterval);
            this._progressAnimation.Duration = new Duration(UpdateInterval);

            Storyboard.SetTarget(this._progressAnimation, this);
            // The animation drives the inherited ProgressBar.Value, while Progress holds only the
            // target value.
            Storyboard.SetTargetProperty(this._progressAnimation, new PropertyPath("(ProgressBar.Value)"));

            this._progressStoryboard.Children.Add(this._progressAnimation);

            // Ease-out makes the bar move quickly at first and slow down as it nears the target.
            QuadraticEase quadraticEase = new QuadraticEase();
            quadraticEase.EasingMode = EasingMode.EaseOut;
            this._progressAnimation.EasingFunction = quadraticEase;
        }

        /// <summary>
        /// ProgressInfo on the progress bar between 0 and 1.
        /// </summary>
        public double Progress
        {
            get 
            { 
                return (double)GetValue(ProgressProperty);
            }
            set { SetValue(ProgressProperty, value); }
        }

        /// <summary>
        /// ProgressInfo is the DependencyProperty for the Progress property.
        /// </summary>
        public static readonly DependencyProperty ProgressProperty =
            DependencyProperty.Register("Progress", typeof(double), typeof(ProgressInfo), 
            new PropertyMetadata(0.0, new PropertyChangedCallback(OnProgressPropertyChanged)));

        /// <summary>
        /// For example, a change from 0.3 to 0.6 animates Value from 0.3 to 0.6 over one second. A
        /// later change to 0 shows the indeterminate state instead of animating.
        /// </summary>
        private void UpdateProgress(double oldValue, double newValue)
        {
            // Progress of 0 is the default case, which will enter an Indeterminate
            // state. Any non-zero progress updates can occur through animation.
            if (newValue == 0)
            {
                this.IsIndeterminate = true;
            }
            else
            {
                this.IsIndeterminate = false;
                // From is the previous Progress value, not the bar's current displayed Value. A
                // change that arrives mid-animation therefore restarts from the last target.
                this._progressAnimation.From = oldValue;
                this._progressAnimation.To = newValue;
                this._progressStoryboard.Begin();
            }
        }

        /// <summary>
        /// Both casts hold because Progress is registered as a double with a default of 0.0.
        /// </summary>
        private static void OnProgressPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            double oldValue = (double)e.OldValue;
            double newValue = (double)e.NewValue;

            ((ProgressInfo)sender).UpdateProgress(oldValue, newValue);
        }
    }
}
