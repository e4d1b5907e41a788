using System.ComponentModel.Composition;
using Foundation;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Virtual Instrument document type.
    /// </summary>
    [PartMetadata("ExportIdentifier", ExportIdentifierKey)]
    [ExportDocumentAndFileType(
        typeof(VIDocument),
        "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument",
        typeof(VIDocumentType),
        null,
        null,
        false,
        FileExtension,
        "{0} for {1}",
        0.1,
        "Icons\\NationalInstruments.LabVIEW.VI.ico",
        true,
        false,
        true,
        "openDocument {0}",
        "pack://application:,,,/NationalInstruments.Labview.VI;component/Design/Presentation/Resources/VIProjectItem_16x16.png",
        "pack://application:,,,/NationalInstruments.Labview.VI;component/Design/Presentation/Resources/VIProjectItem_32x32.png",
        "pack://application:,,,/NationalInstruments.Labview.VI;component/Design/Presentation/Resources/NewVI_40x40.xml",
        true,
        default(UserAddableState),
        true,
        true,
        "pack://application:,,,/NationalInstruments.Labview.VI;component/Design/Presentation/Resources/NewVI_16x16.png",
        "pack://application:,,,/NationalInstruments.Labview.VI;component/Design/Presentation/Resources/NewVI_32x32.png",
        true,
        true,
        default(CodeReadiness),
        null,
        default(CodeReadiness),
        true)]
    [NationalInstruments.MocCommon.SourceModel.AllowableAsTypeMember(true)]
    [Preserve(AllMembers = true)]
    public sealed class VIDocumentType : SourceFileDocumentType
    {
        /// <summary>
        /// The export identifier key for this extension.
        /// </summary>
        public const string ExportIdentifierKey = "{055D9DFB-D9A2-4347-A240-5CBC3225ECEE}";

        /// <summary>
        /// The virtual instrument file extension of the document provided by this document type
        /// </summary>
        public const string FileExtension = ".gvi";

        /// <summary>
        /// Creates a document from the given URI.
        /// </summary>
        /// <param name="envoy">envoy to document</param>
        /// <returns>document created from the URI</returns>
        public override Document CreateDocument(Envoy envoy)
        {
            // The envoy is not used; every document is a new NativeVIDocument created by the host.
            return Host.CreateInstance<NativeVIDocument>();
        }
    }
}
