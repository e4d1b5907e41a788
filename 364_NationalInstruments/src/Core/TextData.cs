using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Each text property can be set locally; when it is unset, it falls back to the TextSource in
	/// Source.
	/// </summary>
	public class TextData : RenderData
	{
		private string _fontFamily;
		private SMFontStyles? _fontStyle;
		private float? _fontSize;
		private string _text;
		private TextAlignment? _textAlignment;
		private TextTrimming? _textTrimming;
		private SMBrush _brush;
		private SMBrush _backgroundBrush;
		/// <summary>
		/// Not nullable, so it cannot mark "unset". When Source is a TextSource, its wrapping
		/// always wins over this value.
		/// </summary>
		private bool _textWrapping;

		/// <summary>
		/// Default constructor
		/// </summary>
		public TextData()
		{
			Initialize();
		}

		/// <summary>
		/// Constructor that takes a source
		/// </summary>
		public TextData(TextSource source)
		{
			Initialize();
			Source = source;
		}

		private void Initialize()
		{
			// These are set locally, so they take precedence over the Source's Brush and
			// BackgroundBrush unless they are set back to null.
			Brush = new SMSolidColorBrush(SMColors.Text);
			BackgroundBrush = new SMSolidColorBrush(SMColors.Transparent);
			TextWrapping = false;
		}


		#region IPresenter properties

		/// <summary>
		/// Gets or sets the font family
		/// </summary>
		public string FontFamily
		{
			get
			{
				if (_fontFamily != null)
				{
					return _fontFamily;
				}
				TextSource ts = Source as TextSource;
				// An empty family on the source counts as unset, so the getter returns null.
				if (ts != null && !string.IsNullOrEmpty(ts.FontFamily))
				{
					return ts.FontFamily;
				}
				return null;
			}
			set
			{
				_fontFamily = value;
			}
		}

		/// <summary>
		/// Gets or sets the font style
		/// </summary>
		public SMFontStyles? FontStyle
		{
			get
			{
				if (_fontStyle != null)
				{
					return _fontStyle;
				}
				TextSource ts = Source as TextSource;
				if (ts != null)
				{
					return ts.FontStyle;
				}
				return null;
			}
			set
			{
				_fontStyle = value;
			}
		}

		/// <summary>
		/// Gets or sets the font size
		/// </summary>
		public float? FontSize
		{
			get
			{
				if (_fontSize != null)
				{
					return _fontSize;
				}
				TextSource ts = Source as TextSource;
				if (ts != null)
				{
					return ts.FontSize;
				}
				return null;
			}
			set
			{
				_fontSize = value;
			}
		}

		/// <summary>
		/// Gets or sets the text
		/// </summary>
		public string Text
		{
			get
			{
				if (_text != null)
				{
					return _text;
				}
				TextSource ts = Source as TextSource;
				// Empty source text counts as unset, so the getter returns null.
				if (ts != null && !string.IsNullOrEmpty(ts.Text))
				{
					return ts.Text;
				}
				return null;
			}
			set
			{
				_text = value;
			}
		}

		/// <summary>
		/// Gets or sets the text alignment
		/// </summary>
		public TextAlignment? TextAlignment
		{
			get
			{
				if (_textAlignment != null)
				{
					return _textAlignment;
				}
				TextSource ts = Source as TextSource;
				if (ts != null)
				{
					return ts.TextAlignment;
				}
				return null;
			}
			set
			{
				_textAlignment = value;
			}
		}

		/// <summary>
		/// Gets or sets the text trimming
		/// </summary>
		public TextTrimming? TextTrimming
		{
			get
			{
				if (_textTrimming != null)
				{
					return _textTrimming;
				}
				TextSource ts = Source as TextSource;
				if (ts != null)
				{
					return ts.TextTrimming;
				}
				return null;
			}
			set
			{
				_textTrimming = value;
			}
		}

		/// <summary>
		/// Gets or sets the brush
		/// </summary>
		public SMBrush Brush
		{
			get
			{
				if (_brush != null)
				{
					return _brush;
				}
				TextSource ts = Source as TextSource;
				if (ts != null && ts.Brush != null)
				{
					return ts.Brush;
				}
				return null;
			}
			set
			{
				_brush = value;
			}
		}

		/// <summary>
		/// Gets or sets the background brush
		/// </summary>
		public SMBrush BackgroundBrush
		{
			get
			{
				if (_backgroundBrush != null)
				{
					return _backgroundBrush;
				}
				TextSource ts = Source as TextSource;
				if (ts != null && ts.BackgroundBrush != null)
				{
					return ts.BackgroundBrush;
				}
				return null;
			}
			set
			{
				_backgroundBrush = value;
			}
		}

		/// <summary>
		/// Gets or sets the text wrapping
		/// </summary>
		public bool TextWrapping
		{
			get
			{
				TextSource ts = Source as TextSource;
				if (ts != null)
				{
					return ts.TextWrapping;
				}
				return _textWrapping;
			}
			set
			{
				_textWrapping = value;
			}
		}

		/// <summary>
		/// Gets the formatted text
		/// </summary>
		internal FormattedText FormattedText { get; private set; }

		#endregion

		/// <summary>
		/// Clones the text data
		/// </summary>
		/// <returns></returns>
		public override RenderData Clone()
		{
			// The background brush and wrapping set by Initialize are replaced with this
			// instance's values. FormattedText is rebuilt on first
			// use.
			TextData result = new TextData();
			result._fontFamily = _fontFamily;
			result._fontStyle = _fontStyle;
			result._fontSize = _fontSize;
			result._text = _text;
			result._textAlignment = _textAlignment;
			result._textTrimming = _textTrimming;
			result._brush = _brush;
			result._backgroundBrush = _backgroundBrush;
			result._textWrapping = _textWrapping;
			CopyToClone(result);
			return result;
		}

		///<inheritdoc/>
		public override SMSize DesiredSize
		{
			get
			{
				// Built on first use and then reused; setting text or font properties afterwards
				// does not rebuild it.
				if (FormattedText == null)
				{
					FormattedText = TextRenderer.CreateFormattedText(this, Control);
				}
				// Rounded up to whole units. Example: 40.2 x 15.6 -> 41 x 16.
				return new SMSize(System.Math.Ceiling(FormattedText.WidthIncludingTrailingWhitespace), System.Math.Ceiling(FormattedText.Height));
			}
		}

		/// <summary>
		/// Gets or sets whether the text is clipped
		/// </summary>
		public TextIsClipped TextIsClipped { get; set; }

		/// <summary>
		/// Implementation of rendering
		/// </summary>
		/// <param name="drawingContext">The drawing context to render into.</param>
		/// <param name="renderSize">The desired size of the rendering for this element.</param>
		/// <param name="arrangeSize">The arrange size. May be Infinity</param>
		protected override void RenderCore(System.Windows.Media.DrawingContext drawingContext, SMSize renderSize, SMSize arrangeSize)
		{
			// Expects FormattedText to exist already (created by DesiredSize or ComputeFitSize),
			// because it is used here without a null check.
			if (HorizontalAlignment == HorizontalAlignment.Stretch && 
				!double.IsPositiveInfinity(arrangeSize.Width) &&
				VerticalAlignment == VerticalAlignment.Stretch &&
				!double.IsPositiveInfinity(arrangeSize.Height))
			{
				TextRenderer.UpdateWidthAndHeight(FormattedText, arrangeSize.Width, arrangeSize.Height);
			}

			drawingContext.DrawRectangle(BackgroundBrush.AsBrush, null, new Rect(renderSize));

			SMSize layoutSize = arrangeSize;

			//If the control exists, then we are rendering the text to a known control
			//Do not use visual parent layout because it's often "out of sync" with labview text display control
			if (Control != null)
			{
				Thickness controlPadding = Control.Padding;
				// Layout uses the control's inner size. Example: ActualWidth 100 with padding 4 +
				// 4 -> 92.
				layoutSize = new SMSize(Control.ActualWidth - (controlPadding.Left + controlPadding.Right), Control.ActualHeight - (controlPadding.Top + controlPadding.Bottom));
			}

			FormattedText.TextAlignment = TextAlignment ?? System.Windows.TextAlignment.Left;
			var wrapping = TextWrapping ? System.Windows.TextWrapping.Wrap : System.Windows.TextWrapping.NoWrap;

			// Kept at least 1 and rounded up. Example: 91.3 -> 92, and a width of 0 or less -> 1.
			var maxTextWidth = System.Math.Ceiling(System.Math.Max(1, layoutSize.Width));
			if (wrapping != System.Windows.TextWrapping.NoWrap)
			{
				FormattedText.MaxTextWidth = maxTextWidth;
			}
			FormattedText.Trimming = TextTrimming ?? System.Windows.TextTrimming.None;
			if (TextTrimming != null && TextTrimming != System.Windows.TextTrimming.None)
			{
				// I have observed that if we don't cap the height of the visible text
				// based on the height of the "hit test frame", we will exclude one or more
				// short lines of text from the end of the text. Since the behavior of the
				// grid is to say, "clip my text" after, it is easiest to just impose this
				// restriction because it produces a common behavior that could potentially 
				// be usable in degenerate cases for initial layout by the grid.
				FormattedText.MaxTextWidth = maxTextWidth;
				// Trimming needs both a width and a height limit; without the height cap, short
				// trailing lines are dropped.
				FormattedText.MaxTextHeight = System.Math.Ceiling(System.Math.Max(1, layoutSize.Height));
			}

			//Set the brush
			FormattedText.SetForegroundBrush(Brush.AsBrush);
			TextRenderer.RenderFormattedText(FormattedText, wrapping, VerticalAlignment, layoutSize, new Thickness(), drawingContext);
		}

		///<inheritdoc/>
		public override SMSize ComputeFitSize(SMSize availableSize)
		{
			if (FormattedText == null)
			{
				FormattedText = TextRenderer.CreateFormattedText(this, Control);
			}

			var wrapping = TextWrapping ? System.Windows.TextWrapping.Wrap : System.Windows.TextWrapping.NoWrap;

			// An infinite width maps to 0 instead of being rounded up.
			var maxTextWidth = double.IsInfinity(availableSize.Width) ? 0 : System.Math.Ceiling(System.Math.Max(1, availableSize.Width));
			if (wrapping != System.Windows.TextWrapping.NoWrap)
			{
				FormattedText.MaxTextWidth = maxTextWidth;
				FormattedText.Trimming = System.Windows.TextTrimming.None;
			}
			else if (TextTrimming != null && TextTrimming != System.Windows.TextTrimming.None)
			{
				// I have observed that if we don't cap the height of the visible text
				// based on the height of the "hit test frame", we will exclude one or more
				// short lines of text from the end of the text. Since the behavior of the
				// grid is to say, "clip my text" after, it is easiest to just impose this
				// restriction because it produces a common behavior that could potentially 
				// be usable in degenerate cases for initial layout by the grid.
				var hTestHeight = System.Math.Max(1, FormattedText.Height);
				FormattedText.MaxTextWidth = maxTextWidth;
				// The height is capped at the smaller of the current text height (at least 1) and
				// the available height, then rounded up.
				FormattedText.MaxTextHeight = System.Math.Ceiling(System.Math.Min(hTestHeight, availableSize.Height));
			}

			// Clipping is measured against the available size after the limits above are applied.
			TextIsClipped = RenderHelpers.IsTextClipped(FormattedText, availableSize.Width, availableSize.Height);

			return DesiredSize;
		}

		///<inheritdoc/>
		public override void Render(PlatformVisual forWho, DrawingContext drawingContext, SMSize renderSize)
		{
			// A fresh guideline layout is built for this item alone, using empty guideline
			// collections.
			var guidelineLayout = Controls.GuidelineLayout.BeginLayout(this.ToEnumerable(), Controls.GuidelineCollection.Empty, Controls.GuidelineCollection.Empty, renderSize);
			Render(forWho, guidelineLayout, drawingContext, renderSize);
		}
	}
}
