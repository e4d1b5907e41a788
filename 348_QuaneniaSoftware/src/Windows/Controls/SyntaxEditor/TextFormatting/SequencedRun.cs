using System.Windows;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Rendering;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextFormatting {
	/////////////////////////////////////////////////////////////////////////////////////////////////////
	// SequencedSpacerRun /////////////////////////////////////////////////////////////////////////////////

	/// <summary>
	/// Represents a sequenced run of spacer space.
	/// </summary>
	internal class SequencedSpacerRun : ISequencedRun {

		/// <summary>
		/// Initializes a new instance of the <see cref="SequencedSpacerRun"/> class.
		/// </summary>
		public SequencedSpacerRun(int offset, TagSnapshotRange<IIntraTextSpacerTag> tagRange) {

			// Store properties
			this.TextRange            = new TextRange(offset);
			// The spacer run is created with a zero-length range at the given offset, so it takes
			// no characters but gives the layout a fixed place to insert spacer space.
			this.IntraTextSpacerTagRange = tagRange;
		}

		/// <summary>
		/// Returns a value indicating whether this run has the same background and border as another sequenced run so it can potentially be combined.
		/// </summary>
		/// <param name="otherSequencedRun">The other <see cref="ISequencedRun"/> to compare this run to.</param>
		/// <returns>
		/// <c>true</c> if both runs have the same background and border; otherwise, <c>false</c>.
		/// </returns>
		public bool CanCombineByBackgroundAndBorder(ISequencedRun otherSequencedRun) {
			// Spacer runs never join with a neighbour for background or border drawing, so each
			// one stays a separate entry.
			return false;
		}

		/// <summary>
		/// Combines the run with another run if they are adjacent.
		/// </summary>
		/// <param name="otherSequencedRun">The other <see cref="ISequencedRun"/> to compare this run to.</param>
		/// <returns>
		/// <c>true</c> if the runs can be combined and were; otherwise, <c>false</c>.
		/// </returns>
		public bool CombineIfAdjacent(ISequencedRun otherSequencedRun) {
			// Spacer runs are never merged with adjacent runs, so the reverse cleanup pass in the
			// factory always leaves them in place.
			return false;
		}

		/// <summary>
		/// Gets a value indicating whether this segment includes a filled background.
		/// </summary>
		/// <value>
		/// <c>true</c> if the segment includes a filled background; otherwise, <c>false</c>.
		/// </value>
		public bool HasBackground {
			// A spacer run never fills a background, so it is always left out of the background
			// runs.
			get { return false; }
		}

		/// <summary>
		/// Gets a value indicating whether this segment includes a border.
		/// </summary>
		/// <value>
		/// <c>true</c> if the segment includes a border; otherwise, <c>false</c>.
		/// </value>
		public bool HasBorder {
			get { return false; }
		}

		/// <summary>
		/// Gets the <see cref="TagSnapshotRange{T}"/> of <see cref="IIntraTextSpacerTag"/> instances that apply to the segment.
		/// </summary>
		/// <value>The <see cref="TagSnapshotRange{T}"/> of <see cref="IIntraTextSpacerTag"/> instances that apply to the segment.</value>
		public TagSnapshotRange<IIntraTextSpacerTag> IntraTextSpacerTagRange { get; private set; }

		/// <summary>
		/// Gets a value indicating whether this run is collapsed outlining text.
		/// </summary>
		/// <value>
		/// <c>true</c> if the run is collapsed outlining text; otherwise, <c>false</c>.
		/// </value>
		public bool IsCollapsed {
			// A spacer is not collapsed text, even when it holds the tag that belongs to a
			// collapsed range.
			get { return false; }
		}

		/// <summary>
		/// Merges the style's background and border with a style's formatting above or below it.
		/// </summary>
		/// <param name="style">The <see cref="IHighlightingStyle"/> to merge.</param>
		/// <param name="mergeAbove">A value indicating whether the merge is being done from above; otherwise, it is from below.</param>
		public void Merge(IHighlightingStyle style, bool mergeAbove) {
			// Callers must not merge a style into a spacer run; the factory only merges styles
			// into the style runs it creates itself.
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// Gets or sets the source <see cref="TextRange"/> that corresponds to the segment.
		/// </summary>
		/// <value>The source <see cref="TextRange"/> that corresponds to the segment.</value>
		public TextRange SourceTextRange {
			// A spacer has no source text, so this always reports a deleted range and ignores any
			// value it is given.
			get { return TextRange.Deleted; }
			set { }
		}

		/// <summary>
		/// Splits the run at the specified offset of its <see cref="ITextRangeProvider.TextRange"/>.
		/// </summary>
		/// <param name="offset">The offset within this run's <see cref="ITextRangeProvider.TextRange"/> to split at.</param>
		/// <returns>A new <see cref="ISequencedRun"/> representing the split portion.</returns>
		public ISequencedRun Split(int offset) {
			// A spacer run is zero-length and has nothing to split, so callers must never split
			// one.
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// Gets the style used for this run.
		/// </summary>
		/// <value>The style used for this run.</value>
		public IHighlightingStyle Style {
			// With no style, any formatting for this run has to come from the spacer tag.
			get { return null; }
		}

		/// <summary>
		/// Gets the <see cref="TextDecorationCollection"/> that should be rendered for this run.
		/// Returns <c>null</c> if there are not any text decorations for the run.
		/// </summary>
		/// <value>
		/// The <see cref="TextDecorationCollection"/> that should be rendered for this run.
		/// </value>
		public TextDecorationCollection TextDecorations {
			get { return null; }
		}

		/// <summary>
		/// Gets or sets the <see cref="TextRange"/> used by the run.
		/// </summary>
		/// <value>The <see cref="TextRange"/> used by the run.</value>
		public TextRange TextRange { get; set; }

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> that represents this instance.
		/// </returns>
		public override string ToString() {
			// The run type is part of the text so that spacer runs stand out from style runs when
			// debugging.
			return "SequencedSpacerRun[" + this.TextRange + "]";
		}
	}

	/////////////////////////////////////////////////////////////////////////////////////////////////////
	// SequencedCollapsedRun //////////////////////////////////////////////////////////////////////////////

	/// <summary>
	/// Represents a sequenced run of collapsed text.
	/// </summary>
	internal class SequencedCollapsedRun : ISequencedRun {

		/// <summary>
		/// Initializes a new instance of the <see cref="SequencedCollapsedRun"/> class.
		/// </summary>
		public SequencedCollapsedRun(TextRange textRange, TagSnapshotRange<IIntraTextSpacerTag> tagRange) {

			// Store properties
			this.TextRange                 = textRange;
			// The tag range is null unless a spacer tag covers exactly this collapsed range, and
			// only then is the spacer shown together with the collapsed text.
			this.IntraTextSpacerTagRange = tagRange;
		}

		/// <summary>
		/// Returns a value indicating whether this run has the same background and border as another sequenced run so it can potentially be combined.
		/// </summary>
		/// <param name="otherSequencedRun">The other <see cref="ISequencedRun"/> to compare this run to.</param>
		/// <returns>
		/// <c>true</c> if both runs have the same background and border; otherwise, <c>false</c>.
		/// </returns>
		public bool CanCombineByBackgroundAndBorder(ISequencedRun otherSequencedRun) {
			// Collapsed runs never combine, so each collapsed region stays a separate entry.
			return false;
		}

		/// <summary>
		/// Combines the run with another run if they are adjacent.
		/// </summary>
		/// <param name="otherSequencedRun">The other <see cref="ISequencedRun"/> to compare this run to.</param>
		/// <returns>
		/// <c>true</c> if the runs can be combined and were; otherwise, <c>false</c>.
		/// </returns>
		public bool CombineIfAdjacent(ISequencedRun otherSequencedRun) {
			// Runs that lie next to each other are still kept apart when one of them is collapsed,
			// so the cleanup pass never removes a collapsed run.
			return false;
		}

		/// <summary>
		/// Gets a value indicating whether this segment includes a filled background.
		/// </summary>
		/// <value>
		/// <c>true</c> if the segment includes a filled background; otherwise, <c>false</c>.
		/// </value>
		public bool HasBackground {
			get { return false; }
		}

		/// <summary>
		/// Gets a value indicating whether this segment includes a border.
		/// </summary>
		/// <value>
		/// <c>true</c> if the segment includes a border; otherwise, <c>false</c>.
		/// </value>
		public bool HasBorder {
			get { return false; }
		}

		/// <summary>
		/// Gets the <see cref="TagSnapshotRange{T}"/> of <see cref="IIntraTextSpacerTag"/> instances that apply to the segment.
		/// </summary>
		/// <value>The <see cref="TagSnapshotRange{T}"/> of <see cref="IIntraTextSpacerTag"/> instances that apply to the segment.</value>
		public TagSnapshotRange<IIntraTextSpacerTag> IntraTextSpacerTagRange { get; private set; }

		/// <summary>
		/// Gets a value indicating whether this run is collapsed outlining text.
		/// </summary>
		/// <value>
		/// <c>true</c> if the run is collapsed outlining text; otherwise, <c>false</c>.
		/// </value>
		public bool IsCollapsed {
			// This is the only run type here that reports true, which lets later steps tell hidden
			// text apart from text that is shown.
			get { return true; }
		}

		/// <summary>
		/// Merges the style's background and border with a style's formatting above or below it.
		/// </summary>
		/// <param name="style">The <see cref="IHighlightingStyle"/> to merge.</param>
		/// <param name="mergeAbove">A value indicating whether the merge is being done from above; otherwise, it is from below.</param>
		public void Merge(IHighlightingStyle style, bool mergeAbove) {
			// The factory never merges a style into a collapsed run, because classification only
			// covers the text between collapsed ranges.
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// Gets or sets the source <see cref="TextRange"/> that corresponds to the segment.
		/// </summary>
		/// <value>The source <see cref="TextRange"/> that corresponds to the segment.</value>
		public TextRange SourceTextRange {
			// There is no source range to report, so this always returns deleted and ignores any
			// value set.
			get { return TextRange.Deleted; }
			set { }
		}

		/// <summary>
		/// Splits the run at the specified offset of its <see cref="ITextRangeProvider.TextRange"/>.
		/// </summary>
		/// <param name="offset">The offset within this run's <see cref="ITextRangeProvider.TextRange"/> to split at.</param>
		/// <returns>A new <see cref="ISequencedRun"/> representing the split portion.</returns>
		public ISequencedRun Split(int offset) {
			// A collapsed run is added as one whole run and is never split, because later ranges
			// start at or after its end.
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// Gets the style used for this run.
		/// </summary>
		/// <value>The style used for this run.</value>
		public IHighlightingStyle Style {
			// Collapsed text gets no highlighting style, so it has no background and is skipped by
			// the background pass.
			get { return null; }
		}

		/// <summary>
		/// Gets the <see cref="TextDecorationCollection"/> that should be rendered for this run.
		/// Returns <c>null</c> if there are not any text decorations for the run.
		/// </summary>
		/// <value>
		/// The <see cref="TextDecorationCollection"/> that should be rendered for this run.
		/// </value>
		public TextDecorationCollection TextDecorations {
			get { return null; }
		}

		/// <summary>
		/// Gets or sets the <see cref="TextRange"/> used by the run.
		/// </summary>
		/// <value>The <see cref="TextRange"/> used by the run.</value>
		public TextRange TextRange { get; set; }

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> that represents this instance.
		/// </returns>
		public override string ToString() {
			return "SequencedCollapsedRun[" + this.TextRange + "]";
		}
	}

	/////////////////////////////////////////////////////////////////////////////////////////////////////
	// SequencedRunCollection /////////////////////////////////////////////////////////////////////////////

	/// <summary>
	/// Represents a collection of sequenced runs.
	/// </summary>
	internal class SequencedRunCollection : SearchableTextRangeProviderCollection<ISequencedRun> {

		/// <summary>
		/// Initializes a new instance of the <see cref="SequencedRunCollection"/> class.
		/// </summary>
		public SequencedRunCollection()
			: base() {
		}

	}

}
