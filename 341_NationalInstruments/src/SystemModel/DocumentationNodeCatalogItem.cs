using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.Xml.Linq;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Export the catalog item for a DocumentationNode.
    /// </summary>
    [ExportItemToCatalog(typeof(DocumentationNodeCatalogItem))]
    public class DocumentationNodeCatalogItem : ICatalogItemExport<DocumentationNodeKind>
    {
        /// <summary>
        /// The name of this entity.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, "http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel");

        /// <summary>
        /// Human-readable name for this entity.
        /// </summary>
        public const string DisplayName = "Comment and Image";

        private const string LocalName = "DocumentationNode";

        /// <summary>
        /// Builds the <see cref="ICatalogItem"/> for <see cref="DocumentationNode"/>.
        /// </summary>
        /// <param name="builder">The builder that should be filled with this catalog item information.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The same local name is used for the catalog tree and the root process, so both stay
            // in step with LocalName.
            var tree = builder.CreateCatalogItem(LocalName);
            var rootProcess = builder.CreateRootProcess<DocumentationNodeKind>(tree, LocalName);

            // Used to template a new instance of this item.
            builder.SetValue(rootProcess, Symbols.AliasName, DisplayName);
            // These defaults come from localized resources, so a new node starts in the current UI
            // language.
            builder.SetValue(rootProcess, DecorationSymbols.Title, Restricted.SystemDesigner.Resources.LocalizedStrings.DecorationDefaults_DocumentationNodeTitle);
            builder.SetValue(rootProcess, DecorationSymbols.Subtitle, Restricted.SystemDesigner.Resources.LocalizedStrings.DecorationDefaults_DocumentationNodeSubtitle);
            builder.SetValue(rootProcess, DecorationSymbols.Description, Restricted.SystemDesigner.Resources.LocalizedStrings.DecorationDefaults_DocumentationNodeDescription);
            builder.SetValue(rootProcess, DecorationSymbols.IsTitleVisible, true);
            // Only the title and description start visible; the subtitle and the image stay hidden
            // until the user turns them on.
            builder.SetValue(rootProcess, DecorationSymbols.IsSubtitleVisible, false);
            builder.SetValue(rootProcess, DecorationSymbols.IsDescriptionVisible, true);
            builder.SetValue(rootProcess, DecorationSymbols.IsImageVisible, false);
            // Arguments as given: the first is 255, followed by three equal 165s, a gray border;
            // the background below is 255 in every place.
            builder.SetValue(rootProcess, DecorationSymbols.BorderColor, new SMColor(255, 165, 165, 165));
            builder.SetValue(rootProcess, DecorationSymbols.BorderStyle, LineStyle.Solid);
            // Thickness is a float, matching the BorderThickness symbol type; an int literal would
            // not match SetValue<float>.
            builder.SetValue(rootProcess, DecorationSymbols.BorderThickness, 2f);
            builder.SetValue(rootProcess, DecorationSymbols.BackgroundColor, new SMColor(255, 255, 255, 255));
            builder.SetValue(rootProcess, DecorationSymbols.ForegroundColor, SMColors.NIBlack);
        }
    }
}
