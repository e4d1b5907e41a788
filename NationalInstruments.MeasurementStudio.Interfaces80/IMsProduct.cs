namespace NationalInstruments.MeasurementStudio.Interfaces80
{
    /// <summary>
    /// The host's product service: names the product that the tools run in.
    /// </summary>
    public interface IMsProduct
    {
        string ProductName { get; }
    }
}
