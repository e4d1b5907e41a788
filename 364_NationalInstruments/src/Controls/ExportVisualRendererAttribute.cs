using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Identifies a portion of IVisualRenderer implementations.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ExportVisualRendererAttribute : ExportAttribute
    {
        /// <summary>
        /// Creates a new instance of the attribute.
        /// </summary>
        public ExportVisualRendererAttribute()
            : base(typeof(IVisualRenderer))
        {
        }
    }
}
