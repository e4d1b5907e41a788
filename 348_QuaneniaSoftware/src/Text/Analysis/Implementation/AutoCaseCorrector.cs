using QuaneniaSoftware.Text.Implementation;

namespace QuaneniaSoftware.Text.Analysis.Implementation {

	/// <summary>
	/// Represents an auto-corrector that corrects the case of text.
	/// </summary>
	public class AutoCaseCorrector : AutoCorrectorBase {

		/// <summary>
		/// Handles auto-correction of the given snapshot range.
		/// </summary>
		/// <param name="snapshotRange">The <see cref="TextSnapshotRange"/> to auto-correct.</param>
		public override void AutoCorrect(TextSnapshotRange snapshotRange) {
			// A deleted range is left alone and no change is made.
			if (!snapshotRange.IsDeleted) {
				ITextSnapshot snapshot = snapshotRange.Snapshot;

				// Get a token reader scanning forward
				ITextSnapshotReader textSnapshotReader = snapshot.GetReader(snapshotRange.StartOffset);
				textSnapshotReader.Options.PrimaryScanDirection = TextScanDirection.Forward;
				// The token buffer is sized to the range being corrected.
				textSnapshotReader.Options.DefaultTokenLoadBufferLength = snapshotRange.Length;

				ITextChange textChange = null;
				// A token is examined when it starts before the end offset, even if it runs past
				// it.
				while (textSnapshotReader.Offset < snapshotRange.EndOffset) {
					Lexing.IToken token = textSnapshotReader.Token;
					if (token != null) {
						string text = this.GetCaseCorrectText(snapshot, token);
						// Null or empty means no correction for this token.
						if (!string.IsNullOrEmpty(text)) {
							// Tokens already in the right case add no edit.
							if (snapshot.GetSubstring(token.TextRange) != text) {
								// The change is created only at the first real difference, so
								// nothing is applied when all tokens match; every replacement then
								// goes into this one change.
								if (textChange == null) {
									// Replacements are added in ascending offset order, matching
									// the sequential offset delta option.
									textChange = snapshotRange.Snapshot.CreateTextChange(
										TextChangeTypes.AutoCorrect,
										new TextChangeOptions {
											CheckReadOnly = true,
											OffsetDelta = TextChangeOffsetDelta.SequentialOnly,
											RetainSelection = true
										}
									);
								}

								textChange.ReplaceText(token.TextRange, text);
							}
						}
					}

					if (!textSnapshotReader.GoToNextToken())
						// Exit if no more tokens available
						break;
				}

				// Apply the change
				if (textChange != null)
					textChange.Apply();
			}
		}

		/// <summary>
		/// Returns the case-corrected text if a correction should be made.  Returns <see langword="null"/> if no correction should be made.
		/// </summary>
		/// <param name="snapshot">The <see cref="ITextSnapshot"/> containing the token.</param>
		/// <param name="token">The <see cref="Lexing.IToken"/> for which to get the case-corrected text.</param>
		/// <returns>The case-corrected text.</returns>
		protected virtual string GetCaseCorrectText(ITextSnapshot snapshot, Lexing.IToken token) {
			// Check for AutoCaseCorrectText merged lexer fields
			var mergableToken = token as Lexing.IMergableToken;
			if (mergableToken != null) {
				// Only mergable tokens carrying this flag get corrected text; any other token
				// gives null.
				if (mergableToken.HasFlag(Lexing.MergableLexerFlags.AutoCaseCorrectText))
					return mergableToken.AutoCaseCorrectText;
			}

			return null;
		}

	}

}
