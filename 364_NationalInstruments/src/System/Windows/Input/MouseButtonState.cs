using System.Diagnostics.CodeAnalysis;

namespace System.Windows.Input
{
    /// <summary>
    /// Describes the state of the mouse button using a 2-value logic.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1712:DoNotPrefixEnumValuesWithTypeName",
            Justification = @"A) This interface mirrors Microsoft's and B) WPF API describes the context in
        which the enum values are used")]
    public enum MouseButtonState
    {
        /// <summary>
        /// The button is released.
        /// </summary>
        Released  = 0,

        /// <summary>
        /// The button is pressed.
        /// </summary>
        Pressed = 1,
    }
}
