using System;

namespace NationalInstruments.Internal.SystemApi
{
    /// <summary>
    /// Enum to specify whether there is a uniqueness requirement for an alias on a given resource
    /// </summary>
    public enum UniqueAliasRequirement : int
    {
        /// <summary>
        /// Unknown uniqueness
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// Duplication is allowed as long as the resource is of the same type
        /// </summary>
        DuplicationAllowed = 0,

        /// <summary>
        /// Net Application needs to enforce uniqueness constraints among items (or across its application domain)
        /// </summary>
        RequireUniqueness = 1
    }
}
