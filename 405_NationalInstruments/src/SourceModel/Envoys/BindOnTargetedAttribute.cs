using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel.Envoys
{
    // Written new (no part declares it): the caches record such factories with IBindOnTargetedService among
    // their provided interfaces and ImmediateBind true.

    /// <summary>
    /// Marks a service factory whose services bind as soon as their envoy is targeted.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    [Foundation.Preserve(AllMembers = true)]
    public sealed class BindOnTargetedAttribute : Attribute
    {
        /// <summary>
        /// Gets the provided interface these services add.
        /// </summary>
        public string ProvidedInterface => typeof(IBindOnTargetedService).FullName;

        /// <summary>
        /// Gets a value indicating whether the service binds immediately; always true.
        /// </summary>
        public bool ImmediateBind => true;
    }
}
