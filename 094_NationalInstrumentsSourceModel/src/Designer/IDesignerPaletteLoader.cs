using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Provides the designer with an XML schema, which describes the palette.
    /// </summary>
    public interface IDesignerPaletteLoader
    {
        /// <summary>
        /// Gets the Xml stream that specifies the layout of the palette.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "XML", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        Stream GetPaletteXMLStream();
    }
}
