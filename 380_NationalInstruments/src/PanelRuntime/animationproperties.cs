using System.Windows;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Provides access to animations associated with an element. 
    /// </summary>
    /// <remarks>This class is used internally.</remarks>
    public sealed class AnimationProperties
    {
        #region Construction
        /// <summary>
        /// Prevents a default instance of the <see cref="AnimationProperties"/> class from being created.
        /// </summary>
        /// <remarks>This method is used internally.</remarks>
        private AnimationProperties()
        {
        }
        #endregion

        /// <summary>
        /// Gets the animations.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>The animations.</returns>
        public static AnimationsContainer GetAnimations(DependencyObject obj)
        {
            // This returns null when no container was set on obj, because the property has no
            // default value.
            return (AnimationsContainer)obj.GetValue(AnimationsProperty);
        }

        /// <summary>
        /// Sets the animations.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The animations.</param>
        public static void SetAnimations(DependencyObject obj, object value)
        {
            // The value is typed as object, but the property only accepts an AnimationsContainer
            // or null. SetValue throws for any other type.
            obj.SetValue(AnimationsProperty, value);
        }

        #region Public and Protected Members
        /// <summary>
        /// Identifies the <see cref="AnimationsProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AnimationsProperty =
            DependencyProperty.RegisterAttached(
            "Animations",
                typeof(AnimationsContainer),
                typeof(AnimationProperties));
        #endregion
    }
}
