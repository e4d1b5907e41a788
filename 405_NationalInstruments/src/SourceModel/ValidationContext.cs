using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Collects the problems found when a model is checked.
    /// </summary>
    public class ValidationContext
    {
        private readonly List<string> _failures = new List<string>();

        /// <summary>Gets the problems found.</summary>
        public IEnumerable<string> Failures => _failures.AsReadOnly();

        /// <summary>Gets whether no problem was found.</summary>
        public bool IsValid => _failures.Count == 0;

        /// <summary>
        /// Records a problem when a condition of the model does not hold.
        /// </summary>
        /// <param name="condition">The condition.</param>
        /// <param name="message">The problem.</param>
        /// <returns>The condition.</returns>
        public bool Assert(bool condition, string message)
        {
            if (!condition)
            {
                _failures.Add(message);
            }
            return condition;
        }
    }
}
