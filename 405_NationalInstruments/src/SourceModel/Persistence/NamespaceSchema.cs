using System;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// The versions of a persisted namespace.
    /// </summary>
    public static class NamespaceSchema
    {
        /// <summary>The version before any version: a namespace that was never changed.</summary>
        public static readonly Version VersionZero = new Version(0, 0, 0, 0);
    }
}
