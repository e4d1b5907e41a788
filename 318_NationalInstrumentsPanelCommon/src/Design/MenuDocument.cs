using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.ContextualHelp.View;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelCommon.Resources;

namespace NationalInstruments.PanelCommon.Design
{
	/// <summary>
	/// The DocumentType for a Menu.
	/// </summary>
	[ExportDocumentAndFileType(typeof(MenuDocument), "MenuDefinition", typeof(MenuDocumentType), "http://www.panelcommon.example/PanelCommon", null, false, ".grtm", "{1}", 0.76, "Icons/NationalInstruments.PanelCommon.RunTimeMenu.ico", true, true, "openDocument {0}", "Resources/MenuDocument_16x16.png", "Resources/MenuDocument_32x32.png", "Resources/MenuDocument_40x40.xml", true, UserAddableState.UserAddable, true, false, "Resources/MenuDocument_16x16.png", "Resources/MenuDocument_32x32.png", true, true, CodeReadiness.Release, null, CodeReadiness.Release, true, false)]
	[PartMetadata("ExportIdentifier", ExportIdentifierKey)]
	public sealed class MenuDocumentType : SourceFileDocumentType
	{
		/// <summary>
		/// The default extension for a menu runtime software definition used to create new RTMs.
		/// </summary>
		public static readonly string FileExtension = ".grtm";

		/// <summary>
		/// The key used to find the unique export instance of the menu document type from MEF.
		/// </summary>
		public const string ExportIdentifierKey = "{9FB4B324-A39C-4301-8F98-0ADA5B8A04CA}";

		
		/// <inheritdoc />
		public override Document CreateDocument(Envoy envoy)
		{
			// Each call creates a new document sharing this type's host; the envoy is not used
			// here.
			return new MenuDocument{Host = Host};
		}
	}

	/// <summary>
	/// The MenuShell document.
	/// </summary>
	[Export(typeof(SourceFileDocument))]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class MenuDocument : SourceFileDocument, IProvideOverlayHelp
	{
		/// <summary>
		/// The name of the palette used by menu documents.
		/// </summary>
		public static readonly string PaletteName = "UserDefinedMenu";

		/// <summary>
		/// Gets menu definition present in this document's envoy.
		/// </summary>
		public MenuDefinition MenuDefinition
		{
			// Null when the envoy's definition is not a MenuDefinition.
			get { return Envoy.ReferenceDefinition as MenuDefinition; }
		}
		
		/// <inheritdoc />
		protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
		{
			// Create an instance of the doc edit control.
			var menuDocumentEditor = new DocumentEditControlInfo<MenuDocumentEditControl>("NI.PanelCommon.MenuDocumentEditor", this, Envoy.ReferenceDefinition, LocalizedStrings.MenuDocument_Editor, string.Empty, string.Empty, string.Empty)
			{
				ClipboardDataFormat = MenuDocumentEditControl.ClipboardDataFormat
			};
			return menuDocumentEditor.ToEnumerable();
		}

		/// <inheritdoc />
		public IEnumerable<DocumentOverlayHelpContent> GetOverlayHelpContent()
		{
			return new DocumentOverlayHelpContent(OverlayHelpProviderVisualId.FrontPanelDocumentWindowOrEditor, "NI.OverlayHelp:DocumentRTM", LocalizedStrings.MenuDocument_DisplayName).ToEnumerable();
		}

		/// <inheritdoc />
		public override DocumentToolBarViewModel CreateToolBarViewModel()
		{
			DocumentToolBarViewModel docToolBarModel = base.CreateToolBarViewModel();
			// Menu documents hide the zoom control on the toolbar.
			docToolBarModel.ShowZoomControl = false;
			return docToolBarModel;
		}
	}
}
