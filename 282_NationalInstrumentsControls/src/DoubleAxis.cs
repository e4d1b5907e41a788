namespace NationalInstruments.Controls
{
    /// <summary>
    /// An <see cref="Axis{T}"/> that maps between <see cref="double"/> and <see cref="double"/> values.
    /// </summary>
    public class DoubleAxis : Axis<double>
    {}
}
