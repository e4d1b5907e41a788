using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Marks a service factory whose service is created when its envoy's definition has loaded (BindOnLoaded metadata).
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    [Foundation.Preserve(AllMembers = true)]
    public sealed class BindOnLoadedAttribute : Attribute
    {
        /// <summary>
        /// Gets a value indicating whether the service binds when the definition is loaded; always true.
        /// </summary>
        public bool BindOnLoaded => true;
    }
}
