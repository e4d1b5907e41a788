namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    /// <summary>
    /// A single error from the native pacakge dependency calculation engine.
    /// It contains the Source of the error and the error description.
    /// </summary>
    public sealed class PackageDependencyCalculationError
    {
        /// <summary>
        /// Creates a new instance of the PackageDependencyCalculationError class.
        /// </summary>
        /// <param name="source">The source of the error</param>
        /// <param name="description">The description of the error</param>
        public PackageDependencyCalculationError(string source, string description)
        {
            // Neither value is checked for null; ToString then renders a null part as an empty
            // string.
            Source = source;
            Description = description;
        }

        /// <summary>
        /// The source of the error to be reported
        /// </summary>
        public string Source { get; }

        /// <summary>
        /// The description of the error to be reported
        /// </summary>
        public string Description { get; }

        /// <summary>
        /// Returns a string with the Source and Description of the error.
        /// </summary>
        /// <returns>Single error string representation</returns>
        public override string ToString()
        {
            // Example: source "Engine" and description "missing package" give "Error from Engine:
            // missing package".
            return "Error from " + Source + ": " + Description;
        }
    }
}
