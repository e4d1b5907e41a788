using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.Shell;
using NationalInstruments.VireoTarget.JSLibrary.SourceModel;

namespace NationalInstruments.VireoTarget.JSLibrary.Design
{
    /// <summary>
    /// Provides Document type meta-data for JSLibrary documents.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    [PartMetadata("RequiredFeatureToggle", "VireoTarget.FeatureToggle.JSLibrary")]
    [DisallowAsProjectMember]
    [PartMetadata("ExportIdentifier", "{01325AD7-2C76-4025-86ED-F2A9839F8309}")]
    [ExportDocumentAndFileType(typeof(JSLibraryDocument),
        "JavaScriptLibrary",
        typeof(JSLibraryDocument),
        "http://www.ni.com/JavaScriptLibrary",
        null,
        false,
        ".jsli",
        "{0} for {1}",
        0.9,
        "Icons/NationalInstruments.VireoTarget.JSLibrary.ico",
        true,
        false,
        true,
        "openDocument {0}",
        "JSLibrary/Resources/JSLibrary_16x16.png",
        "JSLibrary/Resources/JSLibrary_32x32.png",
        "JSLibrary/Resources/JSLibrary_40x40.png",
        true,
        default(UserAddableState),
        true,
        false,
        "JSLibrary/Resources/JSLibrary_16x16.png",
        "JSLibrary/Resources/JSLibrary_32x32.png",
        false,
        false,
        default(CodeReadiness),
        null,
        default(CodeReadiness),
        true,
        false)]
    public class JSLibraryDocumentType : ExternalLibraryDocumentType<JSLibraryDocument> { }
}
