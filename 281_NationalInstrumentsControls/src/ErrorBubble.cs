using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments.Restricted;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides default error bubble with a scrolling region.
    /// Use <see cref="ContentControl.Content"/> to set the error to be displayed.
    /// Use <see cref="QuoteLocation"/> to control on which side of the background the quote is located.
    /// </summary>
    public class ErrorBubble : ContentControl
    {
        /// <summary>
        /// A single routed command is shared by all bubbles.
        /// </summary>
        private static readonly RoutedCommand _resetRoutedCommand;
        /// <summary>
        /// Set while the callback writes back an old value, so the nested callback that this write
        /// raises is ignored.
        /// </summary>
        private bool _privateBackingFieldForProperty_QuoteLocation_RevertingDependencyPropertyChange_SL;

        /// <summary>
        /// Initializes the class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static ErrorBubble()
        {
            // The command must exist before InitializeType builds the class binding from it.
            _resetRoutedCommand = new RoutedCommand("Reset", typeof(ErrorBubble));

            QuoteLocationProperty = DependencyProperty.Register(
                "QuoteLocation",
                typeof(HorizontalLocation),
                typeof(ErrorBubble),
                new PropertyMetadata(
                    HorizontalLocation.Left,
                    QuoteLocationChangedShim
                ));

            // Class command bindings are registered once per type, not per instance.
            InitializeType();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorBubble"/> class. 
        /// </summary>
        public ErrorBubble()
        {
            // Makes the default style for ErrorBubble, not for ContentControl, apply to this
            // control.
            DefaultStyleKey = typeof(ErrorBubble);
            InitializeInstance();
        }

        /// <summary>
        /// Identifies the <see cref="QuoteLocation"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty QuoteLocationProperty;

        /// <summary>
        /// Determines on which side the quote is located within the background.
        /// </summary>
        /// <value>Default is <see cref="HorizontalLocation.Left"/>.</value>
        public HorizontalLocation QuoteLocation
        {
            get { return (HorizontalLocation)GetValue(QuoteLocationProperty); }
            set { SetValue(QuoteLocationProperty, value); }
        }

        private static void QuoteLocationChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = (ErrorBubble)d;
            // Returns early for the callback raised by the revert below.
            if (owner._privateBackingFieldForProperty_QuoteLocation_RevertingDependencyPropertyChange_SL) return;
            var value = e.NewValue;
            // Any value of the enum type can be stored, including undefined numbers, so validity
            // is checked here after the value has been set.
            var isValidEnumValue = DependencyPropertyCallbacks.IsValidEnum<HorizontalLocation>(value);
            if (!isValidEnumValue)
            {
                // The flag brackets the write-back so the nested callback returns early instead of
                // validating the old value again.
                owner._privateBackingFieldForProperty_QuoteLocation_RevertingDependencyPropertyChange_SL = true;
                owner.SetValue(QuoteLocationProperty, e.OldValue);
                owner._privateBackingFieldForProperty_QuoteLocation_RevertingDependencyPropertyChange_SL = false;
                // The guard fails only after the old value has been restored, so the property
                // never keeps the invalid value.
                DalneLix.GuardParam(value, "value").Satisfies(false, "'{0}' is not a valid value for property 'QuoteLocation'.", value);
            }
        }
        /// <summary>
        /// Occurs when the user selects the "Reset" command.
        /// </summary>
        public event System.EventHandler Reset;

        /// <summary>
        /// Performs custom processing when the <see cref="Reset"/> event is raised.
        /// </summary>
        /// <param name="e">Event data associated with the event.</param>
        protected virtual void OnReset(System.EventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));

            // CompareExchange with null and null is an atomic read of the event field. The handler
            // is then invoked from this snapshot.
            var handler = System.Threading.Interlocked.CompareExchange(ref Reset, null, null);
            if (!object.ReferenceEquals(handler, null))
                handler(this, e);
        }

        /// <summary>
        /// Command to reset the error bubble.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO: make this a static member once SL is able to reference it the correct way")]
        public RoutedCommand ResetCommand
        {
            // Every bubble returns the same static command instance.
            get { return _resetRoutedCommand; }
        }

        static void InitializeType()
        {
            var _resetCommandBinding = new CommandBinding(_resetRoutedCommand, ExecuteResetCommand);
            FrameworkExtensions.RegisterClassCommandBindings(typeof(ErrorBubble), new CommandBinding[] { _resetCommandBinding, });
        }

        void InitializeInstance()
        {
            // Pairs with the class command bindings registered in InitializeType.
            this.EnableSilverlightClassCommandBindings();
        }

        private static void ExecuteResetCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // The sender is the bubble on which the Reset command was executed.
            var owner = sender.AssertType<ErrorBubble>();
            owner.OnReset(System.EventArgs.Empty);
        }
    }
}
