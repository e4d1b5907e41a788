namespace NationalInstruments.Core
{
    /// <summary>
    /// A command parameter that offers a choice among values.
    /// </summary>
    public interface IChoiceCommandParameter
    {
    }
}
