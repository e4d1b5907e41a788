using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Defines the document type of the VI modes palette.
    /// </summary>
    [ExportDocumentAndFileType(
        typeof(ModesPaletteDocument),
        VIModesPaletteDocumentType.ModelDefinitionTypeString,
        typeof(ModesPaletteDocument),
        null,
        null,
        false,
        VIModesPaletteDocumentType.ModesPaletteExtension,
        "{1}",
        0.5,
        "",
        true,
        false,
        true,
        "openDocument {0}",
        "pack://application:,,,/NationalInstruments.Labview.VI;component/Resources/ModesDocument_16x16.png",
        "",
        "",
        true,
        default(UserAddableState),
        true,
        false,
        "pack://application:,,,/NationalInstruments.Labview.VI;component/Resources/ModesDocument_16x16.png",
        "",
        false,
        true,
        default(CodeReadiness),
        null,
        default(CodeReadiness),
        true)]

    [PartMetadata("LicenseIdentifier", "{90B4BACC-BC73-4770-91A3-51E09F77C6B8}")]
    [PartMetadata("ExportIdentifier", VIModesPaletteDocumentType.ExportIdentifierKey)]
    public class VIModesPaletteDocumentType : SourceFileDocumentType
    {
        /// <summary>
        /// The type string of the VI modes palette model definition.
        /// </summary>
        public const string ModelDefinitionTypeString = "NationalInstruments.VI.Design.VIModesPaletteDocumentType";

        /// <summary>
        /// The extension of the modes palette file ".fsd"
        /// </summary>
        public const string ModesPaletteExtension = ".fsd";

        /// <summary>
        /// The ExportIdentifier key of the Mode Palette document type.
        /// </summary>
        public const string ExportIdentifierKey = "{BF10B245-60F3-42B8-AF13-B3B456569923}";

        #region Method overrides
        /// <inheritdoc/>
        public override Document CreateDocument(Envoy envoy)
        {
            // The envoy argument is ignored. Each call creates a new ModesPaletteDocument through
            // the composition host. The type string used in BindsToModelDefinitionType on the
            // palette service factories must equal ModelDefinitionTypeString.
            return Host.CreateInstance<ModesPaletteDocument>();
        }
        #endregion
    }
}
