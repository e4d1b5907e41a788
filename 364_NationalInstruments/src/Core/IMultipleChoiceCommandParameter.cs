namespace NationalInstruments.Core
{
    /// <summary>
    /// A command parameter that offers several values to choose from at once.
    /// </summary>
    public interface IMultipleChoiceCommandParameter
    {
    }
}
