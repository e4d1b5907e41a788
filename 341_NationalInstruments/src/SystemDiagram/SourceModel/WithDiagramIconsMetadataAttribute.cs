using System;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Defines a fullsize, small size, and background icon UI for a system-defined element type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class WithDiagramIconsMetadataAttribute : BaseExportMetadataAttribute
    {
        /// <summary>
        /// Gets or sets the path to the search result icon.
        /// </summary>
        public string SearchIconPath
        {
            // The getter is write-only in practice: each assignment records metadata, and reading
            // returns null.
            get => null;
            set => this.AddDiagramIconsMetadataSearchIconPath(value);
        }

        /// <summary>
        /// Gets or sets the path to the icon view icon.
        /// </summary>
        public string IconViewIconPath
        {
            get => null;
            set => this.AddDiagramIconsMetadataIconViewIconPath(value);
        }

        /// <summary>
        /// Gets or sets the path to the parts view icon.
        /// </summary>
        public string PartsViewIconPath
        {
            get => null;
            set => this.AddDiagramIconsMetadataPartsViewIconPath(value);
        }
    }
}
