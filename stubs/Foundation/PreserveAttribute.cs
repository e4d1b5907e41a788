// Stand-in for the Xamarin Foundation binding's PreserveAttribute: a linker hint with no effect on the
// desktop, where no linker runs.
using System;

namespace Foundation
{
    /// <summary>
    /// Tells a linker to keep the marked member, or all members of the marked type.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public sealed class PreserveAttribute : Attribute
    {
        /// <summary>
        /// Whether every member of the marked type is kept.
        /// </summary>
        public bool AllMembers { get; set; }

        /// <summary>
        /// Whether the member is kept only when its type is.
        /// </summary>
        public bool Conditional { get; set; }
    }
}
