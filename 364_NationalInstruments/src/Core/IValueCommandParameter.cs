namespace NationalInstruments.Core
{
    /// <summary>
    /// A command parameter that carries a value (a text box's text, a choice's selection, a check box's state);
    /// the commands read and set it through this interface.
    /// </summary>
    public interface IValueCommandParameter : ICommandParameter
    {
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        object Value { get; set; }
    }
}
