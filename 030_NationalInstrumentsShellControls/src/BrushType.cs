namespace NationalInstruments.ShellControls
{
    /// <summary>
    /// Enumerates the type of brush, which determines the properties exposed
    /// by the brush editor controls.
    /// </summary>
    /// <remarks>This enumeration should contain a value for every flavor of
    /// <see cref="System.Windows.Media.Brush"/> in Silverlight and WPF.</remarks>
    public enum BrushType
    {
        /// <summary>
        /// No brush has been assigned yet or the current brush type is not supported.
        /// </summary>
        None = 0,
                
        /// <summary>
        /// The brush is a <see cref="System.Windows.Media.RadialGradientBrush" />
        /// </summary>
        RadialGradientBrush,

        /// <summary>
        /// The brush is a <see cref="System.Windows.Media.LinearGradientBrush" />
        /// </summary>
        LinearGradientBrush,

        /// <summary>
        /// The brush is a <see cref="System.Windows.Media.SolidColorBrush" />
        /// </summary>
        SolidColorBrush
    }
}
