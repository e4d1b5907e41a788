namespace NationalInstruments.VI.SourceModel
{
	using System.Linq;
	using System.Xml.Linq;
	using Core;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Envoys;
	using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.VI.Resources;

    /// <summary>
    /// Represents the Diagram of a VI.
    /// </summary>
    public class BlockDiagram : RootDiagram
	{
		#region Default LVB Element
		/// <summary>
		/// Element name in the VI XML used by both parser and serializer.
		/// </summary>
		private const string ElementName    = "BlockDiagram";

		/// <summary>
		/// Identifier of the block diagram in the MOC.
		/// </summary>
		public const string VIMocIdentifier = "G";

		/// <inheritdoc />
		public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

		/// <summary>
		/// Parser for BlockDiagram.
		/// </summary>
		/// <param name="elementCreateInfo">ElementCreateInfo.</param>
		/// <returns>Element's instance that has been parsed.</returns>
		[XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static BlockDiagram Create(IElementCreateInfo elementCreateInfo)
		{
			var blockDiagram = new BlockDiagram();
			blockDiagram.Initialize(elementCreateInfo);
		    return blockDiagram;		
		}

		/// <summary>
		/// Parent Virtual Instrument that contains this diagram.
		/// </summary>
		public VirtualInstrument ParentVirtualInstrument => (VirtualInstrument) ElementServices.Definition;

	    /// <summary>
		/// Causes the visitor to visit this BlockDiagram.
		/// </summary>
		/// <param name="visitor">VirtualInstrumentVisitor object.</param>
		public override void AcceptVisitor (IElementVisitor visitor)
		{
			// VI-aware visitors get the typed callback; any other visitor falls back to the base
			// handling.
			IVirtualInstrumentVisitor vivisitor = visitor as IVirtualInstrumentVisitor;

			if (vivisitor != null)
				vivisitor.VisitBlockDiagram(this);
			else
				base.AcceptVisitor(visitor);
		}
		#endregion

		/// <summary>
		/// Gets a collection of instances of the service type <typeparamref name="T"/>
		/// which are services provided by this <see cref="Element"/>.
		/// </summary>
		/// <returns>
		/// A sequence of service instances of <typeparamref name="T"/>.
		/// </returns>
		public override QueryResult<T> QueryService<T>()
		{
			//queryservice for BD with localization service
			if (typeof(T) == typeof(ILocalizableContentService))
				return new QueryResult<T>(_localizableContentService as T);
			// Each request returns a fresh or base-provided searchable service, which is then
			// reconfigured here.
			if (typeof(T) == typeof(ISearchable))
			{
				ISearchable searchableService = base.QueryService<ISearchable>().FirstOrDefault() ?? new DefaultSearchableService(this);
				// The diagram itself is never a search hit; it is only offered as an editor root.
				searchableService.Searchable = false;
				IProtectedDocument protectedDocument = ElementServices?.ReferencingEnvoy?.QueryService<IProtectedDocument>().FirstOrDefault();
				// When there is no protected-document service, or modification is permitted, the
				// diagram is offered as an editor root for search results.
				if (protectedDocument == null || !protectedDocument.LacksPermission(EnvoyPermissions.Modify))
				{
				searchableService.IsRootElementForEditor = true;
				searchableService.EditorRootDisplayName = LocalizedStrings.DiagramEditorRootName;
				}
				return new QueryResult<T>(searchableService as T);
			}
			return base.QueryService<T>();
		}	

		/// <summary>
		/// Localizable content service for the BlockDiagram
		/// </summary>
		private static readonly ElementLocalizableContentService _localizableContentService =
			new ElementLocalizableContentService((_ => "Diagram"));
	}
}
