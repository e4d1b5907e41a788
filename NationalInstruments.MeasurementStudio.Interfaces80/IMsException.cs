namespace NationalInstruments.MeasurementStudio.Interfaces80
{
    /// <summary>
    /// An exception that carries a suggestion to recover from it and the way it is to be handled.
    /// </summary>
    public interface IMsException
    {
        string Suggestion { get; }

        ErrorType ErrorType { get; }
    }
}
