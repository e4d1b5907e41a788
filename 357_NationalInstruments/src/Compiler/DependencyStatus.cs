using System.ComponentModel;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Possible states of a SubVI.
    /// </summary>
    public enum DependencyStatus
    {
        /// <summary>
        /// Dependency is Enabled
        /// </summary>
        [Description("Enabled")]
        Enabled,

        /// <summary>
        /// Dependency is Disabled
        /// </summary>
        [Description("Disabled")]
        Disabled,
    }
}
