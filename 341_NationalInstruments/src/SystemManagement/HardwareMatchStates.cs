using System;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// The match states a search or a display asks for (written new: flags, as HardwareMatchStateExtensions tests them;
    /// the child states tell a diagram's children missing from, or extra to, the matched hardware).
    /// </summary>
    [Flags]
    public enum HardwareMatchStates
    {
        None = 0,
        PartiallyMatched = 1,
        ExactlyMatched = 2,
        PartiallyOrExactlyMatched = PartiallyMatched | ExactlyMatched,
        ExtraChild = 4,
        MissingChild = 8,
    }
}
