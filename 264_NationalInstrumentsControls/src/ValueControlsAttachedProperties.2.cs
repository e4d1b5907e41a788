using System;
using System.Linq.Expressions;
using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Supports interactions with <see cref="IValueControl{T}"/>s.
    /// </summary>
    public static class ValueControlsAttachedProperties
    {
        /// <summary>
        /// Builds a closed generic delegate per runtime control type, so the typed ValueChanging
        /// event can be hooked without knowing TValue at compile time.
        /// </summary>
        private static readonly IGenericMaker<Func<DependencyObject, bool, object>> _updateRegistrationMaker =
            GenericMemberUtility.CreateMethodMaker<DependencyObject, bool, object>(
                () => UpdateValueChangingEventRegistration<IValueControl<object>, object>(null, false));

        /// <summary>
        /// Identifies the UpdateValueOnValueChanging attached dependency property.
        /// </summary>
        public static readonly DependencyProperty UpdateValueOnValueChangingProperty =
            DependencyProperty.RegisterAttached("UpdateValueOnValueChanging", typeof(bool), typeof(ValueControlsAttachedProperties),
                new PropertyMetadata(false, UpdateValueOnValueChangingChanged));

        private static void UpdateValueOnValueChangingChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            // Types that the maker cannot close over IValueControl<T> give null and are silently
            // skipped. Setting true twice subscribes twice, because the handler is added each
            // time.
            _updateRegistrationMaker.Make(d.GetType())?.Invoke(d, /*register*/(bool)e.NewValue);
        }

        private static object UpdateValueChangingEventRegistration<TControl, TValue>(TControl control, bool register)
            where TControl : IValueControl<TValue>
        {
            if (register)
            {
                control.ValueChanging += ValueControlValueChanging;
            }
            else
            {
                control.ValueChanging -= ValueControlValueChanging;
            }

            return null;
        }

        private static void ValueControlValueChanging<TValue>(object sender, ValueChangingEventArgs<TValue> e)
        {
            // Pushes the in-progress value into Value on every change, so bindings see edits
            // before they are committed.
            sender.AssertType<IValueControl<TValue>>().Value = e.NewValue;
        }

        /// <summary>
        /// Gets the value of the <see cref="UpdateValueOnValueChangingProperty" /> that is attached to the given element.
        /// </summary>
        /// <param name="element">The element to query.</param>
        /// <returns>The value of the <see cref="UpdateValueOnValueChangingProperty" /> that is attached to the given <paramref name="element" />.</returns>
        public static bool GetUpdateValueOnValueChanging(DependencyObject element)
        {
            element.GuardParam("element").NotNull();
            return (bool)element.GetValue(UpdateValueOnValueChangingProperty);
        }

        /// <summary>
        /// Sets the given <paramref name="value" /> on <see cref="UpdateValueOnValueChangingProperty" /> of the given <paramref name="element" />.
        /// </summary>
        /// <param name="element">The element to set the value on.</param>
        /// <param name="value">The value of the <see cref="UpdateValueOnValueChangingProperty" />.</param>
        public static void SetUpdateValueOnValueChanging(DependencyObject element, bool value)
        {
            element.GuardParam("element").NotNull();
            element.SetValue(UpdateValueOnValueChangingProperty, value);
        }
    }
}
