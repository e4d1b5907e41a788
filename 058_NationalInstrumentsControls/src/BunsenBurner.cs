namespace NationalInstruments.Controls
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using NationalInstruments.Common;

    /// <summary>
    /// The <see cref="BunsenBurner"/> control is a Control that illustrates a
    /// burning flame based upon a percentage value.
    /// </summary>
    [DefaultProperty("ValuePercent")]
    public class BunsenBurner : Control
    {
        #region Private Fields

        private Flame _flame;

        #endregion

        #region Public Properties

        /// <summary>
        /// The depicted value percent to display, Default is 100. 
        /// </summary>
        /// <remarks>Valid values are 0 to 100, with 100 defined as a fully lit flame. The gyrations in the 
        /// flame are dependent on how close the value percent is to 100.</remarks>
        [Category("Appearance")]
        public double ValuePercent
        {
            get { return (double)GetValue(ValuePercentProperty); }

            set { SetValue(ValuePercentProperty, value); }
        }

        #endregion

        #region Dependency Properties

        /// <summary>
        /// The value percent to display.
        /// </summary>
        public static readonly DependencyProperty ValuePercentProperty =
            DependencyProperty.Register(
                "ValuePercent",
                typeof(double),
                typeof(BunsenBurner),
            new PropertyMetadata(100.0, ValuePercentChanged));
        #endregion

        #region Construction and Destruction

        /// <summary>
        /// Initializes a new instance of the BunsenBurner class.
        /// </summary>
        public BunsenBurner()
        {
            // The default style is looked up by this exact type, so BunsenBurner gets its own
            // template rather than one keyed to a base type.
            base.DefaultStyleKey = typeof(BunsenBurner);
        }
        #endregion

        #region Overrides of framework

        /// <summary>
        /// Looks up the flame template part and applies the current value percent to it.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // If the template lacks the part, or it is not a Flame, _flame stays null and value
            // changes are ignored until a suitable template is applied.
            _flame = GetTemplateChild("PART_Flame") as Flame;
            // Values set before the template existed never reached a flame, so the current value
            // is pushed to the newly found part here.
            OnValuePercentChanged();
        }
        #endregion

        #region Dependency Property Change Handler

        private static void ValuePercentChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var bb = (BunsenBurner)sender;
            bb.OnValuePercentChanged();
        }
        #endregion

        #region Protected and Private Methods

        /// <summary>
        /// Takes action when the ValuePercent property changes.
        /// </summary>
        protected virtual void OnValuePercentChanged()
        {
            if (_flame != null)
            {
                // The value is passed through unchanged; Flare clamps it to 0-100 when sizing its
                // rows.
                _flame.ValuePercent = this.ValuePercent;
            }
        }

        #endregion
    }
}
