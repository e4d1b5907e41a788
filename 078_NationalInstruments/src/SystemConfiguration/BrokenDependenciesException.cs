namespace NationalInstruments.SystemConfiguration
{
    /// <summary>
    /// Represents exceptions thrown when there are dependency errors preventing uninstallation or installation
    /// </summary>
    public sealed class BrokenDependenciesException : SystemConfigurationException
    {
        /// <summary>
        /// Represents a BrokenDependenciesException with no associated message.
        /// </summary>
        public BrokenDependenciesException()
        { }

        /// <summary>
        /// Represents a BrokenDependenciesException with an associated message and broken dependency collection.
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="status">A status code</param>
        /// <param name="dependencies">Collection of broken dependencies.</param>
        public BrokenDependenciesException(string message, int status, DependencyCollection dependencies) : base(message, (ErrorCode)status) 
        {
            // The public constructor accepts null. ExceptionBuilder passes a collection only when
            // built from a valid dependency handle.
            this.BrokenDependencies = dependencies;
        }

        /// <summary>
        /// Gets the collection of broken dependencies.
        /// </summary>
        public DependencyCollection BrokenDependencies
        {
            get;
            // Set only in the constructor. It stays null when the parameterless constructor is
            // used.
            private set;
        }
    }
}
