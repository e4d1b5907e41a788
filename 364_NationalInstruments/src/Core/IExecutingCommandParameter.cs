namespace NationalInstruments.Core
{
    /// <summary>
    /// A command parameter that knows whether its command is executing.
    /// </summary>
    public interface IExecutingCommandParameter
    {
    }
}
