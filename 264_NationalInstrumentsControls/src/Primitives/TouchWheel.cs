using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// The NumericKnob supports a touchwheel. This control supports dragging with manipulation (touch or mouse).
    /// </summary>
    [TemplatePart(Name = "PART_WheelMarks", Type = typeof(FrameworkElement))]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class TouchWheel : Control
    {
        static TouchWheel()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(TouchWheel),
                new FrameworkPropertyMetadata(typeof(TouchWheel)));

            // The wheel is driven only by touch or mouse manipulation, so it is left out of the
            // Tab order.
            KeyboardNavigation.IsTabStopProperty.OverrideMetadata(
                typeof(TouchWheel), new FrameworkPropertyMetadata(false));

            InitializeType();
        }

        /// <summary>
        /// Occurs when the control is being used and the value is changed.
        /// </summary>
        public event EventHandler<WheelChangedEventArgs> WheelChanged;

        /// <summary>
        /// Raises the <see cref="ManipulationStarting"/> event.
        /// </summary>
        /// <param name="e">Contains information about the event.</param>
        protected override void OnManipulationStarting(ManipulationStartingEventArgs e)
        {
            base.OnManipulationStarting(e);
            // Translations are reported relative to the wheel itself.
            e.ManipulationContainer = this;
            // Each gesture starts from zero so leftover sub-step pixels from an earlier drag do
            // not carry over.
            _currentPixelDelta = 0;
        }

        /// <summary>
        /// Called when this element gets new manipulation data.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnManipulationDelta(ManipulationDeltaEventArgs e)
        {
            base.OnManipulationDelta(e);

            // Subtracted because dragging up gives a negative screen Y, and upward motion should
            // count as a positive step.
            _currentPixelDelta -= e.DeltaManipulation.Translation.Y;
            int secondaryPixelDelta;
            // Truncation toward zero: with 30 pixels per step, 75 accumulated pixels give delta 2
            // and remainder 15; -75 gives -2 and -15.
            int delta = Math.DivRem((int)_currentPixelDelta, PixelsPerWheelIncrement, out secondaryPixelDelta);

            // The marks shift by the remainder only, so they slide within one step and snap back
            // as each whole step is emitted.
            _transform.Y = (-1) * secondaryPixelDelta;
            // Only the remainder is kept, so whole steps already reported are never counted again.
            _currentPixelDelta = secondaryPixelDelta;

            if (delta != 0)
            {
                OnWheelChanged(new WheelChangedEventArgs(delta));
            }
        }

        /// <summary>
        /// Called before inertia (which occurs after the manipulation ends) begins for this element.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnManipulationInertiaStarting(ManipulationInertiaStartingEventArgs e)
        {
            base.OnManipulationInertiaStarting(e);

            double velocity = e.TranslationBehavior.InitialVelocity.Y;

            // Limit the amount of inertia that can occur.
            e.TranslationBehavior.InitialVelocity = new Vector(0, MathUtility.Clamp(velocity, -.7, .7));

            // Limit the rate of deceleration.
           e.TranslationBehavior.DesiredDeceleration = 0.001;
        }

        /// <summary>
        /// (internal) Raises the <see cref="WheelChanged" /> event.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected virtual void OnWheelChanged(WheelChangedEventArgs e)
        {
            DalneLix.NotNull(e.GuardParam(nameof(e)));
                       
            WheelChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Applies the template to an UI element.  This overriden method establishes
        /// a reference to the wheel marks template part.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            WheelMarks = GetTemplateChild("PART_WheelMarks") as FrameworkElement;
            InitializeTemplateParts();
        }

        private static void InitializeType()
        {
            UIElement.IsManipulationEnabledProperty.OverrideMetadata(
                typeof(TouchWheel), new FrameworkPropertyMetadata(true));
        }

        private void InitializeTemplateParts()
        {
            // A template without PART_WheelMarks leaves _transform null, so OnManipulationDelta
            // then throws when it sets _transform.Y.
            if (WheelMarks == null)
            {
                return;
            }

            _transform = new TranslateTransform();
            WheelMarks.RenderTransform = _transform;
        }

        private const int PixelsPerWheelIncrement = 30;
        private double _currentPixelDelta;
        private TranslateTransform _transform;

        /// <summary>
        /// Gets the root wheel element that can be manipulated by the user.
        /// </summary>
        protected FrameworkElement WheelMarks { get; private set; }
    }

    /// <summary>
    /// Provides data for the <see cref="TouchWheel.WheelChanged"/> event.
    /// </summary>
    public sealed class WheelChangedEventArgs : EventArgs
    {
        #region public API

        /// <summary>
        /// Constructs a WheelChangedEventArgs instance given the delta.
        /// </summary>
        /// <param name="delta">The number of wheel positions moved.</param>
        public WheelChangedEventArgs(int delta)
        {
            Delta = delta;
        }

        /// <summary>
        /// Gets the amount that the wheel has rotated. Positive numbers indicate clockwise rotation.
        /// Negative numbers indicate counter-clockwise rotation.
        /// </summary>
        /// <value>The amount that the wheel has rotated.</value>
        public int Delta { get; }

        #endregion
    }
}
