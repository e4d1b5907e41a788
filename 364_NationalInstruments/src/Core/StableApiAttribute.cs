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
                    AttributeTargets.Delegate,
                    AllowMultiple = true, Inherited = false)]
    public sealed class StableApiAttribute : Attribute
    {
        /// <summary>
        /// Constructor for StableApiAttribute.
        /// </summary>
        public StableApiAttribute()
        {
        }
    }
}
