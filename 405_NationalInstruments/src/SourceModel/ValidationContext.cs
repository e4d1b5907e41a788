using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Collects the problems found when a model is checked.
    /// </summary>
    public class ValidationContext
    {
        private readonly List<string> _failures = new List<string>();
        private bool _checked;

        /// <summary>Gets the problems found.</summary>
        public IEnumerable<string> Failures => _failures.AsReadOnly();

        /// <summary>Gets whether no problem was found.</summary>
        public bool IsValid => _failures.Count == 0;

        /// <summary>
        /// Gets how the check stands: unknown until a condition is asserted, valid while every condition held, invalid
        /// once one did not.
        /// </summary>
        public ValidationState State => _failures.Count > 0 ? ValidationState.Invalid : _checked ? ValidationState.Valid : ValidationState.Unknown;

        /// <summary>
        /// Records a problem when a condition of the model does not hold.
        /// </summary>
        /// <param name="condition">The condition.</param>
        /// <param name="message">The problem.</param>
        /// <returns>The condition.</returns>
        public bool Assert(bool condition, string message)
        {
            _checked = true;
            if (!condition)
            {
                _failures.Add(message);
            }
            return condition;
        }
    }

    /// <summary>
    /// How the check of a model stands (<see cref="ValidationContext.State"/>).
    /// </summary>
    public enum ValidationState
    {
        /// <summary>No condition was asserted yet.</summary>
        Unknown,

        /// <summary>Every condition asserted held.</summary>
        Valid,

        /// <summary>A condition asserted did not hold.</summary>
        Invalid
    }
}
