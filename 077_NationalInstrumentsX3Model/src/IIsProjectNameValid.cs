using NationalInstruments.Composition;

namespace NationalInstruments.X3.Model
{
    /// <summary>
    /// Checks if a project name is valid based on the limitations imposed by X3.
    /// </summary>
    public interface IIsProjectNameValid
    {
        /// <summary>
        /// Check if the project name is valid for X3.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <returns>
        /// True if project path or name satisfies the X3 constraints; false otherwise
        /// </returns>
        bool IsProjectNameValid(ICompositionHost host);
    }
}
