using System;

namespace NationalInstruments.Composition
{
    /// <summary>
    /// Sets an assembly so it participates in the core composition logic.
    /// The root catalog and any catalogs that have this attribute set to
    /// true will become parts of the root catalog, which the rest of the
    /// catalogs will materialize parts from the root catalog, sharing singleton
    /// instances.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ParticipatesInCompositionAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of ParticipatesInCompositionAttribute
        /// </summary>
        public ParticipatesInCompositionAttribute()
        {
        }

        /// <summary>
        /// Initializes a new instance of ParticipatesInCompositionAttribute
        /// </summary>
        /// <param name="rootCatalog">boolean identifying whether or not the assembly is in the root catalog</param>
        public ParticipatesInCompositionAttribute(bool rootCatalog)
        {
            // Without this constructor RootCatalog stays false, so the parameterless form puts the
            // assembly in the leaf catalog.
            RootCatalog = rootCatalog;
        }

        /// <summary>
        /// Gets whether or not this assembly is in the root catalog
        /// </summary>
        public bool RootCatalog
        {
            // This is read only through attribute reflection when a set is built; changing it on
            // an assembly moves all its parts between shared and per-host catalogs.
            get;
            private set;
        }
    }
}
