namespace NationalInstruments.MeasurementStudio.Interfaces80
{
    /// <summary>
    /// Tells how an error is to be handled and how severe it is.
    /// </summary>
    public enum ErrorType
    {
        Default,
        Unknown,
        Notification,
        Warning,
        Error,
        FatalError,
        InvalidOperation,
        MissingComponent,
        Service
    }
}
