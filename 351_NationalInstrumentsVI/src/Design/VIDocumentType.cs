/*
 * Registers the VI document type with the shell through its export attributes, which bind
 * VIDocument, the ".gvi" extension, icons, sort orders and startup support to this type, and mark
 * it as not allowed as a project member but allowed as a type member and type friend.
 * CreateDocument is this type's override of the base document factory, and it produces a
 * NativeVIDocument for the source file.
 */
using Antlr.Runtime.Misc;
using Foundation;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.VI.SourceModel;
using System.CodeDom.Compiler;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Export definition for <see cref="VIDocumentType"/>.
    /// </summary>
    [PreserveAttribute(AllMembers = true)]
    [ExportDocumentAndFileType(typeof(VIDocument), VirtualInstrument.VIModelDefinitionType,
        typeof(VIDocumentType),
        ".gvi", true, "Icons\\NationalInstruments.VI.ico",
        keywordSortOrder: 0.109, editorSortOrder: 0,
        executionMode: DocumentExecutionMode.None,
        isSourceFileExclusive: true, supportsStartupConfiguration: true,
        resource16x16: "pack://application:,,,/NationalInstruments.VI;component/Design/Presentation/Resources/VI_16x16.xml",
        resource32x32: "pack://application:,,,/NationalInstruments.VI;component/Design/Presentation/Resources/VI_32x32.xml",
        resource40x40: "pack://application:,,,/NationalInstruments.VI;component/Design/Presentation/Resources/VI_40x40.xml")]
    [PartMetadataAttribute("ExportIdentifier", ExportIdentifierKey)]
    [DisallowAsProjectMember]
    [AllowAsTypeMember]
    [AllowableAsTypeFriend(true)]
    public sealed class VIDocumentType : SourceFileDocumentType
    {
        /// <summary>key for post.</summary>
        public const string ExportIdentifierKey = "{055D9DFB-D9A2-4347-A240-5CBC3225ECEE}";
        
        /// <summary>
        /// The VI document's file extension.
        /// </summary>
        public const string FileExtension = ".gvi";

        /// <inheritdoc/>
        public override Document CreateDocument(Envoy envoy)
		{
			// The new document is given this document type's Host, so both share the same
			// composition host.
			return new NativeVIDocument() { Host = Host };
		}
	}
}
