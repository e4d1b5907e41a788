namespace NationalInstruments.Skyline.MessageBus.Interfaces
{
    /// <summary>
    /// A result that may carry an <see cref="MessageBus.Error"/>.
    /// </summary>
    public interface IHasError
    {
        Error Error { get; }

        bool HasError { get; }
    }
}
