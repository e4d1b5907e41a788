using System.Windows;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Defines a number of attached dependency properties that can be set
    /// <see cref="FrameworkElement" />. These properties can be used to animate
    /// the <see cref="FrameworkElement" />.
    /// </summary>
    public sealed class AnimationProperties
    {
        /// <summary>
        /// Private so the class serves only as the owner of the attached properties.
        /// </summary>
        private AnimationProperties() { }

        /// <summary>
        /// backing data for the animations
        /// </summary>
        public static readonly DependencyProperty AnimationsProperty =
            DependencyProperty.RegisterAttached("Animations", typeof(AnimationsContainer), typeof(AnimationProperties), null);

        /// <summary>
        /// Gets the animations.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns></returns>
        public static AnimationsContainer GetAnimations(DependencyObject obj)
        {
            // The cast throws if a value of another type was stored; a missing value returns null.
            return (AnimationsContainer)obj.GetValue(AnimationsProperty);
        }

        /// <summary>
        /// Sets the animations.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        public static void SetAnimations(DependencyObject obj, object value)
        {
            // Accepts object so XAML can assign it, but the property only accepts
            // AnimationsContainer values.
            obj.SetValue(AnimationsProperty, value);
        }
    }
}
