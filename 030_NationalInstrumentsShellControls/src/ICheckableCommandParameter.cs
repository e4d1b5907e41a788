namespace NationalInstruments.ShellControls
{
    /// <summary>
    /// Provide a command with an interface for which items can be checked. This interface is 
    /// optional --- if not provided by a CommandParameter, then the command's CommandParameter gets
    /// returned and the checked state is false.
    /// </summary>
    public interface ICheckableCommandParameter
    {
        /// <summary>
        /// Gets/Sets the parameter object itself.
        /// </summary>
        object Parameter { get; set; }

        /// <summary>
        /// True if the item is checked.
        /// </summary>
        bool IsChecked { get; set; }
    }
}
