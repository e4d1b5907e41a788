using System;
using IntelliPrompt = QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;

namespace QuaneniaSoftware.Text.Tagging.Implementation {

	/// <summary>
	/// Generates tags for document parse errors.
	/// </summary>
	public class ParseErrorTagger : CollectionTagger<ISquiggleTag> {
		
		/// <summary>
		/// Held so OnClosed can detach it; the weak listener is there so the document's event does
		/// not by itself keep this tagger alive.
		/// </summary>
		private Utility.WeakEventListener<ParseErrorTagger, EventArgs> documentParseDataChangedWeakEventListener;

		/// <summary>
		/// Tags the errors of the document's parse data, and again each time the parse data changes.
		/// </summary>
		public ParseErrorTagger(ICodeDocument document) : base("ParseError", null, document, true) {
			if (document == null)
				throw new ArgumentNullException(nameof(document));
			this.documentParseDataChangedWeakEventListener = new Utility.WeakEventListener<ParseErrorTagger, EventArgs>(this,
				(tagger, sender, e) => tagger.OnDocumentParseDataChanged(sender, e), listener => document.ParseDataChanged -= listener.OnEvent);
			document.ParseDataChanged += this.documentParseDataChangedWeakEventListener.OnEvent;
			this.UpdateTaggedRanges();
		}

		private void OnDocumentParseDataChanged(object sender, EventArgs e) {
			this.UpdateTaggedRanges();
		}

		/// <summary>
		/// Updates the tagged ranges.
		/// </summary>
		private void UpdateTaggedRanges() {
			// The clear and all adds run in one batch, so the tag set is rebuilt in one step
			// rather than one change per error.
			using (this.CreateBatch()) {
				this.Clear();
				
				var parseErrorProvider = this.Document.ParseData as Text.Parsing.IParseErrorProvider;
				if (parseErrorProvider != null) {
					// Positions are mapped against the snapshot the parse data was built from,
					// falling back to the current text when it has none.
					var snapshot = parseErrorProvider.Snapshot ?? this.Document.CurrentSnapshot;
					if (parseErrorProvider.Errors != null) {
						foreach (var error in parseErrorProvider.Errors) {
							// Handle negative lines
							if (error.PositionRange.StartPosition.Line < 0)
								continue;

							// Handle out of range lines
							if (error.PositionRange.EndPosition.Line >= snapshot.Lines.Count)
								continue;

							int startOffset = snapshot.PositionToOffset(error.PositionRange.StartPosition);
							int endOffset = snapshot.PositionToOffset(error.PositionRange.EndPosition);

							// Handle ending position beyond last line length
							if (error.PositionRange.EndPosition.Line < snapshot.Lines.Count - 1) {  // Lines count will be 1 less if there is a newline at the end
								if (error.PositionRange.EndPosition.Character > snapshot.Lines[error.PositionRange.EndPosition.Line].Length) {
									// The end column lies past the line's text, so the range is
									// stretched one offset further, into the line terminator.
									endOffset++;
								}
							}

							var range = new TextSnapshotRange(snapshot, startOffset, endOffset);
							// Empty ranges are dropped, except one at the very end of the
							// document, so an error reported at end of file still gets a tag.
							if (!range.IsZeroLength || (startOffset == snapshot.Length)) {
								this.Add(
									new TagVersionRange<ISquiggleTag>(
										range.ToVersionRange(TextRangeTrackingModes.Default),
										new SquiggleTag(
											error.ClassificationType,
											new IntelliPrompt.Implementation.PlainTextContentProvider(error.Description)
										)
									)
								);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Called when this tagger has been closed.
		/// </summary>
		protected override void OnClosed() {
			// Cleared after detaching, so a second close does nothing.
			if (this.documentParseDataChangedWeakEventListener != null) {
				this.documentParseDataChangedWeakEventListener.Detach();
				this.documentParseDataChangedWeakEventListener = null;
			}

			base.OnClosed();
		}

	}

}
