using System.Windows;

namespace NationalInstruments.ContextHelp.Overridables
{
     /// <summary>
    /// An interface which exists in core. Hosts are expected to implement this interface.
    /// This interface helps to find or generate a help id for the given dependency object
    /// which supports context help.
    /// </summary>
    public interface IHelpIdGenerator
    {
        /// <summary>
        /// Finds or Generates help id for the input element.
        /// </summary>
        /// <param name="element">Dependency object element</param>
        /// <returns>returns help id</returns>
        string FindOrGenerateHelpId(DependencyObject element);
    }
}
