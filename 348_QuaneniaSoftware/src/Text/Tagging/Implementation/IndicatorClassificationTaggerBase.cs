using System.Collections.Generic;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Text.Tagging;

namespace QuaneniaSoftware.Text.Tagging.Implementation {
	/// <summary>
	/// Combines indicator tags with classification, so one tagger serves both indicator and
	/// classification consumers.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1724", Justification = "Duplicate class names are acceptable because the two BCL namespaces are never imported into the same code, especially since the two have equivalent meaning.")]
	public abstract class IndicatorClassificationTaggerBase<TTag> : IndicatorTaggerBase<TTag>, ITagger<IClassificationTag> where TTag : class, IIndicatorTag, IClassificationTag {
		
		/// <summary>
		/// Initializes a new instance of the <see cref="IndicatorClassificationTaggerBase&lt;TTag&gt;"/> class.
		/// </summary>
		/// <param name="key">The key which identifies this tagger.</param>
		/// <param name="orderings">An <see cref="IEnumerable{T}"/> of <see cref="Ordering"/> instances that specifies the ordering placement directives.</param>
		/// <param name="document">The <see cref="ICodeDocument"/> to associate the tagger with immediately.</param>
		/// <param name="isForLanguage">
		/// <see langword="true" /> if the tagger is specific to the associated language (in the most-derived class that is), which specifies whether the tagger should be disposed along with the language; otherwise, <see langword="false" />.
		/// </param>
		protected IndicatorClassificationTaggerBase(string key, IEnumerable<Ordering>? orderings, ICodeDocument? document, bool isForLanguage)
			: base(key, orderings, document, isForLanguage) {
		}

		// Hide the base method and create a cross-type method for classification tag usage
		IEnumerable<TagSnapshotRange<IClassificationTag>> ITagger<IClassificationTag>.GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object? parameter) {
			// Re-wraps each range with the same snapshot and offsets so the tag is exposed under
			// the IClassificationTag type.
			foreach (var tagRange in GetTags(snapshotRanges, parameter))
				yield return new TagSnapshotRange<IClassificationTag>(new TextSnapshotRange(tagRange.SnapshotRange.Snapshot, tagRange.SnapshotRange.StartOffset, tagRange.SnapshotRange.EndOffset), tagRange.Tag);
		}
	}
}
