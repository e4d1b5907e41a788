using System.Collections.Generic;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Utility;
using System;

namespace QuaneniaSoftware.Text.Tagging.Implementation {
	/// <summary>
	/// Base for taggers whose tags render as indicator glyphs; also exposes them as IIndicatorTag.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1724", Justification = "Duplicate class names are acceptable because the two BCL namespaces are never imported into the same code, especially since the two have equivalent meaning.")]
	public abstract class IndicatorTaggerBase<TTag> : CollectionTagger<TTag>, ITagger<IIndicatorTag> where TTag : class, IIndicatorTag {
		
		/// <summary>
		/// Initializes a new instance of the <see cref="IndicatorTaggerBase&lt;TTag&gt;"/> class.
		/// </summary>
		/// <param name="key">The key which identifies this tagger.</param>
		/// <param name="orderings">An <see cref="IEnumerable{T}"/> of <see cref="Ordering"/> instances that specifies the ordering placement directives.</param>
		/// <param name="document">The <see cref="ICodeDocument"/> to associate the tagger with immediately.</param>
		/// <param name="isForLanguage">
		/// <see langword="true" /> if the tagger is specific to the associated language (in the most-derived class that is), which specifies whether the tagger should be disposed along with the language; otherwise, <see langword="false" />.
		/// </param>
		protected IndicatorTaggerBase(string key, IEnumerable<Ordering>? orderings, ICodeDocument? document, bool isForLanguage) 
			: base(key, orderings, document, isForLanguage) {}

		// Hide the base method and create a cross-type method for indicator tag usage
		IEnumerable<TagSnapshotRange<IIndicatorTag>> ITagger<IIndicatorTag>.GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object? parameter) {
			// Re-wraps each range with the same snapshot and offsets so the tag is exposed under
			// the IIndicatorTag type.
			foreach (var tagRange in GetTags(snapshotRanges, parameter))
				yield return new TagSnapshotRange<IIndicatorTag>(new TextSnapshotRange(tagRange.SnapshotRange.Snapshot, tagRange.SnapshotRange.StartOffset, tagRange.SnapshotRange.EndOffset), tagRange.Tag);
		}
		
		/// <summary>
		/// Raises the <see cref="Tagger{T}.TagsChanged"/> event.
		/// </summary>
		/// <param name="e">A <see cref="TagsChangedEventArgs"/> that contains the event data.</param>
		/// <exception cref="ArgumentNullException"><paramref name="e"/> is <see langword="null" />.</exception>
		public void RaiseTagsChanged(TagsChangedEventArgs e) => OnTagsChanged(e);
	}
}
