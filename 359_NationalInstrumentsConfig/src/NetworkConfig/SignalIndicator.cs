namespace NationalInstruments.Config.NetworkConfig
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Signal indicator.
    /// </summary>
    public partial class SignalIndicator : UserControl
    {
        /// <summary>
        /// The value dependancy property.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value",
            typeof(int),
            typeof(SignalIndicator), 
            new PropertyMetadata(100, OnValuePropertyChanged));

        /// <summary>
        /// Initializes a new instance of the <see cref="SignalIndicator"/> class.
        /// </summary>
        public SignalIndicator()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public int Value
        {
            get { return (int)this.GetValue(ValueProperty); }
            set { this.SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Called when [value property changed].
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        public static void OnValuePropertyChanged(object source, DependencyPropertyChangedEventArgs e)
        {
            // The callback runs only when Value changes, not for the default of 100. The XAML's
            // initial all-active bars must match that default.
            var s = (SignalIndicator)source;
            var val = (int)e.NewValue;

            // These keys must match the Style keys in SignalIndicator.xaml.
            var inactive = s.Resources["InactiveBarStyle"] as Style;
            var active = s.Resources["ActiveBarStyle"] as Style;
            
            // Each bar lights only above its threshold. 0 or less shows no bars, 1–20 one bar, 55
            // three bars, and 81 or more all five.
            s.Bar1.Style = val > 0 ? active : inactive;
            s.Bar2.Style = val > 20 ? active : inactive;
            s.Bar3.Style = val > 40 ? active : inactive;
            s.Bar4.Style = val > 60 ? active : inactive;
            s.Bar5.Style = val > 80 ? active : inactive;
        }
    }
}
