using System;
using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides attached properties and methods for manipulating value controls.
    /// </summary>
    public static class ValueControlsAttachedProperties
    {
        /// <summary>
        /// The lambda is only a template naming the generic method. The maker closes it over the
        /// concrete control type at run time.
        /// </summary>
        private static readonly IGenericMaker<Func<DependencyObject, bool, object>> _updateRegistrationMaker = GenericMemberUtility.CreateMethodMaker<DependencyObject, bool, object>(() => UpdateValueChangingEventRegistration<IValueControl<object>, object>(null, false));

        private static void UpdateValueOnValueChangingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // This runs only when the attached value actually changes, so subscribe and
            // unsubscribe calls alternate. Types for which no delegate is made are skipped by the
            // null check.
            _updateRegistrationMaker.Make(d.GetType())?.Invoke(d, (bool)e.NewValue);
        }

        private static object UpdateValueChangingEventRegistration<TControl, TValue>(TControl control, bool register) where TControl : IValueControl<TValue>
        {
            if (register)
            {
                control.ValueChanging += ValueControlValueChanging;
            }
            else
            {
                control.ValueChanging -= ValueControlValueChanging;
            }

            // Returns null only to fit the Func<DependencyObject, bool, object> shape the maker
            // expects.
            return null;
        }

        private static void ValueControlValueChanging<TValue>(object sender, ValueChangingEventArgs<TValue> e)
        {
            // Copies each in-progress value into Value, so bindings on Value update while the user
            // is still changing it.
            sender.AssertType<IValueControl<TValue>>().Value = e.NewValue;
        }

        /// <summary>
        /// Get if the binding updates the source on the ValueChanging event for the given element.
        /// </summary>
        /// <param name="element">the element.</param>
        /// <returns>the value.</returns>
        public static bool GetUpdateValueOnValueChanging(DependencyObject element)
        {
            // A null element fails validation before the property is read.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            return (bool)element.GetValue(UpdateValueOnValueChangingProperty);
        }

        /// <summary>
        /// Set if the binding updates the source on the ValueChanging event for the given element.
        /// </summary>
        /// <param name="element">the element.</param>
        /// <param name="value">the value.</param>
        public static void SetUpdateValueOnValueChanging(DependencyObject element, bool value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            element.SetValue(UpdateValueOnValueChangingProperty, value);
        }

        #region Attached Properties

        /// <summary>
        /// Gets if the binding updates the source on the ValueChanging event.
        /// </summary>
        public static readonly DependencyProperty UpdateValueOnValueChangingProperty = DependencyProperty.RegisterAttached("UpdateValueOnValueChanging", typeof(bool), typeof(ValueControlsAttachedProperties), new PropertyMetadata(false, UpdateValueOnValueChangingChanged));

        #endregion
    }
}
