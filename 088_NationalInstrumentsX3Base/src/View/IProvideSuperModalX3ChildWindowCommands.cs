namespace NationalInstruments.X3.Base.View
{
    using System.Windows;

    /// <summary>
    /// Interface for objects that want to control the DataContext of a supermodal X3ChildWindow.
    /// </summary>
    public interface IProvideSuperModalX3ChildWindowCommands
    {
        /// <summary>
        /// Provides the commands.
        /// </summary>
        /// <param name="forWho">For who.</param>
        void ProvideCommands(UIElement forWho);
    }
}
