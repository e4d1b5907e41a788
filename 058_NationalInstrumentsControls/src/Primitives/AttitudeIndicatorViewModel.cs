namespace NationalInstruments.Controls.Primitives
{
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;
    using NationalInstruments.Controls.Internal;
    using NationalInstruments.Restricted;

    /// <summary>
    /// Facilitates the data flow of an <see cref="AttitudeIndicator"/> to a list of UIElements independent of a tree.
    /// </summary>
    public sealed class AttitudeIndicatorViewModel : DependencyObject
    {
        /// <summary>
        /// Identifies the <c>Source</c> attached property.
        /// </summary>
        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.RegisterAttached("Source", typeof(AttitudeIndicator), typeof(AttitudeIndicatorViewModel), new PropertyMetadata(null, SourceChanged));

        /// <summary>
        /// The two private properties exist only as binding targets, so changes on the indicator
        /// reach OnParentPropertyChanged.
        /// </summary>
        private static readonly DependencyProperty ForegroundProperty =
            DependencyProperty.Register("Foreground", typeof(Brush), typeof(AttitudeIndicatorViewModel), new PropertyMetadata(null, OnParentPropertyChanged));

        private static readonly DependencyProperty UpperForegroundProperty =
            DependencyProperty.Register("UpperForeground", typeof(Brush), typeof(AttitudeIndicatorViewModel), new PropertyMetadata(null, OnParentPropertyChanged));

        private static readonly DependencyProperty ActualUpperForegroundPropertyKey =
            DependencyProperty.Register("ActualUpperForeground", typeof(Brush), typeof(AttitudeIndicatorViewModel), new PropertyMetadata(null));

        /// <summary>
        /// This is the same property under an internal name, so internal code can bind to
        /// ActualUpperForeground.
        /// </summary>
        internal static readonly DependencyProperty ActualUpperForegroundProperty = ActualUpperForegroundPropertyKey;

        /// <summary>
        /// The constructor is private; instances are created only by SourceChanged, one per
        /// assigned indicator.
        /// </summary>
        private AttitudeIndicatorViewModel(AttitudeIndicator parent)
        {
            // The bindings are set before the first update so that their current values are
            // already in place.
            BindingOperations.SetBinding(this, UpperForegroundProperty, parent.CreateBinding(AttitudeIndicator.UpperForegroundProperty));
            BindingOperations.SetBinding(this, ForegroundProperty, parent.CreateBinding(AttitudeIndicator.ForegroundProperty));

            // When both bound brushes stay null, no change callback fires, so the initial result
            // is set explicitly here.
            this.UpdateFinalForeground();
        }

        /// <summary>
        /// Gets the actual <see cref="System.Windows.Media.Brush"/> used to paint the <see cref="AttitudeIndicator"/> above the horizon.
        /// </summary>
        public Brush ActualUpperForeground
        {
            get { return (Brush)this.GetValue(ActualUpperForegroundProperty); }
            // Only UpdateFinalForeground writes this value.
            private set { this.SetValue(ActualUpperForegroundPropertyKey, value); }
        }

        private Brush Foreground
        {
            get { return (Brush)this.GetValue(ForegroundProperty); }
            set { this.SetValue(ForegroundProperty, value); }
        }

        private Brush UpperForeground
        {
            get { return (Brush)this.GetValue(UpperForegroundProperty); }
            set { this.SetValue(UpperForegroundProperty, value); }
        }

        /// <summary>
        /// Gets the value of the <c>Source</c> attached property on a specified object.
        /// </summary>
        /// <param name="element">The element on which the attached property is written.</param>
        /// <returns>The value of the <c>Source</c> attached property on a specified object.</returns>
        public static AttitudeIndicator GetSource(UIElement element)
        {
            element.NotNull("element");
            return (AttitudeIndicator)element.GetValue(SourceProperty);
        }

        /// <summary>
        /// Sets the value of the <c>Source</c> attached property on a specified object.
        /// </summary>
        /// <param name="element">The element on which to set the attached property.</param>
        /// <param name="value">The property value to set.</param>
        public static void SetSource(UIElement element, AttitudeIndicator value)
        {
            element.NotNull("element");
            element.SetValue(SourceProperty, value);
        }

        /// <summary>
        /// Invoked when the value of the <see cref="SourceProperty"/> changes.
        /// </summary>
        /// <param name="sender">The object on which the dependency property has changed.</param>
        /// <param name="args">Arguments which describe the changed value.</param>
        private static void SourceChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var fe = sender as FrameworkElement;
            if (fe != null)
            {
                var attitudeIndicator = (AttitudeIndicator)args.NewValue;
                // Each new Source builds a fresh view model and replaces DataContext, and a null
                // Source clears it. Senders that are not FrameworkElements are ignored.
                fe.DataContext = (attitudeIndicator != null) ? new AttitudeIndicatorViewModel(attitudeIndicator) : null;
            }
        }

        private void UpdateFinalForeground()
        {
            // A null UpperForeground falls back to Foreground; the result is null only when both
            // are null.
            this.ActualUpperForeground = this.UpperForeground ?? this.Foreground;
        }

        /// <summary>
        /// Both private properties share this handler, so a change to either one recomputes the
        /// result.
        /// </summary>
        private static void OnParentPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            ((AttitudeIndicatorViewModel)sender).UpdateFinalForeground();
        }
    }
}
