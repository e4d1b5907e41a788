using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Interface to define how to redirect configurable node values that reference projects items (in-project libviews)
    /// </summary>
    public interface IProjectImportDependencyRedirector
    {
        /// <summary>
        /// Redirects the value configured on the given terminal
        /// </summary>
        /// <param name="configurableMethodTerminal">The terminal whose configured value is redirected</param>
        void RedirectConfiguredValue(ConfigurableMethodTerminal configurableMethodTerminal);

        /// <summary>
        /// Returns the newly generated item name of the control based on which diagram is in its parent
        /// Useful when you have an object that should be referenced in a new way based on the file its exported into 
        /// </summary>
        /// <param name="dependencyName">Dependency Name of the Vi</param>
        /// <returns>Generated string for name</returns>
        string GetRedirectedDependency(string dependencyName);

        /// <summary>
        /// Returns the newly generated item name of the control based on which diagram is in its parent
        /// Useful when you have an object that should be referenced in a new way based on the file its exported into 
        /// </summary>
        /// <param name="dependencyName">Dependency Name of the Vi</param>
        /// <returns>Generated <see cref="QualifiedName"/> for name</returns>
        QualifiedName GetRedirectedDependency(QualifiedName dependencyName);
    }

}
