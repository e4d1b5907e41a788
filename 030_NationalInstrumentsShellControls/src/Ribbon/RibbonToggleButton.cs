using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.ShellControls.Ribbon
{
    /// <summary>
    /// A RibbonButton that is checked or unchecked when selected.
    /// </summary>
    public class RibbonToggleButton : RibbonButton
    {
        /// <summary>
        /// Creates a RibbonToggleButton
        /// </summary>
        /// <param name="size">The size of the ribbon toggle button.</param>
        /// <param name="command">The ribbon command.</param>
        /// <returns>A ribbon toggle button.</returns>
        [SuppressMessage("Microsoft.Design",
             "CA1011:ConsiderPassingBaseTypesAsParameters",
             Justification = "Want people using ribboncommand")]
        public static RibbonToggleButton Create(RibbonItemSize size, RibbonCommand command)
        {
            // Command and Size come straight from the arguments; a null command is passed through
            // as given. Size is assigned first, so the Command setter picks tooltips for it.
            return new RibbonToggleButton
            {
                Size = size,
                Command = command
            };
        }
    }
}
