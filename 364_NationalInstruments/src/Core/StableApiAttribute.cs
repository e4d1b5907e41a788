using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// StableApiAttribute can be added to types, methods, properties or fields.
    /// Specifies that an API is stable and won't change without significant notice.
    /// </summary>

    [AttributeUsage(AttributeTargets.Struct |
                    AttributeTargets.Class |
                    AttributeTargets.Enum |
                    AttributeTargets.Interface |
                    AttributeTargets.Delegate |
                    AttributeTargets.Method,
                    AllowMultiple = true, Inherited = false)]
    public sealed class StableApiAttribute : Attribute
    {
        /// <summary>
        /// Constructor for StableApiAttribute.
        /// </summary>
        public StableApiAttribute()
        {
        }

        /// <summary>
        /// Constructor for StableApiAttribute naming who the API is stable for.
        /// </summary>
        /// <param name="targets">The kinds of consumers the API is kept stable for.</param>
        public StableApiAttribute(StableApiTargets targets)
        {
            Targets = targets;
        }

        /// <summary>
        /// Gets the kinds of consumers the API is kept stable for.
        /// </summary>
        public StableApiTargets Targets { get; }

        /// <summary>
        /// Gets or sets how those consumers use the API.
        /// </summary>
        public StableApiConsumptionMechanism ConsumptionMechanism { get; set; }

        /// <summary>
        /// Gets or sets the release (or issue) by which the API is to be replaced.
        /// </summary>
        public string ToBeReplacedBy { get; set; }

        /// <summary>
        /// Gets or sets the condition under which the API is replaced.
        /// </summary>
        public string Condition { get; set; }
    }
}
