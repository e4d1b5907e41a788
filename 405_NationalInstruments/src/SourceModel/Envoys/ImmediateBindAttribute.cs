using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Marks a service factory whose service is created as soon as its envoy binds, not on first query
    /// (ImmediateBind metadata).
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    [Foundation.Preserve(AllMembers = true)]
    public sealed class ImmediateBindAttribute : Attribute
    {
        /// <summary>
        /// Gets a value indicating whether the service binds immediately; always true.
        /// </summary>
        public bool ImmediateBind => true;
    }
}
