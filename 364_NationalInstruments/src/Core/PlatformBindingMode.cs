namespace NationalInstruments.Core
{
    /// <summary>
    /// Direction of a binding, with the values of the WPF <see cref="System.Windows.Data.BindingMode"/>.
    /// </summary>
    public enum PlatformBindingMode
    {
        TwoWay = 0,
        OneWay = 1,
    }
}
