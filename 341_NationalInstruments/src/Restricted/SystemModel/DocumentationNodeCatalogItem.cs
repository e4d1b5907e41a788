using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemModel
{
	/// <summary>
	/// Defines a documentation node catalog item.
	/// </summary>
	[ExportItemToCatalog(typeof (DocumentationNodeCatalogItem))]
	public class DocumentationNodeCatalogItem : ICatalogItemExport<DocumentationNodeKind> // NOSONAR S1118 - need a default constructor to export
	{
		/// <summary>
		/// Defines the xml qualified name for catalog items created with this class
		/// </summary>
		public static readonly XName Name = XName.Get(LocalName,
			"http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel");

		/// <summary>
		/// The same local name is used for the catalog item and its root process, and Name pairs it
		/// with the decoration namespace.
		/// </summary>
		private const string LocalName = "DocumentationNode";

		/// <summary>
		/// This is the name of the catalog item for Documentation Nodes when they are displayed in the UI
		/// </summary>
		public const string DisplayName = "Comment and Image";

		/// <summary>
		/// Builds the catalog item.
		/// </summary>
		/// <param name="builder">The catalog item builder.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			var catalogItem = builder.CreateCatalogItem(LocalName);
			// Every value set below must match a symbol in the decoration contract, which checks
			// that these properties are present on this kind.
			var process = builder.CreateRootProcess<DocumentationNodeKind>(catalogItem, LocalName);
			builder.SetValue(process, Symbols.AliasName, DisplayName);
            // Title, subtitle and description get localized default text; only the visibility
            // flags below decide which of them show.
            builder.SetValue(process, DecorationSymbols.Title, LocalizedStrings.DecorationDefaults_DocumentationNodeTitle);
			builder.SetValue(process, DecorationSymbols.Subtitle, LocalizedStrings.DecorationDefaults_DocumentationNodeSubtitle);
			builder.SetValue(process, DecorationSymbols.Description, LocalizedStrings.DecorationDefaults_DocumentationNodeDescription);
			builder.SetValue(process, DecorationSymbols.IsTitleVisible, true);
			builder.SetValue(process, DecorationSymbols.IsSubtitleVisible, false);
			builder.SetValue(process, DecorationSymbols.IsDescriptionVisible, true);
			builder.SetValue(process, DecorationSymbols.IsImageVisible, false);
            // Opaque mid-grey border, alpha 255 with equal red, green and blue channels of 165.
            builder.SetValue(process, DecorationSymbols.BorderColor, PlatformBrush.CreateSolidColorBrush(PlatformColor.FromArgb((byte)255, (byte)165, (byte)165, (byte)165)));
			builder.SetValue(process, DecorationSymbols.BorderStyle, LineStyle.Solid);
			builder.SetValue(process, DecorationSymbols.BorderThickness, 2.0f);
            // Opaque white background, all four channels at 255.
            builder.SetValue(process, DecorationSymbols.BackgroundColor, PlatformBrush.CreateSolidColorBrush(PlatformColor.FromArgb((byte)255, (byte)255, (byte)255, (byte)255)));
		}
	}
}
