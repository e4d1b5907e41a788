using System.Windows;
using NationalInstruments.Comparison.Shell;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design
{
    /// <summary>
    /// Implements methods that modify or restore adorned element when IsModified property changes values.
    /// </summary>
    public static class ModifyAdornedElementBehavior
    {
        /// <summary>
        /// Provides access to the IsModified dependency property that enables visual elements to modify or restore their adorned element.
        /// </summary>
        public static readonly DependencyProperty IsModifiedProperty =
            DependencyProperty.RegisterAttached(
                "IsModified",
                typeof(bool),
                typeof(ModifyAdornedElementBehavior),
                new UIPropertyMetadata(false, OnIsModifiedPropertyChanged));

        #region IsModifiedProperty, GetIsModified, SetIsModified

        /// <summary>
        /// Retrieves IsModified property of a given dependency object.
        /// </summary>
        /// <param name="ownerControl">The object whose IsModified property is required.</param>
        /// <returns>Value of IsModified property of the object.</returns>
        public static bool GetIsModified(DependencyObject ownerControl)
        {
            return (bool)ownerControl.GetValue(IsModifiedProperty);
        }

        /// <summary>
        /// Sets IsModified property of a given dependency object.
        /// </summary>
        /// <param name="ownerControl">The object whose IsModified property needs to be set.</param>
        /// <param name="value">Value to which IsModified property needs to be set.</param>
        public static void SetIsModified(DependencyObject ownerControl, bool value)
        {
            ownerControl.SetValue(IsModifiedProperty, value);
        }

        #endregion

        #region Private Methods

        private static void OnIsModifiedPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            // Objects without the owner interface or without a modifier are ignored; the attached
            // value is still stored.
            var ownerControl = dependencyObject as IAdornedElementModifierOwner;
            if (ownerControl?.AdornedElementModifier != null)
            {
                // WPF calls this only when the value actually changes, so setting false on an
                // unmodified element restores nothing.
                if (GetIsModified(dependencyObject))
                {
                    // Modify and Restore always receive the owner's current AdornedElement, read
                    // at the time of each change.
                    ownerControl.AdornedElementModifier.ModifyAdornedElement(ownerControl.AdornedElement);
                }
                else
                {
                    ownerControl.AdornedElementModifier.RestoreAdornedElement(ownerControl.AdornedElement);
                }
            }
        }

        #endregion
    }
}
