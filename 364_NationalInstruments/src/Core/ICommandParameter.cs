namespace NationalInstruments.Core
{
    /// <summary>
    /// The parameter a command visual passes to its command.
    /// </summary>
    public interface ICommandParameter
    {
    }
}
