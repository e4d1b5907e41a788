using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Provides a property that returns the example identifier for the current catalog item.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class WithExampleIdentifierMetadataAttribute : BaseExportMetadataAttribute
    {
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="exampleIdentifier">Example identifier.</param>
        public WithExampleIdentifierMetadataAttribute(string exampleIdentifier)
        {
            // Each attribute use adds one metadata value; AllowMultiple permits several on the
            // same class.
            this.AddExampleIdentifierMetadata(exampleIdentifier);
        }
    }
}
