using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Exports a type that implements the <see cref="ICustomTypeSerializer"/> interface.
    /// </summary>
    [MetadataAttribute, AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportCustomTypeSerializerAttribute : ExportAttribute
    {
        /// <summary>
        /// Creates a new <see cref="ExportCustomTypeSerializerAttribute"/>
        /// </summary>
        public ExportCustomTypeSerializerAttribute(string typePrefix) : base(typeof(ICustomTypeSerializer))
        {
            // The prefix becomes MEF metadata read through ICustomTypeSerializerMetadataView, and
            // it must be unique because parsing stops at the first matching prefix.
            TypePrefix = typePrefix;
        }

        public string TypePrefix { get; private set; }
    }
}
