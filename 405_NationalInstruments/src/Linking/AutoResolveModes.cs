using System;

namespace NationalInstruments.Linking
{
    /// <summary>
    /// How far a resolve may go beyond the envoys already in the scope: into parent scopes, repositories, referenced
    /// envoy managers, or loading what it finds.
    /// </summary>
    [Flags]
    public enum AutoResolveModes
    {
        /// <summary>Only the envoys of the scope itself.</summary>
        None = 0,

        /// <summary>The scope's parent scopes too, where the scope resolves up automatically.</summary>
        Auto = 1 << 0,

        /// <summary>Items of the repositories registered in the scope.</summary>
        LoadFromRepositories = 1 << 1,

        /// <summary>Items of the envoy managers that envoys of the scope reference.</summary>
        LoadFromReferencedEnvoyManager = 1 << 2,

        /// <summary>The nested scopes below the scope.</summary>
        ResolveDown = 1 << 3,

        /// <summary>Link a found item to its source.</summary>
        LinkToSource = 1 << 4,

        /// <summary>Resolve right away rather than in the background.</summary>
        Immediate = 1 << 5,

        /// <summary>Stay within the scope's project.</summary>
        ProhibitCrossProjectResolution = 1 << 6,

        /// <summary>Only information that does not need the item's authority (its loaded definition).</summary>
        NonAuthoritySpecificInformationOnly = 1 << 7,

        /// <summary>Every way of resolving.</summary>
        FullyResolve = Auto | LoadFromRepositories | LoadFromReferencedEnvoyManager | ResolveDown | LinkToSource,

        /// <summary>The resolution is asked for even when the scope would otherwise wait (300's dependency walk asks so);
        /// an in-process flag, the next free bit.</summary>
        Force = 1 << 8
    }
}
