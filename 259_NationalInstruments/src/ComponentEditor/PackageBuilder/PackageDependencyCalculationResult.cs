using System.Collections.Generic;
using NationalInstruments.PackageManagement;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    /// <summary>
    /// Result of the Package Dependency Calculation. Contains a list of the Package Dependencies (can be empty)
    /// and a list of errors (usually from the native calculation engine, empty if there were no errors).
    /// </summary>
    public sealed class PackageDependencyCalculationResult
    {
        /// <summary>
        /// Creates a new instance of the PackageDependencyCalculationResult class.
        /// </summary>
        /// <param name="packageDependencies">The list of Package Dependencies</param>
        /// <param name="errors">The list of errors from the native engine</param>
        public PackageDependencyCalculationResult(IEnumerable<Package> packageDependencies, IEnumerable<PackageDependencyCalculationError> errors)
        {
            // Both sequences are stored as given, with no copy and no null check, so a lazy query
            // here is re-evaluated each time a caller enumerates it.
            PackageDependencies = packageDependencies;
            // Errors is kept apart from PackageDependencies so a caller can show the dependencies
            // that were found and still report what went wrong.
            Errors = errors;
        }

        /// <summary>
        /// List of Package Dependencies
        /// </summary>
        public IEnumerable<Package> PackageDependencies { get; }

        /// <summary>
        /// List of Errors from the native dependency calculation engine
        /// </summary>
        public IEnumerable<PackageDependencyCalculationError> Errors { get; }
    }
}
