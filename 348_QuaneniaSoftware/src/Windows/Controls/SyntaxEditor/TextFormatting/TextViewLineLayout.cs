namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextFormatting {
	
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Windows;
	using System.Windows.Media;
	using System.Windows.Media.TextFormatting;
	using QuaneniaSoftware.Compatibility;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Tagging;
	using QuaneniaSoftware.Text.Tagging.Implementation;
	using QuaneniaSoftware.Text.Utility;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Printing;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Renderers;
	using QuaneniaSoftware.Products.SyntaxEditor;

	/// <summary>
	/// Represents an immutable layout for a single line.
	/// </summary>
	internal class TextViewLineLayout : DisposableObject, ITextRangeProvider {
		
		private SequencedRunCollection	backgroundSequencedStyleRuns;
		private double					baseline;
		private IList<TextControlChar>	controlChars;
		private bool					hasHardLineBreak;
		private Dictionary<object, TextControlChar> tagToControlCharMap;
		private TextLine				textLine;
		private TextRange				textRange;
		private Size					textSize;
		private Range					textSourceCharacterRange;
		private Dictionary<int, TextControlChar> textSourceCharacterToControlCharMap;
		private TextViewLineTransform	transform;
		private TextViewLineVisual		visualBackground;
		private TextViewLineVisual		visualForeground;
		private int						wordWrapIndex;

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		/// <param name="wordWrapIndex">The word wrap index.</param>
		/// <param name="startOffset">The start offset.</param>
		/// <param name="textSourceCharacterIndex">The text source character index.</param>
		/// <param name="hasHardLineBreak">If <see langword="true"/>, the line has a hard break.</param>
		/// <param name="minHeight">The minimum height.</param>
		/// <param name="textLine">The text line.</param>
		/// <param name="backgroundSequencedStyleRuns">A <see cref="SequencedRunCollection"/> containing sequenced highlighting style runs applying to the background.</param>
		/// <param name="layoutGroupControlChars">A <see cref="IList{TextControlChar}"/> containing the control characters for the entire layout group.</param>
		internal TextViewLineLayout(int wordWrapIndex, int startOffset, int textSourceCharacterIndex, bool hasHardLineBreak, double minHeight, TextLine textLine, SequencedRunCollection backgroundSequencedStyleRuns, IList<TextControlChar> layoutGroupControlChars) {
			this.wordWrapIndex = wordWrapIndex;
			this.hasHardLineBreak = hasHardLineBreak;
			this.textLine = textLine;
			this.backgroundSequencedStyleRuns = backgroundSequencedStyleRuns;
			textSize = new Size(0, minHeight);
			int textRangeLength = 0;
			
			if (textLine != null) {
				// Baseline starts at zero, so this simply takes the formatted baseline; without a
				// TextLine it stays zero.
				baseline = Math.Max(baseline, textLine.Baseline);
				textRangeLength += textLine.Length;
				// Trailing whitespace is counted in the width so that selections and visible
				// whitespace reach past the last glyph; height is never below minHeight.
				textSize = new Size(textLine.WidthIncludingTrailingWhitespace, Math.Max(minHeight, Math.Max(textLine.Height, textLine.TextHeight)));
			}
			
			this.textSourceCharacterRange = new Range(textSourceCharacterIndex, textSourceCharacterIndex + textRangeLength);
			
			int controlCharDelta = 0;
			if (layoutGroupControlChars != null) {

				// Extract control chars that appear on this line
				this.controlChars = new List<TextControlChar>();
				foreach (TextControlChar controlChar in layoutGroupControlChars) {
					// The layout group list covers every wrapped line of the document line; only
					// chars whose text source index falls in this line's range are kept.
					if (this.textSourceCharacterRange.Contains(controlChar.TextSourceCharacterIndex)) this.controlChars.Add(controlChar);
				}
				
				// Build final list of style info, and note the delta in offset at the end
				if (this.controlChars.Count > 0) {
					foreach (TextControlChar controlChar in this.controlChars) {
						if (this.textSourceCharacterToControlCharMap == null) this.textSourceCharacterToControlCharMap = new Dictionary<int, TextControlChar>();
						// Each control char has a unique text source index; Dictionary.Add throws
						// if two control chars on this line share an index.
						this.textSourceCharacterToControlCharMap.Add(controlChar.TextSourceCharacterIndex, controlChar);
						// CharacterDelta is the difference between document characters and text
						// source characters for the control char, summed so the document range can
						// be wider or narrower than the formatted line.
						controlCharDelta += controlChar.CharacterDelta;
						if ((controlChar.IntraTextSpacerTagRange != null) && (controlChar.IntraTextSpacerTagRange.Tag != null) && (controlChar.IntraTextSpacerTagRange.Tag.Key != null)) {
							if (this.tagToControlCharMap == null) this.tagToControlCharMap = new Dictionary<object, TextControlChar>();
							// The indexer rather than Add is used, so when two spacers share a tag
							// key the later one wins instead of throwing.
							this.tagToControlCharMap[controlChar.IntraTextSpacerTagRange.Tag.Key] = controlChar;
						}
					}
				}
				else this.controlChars = null;
			}
			
			// Create text range for final offset delta
			this.textRange = new TextRange(startOffset, startOffset + textRangeLength + controlCharDelta);
		}
		
		/// <summary>
		/// Returns a list of <see cref="TextBounds"/> from the line's layout bounds and desired character offset range.
		/// </summary>
		/// <param name="layoutBounds">A <see cref="Rect"/> indicating the bounds of the line's layout.</param>
		/// <param name="desiredTextSourceCharacterRange">The desired text source character range.</param>
		/// <param name="includeLineBreak">If <see langword="true"/>, a text bounds is added for the ending line break.</param>
		/// <returns>A list of <see cref="TextBounds"/>.</returns>
		private IList<TextBounds> GetTextBounds(Rect layoutBounds, Range desiredTextSourceCharacterRange, bool includeLineBreak) {
			
			List<TextBounds> list = new List<TextBounds>();

			// An empty range still yields one zero-width bounds at the caret position, so callers
			// can always read element 0.
			if (desiredTextSourceCharacterRange.Length == 0) {
				
				// Return a zero-width text bounds the size of the line bounds
				double horizontalOffset = this.textLine.GetDistanceFromCharacterHit(new CharacterHit(desiredTextSourceCharacterRange.Min, 0));
				list.Add(new TextBounds(layoutBounds.Left + horizontalOffset, layoutBounds.Top, 0, layoutBounds.Height, FlowDirection.LeftToRight));
			
			}
			else {
				TextBounds previousTextBounds = new TextBounds(0, 0, 0, 0, FlowDirection.LeftToRight);
				
				// When the line break is included its character is measured separately below, so
				// it is left out of the WPF query; a one-character range of just the break gives
				// length 0.
				int length = Math.Max(0, desiredTextSourceCharacterRange.Length - (includeLineBreak ? 1 : 0));
				if (length > 0) {
					foreach (System.Windows.Media.TextFormatting.TextBounds textFormattingTextBounds in this.textLine.GetTextBounds(desiredTextSourceCharacterRange.Min, length)) {
						TextBounds newTextBounds = new TextBounds(layoutBounds.Left + textFormattingTextBounds.Rectangle.Left, layoutBounds.Top, textFormattingTextBounds.Rectangle.Width, layoutBounds.Height, textFormattingTextBounds.FlowDirection);
						// A zero-width previous bounds is the initial placeholder; merging is
						// attempted only after a real bounds has been added.
						if (previousTextBounds.Width > 0) {
							if (previousTextBounds.MergeWidthIfClose(newTextBounds)) {
								// MergeWidthIfClose widens previousTextBounds in place, so the
								// widened copy replaces the last list entry and the new bounds is
								// dropped.
								list[list.Count - 1] = previousTextBounds;
								continue;
							}
						}

						list.Add(newTextBounds);
						previousTextBounds = newTextBounds;
					}
				}
				
				if (includeLineBreak) {

					// Determine width of line break
					double lineBreakWidth = 8;
					IList<TextSpan<System.Windows.Media.TextFormatting.TextRun>> textSpans = this.textLine.GetTextRunSpans();
					if ((textSpans != null) && (textSpans.Count > 0)) {
						TextSpan<System.Windows.Media.TextFormatting.TextRun> textSpan = (TextSpan<System.Windows.Media.TextFormatting.TextRun>)textSpans[textSpans.Count - 1];
						if (textSpan != null) {
							TextEndOfLine lineBreakRun = textSpan.Value as TextEndOfLine;
							if (lineBreakRun != null) {
								TextFormattingRunProperties runProperties = lineBreakRun.Properties as TextFormattingRunProperties;
								if (runProperties != null) lineBreakWidth = runProperties.SpaceSize.Width;
							}
						}
					}

					// The break is drawn starting at the leading edge of the last character in the
					// range, which is the break character itself.
					double horizontalOffset = layoutBounds.Left + this.textLine.GetDistanceFromCharacterHit(new CharacterHit(Math.Max(0, desiredTextSourceCharacterRange.Max - 1), 0));
					TextBounds lineBreakTextBounds = new TextBounds(horizontalOffset, layoutBounds.Top, lineBreakWidth, layoutBounds.Height, FlowDirection.LeftToRight);
					if (previousTextBounds.Width > 0) {
						if (previousTextBounds.MergeWidthIfClose(lineBreakTextBounds)) {
							list[list.Count - 1] = previousTextBounds;
							// Once merged with the preceding bounds there is nothing left to add,
							// so return early.
							return list;
						}
					}

					list.Add(lineBreakTextBounds);
				}
				
			}
			
			return list;
		}
		
		/// <summary>
		/// Converts a horizontal distance to a text source character index.
		/// </summary>
		/// <param name="x">The horizontal distance.</param>
		/// <returns>The text source character index.</returns>
		private int LocationToTextSourceCharacterIndex(double x) {
			return this.textLine.GetCharacterHitFromDistance(x).FirstCharacterIndex;
		}

		/// <summary>
		/// Applies a delta amount to the text range.
		/// </summary>
		/// <param name="delta">The amount to shift the text range.</param>
		public void ApplyTextRangeDelta(int delta) {
			this.textRange = new TextRange(this.textRange.StartOffset + delta, this.textRange.EndOffset + delta);
		}

		/// <summary>
		/// Returns the baseline.
		/// </summary>
		public double Baseline { get { return transform.TopMargin + baseline; } }
		
		/// <summary>
		/// Disposes this object.
		/// </summary>
		/// <param name="disposing">If <see langword="true"/>, this object is being disposed (as opposed to finalized.)</param>
		protected override void Dispose(bool disposing) {
			
			if (disposing) {
			
				if (this.visualBackground != null) {
					this.visualBackground.Dispose();
					this.visualBackground = null;
				}

				if (this.visualForeground != null) {
					this.visualForeground.Dispose();
					this.visualForeground = null;
				}
				
				if (this.textLine != null) {
					this.textLine.Dispose();
					this.textLine = null;
				}
			}
			
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Returns the end offset.
		/// </summary>
		public int EndOffset { get { return this.textRange.EndOffset; } }
		
		/// <summary>
		/// Gets the line's bounds.
		/// </summary>
		/// <returns>The line's bounds.</returns>
		public Rect GetBounds() {
			TextViewLineVisual visualForeground = this.VisualForeground;
			Size size = this.Size;

			// The vertical position comes from the foreground visual's Y, and reading it creates
			// that visual on first use.
			return new Rect(0, visualForeground.Y, size.Width, size.Height);
		}
		
		/// <summary>
		/// Gets the the character or virtual space character bounds at the specified offset.
		/// </summary>
		/// <param name="view">The <see cref="ITextView"/> for which to retrieve the character bounds.</param>
		/// <param name="offset">The character offset.</param>
		/// <param name="virtualSpaceCharacters">The number of virtual space characters.</param>
		/// <returns>The <see cref="TextBounds"/> of the character at the specified offset.</returns>
		/// <exception cref="ArgumentException">No text bounds could be retrieved for <paramref name="offset"/>.</exception>
		public TextBounds GetCharacterBounds(ITextView view, int offset, int virtualSpaceCharacters) {
			
			Rect layoutBounds = this.GetBounds();
			if (layoutBounds.IsEmpty) return TextBounds.Empty;

			// Offset cannot be past end of line, so adjust it accordingly
			int minOffset = this.textRange.StartOffset;
			int maxOffset = this.textRange.EndOffset;
			// With virtual space on a line ending in a hard break, the offset is pulled back one
			// so it lands on the break character and not past it; the virtual space is then
			// measured from that character's right edge.
			offset = Math.Max(minOffset, Math.Min(maxOffset - ((this.hasHardLineBreak && (virtualSpaceCharacters > 0)) ? 1 : 0), offset));

			int textSourceCharacterIndex = this.OffsetToTextSourceCharacterIndex(offset);
			// The break is measured only when the requested character is the last text source
			// character of a line that ends in a hard break.
			bool includeLineBreak = (this.hasHardLineBreak && (textSourceCharacterIndex + 1 == this.textSourceCharacterRange.Max));
			IList<TextBounds> textBoundsList = this.GetTextBounds(layoutBounds, new Range(textSourceCharacterIndex, textSourceCharacterIndex + 1), includeLineBreak);
			if (textBoundsList.Count > 0) {
				TextBounds textBounds = textBoundsList[0];

				// The post-decrement means the first virtual space character starts at the right
				// edge of the real character. For example, 3 virtual characters with a space width
				// of 7 place the bounds at Right + 14.
				if (virtualSpaceCharacters-- > 0) textBounds = new TextBounds(textBounds.Right + (virtualSpaceCharacters * view.SyntaxEditor.SpaceWidth), textBounds.Y, textBounds.Width, textBounds.Height, textBounds.FlowDirection);

				return textBounds;
			}

			// Reached only when WPF returned no bounds for a non-empty range.
			throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, SR.GetString(SRName.ExUnableToRetrieveTextBoundsForOffset), offset));
		}

		/// <summary>
		/// Gets if a tag with the specified key is on this line and returns <see cref="TextBounds"/> for it.
		/// </summary>
		/// <param name="tagKey">The key of the tag.</param>
		/// <returns>The <see cref="TextBounds"/> corresponding to the tag that was found or <see cref="TextBounds.Empty"/> if no tag was found.</returns>
		public TextBounds GetIntraTextSpacerBounds(object tagKey) {
			TextControlChar textControlChar;
			if ((this.tagToControlCharMap != null) && (this.tagToControlCharMap.TryGetValue(tagKey, out textControlChar))) {

				Rect layoutBounds = this.GetBounds();
				if (layoutBounds.IsEmpty) return TextBounds.Empty;

				IList<TextBounds> textBoundsList = this.GetTextBounds(layoutBounds, new Range(textControlChar.TextSourceCharacterIndex, textControlChar.TextSourceCharacterIndex + 1), false);
				if (textBoundsList.Count > 0) return textBoundsList[0];
			}

			return TextBounds.Empty;
		}

		/// <summary>
		/// Gets the intra-text spacer tag at the specified text source character index.
		/// </summary>
		/// <param name="textSourceCharacterIndex">The text source character index.</param>
		/// <returns>The <see cref="TagSnapshotRange{T}"/> for the located <see cref="IIntraTextSpacerTag"/> or <see langword="null"/> if it was not found.</returns>
		public TagSnapshotRange<IIntraTextSpacerTag> GetIntraTextSpacerTag(int textSourceCharacterIndex) {
			TextControlChar textControlChar;
			return ((this.textSourceCharacterToControlCharMap != null) && (this.textSourceCharacterToControlCharMap.TryGetValue(textSourceCharacterIndex, out textControlChar)) && (textControlChar.IntraTextSpacerTagRange != null) && (textControlChar.IntraTextSpacerTagRange.Tag != null)) ? textControlChar.IntraTextSpacerTagRange : null;
		}
		
		/// <summary>
		/// Gets an <see cref="IEnumerable{T}"/> that can be used to enumerate the intra-text spacer tags on this line.
		/// </summary>
		/// <typeparam name="TTag">The tag type.</typeparam>
		/// <returns>An <see cref="IEnumerable{T}"/> that can be used to enumerate the <see cref="IIntraTextSpacerTag"/> instances on this line.</returns>
		public IEnumerable<TagSnapshotRange<TTag>> GetIntraTextSpacerTags<TTag>() where TTag : IIntraTextSpacerTag {
			if (this.controlChars != null) {
				foreach (TextControlChar textControlChar in this.controlChars) {
					if ((textControlChar.IntraTextSpacerTagRange != null) && (textControlChar.IntraTextSpacerTagRange.Tag != null)) {
						// An exact type match is required, so tags of a derived type are not
						// returned for a base TTag.
						if (textControlChar.IntraTextSpacerTagRange.Tag.GetType() == typeof(TTag))
							yield return new TagSnapshotRange<TTag>(textControlChar.IntraTextSpacerTagRange.SnapshotRange, (TTag)textControlChar.IntraTextSpacerTagRange.Tag);
					}
				}
			}
		}
		
		/// <summary>
		/// Gets the text bounds for the specified text range.
		/// </summary>
		/// <param name="view">The <see cref="ITextView"/> for which to retrieve the text bounds.</param>
		/// <param name="requestedTextRange">The text range.</param>
		/// <param name="startVirtualSpaceCharacters">The starting virtual space characters.</param>
		/// <param name="endVirtualSpaceCharacters">The ending virtual space characters.</param>
		/// <returns>An <see cref="IList{T}"/> containing <see cref="TextBounds"/> for the specified text range.</returns>
		public IList<TextBounds> GetTextBounds(ITextView view, TextRange requestedTextRange, int startVirtualSpaceCharacters, int endVirtualSpaceCharacters) {
			Rect layoutBounds = this.GetBounds();
			if (layoutBounds.IsEmpty) return new List<TextBounds>(new TextBounds[] { TextBounds.Empty });

			// Range cannot be past end of line, so adjust it accordingly
			int minOffset = this.textRange.StartOffset;
			int maxOffset = this.textRange.EndOffset;
			// Both ends are clamped to this line's document range; with trailing virtual space on
			// a hard-break line the end is kept one short so it falls on the break character.
			int firstOffset = Math.Max(minOffset, Math.Min(maxOffset - ((this.hasHardLineBreak && (startVirtualSpaceCharacters > 0)) ? 1 : 0), requestedTextRange.FirstOffset));
			
			minOffset = this.textRange.StartOffset;
			maxOffset = this.textRange.EndOffset;
			int lastOffset = Math.Max(minOffset, Math.Min(maxOffset - ((this.hasHardLineBreak && (endVirtualSpaceCharacters > 0)) ? 1 : 0), requestedTextRange.LastOffset));

			TextRange textRange = new TextRange(firstOffset, lastOffset);
			List<TextBounds> list = new List<TextBounds>();

			// The converted indices are clamped again to the line's text source range, because a
			// control char delta can push the conversion outside it.
			Range textSourceCharacterRange = new Range(Math.Max(this.textSourceCharacterRange.Min, OffsetToTextSourceCharacterIndex(textRange.FirstOffset)), Math.Min(this.textSourceCharacterRange.Max, OffsetToTextSourceCharacterIndex(textRange.LastOffset)));
			// The break gets its own bounds only when the range reaches the end of the formatted
			// text of a hard-break line.
			bool includeLineBreak = (this.hasHardLineBreak && (textSourceCharacterRange.Max == this.textSourceCharacterRange.Max));
			IList<TextBounds> textBoundsList = this.GetTextBounds(layoutBounds, textSourceCharacterRange, includeLineBreak);
			
			// This placeholder is far away and list is still empty, so the merge attempt below
			// does not succeed with any ordinary bounds.
			TextBounds previousTextBounds = new TextBounds(1000000, 0, 0, 0, FlowDirection.LeftToRight);
			if (textBoundsList.Count > 0) {
				TextBounds newTextBounds = textBoundsList[0];
				if (previousTextBounds.Width > 0) {
					if (previousTextBounds.MergeWidthIfClose(newTextBounds)) {
						textBoundsList.RemoveAt(0);
						list[list.Count - 1] = previousTextBounds;
					}
				}
                
				if (textBoundsList.Count > 0) previousTextBounds = textBoundsList[textBoundsList.Count - 1];
				
				list.AddRange(textBoundsList);
			}

			if (list.Count > 0) {
				// When both ends are in virtual space, the last bounds is replaced by a box
				// starting startVirtualSpaceCharacters spaces past its right edge and spanning the
				// difference of the two counts. For example, start 2, end 5 and space width 7 give
				// X = Right + 14 and Width = 21.
				if (startVirtualSpaceCharacters > 0) {
					double startWidth = startVirtualSpaceCharacters * view.SyntaxEditor.SpaceWidth;
					double width = (endVirtualSpaceCharacters - startVirtualSpaceCharacters) * view.SyntaxEditor.SpaceWidth;
					TextBounds lastTextBounds = list[list.Count - 1];
					list[list.Count - 1] = new TextBounds(lastTextBounds.Right + startWidth, lastTextBounds.Y, width, lastTextBounds.Height, lastTextBounds.FlowDirection);
				}
				else if (endVirtualSpaceCharacters > 0) {
					double width = endVirtualSpaceCharacters * view.SyntaxEditor.SpaceWidth;
					TextBounds lastTextBounds = list[list.Count - 1];
					list[list.Count - 1] = new TextBounds(lastTextBounds.X, lastTextBounds.Y, lastTextBounds.Width + width, lastTextBounds.Height, lastTextBounds.FlowDirection);
				}
			}
			
			return list;
		}
		
		/// <summary>
		/// Returns a list of whitespace characters for this text view line.
		/// </summary>
		/// <param name="snapshot">The <see cref="ITextSnapshot"/> from which to retrieve the whitespace characters.</param>
		/// <returns>An <see cref="IList{T}"/> containing the <see cref="TextWhitespaceChar"/> instances for the whitespace characters found on this text view line.</returns>
		public IList<TextWhitespaceChar> GetWhitespaceCharacters(ITextSnapshot snapshot) {
			if (snapshot == null) throw new ArgumentNullException("snapshot");
			
			List<TextWhitespaceChar> whitespaceCharList = null;
			
			int controlCharIndex = 0;
			// Control chars are ordered by text source index; this method walks them in step with
			// the reader.
			TextControlChar nextTextControlChar = ((this.controlChars != null) && (this.controlChars.Count > 0)) ? this.controlChars[controlCharIndex] : null;
			
			int currentTextSourceCharacterIndex = this.textSourceCharacterRange.Min;
			ITextBufferReader reader = snapshot.GetReader(this.textRange.StartOffset).BufferReader;
			
			// The reader moves in document offsets while currentTextSourceCharacterIndex moves in
			// formatted characters; the two differ only at control chars.
			while ((reader.Offset < this.textRange.EndOffset) && (!reader.IsAtEnd)) {
				
				if ((nextTextControlChar != null) && (nextTextControlChar.TextSourceCharacterIndex == currentTextSourceCharacterIndex)) {
					
					// A control char stands for CharacterCount document characters yet takes one
					// text source slot, so the reader skips those characters without reporting
					// whitespace in them. The skip is capped at the line end.
					if (nextTextControlChar.CharacterCount > 0) reader.Offset = Math.Min(this.textRange.EndOffset, reader.Offset + nextTextControlChar.CharacterCount);
					
					if (++controlCharIndex < this.controlChars.Count) nextTextControlChar = this.controlChars[controlCharIndex];
					else nextTextControlChar = null;

					currentTextSourceCharacterIndex++;
					continue;
				}
				else {
					char c = reader.Read();
					// A line feed is skipped because the line break is not drawn as a whitespace
					// marker; a carriage return and other whitespace are still reported.
					if ((c != '\n') && (Char.IsWhiteSpace(c))) {
						if (whitespaceCharList == null) whitespaceCharList = new List<TextWhitespaceChar>();
						whitespaceCharList.Add(new TextWhitespaceChar() { Character = c, TextSourceCharacterIndex = currentTextSourceCharacterIndex });
					}
				}

				currentTextSourceCharacterIndex++;
			}

			// Returns null, not an empty list, when the line holds no whitespace.
			return whitespaceCharList;
		}
		
		/// <summary>
		/// Gets if this layout contains a hard line break.
		/// </summary>
		public bool HasHardLineBreak { get { return this.hasHardLineBreak; } }
		
		/// <summary>
		/// Locates the text source character index based on a horizontal location relative to the viewport.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> to which the location relates.</param>
		/// <param name="x">The horizontal location.</param>
		/// <param name="algorithm">The style that determines how the position is located.</param>
		/// <returns>The text source character index of the position, or <c>-1</c> if none was found.</returns>
		public int LocationToCharacterIndex(IEditorView view, double x, LocationToPositionAlgorithm algorithm) {
			TextViewLineVisual visualForeground = this.VisualForeground;
			Point point = new Point(x, visualForeground.Y);

			int textSourceCharacterIndex = this.LocationToTextSourceCharacterIndex(point.X);
			Tuple<double, double> distanceRange = this.textLine.GetDistanceRange(textSourceCharacterIndex);

			switch (algorithm) {
				
				case LocationToPositionAlgorithm.Absolute:
					// Absolute returns -1 past the last character's far edge, except within one
					// space width after a hard-break line's text, which maps to the index just
					// after it.
					if (point.X > Math.Max(distanceRange.Item1, distanceRange.Item2)) {
						if (this.hasHardLineBreak && (point.X < Math.Max(distanceRange.Item1, distanceRange.Item2) + view.SyntaxEditor.SpaceWidth))
							return textSourceCharacterIndex + 1;

						return -1;
					}
					break;

				case LocationToPositionAlgorithm.BestFit:
					// Item1 is greater than Item2 for right-to-left characters, so the midpoint
					// test and which side counts as "after" are mirrored.
					if (distanceRange.Item1 < distanceRange.Item2) {
						if (point.X > distanceRange.Item1 + ((distanceRange.Item2 - distanceRange.Item1) / 2))
							textSourceCharacterIndex++;
					}
					else {
						if (point.X < distanceRange.Item2 + ((distanceRange.Item1 - distanceRange.Item2) / 2))
							textSourceCharacterIndex++;
					}
					break;

				case LocationToPositionAlgorithm.Block:
					// Block moves to the next index only when the point lies beyond the
					// character's far edge.
					if (point.X > Math.Max(distanceRange.Item1, distanceRange.Item2)) textSourceCharacterIndex++;
					break;
			}

			return textSourceCharacterIndex;
		}

		/// <summary>
		/// Locates the character offset based on a horizontal location relative to the viewport.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> to which the location relates.</param>
		/// <param name="x">The horizontal location.</param>
		/// <param name="algorithm">The style that determines how the position is located.</param>
		/// <returns>The character offset of the position.</returns>
		public int LocationToOffset(IEditorView view, double x, LocationToPositionAlgorithm algorithm) {
			int textSourceCharacterIndex = this.LocationToCharacterIndex(view, x, algorithm);
			// The index is capped at the last text source character so that a position just past
			// the end maps to the final offset instead of outside the line.
			if (textSourceCharacterIndex != -1) return this.TextSourceCharacterIndexToOffset(Math.Min(textSourceCharacterIndex, this.textSourceCharacterRange.Max - 1));
			return textSourceCharacterIndex;
		}
		
		/// <summary>
		/// Locates the nearest text position based on a horizontal location relative to the viewport.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> to which the location relates.</param>
		/// <param name="x">The horizontal location.</param>
		/// <param name="algorithm">The style that determines how the position is located.</param>
		/// <param name="forceVirtualSpace">If <see langword="true"/>, virtual space is supported even if it is not enabled.</param>
		/// <returns>The <see cref="TextPosition"/> nearest to the location.</returns>
		internal TextPosition LocationToPosition(IEditorView view, double x, LocationToPositionAlgorithm algorithm, bool forceVirtualSpace) {
			if (forceVirtualSpace || view.SyntaxEditor.IsVirtualSpaceAtLineEndEnabled) {
				Rect bounds = this.GetBounds();
				if (x >= bounds.Right) {
					double spaceWidth = view.SyntaxEditor.SpaceWidth;
					// The number of spaces is truncated; BestFit adds half a space first so it
					// rounds to the nearest space. For example, 17 px past the bounds with a 7 px
					// space gives 2 with Absolute or Block and 2 with BestFit ((17 + 3.5) / 7 =
					// 2.93).
					int spaceCount = (int)((x - bounds.Right + ((algorithm == LocationToPositionAlgorithm.BestFit) ? (spaceWidth / 2) : 0)) / spaceWidth);

					// Virtual space counts from the last real character; on a hard-break line that
					// is one offset before the break.
					TextPosition endPosition = view.OffsetToPosition(this.textRange.EndOffset - (this.hasHardLineBreak ? 1 : 0));
					return new TextPosition(endPosition.Line, endPosition.Character + spaceCount);
				}
			}
			
			int offset = this.LocationToOffset(view, x, algorithm);
			if (offset != -1) return view.OffsetToPosition(offset);
			
			// Unable to locate a position
			return TextPosition.Empty;
		}

		/// <summary>
		/// Converts the offset to a text source character index.
		/// </summary>
		/// <param name="offset">The character offset.</param>
		/// <returns>The text source character index.</returns>
		public int OffsetToTextSourceCharacterIndex(int offset) {
			// Start from a one-to-one mapping, then remove the delta of every control char at or
			// before the index. A control char that covers characters counts only once the index
			// has passed it.
			int textSourceCharacterIndex = this.textSourceCharacterRange.Min + offset - this.textRange.StartOffset;
			if (this.controlChars != null) {
				foreach (TextControlChar controlChar in this.controlChars) {
					// Control chars are in index order, so the scan stops at the first one beyond
					// the index.
					if (controlChar.TextSourceCharacterIndex + ((controlChar.CharacterCount > 0) ? 1 : 0) > textSourceCharacterIndex) break;
					textSourceCharacterIndex -= controlChar.CharacterDelta;
				}
			}

			return textSourceCharacterIndex;
		}

		/// <summary>
		/// Renders the line.
		/// </summary>
		/// <param name="view">The <see cref="ITextView"/> for which to render the line.</param>
		/// <param name="viewportBounds">A <see cref="Rect"/> indicating the viewport's bounds.</param>
		public void RenderLine(ITextView view, Rect viewportBounds) {
			TextViewLineVisual visualBackground = this.VisualBackground;
			if (visualBackground != null) visualBackground.RenderLine(view, viewportBounds);

			TextViewLineVisual visualForeground = this.VisualForeground;
			if (visualForeground != null) visualForeground.RenderLine(view, viewportBounds);
		}
		
		/// <summary>
		/// Gets the size of the layout.
		/// </summary>
		public Size Size { get { return new Size(textSize.Width, Math.Ceiling(transform.TopMargin + textSize.Height + transform.BottomMargin)); } }
		
		/// <summary>
		/// Returns the start offset.
		/// </summary>
		public int StartOffset { get { return this.textRange.StartOffset; } }
		
		/// <summary>
		/// Gets the text range.
		/// </summary>
		public TextRange TextRange {
			get { return this.textRange; }
			set { throw new NotSupportedException(); }
		}
		
		/// <summary>
		/// Converts the text source character index to an offset.
		/// </summary>
		/// <param name="textSourceCharacterIndex">The text source character index.</param>
		/// <returns>The offset.</returns>
		public int TextSourceCharacterIndexToOffset(int textSourceCharacterIndex) {
			// The reverse of OffsetToTextSourceCharacterIndex: the deltas of control chars before
			// the index are added back.
			int offset = this.textRange.StartOffset + (textSourceCharacterIndex - this.textSourceCharacterRange.Min);
			if (this.controlChars != null) {
				foreach (TextControlChar controlChar in this.controlChars) {
					if (controlChar.TextSourceCharacterIndex + ((controlChar.CharacterCount > 0) ? 1 : 0) > textSourceCharacterIndex) break;
					offset += controlChar.CharacterDelta;
				}
			}

			// A negative delta could place the result before the line start, so it is clamped to
			// the start offset.
			return Math.Max(this.textRange.StartOffset, offset);
		}
		
		/// <summary>
		/// Gets the text source character range.
		/// </summary>
		public Range TextSourceCharacterRange { get { return this.textSourceCharacterRange; } }
		
		/// <summary>
		/// Returns a <see cref="String"/> that respresents the current <see cref="Object"/>.
		/// </summary>
		/// <returns>
		/// A <see cref="String"/> that represents the current <see cref="Object"/>.
		/// </returns>
		public override string ToString() {
			return string.Format(CultureInfo.CurrentCulture, "TextViewLineLayout[{0}]", this.TextRange);
		}
		
		/// <summary>
		/// Gets or sets the <see cref="TextViewLineTransform"/> to be used when rendering.
		/// </summary>
		public TextViewLineTransform Transform {
			get { return this.transform; }
			set { this.transform = value; }
		}

		/// <summary>
		/// Returns the background visual.
		/// </summary>
		public TextViewLineVisual VisualBackground {
			get {
				if (this.visualBackground == null) {
					// A background visual is created only when there are style runs, so this
					// property may return null.
					if (this.backgroundSequencedStyleRuns.Count > 0) this.visualBackground = new TextViewLineBackgroundVisual(this);
				}

				return this.visualBackground;
			}
		}
		
		/// <summary>
		/// Returns the foreground visual.
		/// </summary>
		public TextViewLineVisual VisualForeground {
			get {
				if (this.visualForeground == null) this.visualForeground = new TextViewLineForegroundVisual(this);

				return this.visualForeground;
			}
		}

		/// <summary>
		/// Returns the word wrap index.
		/// </summary>
		public int WordWrapIndex { get { return this.wordWrapIndex; } }

		/// <summary>
		/// The base class for all text view line layout visuals.
		/// </summary>
		internal abstract class TextViewLineVisual : DrawingVisual, IDisposable {

			internal TextViewLineLayout		layout;

			/// <summary>
			/// Renders the line.
			/// </summary>
			/// <param name="view">The <see cref="ITextView"/> for which to render the line.</param>
			/// <param name="viewportBounds">A <see cref="Rect"/> indicating the viewport's bounds.</param>
			public abstract void RenderLine(ITextView view, Rect viewportBounds);

			/// <summary>
			/// Initializes a new instance.
			/// </summary>
			/// <param name="layout">The <see cref="TextViewLineLayout"/>.</param>
			protected TextViewLineVisual(TextViewLineLayout layout) {
				this.layout = layout;
				// The default transform is frozen; Y replaces it rather than changing it in place.
				this.Transform = new TranslateTransform(0, 0);
				this.Transform.Freeze();
			}
			
			#region IDisposable Members
			
			/// <summary>
			/// Cleans up unmanaged resources held by this object.
			/// </summary>
			public void Dispose() {
				
				// Only the link to the layout is dropped; RenderLine then does nothing for a
				// disposed visual.
				this.layout = null;
				GC.SuppressFinalize(this);
			}
			
			#endregion
			
			/// <summary>
			/// Gets or sets the vertical offset of the visual.
			/// </summary>
			public double Y {
				get { return ((TranslateTransform)this.Transform).Y; }
				set {
					// A frozen TranslateTransform cannot be changed, so a new frozen one is
					// assigned.
					this.Transform = new TranslateTransform(0, value);
					this.Transform.Freeze();
				}
			}
		}
		
		/// <summary>
		/// Represents the text view line layout's background visual.
		/// </summary>
		internal class TextViewLineBackgroundVisual : TextViewLineVisual	{


			private bool isRendered;
			
			/// <summary>
			/// Initializes a new instance.
			/// </summary>
			/// <param name="layout">The <see cref="TextViewLineLayout"/>.</param>
			internal TextViewLineBackgroundVisual(TextViewLineLayout layout) : base(layout) {}
			
			/// <summary>
			/// Renders the line.
			/// </summary>
			/// <param name="view">The <see cref="ITextView"/> for which to render the line.</param>
			/// <param name="viewportBounds">A <see cref="Rect"/> indicating the viewport's bounds.</param>
			public override void RenderLine(ITextView view, Rect viewportBounds) {
				// This method will be invoked twice, once for the visible bounds, then again for
				// bounds that are outside the view.  The second time should not be invoked
				// since the first time renders the entire visual

				if ((this.layout == null) || (this.layout.textLine == null) || this.isRendered) return;

				// Check to see if nothing to background box logic...
				if (this.layout.textLine.WidthIncludingTrailingWhitespace < viewportBounds.Left) {
					// A line that ends left of the viewport still needs its background when a
					// style stretches into virtual space, which could reach into view.
					if ((this.layout.backgroundSequencedStyleRuns == null) || !this.layout.backgroundSequencedStyleRuns.Any(ssr => ((ssr.Style != null) && (ssr.Style.BackgroundSpansVirtualSpace == true)))) return;
				}

				if (this.layout.backgroundSequencedStyleRuns != null) {
					// Runs are sorted by offset; the complement of a negative search result is the
					// insertion point, that is the first run at or after the line start.
					int index = this.layout.backgroundSequencedStyleRuns.BinarySearch(this.layout.StartOffset);
					if (index < 0) index = ~index;

					if (index < this.layout.backgroundSequencedStyleRuns.Count) {
						if (this.layout.backgroundSequencedStyleRuns[index].TextRange.StartOffset < this.layout.EndOffset) {
							// When printing with syntax highlighting disabled, nothing is drawn
							// and isRendered stays false.
							if ((view.SyntaxEditor.PrintSettings == null) || view.SyntaxEditor.PrintSettings.IsSyntaxHighlightingEnabled || (view as IPrinterView == null)) {
								
								Rect layoutBounds = new Rect(new Point(0, 0), this.layout.Size);
								DrawingContext drawingContext = this.RenderOpen();

								while ((index < this.layout.backgroundSequencedStyleRuns.Count) && (this.layout.backgroundSequencedStyleRuns[index].TextRange.StartOffset < this.layout.EndOffset)) {
									TextRange textRange = this.layout.backgroundSequencedStyleRuns[index].TextRange;

									int firstTextSourceCharacterIndex = this.layout.OffsetToTextSourceCharacterIndex(Math.Max(this.layout.StartOffset, textRange.StartOffset));
									int lastTextSourceCharacterIndex = this.layout.OffsetToTextSourceCharacterIndex(Math.Min(this.layout.EndOffset, textRange.EndOffset));
									// The break is covered when the run reaches the end of the
									// formatted text of a hard-break line.
									bool includeLineBreak = (this.layout.HasHardLineBreak && (lastTextSourceCharacterIndex == this.layout.TextSourceCharacterRange.Max));
									IList<TextBounds> textBoundsList = this.layout.GetTextBounds(layoutBounds, new Range(firstTextSourceCharacterIndex, lastTextSourceCharacterIndex), includeLineBreak);
									if (textBoundsList != null) {
										for (int inner = 0; inner < textBoundsList.Count; inner++) {
											TextBounds textBounds = textBoundsList[inner];
											IHighlightingStyle style = this.layout.backgroundSequencedStyleRuns[index].Style;

											// Determine edges
											Rect rect = textBounds.Rect;
											// Edges are rounded to whole pixels so that fills of
											// adjacent runs meet without gaps.
											double right = Math.Round(rect.Right);
											rect.X = Math.Round(rect.X);

											if (style.BackgroundSpansVirtualSpace == true) {
												if (inner == textBoundsList.Count - 1) {
													// A style that stretches into virtual space extends
													// its last segment to a large fixed right edge, so
													// it fills the rest of the visible width on the
													// line's final segment.
													if (lastTextSourceCharacterIndex == this.layout.TextSourceCharacterRange.Max) right = Math.Max(3578000, right);
												}
											}

											rect.Width = right - rect.X;

											// Thin boxes get only a fill, since a 1 px border
											// inset by half a pixel would leave no usable space.
											bool drawBorder = (rect.Width > 1) && (rect.Height > 1);
											if (drawBorder) {
												HighlightingStyleLineStyle borderStyle = style.BorderStyle;
												if ((borderStyle == HighlightingStyleLineStyle.None) || (borderStyle == HighlightingStyleLineStyle.Default)) drawBorder = false;
											}

											if (drawBorder) {
												Brush borderBrush = style.BorderBrush ?? style.Foreground;
												if (borderBrush == null) borderBrush = SystemColors.WindowTextBrush;
												Pen borderPen = new Pen(borderBrush, 1) {
													DashStyle = HighlightingStyle.GetDashStyle(style.BorderStyle)
												};

												// The rectangle is inset by half a pixel so that the
												// 1 px pen sits on whole pixels.
												Rect adjRect = new Rect(rect.X + 0.5, rect.Y + 0.5, rect.Width - 1, rect.Height - 1);
												switch (style.BorderCornerStyle) {
													case HighlightingStyleBorderCornerStyle.SinglePixelRounded:
														drawingContext.DrawRoundedRectangle(style.Background, borderPen, adjRect, 1.25, 1.25);
														break;
													default:
														drawingContext.DrawRectangle(style.Background, borderPen, adjRect);
														break;
												}
											}
											else {
												if (style.Background != null) drawingContext.DrawRectangle(style.Background, null, rect);
											}
										}
									}
										
									index++;
								}

								drawingContext.Close();
							}
							else return;
						}
					}
				}

				// Also reached when no run overlaps this line, so the check is not repeated.
				this.isRendered = true;
			}
		}

		/// <summary>
		/// Represents the text view line layout's foreground visual.
		/// </summary>
		internal class TextViewLineForegroundVisual : TextViewLineVisual {
			
			private bool isRendered;
			
			/// <summary>
			/// Initializes a new instance.
			/// </summary>
			/// <param name="layout">The <see cref="TextViewLineLayout"/>.</param>
			internal TextViewLineForegroundVisual(TextViewLineLayout layout) : base(layout) { }

			/// <summary>
			/// Renders the whitespace for this line.
			/// </summary>
			/// <param name="drawingContext">The <see cref="DrawingContext"/> in which to perform the render.</param>
			/// <param name="view">The <see cref="ITextView"/> for which to render the line.</param>
			/// <param name="bounds">The text bounds.</param>
			/// <param name="layout">The <see cref="TextViewLineLayout"/> to render.</param>
			private static void RenderWhitespace(DrawingContext drawingContext, ITextView view, Rect bounds, TextViewLineLayout layout) {
				
				// Whitespace is read from the current snapshot, so the offsets must still match
				// that snapshot.
				IList<TextWhitespaceChar> whitespaceCharList = layout.GetWhitespaceCharacters(view.CurrentSnapshot);
				if (whitespaceCharList != null) {
					Brush brush = view.SyntaxEditor.RenderingCache[view].VisibleWhitespaceForeground;
					foreach (TextWhitespaceChar whitespaceChar in whitespaceCharList) {

						char c = whitespaceChar.Character;
						switch (c) {
							case '\t':
								Tuple<double, double> distance = layout.textLine.GetDistanceRange(whitespaceChar.TextSourceCharacterIndex);
								// The arrow is centered vertically and set on a half-pixel so the
								// 1 px line is crisp.
								double y = Math.Round(bounds.Top + (((bounds.Height - 2) / 2))) + 0.5;
								Pen pen = new Pen(brush, 1);
								drawingContext.DrawLine(pen, new Point(distance.Item1 + 1, y), new Point(distance.Item2 - 1, y));
								pen = new Pen(brush, 0.75);
								drawingContext.DrawLine(pen, new Point(distance.Item2 - 1, y + 0.5), new Point(distance.Item2 - 4.5, y - 3.5));
								drawingContext.DrawLine(pen, new Point(distance.Item2 - 1, y - 0.5), new Point(distance.Item2 - 4.5, y + 3.5));
								break;

							default:
								Tuple<double, double> charDistance = layout.textLine.GetDistanceRange(whitespaceChar.TextSourceCharacterIndex);
								// A 2 by 2 dot is centered in the character cell; for a cell
								// narrower than 2 px it begins slightly before the cell.
								drawingContext.DrawRectangle(brush, null, new Rect(charDistance.Item1 + Math.Round(((Math.Max(0, charDistance.Item2 - charDistance.Item1) - 2) / 2)), Math.Round(bounds.Top + ((bounds.Height - 2) / 2)), 2, 2));
								break;
						}
					}
				}
			}

			/// <summary>
			/// Renders the line.
			/// </summary>
			/// <param name="view">The <see cref="ITextView"/> for which to render the line.</param>
			/// <param name="viewportBounds">A <see cref="Rect"/> indicating the viewport's bounds.</param>
			public override void RenderLine(ITextView view, Rect viewportBounds) {
				
				// This method will be invoked twice, once for the visible bounds, then again for
				// bounds that are outside the view.  The second time should not be invoked
				// since the first time renders the entire visual

				if ((this.layout == null) || (this.layout.textLine == null) || this.isRendered) return;

				// Check to see if the line ends before the viewport starts
				if (this.layout.textLine.WidthIncludingTrailingWhitespace < viewportBounds.Left) return;

				DrawingContext drawingContext = this.RenderOpen();
				
				// Draw text and line drawings
				double y = this.layout.Baseline - this.layout.textLine.Baseline;
				
				this.layout.textLine.Draw(drawingContext, new Point(0, y), InvertAxes.None);
				
				// Paint whitespace
				if (view.ViewLineFormattingOptions.IsWhitespaceVisible) RenderWhitespace(drawingContext, view, new Rect(new Point(0, 0), this.layout.Size), layout);
				
				drawingContext.Close();
				// The second call, for the area outside the viewport, then draws nothing.
				this.isRendered = true;
			}
		}
	}
}
