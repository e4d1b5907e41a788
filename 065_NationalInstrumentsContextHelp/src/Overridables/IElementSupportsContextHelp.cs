using System.Windows;

namespace NationalInstruments.ContextHelp.Overridables
{
    /// <summary>
    /// An interface which exists in the core. Hosts are expected to implement this
    /// interface. This interface helps to determine whether given dependency element
    /// should support Context Help or not.
    /// </summary>
    public interface IElementSupportsContextHelp
    {
        /// <summary>
        /// Helps to determine whether the given element support context help or not.
        /// </summary>
        /// <param name="element">Element for which we have to decide context help support, it can be null</param>
        /// <returns>
        /// returns true if element support context help, otherwise false
        /// </returns>
        bool CanShowContextHelp(DependencyObject element);
    }
}
