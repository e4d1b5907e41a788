/*
 * Registers the .dni file type and ties it to DotNetInterfaceDocument through the export
 * attribute, which supplies the extension, icon and image resources, the user-addable state and
 * other document settings. The class adds no members of its own; everything comes from
 * ExternalLibraryDocumentType specialized for DotNetInterfaceDocument.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Shell;
using System.Windows;
using Foundation;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// Preserve with AllMembers set marks every member to be kept. The PartMetadata attribute gives
    /// the export a fixed identifier.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ExportDocumentAndFileType
        (typeof(DotNetInterfaceDocument),
        "DotNetInterface",
        typeof(DotNetInterfaceDocument),
        "http://www.ni.com/LabVIEW.NativeBackEndCompiler",
        null, //additional document types to load
        false, //CanBePoluted
        ".dni",
        "{0} for {1}",
        0.9,
        "Icons\\NationalInstruments.ExternalCode.DotNetInterfaceDocument.ico",
        true,
        true,
        "openDocument {0}",
        "DotNetInterface/Resources/DotNetInterfaceDocument_16x16.xml",
        "DotNetInterface/Resources/DotNetInterfaceDocument_32x32.xml",
        "DotNetInterface/Resources/DotNetInterfaceDocument_40x40.xml",
        true,
        UserAddableState.Addable,
        true,
        false, // no execution debugging
        "DotNetInterface/Resources/DotNetInterfaceDocument_16x16.xml", // the project view's small and large icons
        "DotNetInterface/Resources/DotNetInterfaceDocument_32x32.xml",
        false,
        false,
        default(CodeReadiness),
        null,
        default(CodeReadiness),
        true,
        false)]
    [PartMetadata("ExportIdentifier", "{37844535-3C55-4211-AB4B-5BFE500D5E47}")]
    [NativeBuildableComponentSubtypeSupport]
    internal class DotNetInterfaceDocumentType : ExternalLibraryDocumentType<DotNetInterfaceDocument>
    {
    }
}
