using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Implements the <see cref="IDisplayInfoExportMetadataView"/> interface.
    /// </summary>
    internal sealed class DisplayInfoExportMetadataViewImplementation : MetadataViewBase,
        IDisplayInfoExportMetadataView
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="metadataValues">The associated metadata.</param>
        public DisplayInfoExportMetadataViewImplementation(IDictionary<string, object> metadataValues)
            : base(metadataValues)
        {
        }

        /// <summary>
        /// The error message, if any, generated when attempting to populate the display info for this target.
        /// </summary>
        public string ErrorMessage { get; private set; }
    }
}
