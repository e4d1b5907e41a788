using System.Collections.Generic;
using System.Windows;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;

namespace QuaneniaSoftware.Text.Exporters.Implementation
{
    /// <summary>
    /// Represents a base text exporter.
    /// </summary>
    internal abstract class TextExporterBase : ITextExporter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TextExporterBase"/> class.
        /// </summary>
        protected TextExporterBase()
        {
            // With CrLf as the default, Export returns its text without conversion. A null
            // HighlightingStyleRegistry means the ambient registry is chosen each time Export
            // runs.
            this.LineTerminator = LineTerminator.CrLf;
        }

        /// <summary>
        /// Gets or sets the <see cref="IHighlightingStyleRegistry"/> that should be used to determine the <see cref="IHighlightingStyle"/> to use based upon an <see cref="IClassificationType"/>.
        /// </summary>
        /// <value>The default value is a null reference (Nothing in Visual Basic), which means a default <see cref="IHighlightingStyleRegistry"/> should be used.</value>
        public IHighlightingStyleRegistry HighlightingStyleRegistry { get; set; }

        /// <summary>
        /// Gets a value representing the data format the exporter is capable of exporting.
        /// </summary>
        public abstract string DataFormat { get; }

        /// <summary>
        /// Gets or sets a value representing the line terminator to be used for the exported text.
        /// </summary>
        /// <value>The default value is the <see cref="LineTerminator.CrLf"/> value.</value>
        public LineTerminator LineTerminator { get; set; }

        /// <summary>
        /// Exports the source from a particular <see cref="ITextSnapshot"/>.
        /// </summary>
        /// <param name="snapshot">The <see cref="ITextSnapshot"/> to export the source contents from.</param>
        /// <param name="textRanges">A collection of <see cref="TextRange"/> structures that determines the content that should be exported.</param>
        /// <returns>A string containing the exported data.</returns>
        public abstract string Export(ITextSnapshot snapshot, ICollection<TextRange> textRanges);
    }
}
