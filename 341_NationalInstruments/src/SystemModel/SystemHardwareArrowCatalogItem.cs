using NationalInstruments.SourceModel;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Export the catalog item for a <see cref="SystemHardwareArrow"/>.
    /// </summary>
    [ExportItemToCatalog(typeof(SystemHardwareArrowCatalogItem))]
    public class SystemHardwareArrowCatalogItem : ICatalogItemExport<SystemHardwareArrowKind>
    {
        /// <summary>
        /// The name of this entity.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, "http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel");

        /// <summary>
        /// Human-readable name for this entity.
        /// </summary>
        public const string DisplayName = "Line and Arrow";

        /// <summary>
        /// The local name differs from the kind name SystemHardwareArrow, so lookups by Name must
        /// use "SystemHardwareLine".
        /// </summary>
        private const string LocalName = "SystemHardwareLine";

        /// <summary>
        /// Builds the <see cref="ICatalogItem"/> for <see cref="SystemHardwareArrow"/>.
        /// </summary>
        /// <param name="builder">The builder that should be filled with this catalog item information.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var tree = builder.CreateCatalogItem(LocalName);
            var rootProcess = builder.CreateRootProcess<SystemHardwareArrowKind>(tree, LocalName);

            // Used to template a new instance of this item.
            builder.SetValue(rootProcess, Symbols.AliasName, DisplayName);

            // Unattach the line from anything.
            builder.SetValue(rootProcess, DecorationSymbols.HeadAttachedTo, null);
            // Both ends start detached, so a newly dropped line is free until the user connects
            // it.
            builder.SetValue(rootProcess, DecorationSymbols.TailAttachedTo, null);
        }
    }
}
