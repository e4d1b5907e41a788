namespace NationalInstruments.Core
{
    /// <summary>
    /// A command parameter with a checked state.
    /// </summary>
    public interface ICheckableCommandParameter
    {
    }
}
