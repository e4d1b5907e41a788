using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemModel
{
	/// <summary>
	/// Defines a system hardware arrow catalog item.
	/// </summary>
	[ExportItemToCatalog(typeof (SystemHardwareArrowCatalogItem))]
	public class SystemHardwareArrowCatalogItem : ICatalogItemExport<SystemHardwareArrowKind> // NOSONAR S1118 - need a default constructor to export
	{
		/// <summary>
		/// Defines the xml qualified name for catalog items created with this class
		/// </summary>
		public static readonly XName Name = XName.Get(LocalName,
			"http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel");

		/// <summary>
		/// The local name differs from the display name; the catalog item and root process are
		/// keyed by "SystemHardwareLine".
		/// </summary>
		private const string LocalName = "SystemHardwareLine";

		/// <summary>
		/// This is the name of the catalog item for system hardware arrows when they are displayed in the UI
		/// </summary>
		public const string DisplayName = "Line and Arrow";

		/// <summary>
		/// Builds the catalog item.
		/// </summary>
		/// <param name="builder">The catalog item builder.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			var catalogItem = builder.CreateCatalogItem(LocalName);
			var process = builder.CreateRootProcess<SystemHardwareArrowKind>(catalogItem, LocalName);
			builder.SetValue(process, Symbols.AliasName, DisplayName);
            // Both ends start unattached, but the values are still set so the head and tail
            // symbols exist and satisfy the validation contract for this kind.
            builder.SetValue(process, DecorationSymbols.HeadAttachedTo, default(ISystemModelContent));
			builder.SetValue(process, DecorationSymbols.TailAttachedTo, default(ISystemModelContent));
		}
	}
}
