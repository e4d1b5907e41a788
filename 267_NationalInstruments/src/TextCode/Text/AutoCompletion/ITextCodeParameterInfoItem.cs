namespace NationalInstruments.TextCode.Text.AutoCompletion
{
    /// <summary>
    /// Represents a parameter in a <see cref="TextCodeSourceCodeEditor">TextCodeSourceCodeEditor</see> code-completion overload list.
    /// </summary>
    public interface ITextCodeParameterInfoItem
    {
        /// <summary>
        /// Gets the description of the parameter item.
        /// </summary>
        string Description { get; }
        
        /// <summary>
        /// Gets whether the parameter should be highlighted.
        /// </summary>
        bool Selected { get; }
    }
}
