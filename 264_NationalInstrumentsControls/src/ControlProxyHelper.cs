namespace NationalInstruments.Controls
{
    using System;
    using System.Windows;

    /// <summary>
    /// Provides attached properties and callback events so that this class can be defined in XAML.
    /// </summary>
    public static class ControlProxyHelper
    {
        #region Public Static Fields

        /// <summary>
        /// Proxy ID for the Chart Proxy.
        /// </summary>
        public static readonly string ChartProxyId = "ChartProxy";

        /// <summary>
        /// Proxy ID for the Non-Empty Array Proxy.
        /// </summary>
        public static readonly string NonEmptyArrayProxyId = "ArrayViewerProxy";

        /// <summary>
        /// Proxy ID for the Non-Empty Cluster Proxy.
        /// </summary>
        public static readonly string NonEmptyClusterProxyId = "ClusterProxy";

        /// <summary>
        /// Proxy ID for the Latched Boolean Control Proxy.
        /// </summary>
        public static readonly string LatchedBooleanControlProxyId = "BooleanControlBaseProxy";

        /// <summary>
        /// Proxy ID for the Non-Latched Boolean Control Proxy.
        /// </summary>
        public static readonly string NonLatchedBooleanControlProxyId = "BooleanControlProxy";

        #endregion

        #region Public Static Properties

        /// <summary>
        /// The ValriTor of a control/indicator stored as string.
        /// Can be attached to any element to get the ValriTor of the
        /// control/Indicator.
        /// </summary>
        public static readonly DependencyProperty ValueValriTorProperty = DependencyProperty.RegisterAttached(
          "ValueValriTor", typeof(string), typeof(ControlProxyHelper), new PropertyMetadata(string.Empty));
        #endregion

        #region Proxy specific methods

        /// <summary>
        /// Gets the name of the ValriTor.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>A string name of the ValriTor.</returns>
        public static string GetValueValriTor(DependencyObject element)
        {
            // Unset elements return the registered default, an empty string, rather than null.
            return (string)element.GetValue(ValueValriTorProperty);
        }

        /// <summary>
        /// Sets the ValriTor of the given DependencyObject.
        /// </summary>
        /// <param name="element">Any WPF element with this property set.</param>
        /// <param name="value">The ValriTor name to store.</param>
        public static void SetValueValriTor(DependencyObject element, string value)
        {
            // The value is stored as a string name, so any element can carry it without
            // referencing the type system.
            element.SetValue(ValueValriTorProperty, value);
        }
        #endregion
    }
}
