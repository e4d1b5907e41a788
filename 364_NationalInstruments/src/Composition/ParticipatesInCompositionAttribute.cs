using System;

namespace NationalInstruments.Composition
{
    /// <summary>
    /// Attribute that can be applied to an assembly to specify whether the assembly
    /// should be discovered by the framework when it scans the composition assembly directory.
    /// </summary>
    /// <remarks>
    /// Application Architects should use this attribute sparingly to avoid
    /// bloating composition catalogs or discovering unintended parts. Its intended
    /// use is to discover large/expensive assemblies that shouldn't be part of the standard
    /// composition catalog, but should be used sparingly in most cases to avoid expensive
    /// composition catalog scanning time.
    /// </remarks>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ParticipatesInCompositionAttribute : Attribute
    {
        /// <summary>
        /// Constructs an attribute that specifies an assembly to be added to the root composition catalog.
        /// </summary>
        public ParticipatesInCompositionAttribute()
        {
        }

        /// <summary>
        /// Constructs an attribute that specifies an assembly to be added to a child composition catalog.
        /// </summary>
        /// <param name="rootCatalog">Whether or not the assembly should be discovered in the root catalog</param>
        public ParticipatesInCompositionAttribute(bool rootCatalog)
        {
            // The parameterless constructor leaves this false, so only passing true places the
            // assembly in the root catalog.
            RootCatalog = rootCatalog;
        }

        /// <summary>
        /// Gets whether or not the add-on should be composed using the root catalog.
        /// A value of false specifies that we want to use a child composition catalog instead.
        /// A value of true means that the root catalog is used by the framework for composition.
        /// </summary>
        public bool RootCatalog { get; private set; }
    }
}
