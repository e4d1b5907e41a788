namespace NationalInstruments.ShellControls
{
    #region Using Directives

    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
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
        /// <summary>
        /// Held per closed generic type, so Double and Int32 boxes each get their own operations.
        /// </summary>
        private static INullableNumericTextBoxOperations<TData> _ops;
        private static readonly TData _defaultInterval;

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty IntervalProperty;
        #endregion

        #region Constructors
        private static TData GenerateDefaultInterval()
        {
            return Ops.DefaultInterval;
        }
        private static INullableNumericTextBoxOperations<TData> Ops
        {
            get
            {
                // Filled lazily; two threads reaching this at once may both call the factory, and
                // the last result is kept.
                if (_ops == null)
                {
                    _ops = NullableNumericTextBoxOperationsFactory.GetOps<TData>();
                }

                return _ops;
            }
        }
		
        #endregion

        #region Event Handlers
        private static void IntervalChanged(Object sender, DependencyPropertyChangedEventArgs args)
        {
            var target = (NullableNumericTextBox<TData>)sender;

            // Like Range, the new interval is only reported to subclasses, not forwarded.
            target.OnIntervalChanged((TData)args.NewValue); ;
        }
        /// <summary>
        /// Called when the <see cref="Interval"/> changes.
        /// </summary>
        protected virtual void OnIntervalChanged(TData newValue) { }

        /// <summary>
        /// Gets or sets the <see cref="Interval"/> of the <see cref="CoreNumeric"/>.
        /// </summary>
        public TData Interval
        {
            get { return (TData)GetValue(IntervalProperty); }
            set { SetValue(IntervalProperty, value); }
        }
        #endregion
    }
}
