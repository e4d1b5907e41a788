using NationalInstruments.Core;
using NationalInstruments.Restricted.TextCode.Editor.Text;
using NationalInstruments.Search;
using System.Linq;
using System.Threading.Tasks;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Searching;
using System.ComponentModel.Composition;
using TextPosition = NationalInstruments.Core.TextPosition;

namespace NationalInstruments.Restricted.TextCode.SourceModel
{
	/// <summary>
	/// Text Code search plug-in to search in text code editor for 'Find all' results
	/// </summary>
	[Export(typeof(AttachedSearchBase))]
	[SearchMetadata(new[] { Category },
						new string[0],
						new[] { "{823C210B-5109-4591-BD22-5BEBF4A381C0}", "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}", "{C4421260-2122-48A1-B7A8-3910667D2D0A}" },
						default(SearchWindowPriority),
						1)]
	internal sealed class TextCodeSearchPlugin : TextContentSearchBase
	{
		/// <summary>
		/// Category of Text Code search plugin.
		/// </summary>
		public const string Category = "Text Code Search Plugin";

		/// <summary>
		/// Performs find all search.
		/// </summary>
		/// <param name="query">Query text.</param>
		/// <returns>
		/// Async task returning hit list holder on completion.
		/// </returns>
		protected override Task<IHitListHolder> SearchCoreAsync(IQuery query)
		{
			// A private document is built for each search so finding matches never touches an open
			// editor's document or its undo state.
			var document = new TextDocument();
			document.SetText(Content);
			// Simple text search treats the query literally, so regular-expression characters in
			// the query match themselves.
			var searchOptions = SnapshotSearchOptions.ForSimpleTextSearch(query.FlatQuery);
			var hits =
				document.CurrentSnapshot.FindAll(searchOptions).Results.Select(
					r =>
					CreateHit(new TextPosition(r.FindSnapshotRange.StartPosition.Line, r.FindSnapshotRange.StartPosition.Character),
						new TextOffsetRange(r.FindSnapshotRange.StartOffset, r.FindSnapshotRange.EndOffset)));
			// Results are not paged here: every match goes into one list tagged with the query
			// offset.
			var hitList = new HitList(Category, query.Offset);
			hitList.AddRange(hits);
			// The total equals the count because every hit found was added.
			hitList.TotalNumber = hitList.Count;
			var hitListHolder = new HitListHolder(query.FlatQuery) { hitList };
			return Task.FromResult((IHitListHolder)hitListHolder);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TextCodeSearchPlugin"/> class.
		/// </summary>
		public TextCodeSearchPlugin()
		{
		}

		// Exists only to give the abstract base document a concrete type the search can
		// instantiate.
		private sealed class TextDocument : TextDocumentBase
		{
			/// <summary>
			/// Constructor
			/// </summary>
			public TextDocument() : base()
			{
			}
		}
	}
}
