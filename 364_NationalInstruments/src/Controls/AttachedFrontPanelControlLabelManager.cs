namespace NationalInstruments.Controls
{
    using System.Windows;
    using NationalInstruments.Restricted;

    /// <summary>
    /// The attached property manager which manages the label for the <see cref="T:NationalInstruments.Controls.IAttachedFrontPanelControl" />.
    /// </summary>
    public static class AttachedFrontPanelControlLabelManager
    {
        /// <summary>
        /// Gets the label for the <paramref name="element" />.
        /// </summary>
        /// <param name="element">The element for which to get the label.</param>
        /// <returns>UIElement as the label</returns>
        public static UIElement GetLabel(UIElement element)
        {
            // The element must not be null; a missing label is returned as null, the metadata
            // default.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // The cast throws if something other than a UIElement was stored, but the property's
            // registered type rules that out.
            var retValue = (UIElement)element.GetValue(LabelProperty);
            return retValue;
        }

        /// <summary>
        /// Sets the label for the <paramref name="element" />.
        /// </summary>
        /// <param name="element">The element for which to set the label.</param>
        /// <param name="value">The label to set.</param>
        public static void SetLabel(UIElement element, UIElement value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(LabelProperty, value);
        }

        /// <summary>
        /// The dependency property that can be used to place a label on an element.
        /// </summary>
        public static readonly DependencyProperty LabelProperty =
                DependencyProperty.RegisterAttached(
                "Label", typeof(UIElement), typeof(AttachedFrontPanelControlLabelManager), new PropertyMetadata(null));

        /// <summary>
        /// Returns a boolean as to whether the control is locked or not
        /// </summary>
        /// <param name="element">Dependency object</param>
        /// <returns>A boolean value indicating whether the control is locked or not</returns>
        public static bool GetIsLocked(DependencyObject element)
        {
            // This needs no cast check, since the registered default is false; a null element
            // throws NullReferenceException, because this accessor has no guard, unlike the label
            // ones.
            return (bool)element.GetValue(IsLockedProperty);
        }

        /// <summary>
        /// Set's the boolean property to uniquely identify the control to be locked
        /// </summary>
        /// <param name="element">Dependency object</param>
        /// <param name="value">Boolean value indicating whether the control is locked or not</param>
        public static void SetIsLocked(DependencyObject element, bool value)
        {
            // Setting this on any DependencyObject is allowed; it is not limited to UIElement like
            // the label property.
            element.SetValue(IsLockedProperty, value);
        }

        /// <summary>
        /// Wires up a locked property to be used by controls without having to change the namespaces
        /// </summary>
        public static readonly DependencyProperty IsLockedProperty =
                DependencyProperty.RegisterAttached(
                "IsLocked", typeof(bool), typeof(AttachedFrontPanelControlLabelManager), new PropertyMetadata(false));
    }
}
