using System;
using System.Diagnostics;
using System.Windows;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextFormatting {
	/// <summary>
	/// Represents a run of a style that can be sequenced with other style runs.
	/// </summary>
	[DebuggerDisplay("{TextRange} - {Style}")]
	internal class SequencedStyleRun : ISequencedRun {

		/// <summary>
		/// Initializes a new instance of the <see cref="SequencedStyleRun"/> class.
		/// </summary>
		/// <param name="textRange">The <see cref="TextRange"/>.</param>
		/// <param name="sourceTextRange">The source <see cref="TextRange"/>.</param>
		/// <param name="style">The <see cref="IHighlightingStyle"/> to apply to the range.</param>
		public SequencedStyleRun(TextRange textRange, TextRange sourceTextRange, IHighlightingStyle style) {
			// A style is required because HasBackground, HasBorder and the combine checks
			// dereference it.
			if (style == null)
				throw new ArgumentNullException(nameof(style));

			this.TextRange = textRange;
			this.SourceTextRange = sourceTextRange;
			this.Style = style;
		}

		/// <summary>
		/// Gets whether the specified <see cref="ISequencedRun"/> can be combined if adjacent.
		/// </summary>
		/// <param name="otherSequencedRun">An <see cref="ISequencedRun"/> to combine with.</param>
		/// <returns><see langword="true"/> if the specified <see cref="ISequencedRun"/> can be combined; otherwise, <see langword="false"/>.</returns>
		[DebuggerStepThrough]
		public bool CanCombineByBackgroundAndBorder(ISequencedRun otherSequencedRun) {
			// Can't combine if one style is null
			var otherStyle = otherSequencedRun.Style;
			if (otherStyle == null)
				return false;

			// Can combine if BorderStyle matches
			if (this.HasBorder || otherSequencedRun.HasBorder) {
				// When either run has a border, both must share border style, brush and source
				// range; such runs are combined right away only if neither has a background,
				// otherwise the background check below decides.
				if ((this.Style.BorderStyle == otherStyle.BorderStyle) && (this.Style.BorderBrush == otherStyle.BorderBrush) && (this.SourceTextRange == otherSequencedRun.SourceTextRange)) {
					if (!this.HasBackground && !otherSequencedRun.HasBackground)
						return true;
				}
				else {
					// Differing borders never combine, whatever the backgrounds.
					return false;
				}
			}

			// Otherwise, can combine if background matches exactly AND the BackgroundSpansVirtualSpace
			if (this.Style.Background != null && otherStyle.Background != null && this.Style.Background.Equals(otherStyle.Background) && (this.TextRange.EndOffset == otherSequencedRun.TextRange.StartOffset) && (this.Style.BackgroundSpansVirtualSpace == otherStyle.BackgroundSpansVirtualSpace))
				return true;

			// Reached when backgrounds differ, either is missing, the runs aren't adjacent or
			// their virtual-space settings differ.
			return false;
		}

		/// <summary>
		/// Combines this <see cref="SequencedStyleRun"/> with the specified other <see cref="ISequencedRun"/> if they are adjacent.
		/// </summary>
		/// <param name="otherSequencedRun">An <see cref="ISequencedRun"/> to combine with.</param>
		/// <returns><see langword="true"/> if the specified <see cref="ISequencedRun"/> was combined; otherwise, <see langword="false"/>.</returns>
		public bool CombineIfAdjacent(ISequencedRun otherSequencedRun) {
			// Requires the very same style instance and this run ending where the other starts;
			// only this run is widened, and the other is left to the caller.
			if ((this.Style == otherSequencedRun.Style) && (this.TextRange.EndOffset == otherSequencedRun.TextRange.StartOffset)) {
				// Combine
				this.TextRange = new TextRange(this.TextRange.StartOffset, otherSequencedRun.TextRange.EndOffset);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Gets whether the style indicates a background.
		/// </summary>
		public bool HasBackground {
			get { return this.Style.Background != null; }
		}

		/// <summary>
		/// Gets whether the style indicates a border style other than none or default.
		/// </summary>
		public bool HasBorder {
			[DebuggerStepThrough]
			get {
				var lineStyle = this.Style.BorderStyle;
				if ((lineStyle == HighlightingStyleLineStyle.None) || (lineStyle == HighlightingStyleLineStyle.Default))
					return false;
				return true;
			}
		}

		/// <summary>
		/// Gets whether this run represents an <see cref="IIntraTextSpacerTag"/>.
		/// </summary>
		public TagSnapshotRange<IIntraTextSpacerTag> IntraTextSpacerTagRange {
			// Style runs never represent spacer tags.
			get { return null; }
		}

		/// <summary>
		/// Gets whether the text run represents a collapsed region or a portion of one.
		/// </summary>
		public bool IsCollapsed {
			[DebuggerStepThrough]
			get { return false; }
		}

		/// <summary>
		/// Merge the style for this style run with a new <see cref="IHighlightingStyle"/>.
		/// </summary>
		/// <param name="style">The <see cref="IHighlightingStyle"/> to merge into this one.</param>
		/// <param name="mergeAbove">Whether the new style is to be placed on top (become more dominant).</param>
		[DebuggerStepThrough]
		public void Merge(IHighlightingStyle style, bool mergeAbove) {
			// The new style replaces the current one whichever way mergeAbove is set.
			this.Style = style;
		}

		/// <summary>
		/// Gets or sets the source <see cref="TextRange"/>.
		/// </summary>
		public TextRange SourceTextRange { get; set; }

		/// <summary>
		/// Splits the <see cref="ISequencedRun"/> at the specified offset.
		/// </summary>
		/// <param name="offset">The split offset.</param>
		/// <returns>The right side of the split <see cref="ISequencedRun"/>.</returns>
		public ISequencedRun Split(int offset) {
			// Create a new run
			var run = new SequencedStyleRun(new TextRange(offset, this.TextRange.EndOffset), this.SourceTextRange, this.Style);

			// Adjust the old run
			this.TextRange = new TextRange(this.TextRange.StartOffset, offset);

			// Return the new run
			return run;
		}

		/// <summary>
		/// Gets the <see cref="IHighlightingStyle"/>.
		/// </summary>
		public IHighlightingStyle Style { get; private set; }

		/// <summary>
		/// Gets the <see cref="TextDecorationCollection"/> representing the <see cref="IHighlightingStyle"/>.
		/// </summary>
		public TextDecorationCollection TextDecorations {
			get {
				// HighlightingStyle supplies its own decorations; any other style implementation
				// gets a collection built from its settings.
				var highlightingStyleElement = this.Style as HighlightingStyle;
				if (highlightingStyleElement != null)
					return highlightingStyleElement.TextDecorations;
				return HighlightingStyle.CreateTextDecorations(this.Style);
			}
		}

		/// <summary>
		/// Gets or sets a range of text that the current <see cref="ITextRangeProvider"/> object represents.
		/// </summary>
		public TextRange TextRange { get; set; }

		/// <summary>
		/// Gets the string representation of the object.
		/// </summary>
		/// <returns>The string representation of the object.</returns>
		public override string ToString() {
			return "SequencedStyleRun[" + this.TextRange + ", Style=" + this.Style + "]";
		}
	}
}
