using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Indicators;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Indicators.Implementation
{
	/// <summary>
	/// Represents a manager for the indicators of a document.
	/// </summary>
	class IndicatorManager : IIndicatorManager
	{

		private IBookmarkIndicatorManager bookmarks;
		private IBreakpointIndicatorManager breakpoints;
		private ICurrentStatementIndicatorManager currentStatement;
		private IEditorDocument document;

		/// <summary>
		/// Initializes a new instance of the <see cref="IndicatorManager"/> class.
		/// </summary>
		/// <param name="document">The <see cref="IEditorDocument"/> that owns the manager.</param>
		public IndicatorManager(IEditorDocument document) {
			// Every indicator lookup goes through this document's properties and language, so a
			// manager without a document could not work.
			if (document == null)
				throw new ArgumentNullException(nameof(document));

			this.document = document;
		}

		/// <summary>
		/// Finds the tagger stored in the document properties under the tagger type. It creates one
		/// only when ensureCreated is true and the document has a language. Otherwise the result is
		/// null, and every caller must tolerate that.
		/// </summary>
		private TTagger GetTagger<TTagger, TTag>(bool ensureCreated) where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag {
			TTagger tagger;
			if (!document.Properties.TryGetValue(typeof(TTagger), out tagger) && ensureCreated && document.Language != null) {
				// Create a tagger
				var typedTaggerProvider = new CodeDocumentTaggerProvider<TTagger>(typeof(TTagger));
				// The provider is registered with the language before the tagger is requested from
				// it. The as-cast still gives null if the provider returns a tagger of another
				// type.
				document.Language.RegisterService(typedTaggerProvider);
				// Nothing here stores the new tagger in the document properties; a later lookup
				// finds it only if the provider put it there.
				tagger = typedTaggerProvider.GetTagger<TTag>(document) as TTagger;
			}

			return tagger;
		}

		/// <summary>
		/// Adds the specified <see cref="IIndicatorTag"/> to the first <see cref="ITextSnapshotLine"/> that contains the specified <see cref="TextSnapshotOffset"/>, replacing any indicator that may already exist.
		/// </summary>
		/// <typeparam name="TTagger">The type of indicator tagger.</typeparam>
		/// <typeparam name="TTag">The type of indicator supported by the tagger.</typeparam>
		/// <param name="snapshotLine">An <see cref="ITextSnapshotLine"/> that contains the line to toggle.</param>
		/// <param name="tag">The tag to add.</param>
		/// <returns>A <see cref="TagVersionRange{TTag}"/> value indicating the new indicator or <see langword="null"/> if the indicator could not be added.</returns>
		public TagVersionRange<TTag> Add<TTagger, TTag>(ITextSnapshotLine snapshotLine, TTag tag) where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag {
			// Adding is the one kind of call that may create the tagger. It returns null only when
			// no tagger exists or can be made, for example when the document has no language.
			TTagger tagger = GetTagger<TTagger, TTag>(true);
			return tagger?.Add(snapshotLine, tag);
		}

		/// <summary>
		/// Adds the specified <see cref="IIndicatorTag"/> to the specified <see cref="TextSnapshotRange"/>, replacing any indicator that may already exist.
		/// </summary>
		/// <typeparam name="TTagger">The type of indicator tagger.</typeparam>
		/// <typeparam name="TTag">The type of indicator supported by the tagger.</typeparam>
		/// <param name="snapshotRange">The <see cref="TextSnapshotRange"/> to which to add the indicator.</param>
		/// <param name="tag">The tag to add.</param>
		/// <returns>A <see cref="TagVersionRange{TTag}"/> value indicating the new indicator or <see langword="null"/> if the indicator could not be added.</returns>
		public TagVersionRange<TTag> Add<TTagger, TTag>(TextSnapshotRange snapshotRange, TTag tag) where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag {
			TTagger tagger = GetTagger<TTagger, TTag>(true);
			return tagger?.Add(snapshotRange, tag);
		}

		/// <summary>
		/// Gets the <see cref="IBookmarkIndicatorManager"/> instance.
		/// </summary>
		/// <value>
		/// The <see cref="IBookmarkIndicatorManager"/> instance.
		/// </value>
		public IBookmarkIndicatorManager Bookmarks {
			// Created on first access and then reused, so callers always get the same instance
			// from this manager.
			get {
				if (bookmarks == null)
					bookmarks = new BookmarkIndicatorManager(this);

				return bookmarks;
			}
		}

		/// <summary>
		/// Gets the <see cref="IBreakpointIndicatorManager"/> instance.
		/// </summary>
		/// <value>
		/// The <see cref="IBreakpointIndicatorManager"/> instance.
		/// </value>
		public IBreakpointIndicatorManager Breakpoints {
			get {
				if (breakpoints == null)
					breakpoints = new BreakpointIndicatorManager(this);

				return breakpoints;
			}
		}

		/// <summary>
		/// Removes all logical indicators.
		/// </summary>
		/// <typeparam name="TTagger">The type of indicator tagger.</typeparam>
		/// <typeparam name="TTag">The type of indicator supported by the tagger.</typeparam>
		public void Clear<TTagger, TTag>() where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag {
			// Clearing never creates a tagger. When none exists there is nothing to clear, and the
			// call does nothing.
			TTagger tagger = GetTagger<TTagger, TTag>(false);
			tagger?.Clear();
		}

		/// <summary>
		/// Gets the <see cref="ICurrentStatementIndicatorManager"/> instance.
		/// </summary>
		/// <value>
		/// The <see cref="ICurrentStatementIndicatorManager"/> instance.
		/// </value>
		public ICurrentStatementIndicatorManager CurrentStatement {
			get {
				if (currentStatement == null)
					currentStatement = new CurrentStatementIndicatorManager(this);

				return currentStatement;
			}
		}

		/// <summary>
		/// Gets the <see cref="IEditorDocument"/> that is associated with the object.
		/// </summary>
		/// <value>
		/// The <see cref="IEditorDocument"/> that is associated with the object.
		/// </value>
		public IEditorDocument Document {
			get { return document; }
		}

		/// <summary>
		/// Returns the next indicator from the specified <see cref="ITextSnapshotLine"/> that matches the specified search options.
		/// </summary>
		/// <typeparam name="TTagger">The type of indicator tagger.</typeparam>
		/// <typeparam name="TTag">The type of indicator supported by the tagger.</typeparam>
		/// <param name="snapshotLine">An <see cref="ITextSnapshotLine"/> that contains the line to search.</param>
		/// <param name="options">An <see cref="ITagSearchOptions{TTag}"/> that specifies the search options.</param>
		/// <returns>
		/// The <see cref="TagVersionRange{TTag}"/> instance that contains the tag, or <see langword="null"/> if not found.
		/// </returns>
		public TagVersionRange<TTag> FindNext<TTagger, TTag>(ITextSnapshotLine snapshotLine, ITagSearchOptions<TTag> options) where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag {
			// Searches never create a tagger. With no tagger, the result is null, the same as a
			// search with no match.
			var tagger = GetTagger<TTagger, TTag>(false);
			return tagger?.FindNext(snapshotLine, options);
		}

		/// <summary>
		/// Returns the next indicator from the specified <see cref="TextSnapshotOffset"/> that matches the specified search options.
		/// </summary>
		/// <typeparam name="TTagger">The type of indicator tagger.</typeparam>
		/// <typeparam name="TTag">The type of indicator supported by the tagger.</typeparam>
		/// <param name="snapshotOffset">The <see cref="TextSnapshotOffset"/> from which to search.</param>
		/// <param name="options">An <see cref="ITagSearchOptions{TTag}"/> that specifies the search options.</param>
		/// <returns>
		/// The <see cref="TagVersionRange{TTag}"/> instance that contains the tag, or <see langword="null"/> if not found.
		/// </returns>
		public TagVersionRange<TTag> FindNext<TTagger, TTag>(TextSnapshotOffset snapshotOffset, ITagSearchOptions<TTag> options) where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag {
			TTagger tagger = GetTagger<TTagger, TTag>(false);
			return tagger?.FindNext(snapshotOffset, options);
		}

		/// <summary>
		/// Finds the <see cref="TagVersionRange{TTag}"/> containing the specified tag.
		/// </summary>
		/// <typeparam name="TTagger">The type of indicator tagger.</typeparam>
		/// <typeparam name="TTag">The type of indicator supported by the tagger.</typeparam>
		/// <param name="tag">The tag to locate the instance for.</param>
		/// <returns>
		/// <see langword="null"/> if the tag can not be located; otherwise, the <see cref="TagVersionRange{TTag}"/> instance representing the tag version range.
		/// </returns>
		public TagVersionRange<TTag> GetInstance<TTagger, TTag>(TTag tag) where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag {
			// Returns null both when the tag is unknown and when no tagger exists yet.
			TTagger tagger = GetTagger<TTagger, TTag>(false);
			return tagger?[tag];
		}

		/// <summary>
		/// Gets a collection of <see cref="TagVersionRange{TTag}"/> objects.
		/// </summary>
		/// <typeparam name="TTagger">The type of indicator tagger.</typeparam>
		/// <typeparam name="TTag">The type of indicator supported by the tagger.</typeparam>
		/// <returns>An <see cref="IEnumerable{T}"/> of <see cref="TagVersionRange{TTag}"/> objects.</returns>
		public IEnumerable<TagVersionRange<TTag>> GetInstances<TTagger, TTag>() where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag {
			// This is an iterator, so the tagger lookup runs on the first MoveNext, not when the
			// method is called. With no tagger, the sequence is empty.
			var tagger = GetTagger<TTagger, TTag>(false);
			if (tagger != null) {
				foreach (TagVersionRange<TTag> tagRange in tagger)
					yield return tagRange;
			}
		}

		/// <summary>
		/// Gets a collection of <see cref="TagVersionRange{TTag}"/> objects from the specified <see cref="ITextSnapshotLine"/>.
		/// </summary>
		/// <typeparam name="TTagger">The type of indicator tagger.</typeparam>
		/// <typeparam name="TTag">The type of indicator supported by the tagger.</typeparam>
		/// <param name="snapshotLine">An <see cref="ITextSnapshotLine"/> that contains the line to retrieve indicators for.</param>
		/// <returns>An <see cref="IEnumerable{T}"/> of <see cref="TagVersionRange{TTag}"/> objects.</returns>
		public IEnumerable<TagVersionRange<TTag>> GetInstances<TTagger, TTag>(ITextSnapshotLine snapshotLine) where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag {
			// This overload is not an iterator, so a null line throws at once. The range overload
			// checks its argument only when enumeration starts.
			if (snapshotLine == null)
				throw new ArgumentNullException(nameof(snapshotLine));

			return GetInstances<TTagger, TTag>(snapshotLine.SnapshotRange);
		}

		/// <summary>
		/// Gets a collection of <see cref="TagVersionRange{TTag}"/> objects from the specified <see cref="TextSnapshotRange"/>.
		/// </summary>
		/// <typeparam name="TTagger">The type of indicator tagger.</typeparam>
		/// <typeparam name="TTag">The type of indicator supported by the tagger.</typeparam>
		/// <param name="snapshotRange">The <see cref="TextSnapshotRange"/> from which to retrieve indicators.</param>
		/// <returns>An <see cref="IEnumerable{T}"/> of <see cref="TagVersionRange{TTag}"/> objects.</returns>
		public IEnumerable<TagVersionRange<TTag>> GetInstances<TTagger, TTag>(TextSnapshotRange snapshotRange) where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag {
			// Because this method is an iterator, a deleted range throws only when enumeration
			// begins, not at the call site.
			if (snapshotRange.IsDeleted)
				throw new ArgumentNullException(nameof(snapshotRange));

			foreach (TagVersionRange<TTag> tagRange in GetInstances<TTagger, TTag>()) {
				// Each indicator's range is translated to the caller's snapshot so that both
				// ranges are compared on the same text version.
				var textSnapshotRange = tagRange.VersionRange.Translate(snapshotRange.Snapshot);
				// The two containment tests let a zero-length range on either side match, not only
				// ranges that overlap. For example, a caret range 10..10 matches an indicator at
				// 5..20, and an indicator at 12..12 matches a query of 10..20.
				if ((snapshotRange.IsZeroLength && textSnapshotRange.Contains(snapshotRange)) ||
					(textSnapshotRange.IsZeroLength && snapshotRange.Contains(textSnapshotRange)) ||
					(snapshotRange.OverlapsWith(textSnapshotRange)))
					yield return tagRange;
			}
		}

		/// <summary>
		/// Removes the first occurrence of a specific tag from the <see cref="TagVersionRange{TTag}"/>.
		/// </summary>
		/// <typeparam name="TTagger">The type of indicator tagger.</typeparam>
		/// <typeparam name="TTag">The type of indicator supported by the tagger.</typeparam>
		/// <param name="tag">The tag to remove from the list.</param>
		/// <returns><see langword="true"/> if the indicator was removed; otherwise, <see langword="false"/>.</returns>
		public bool Remove<TTagger, TTag>(TTag tag) where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag {
			TTagger tagger = GetTagger<TTagger, TTag>(false);
			// Returns false both when no tagger exists and when the tag was not found.
			return tagger?.Remove(tag) ?? false;
		}

		/// <summary>
		/// Removes all the indicators that match the conditions defined by the specified predicate.
		/// </summary>
		/// <typeparam name="TTagger">The type of indicator tagger.</typeparam>
		/// <typeparam name="TTag">The type of indicator supported by the tagger.</typeparam>
		/// <param name="match">The <see cref="Predicate{TagVersionRange}"/> delegate that defines the conditions of the elements to remove.</param>
		/// <returns>The number of indicators removed from the list.</returns>
		public int RemoveAll<TTagger, TTag>(Predicate<TagVersionRange<TTag>> match) where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag {
			TTagger tagger = GetTagger<TTagger, TTag>(false);
			// Returns 0 when no tagger exists, without running the predicate.
			return tagger?.RemoveAll(match) ?? 0;
		}

		/// <summary>
		/// Toggles the specified <see cref="IIndicatorTag"/> on the first <see cref="ITextSnapshotLine"/> that contains the specified <see cref="TextSnapshotOffset"/>.
		/// </summary>
		/// <typeparam name="TTagger">The type of indicator tagger.</typeparam>
		/// <typeparam name="TTag">The type of indicator supported by the tagger.</typeparam>
		/// <param name="snapshotLine">An <see cref="ITextSnapshotLine"/> that contains the line to toggle.</param>
		/// <param name="tag">The tag to toggle.</param>
		/// <returns>A <see cref="TagVersionRange{TTag}"/> value indicating the new indicator or <see langword="null"/> if the indicator was removed or could not be added</returns>
		public TagVersionRange<TTag> Toggle<TTagger, TTag>(ITextSnapshotLine snapshotLine, TTag tag) where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag {
			// Toggling may create the tagger, as Add does. A null result means either the
			// indicator was removed or no tagger could be made.
			TTagger tagger = GetTagger<TTagger, TTag>(true);
			return tagger?.Toggle(snapshotLine, tag);
		}

		/// <summary>
		/// Toggles the specified <see cref="IIndicatorTag"/> on the specified <see cref="TextSnapshotRange"/>.
		/// </summary>
		/// <typeparam name="TTagger">The type of indicator tagger.</typeparam>
		/// <typeparam name="TTag">The type of indicator supported by the tagger.</typeparam>
		/// <param name="snapshotRange">The <see cref="TextSnapshotRange"/> from which to toggle the indicator.</param>
		/// <param name="tag">The tag to toggle.</param>
		/// <returns>A <see cref="TagVersionRange{TTag}"/> value indicating the new indicator or <see langword="null"/> if the indicator was removed or could not be added</returns>
		public TagVersionRange<TTag> Toggle<TTagger, TTag>(TextSnapshotRange snapshotRange, TTag tag) where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag {
			TTagger tagger = GetTagger<TTagger, TTag>(true);
			return tagger?.Toggle(snapshotRange, tag);
		}

	}
}
