/*
 * Shows a value as the UI element produced by a ValuePresenter and places it as the
 * ContentPresenter's Content. Changing Value, changing the ValuePresenter, or a change inside the
 * current presenter each ends in Present. Present asks the presenter to visualize the value,
 * passing in the element shown before, and replaces Content only when a different element comes
 * back.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Visualizes <see cref="SingleValuePresenter.Value"/> with the <see cref="SingleValuePresenter.ValuePresenter"/>.
    /// </summary>
    public class SingleValuePresenter : ContentPresenter
    {
        #region Fields, Initialization

        /// <summary>
        /// Identifies the <see cref="ValuePresenter"/> dependency property.
        /// </summary>
        public static readonly System.Windows.DependencyProperty ValuePresenterProperty;

        /// <summary>
        /// Identifies the <see cref="Value"/> dependency property.
        /// </summary>
        public static readonly System.Windows.DependencyProperty ValueProperty;

        
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static SingleValuePresenter()
        {
            // Both properties default to null, so nothing is shown until a value and a presenter
            // are both set.
            ValueProperty =
                DependencyProperty.Register(
                    "Value",
                    typeof(object),
                    typeof(SingleValuePresenter),
                    new PropertyMetadata(null, OnPropertyChanged));

            ValuePresenterProperty =
                DependencyProperty.Register(
                    "ValuePresenter",
                    typeof(ValuePresenter),
                    typeof(SingleValuePresenter),
                    new PropertyMetadata(null, ValuePresenterChangedShim));
        }
        #endregion Fields, Initialization

        #region Properties

        /// <summary>
        /// Gets or sets the <see cref="ValuePresenter"/> used to visualize <see cref="Value"/>.
        /// </summary>
        /// <value>The <see cref="ValuePresenter"/> to use.</value>
        public ValuePresenter ValuePresenter
        {
            get { return (ValuePresenter)GetValue(ValuePresenterProperty); }
            set { SetValue(ValuePresenterProperty, value); }
        }

        private static void ValuePresenterChangedShim(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var instance = (SingleValuePresenter)d;
            // If no local value is set, the value is a default and gets frozen.
            var localValue = instance.ReadLocalValue(ValuePresenterProperty);
            // UnsetValue means no local value is set, so the presenter comes from a default, style
            // or similar source, where it may be shared and is frozen. The as cast gives null for
            // a presenter that is not a Freezable.
            if (ReferenceEquals(localValue, DependencyProperty.UnsetValue))
            {
                (e.NewValue as Freezable).SafeFreeze();
            }

            // Moves ValuePresenterSubpropertyChanged_SL from the old presenter to the new one, so
            // edits inside the presenter also trigger Present again.
            e.OldValue.SafeSubpropertyChanged(instance.ValuePresenterSubpropertyChanged_SL, false);
            e.NewValue.SafeSubpropertyChanged(instance.ValuePresenterSubpropertyChanged_SL, true);

            instance.OnValuePresenterChanged();
        }

        private void ValuePresenterSubpropertyChanged_SL(object sender, System.EventArgs e) { OnValuePresenterChanged(); }

        /// <summary>
        /// Gets or sets the value to visualize.
        /// </summary>
        /// <value>The value to visualize.</value>
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Property is distinct from DependencyObject.GetValue member.")]
        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        private void Present()
        {
            var presenter = ValuePresenter;
            var value = Value;
            // When the presenter or value is null, the current content is cleared.
            if (presenter != null && value != null)
            {
                // The element shown before is passed to Visualize, so the presenter can update and
                // return it again instead of building a new one.
                var oldValue = PresentedValue;
                var args = new Primitives.ValuePresenterArgs(System.Globalization.CultureInfo.CurrentCulture);
                var newValue = ValuePresenter.Visualize(value, args, oldValue);
                // Content is assigned only for a different reference, which avoids resetting
                // Content to the same element.
                if (!ReferenceEquals(newValue, oldValue))
                {
                    PresentedValue = newValue;
                }
            }
            else
            {
                PresentedValue = null;
            }
        }

        /// <summary>
        /// Returns null when Content is not a UIElement, so Visualize then receives no previous
        /// element.
        /// </summary>
        internal UIElement PresentedValue
        {
            get { return Content as UIElement; }
            set { Content = value; }
        }

        #endregion Properties

        #region Event handlers

        /// <summary>
        /// Registered only for Value; presenter changes go through ValuePresenterChangedShim.
        /// </summary>
        private static void OnPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var owner = (SingleValuePresenter)sender;
            owner.Present();
        }

        private void OnValuePresenterChanged()
        {
            Present();
        }

        #endregion Event handlers
    }
}
