namespace NationalInstruments.Core
{
    /// <summary>
    /// A command parameter with a checked state.
    /// </summary>
    public interface ICheckableCommandParameter : ICommandParameter
    {
        /// <summary>
        /// Gets or sets the checked state; null is indeterminate.
        /// </summary>
        bool? IsChecked { get; set; }
    }
}
