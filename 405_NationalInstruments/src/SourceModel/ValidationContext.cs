using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Collects the problems found when a model is checked.
    /// </summary>
    public class ValidationContext
    {
        private readonly List<string> _failures = new List<string>();
        private readonly ValidationState? _level;
        private bool _checked;

        /// <summary>
        /// Initializes a context that collects the problems of a check.
        /// </summary>
        public ValidationContext()
        {
        }

        /// <summary>
        /// Initializes a context for a check of a given level (<see cref="ValidationState.Internal"/>,
        /// <see cref="ValidationState.AllSemantics"/>): <see cref="State"/> then tells the models which checks to run.
        /// </summary>
        /// <param name="level">The level of the check.</param>
        public ValidationContext(ValidationState level)
        {
            _level = level;
        }

        /// <summary>Gets the problems found.</summary>
        public IEnumerable<string> Failures => _failures.AsReadOnly();

        /// <summary>Gets whether no problem was found.</summary>
        public bool IsValid => _failures.Count == 0;

        /// <summary>
        /// Gets the level of the check when the context was made for one; else how the check stands: unknown until a condition is asserted, valid while every condition held, invalid
        /// once one did not.
        /// </summary>
        public ValidationState State => _level.HasValue ? _level.Value : _failures.Count > 0 ? ValidationState.Invalid : _checked ? ValidationState.Valid : ValidationState.Unknown;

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

        /// <summary>
        /// Records a problem when a condition of the model does not hold, where the caller gives no text for it
        /// (309's breakpoint conditions check their values so).
        /// </summary>
        /// <param name="condition">The condition.</param>
        /// <returns>The condition.</returns>
        public bool Assert(bool condition)
        {
            return Assert(condition, "A condition of the model does not hold.");
        }

        /// <summary>
        /// Records a problem.
        /// </summary>
        /// <param name="message">The problem.</param>
        public void Fail(string message)
        {
            Assert(false, message);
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
        Invalid,

        /// <summary>The level of a check of the model's internal consistency.</summary>
        Internal,

        /// <summary>The level of a check of all the model's semantics.</summary>
        AllSemantics,

        /// <summary>The level of a check run before the model is optimized for execution.</summary>
        Optimize,

        /// <summary>The level of a check run when the model reports its errors.</summary>
        Error,

        /// <summary>A check that is still being run (the models' view checks wait for its end).</summary>
        InProgress,
        // The states 390's component definition tests (its validation is skipped while it closes or builds); nothing in this
        // tree validates in them yet.
        Closing = 100,
        Building = 101,

        // Values 351's nodes name (plain values; nothing here gives them behaviour of their own).
        Complete = 8,
        StructureValidating = 9,
        Verifying = 10,
        Correctness = 11,
        Equality = 12,
        FullVerify = 13,
        Consistent = 14,
    }
}
