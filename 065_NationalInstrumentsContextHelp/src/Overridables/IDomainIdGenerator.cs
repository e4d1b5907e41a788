using System.Windows;

namespace NationalInstruments.ContextHelp.Overridables
{
    /// <summary>
    /// An interface which exists in core. Hosts are expected to implement this.
    /// This interface helps to find a Domain ID for the given dependency object.
    /// </summary>
    public interface IDomainIdGenerator
    {
        /// <summary>
        /// Finds a Domain Identifier on an element tree to get the appropriate 
        /// dispatcher registered for the domain.
        /// </summary>
        /// <param name="element">Dependency Object</param>
        /// <returns>returns the found Domain Id</returns>
        string FindDomainId(DependencyObject element);
    }
}
