namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// A function for a job to run on a minion: its name and its arguments.
    /// </summary>
    public interface IFunctionRequest
    {
        string Name { get; }

        IFunctionArgs Arguments { get; }
    }

    /// <summary>
    /// The arguments of a function, as the JSON array the minion receives.
    /// </summary>
    public interface IFunctionArgs
    {
        string SerializedArgs { get; }
    }
}
