namespace NationalInstruments.Core
{
    /// <summary>
    /// A command parameter that knows whether its command is executing.
    /// </summary>
    public interface IExecutingCommandParameter
    {
        /// <summary>
        /// Gets or sets whether the command of this parameter is executing.
        /// </summary>
        bool Executing { get; set; }
    }
}
