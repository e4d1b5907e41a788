namespace NationalInstruments.ShellControls
{
    #region Using Directives

    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;

    using NationalInstruments.Controls;
    using NationalInstruments.ShellControls.Internal;
    #endregion

    /// <summary>
    /// Represents a new control.
    /// </summary>
    /// <typeparam name="TData">
    /// The backing <see cref="Type"/> of the control. This must be a numeric type.
    /// </typeparam>
    public partial class NullableNumericTextBox<TData>
    {
        #region Properties
        private static readonly Range<TData> _defaultRange;

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty RangeProperty;
        #endregion

        #region Event Handlers
        /// <summary>
        /// Reading Ops here creates the per-type operations on first use during static
        /// construction.
        /// </summary>
        private static Range<TData> GenerateDefaultRange()
        {
            return Ops.DefaultRange;
        }
        private static void RangeChanged(Object sender, DependencyPropertyChangedEventArgs args)
        {
            var target = (NullableNumericTextBox<TData>)sender;

            // Only notifies subclasses; the new range is not pushed to the core box from this
            // class.
            target.OnRangeChanged((Range<TData>)args.NewValue); ;
        }
        /// <summary>
        /// Called when the <see cref="Range"/> changes.
        /// </summary>
        protected virtual void OnRangeChanged(Range<TData> newValue) { }

        /// <summary>
        /// Gets or sets <see cref="Range{TValue}"/> of the <see cref="CoreNumeric"/>.
        /// </summary>
        public Range<TData> Range
        {
            get { return (Range<TData>)GetValue(RangeProperty); }
            set { SetValue(RangeProperty, value); }
        }
        #endregion
    }
}
