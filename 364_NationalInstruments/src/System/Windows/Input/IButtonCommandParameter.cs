using System.Diagnostics.CodeAnalysis;

namespace System.Windows.Input
{
    /// <summary>
    /// An interface denoting that the implementing class supports using a
    /// CommandParameter that handles checked commands.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "2#",
           Justification = @"This is needed to preserve C back character compatibility for existing code.")]
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix",
            Justification = @"This is needed to preserve C# back character compatibility for existing code.")]
    public interface IButtonCommandParameter
    {
        /// <summary> 
        /// This is set by the child classes and should be true when the value has been changed.
        /// If so, the value is posted to the CommandParameter.
        /// </summary>
        bool ValueChanged { get; set; }

        /// <summary>
        /// Gets or sets whether the value is checked.
        /// </summary>
        bool IsChecked { get; set; }
    }
}
