namespace NationalInstruments.X3.Base.View
{
    using System.Windows;

    /// <summary>
    /// Interface for objects that provide commands for a modal child window.
    /// </summary>
    public interface IProvideModalX3ChildWindowCommands
    {
        /// <summary>
        /// Provides the commands.
        /// </summary>
        /// <param name="forWho">For who.</param>
        void ProvideCommands(UIElement forWho);
    }
}
