namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Globalization;
	using System.Windows;
	using System.Windows.Documents;
	using System.Windows.Media;
	using System.Windows.Media.TextFormatting;
	using QuaneniaSoftware.Compatibility;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
	using QuaneniaSoftware.Windows.Themes;

	/// <summary>
	/// Represents the text displayed within a completion item.
	/// </summary>
	[DesignTimeVisible(false)]
	public class IntelliPromptCompletionItemText : FrameworkElement
	{
		/// <summary>
		/// Identifies the <see cref="Item"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ItemProperty;

		/// <summary>
		/// Initializes the <see cref="IntelliPromptCompletionItemText"/> class.
		/// </summary>
		static IntelliPromptCompletionItemText()
		{
			// TypedText is inherited from the completion list and affects rendering, so a change
			// in the typed text redraws the highlighted parts.
			ItemProperty = DependencyProperty.Register("Item", typeof(ICompletionItem), typeof(IntelliPromptCompletionItemText), new FrameworkPropertyMetadata((PropertyChangedCallback)null));

			// Not focusable, so clicking an item does not take keyboard focus away from the list
			// or the editor.
			UIElement.FocusableProperty.OverrideMetadata(typeof(IntelliPromptCompletionItemText), new FrameworkPropertyMetadata(false));
			IntelliPromptCompletionList.TypedTextPropertyKey.OverrideMetadata(typeof(IntelliPromptCompletionItemText), new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.AffectsRender));
		}

		/// <summary>
		/// Returns a value if the colors of the two specified brushes are within a specified tolerance.
		/// </summary>
		/// <param name="brush1">The first brush.</param>
		/// <param name="brush2">The second brush.</param>
		/// <param name="tolerance">The tolerance for closeness.</param>
		/// <returns>
		/// <c>true</c> if the colors are within the specified tolerance; otherwise, <c>false</c>.
		/// </returns>
		private static bool ColorsAreClose(SolidColorBrush brush1, SolidColorBrush brush2, int tolerance)
		{
			if ((brush1 != null) && (brush2 != null))
			{
				Color color1 = brush1.Color;
				Color color2 = brush2.Color;

				// The distance is the sum of the absolute R, G and B differences, so it ranges
				// from 0 to 765 and alpha is ignored; for example, (255,0,0) against (0,0,255)
				// gives 510.
				if ((Math.Max(color1.R, color2.R) - Math.Min(color1.R, color2.R)) + (Math.Max(color1.G, color2.G) - Math.Min(color1.G, color2.G)) + (Math.Max(color1.B, color2.B) - Math.Min(color1.B, color2.B)) > tolerance)
					return false;
			}

			// When either brush is null, or not solid, the colours count as close, so callers
			// treat an unknown colour as matching.
			return true;
		}

		/// <summary>
		/// Returns the highlighted brush, based on the specified brush.
		/// </summary>
		/// <param name="unhighlightedBrush">The unhighlighted brush.</param>
		/// <returns>The highlighted brush.</returns>
		private Brush GetHighlightedBrush(Brush unhighlightedBrush)
		{
			// The theme's hyperlink brush is preferred, with the system hot-track brush used when
			// the theme has none.
			Brush result = this.TryFindResource(AssetResourceKeys.HyperlinkForegroundNormalBrushKey) as Brush ?? SystemColors.HotTrackBrush;

			SolidColorBrush resultAsSolidColorBrush = result as SolidColorBrush;
			if (resultAsSolidColorBrush != null)
			{
				SolidColorBrush unhighlightedSolidColorBrush = unhighlightedBrush as SolidColorBrush;
				if (unhighlightedSolidColorBrush != null)
				{
					// A distance over 500 against the normal text colour counts as conflicting, so
					// when the text and the hyperlink colour are already far apart the hyperlink
					// colour is swapped out.
					bool hasConflictingColor = !IntelliPromptCompletionItemText.ColorsAreClose(unhighlightedSolidColorBrush, resultAsSolidColorBrush, 500);

					if (!hasConflictingColor)
					{
						SolidColorBrush selectedBrush = this.TryFindResource(AssetResourceKeys.ListItemBackgroundSelectedFocusedBrushKey) as SolidColorBrush;
						// Even when the text and hyperlink colours are close, a hyperlink colour
						// within 250 of the selected item background would be hard to read on the
						// selected row.
						hasConflictingColor = (selectedBrush != null) && IntelliPromptCompletionItemText.ColorsAreClose(selectedBrush, resultAsSolidColorBrush, 250);
					}

					if (hasConflictingColor)
					{
						Color unhighlightedColor = unhighlightedSolidColorBrush.Color;
						// The fallback is the normal text colour at alpha 192 of 255 (about 75%
						// opacity), so highlighted parts stay readable while differing from the
						// rest of the text.
						result = CompatibilityHelper.CreateSolidColorBrush(Color.FromArgb(192, unhighlightedColor.R, unhighlightedColor.G, unhighlightedColor.B));
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Draws the text.
		/// </summary>
		/// <param name="drawingContext">The <see cref="DrawingContext" /> that contains the text to draw.</param>
		/// <returns>The text size.</returns>
		private Size DrawText(DrawingContext drawingContext)
		{
			// Rendering into a zero-sized area draws nothing, but measuring (a null context) must
			// still compute a size.
			if ((drawingContext != null) && ((RenderSize.Width == 0) || (RenderSize.Height == 0)))
				return Size.Empty;

			var typeface = new Typeface(TextElement.GetFontFamily(this), TextElement.GetFontStyle(this), TextElement.GetFontWeight(this), TextElement.GetFontStretch(this));
			double currFontSize = TextElement.GetFontSize(this);

			double width = 0;
			// The line height is measured from a fixed sample with ascender and descender, so
			// every item gets the same height whatever its own text.
			double height = new FormattedText("Gg", CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeface, currFontSize, Brushes.Black, null, TextOptions.GetTextFormattingMode(this)).Height;

			Brush foreground = TextElement.GetForeground(this);
			Brush highlightedForeground = null;

			ICompletionItem item = this.Item;
			if ((item != null) && !String.IsNullOrEmpty(item.Text))
			{
				if (drawingContext != null)
				{
					ICompletionSession session = IntelliPromptCompletionList.GetSession(this);
					// Highlighting is applied only when matching targets the display text, or when
					// the display text equals the auto-complete text, so that match offsets line
					// up with the drawn string.
					if ((session != null) && (session.CanHighlightMatchedText) && (((session.MatchOptions & CompletionMatchOptions.TargetsDisplayText) == CompletionMatchOptions.TargetsDisplayText) || (item.Text == item.AutoCompletePreText)))
					{
						string typedText = IntelliPromptCompletionList.GetTypedText(this);
						if (!String.IsNullOrEmpty(typedText))
						{
							ICompletionItemMatcherCollection itemMatchers = session.ItemMatchers;
							if (itemMatchers != null)
							{
								foreach (ICompletionItemMatcher itemMatcher in itemMatchers)
								{
									// The first matcher that returns ranges decides the
									// highlighting, and the loop returns after it; later matchers
									// are not asked.
									IEnumerable<QuaneniaSoftware.Text.TextRange> highlightedTextRanges = itemMatcher.GetHighlightedTextRanges(session, item, typedText);
									if (highlightedTextRanges != null)
									{
										if (highlightedForeground == null)
											highlightedForeground = this.GetHighlightedBrush(foreground);

										// The ranges are assumed to be in ascending order and not
										// to overlap; each gap before a range is drawn in the
										// normal colour.
										int lastEndOffset = 0;
										foreach (QuaneniaSoftware.Text.TextRange highlightedTextRange in highlightedTextRanges)
										{
											if (lastEndOffset < highlightedTextRange.StartOffset)
											{
												FormattedText normalFormattedText = new FormattedText(item.Text.Substring(lastEndOffset, highlightedTextRange.StartOffset - lastEndOffset), CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeface, currFontSize, foreground, null, TextOptions.GetTextFormattingMode(this));
												drawingContext.DrawText(normalFormattedText, new Point(width, 0));
												// Widths include trailing whitespace so that spaces
												// at segment edges still move the next segment
												// along.
												width += normalFormattedText.WidthIncludingTrailingWhitespace;
											}

											FormattedText highlightedFormattedText = new FormattedText(item.Text.Substring(highlightedTextRange.StartOffset, highlightedTextRange.Length), CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeface, currFontSize, highlightedForeground, null, TextOptions.GetTextFormattingMode(this));
											drawingContext.DrawText(highlightedFormattedText, new Point(width, 0));
											width += highlightedFormattedText.WidthIncludingTrailingWhitespace;

											lastEndOffset = highlightedTextRange.EndOffset;
										}

										if (lastEndOffset < item.Text.Length)
										{
											FormattedText normalFormattedText = new FormattedText(item.Text.Substring(lastEndOffset), CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeface, currFontSize, foreground, null, TextOptions.GetTextFormattingMode(this));
											drawingContext.DrawText(normalFormattedText, new Point(width, 0));
											width += normalFormattedText.WidthIncludingTrailingWhitespace;
										}

										return new Size(width, height);
									}
								}
							}
						}
					}
				}

				// Measuring, and every case without highlighting, uses a single run of the whole
				// text, so the measured width ignores highlighting.
				var formattedText = new FormattedText(item.Text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeface, currFontSize, foreground, null, TextOptions.GetTextFormattingMode(this));
				if (drawingContext != null)
					drawingContext.DrawText(formattedText, new Point(0, 0));

				width = formattedText.WidthIncludingTrailingWhitespace;
			}

			return new Size(width, height);
		}

		/// <summary>
		/// Gets the item.
		/// </summary>
		/// <value>The item.</value>
		public ICompletionItem Item
		{
			get { return (ICompletionItem)this.GetValue(ItemProperty); }
			set { this.SetValue(ItemProperty, value); }
		}

		/// <summary>
		/// When implemented in a derived class, measures the size of the element content prior to arrange layout. This is a layout pass method.
		/// </summary>
		/// <param name="availableSize">Specifies the available size that any child element can assume. Child elements can request smaller size than what is available.</param>
		/// <returns>
		/// The desired size that this element determines.
		/// </returns>
		protected override Size MeasureOverride(Size availableSize)
		{
			// Measuring runs the drawing path with no context, so size and rendering share one
			// layout calculation.
			return this.DrawText(null);
		}

		/// <summary>
		/// Draws the content of a <see cref="T:System.Windows.Media.DrawingContext"></see> object during the render pass of a <see cref="T:System.Windows.Controls.Control"></see> object.
		/// </summary>
		/// <param name="drawingContext">The <see cref="DrawingContext" /> object to draw.</param>
		protected override void OnRender(DrawingContext drawingContext)
		{
			this.DrawText(drawingContext);
		}
	}
}
