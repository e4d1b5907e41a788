using NationalInstruments.Core;
using NationalInstruments.Restricted;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Exposes information that the language would like to use in error messages, etc.
    /// This is deliberately a separate interface from <see cref="IAutomaticErrorHandling"/>
    /// _after_ any project linkages have occurred (target to project linkages can and often
    /// should be different)
    /// </summary>
    public interface IAutomaticErrorHandlingProductDefault
    {
        /// <summary>
        /// The product's default for automatic error handling, kept apart from project-linked
        /// settings, which may differ per target.
        /// </summary>
        bool AutomaticErrorHandlingProductDefault { get; }
    }
}
