using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextFormatting {
	/// <summary>
	/// Immutable run properties that measure a space and the character "a" once, at construction,
	/// so layout code can read cell sizes without measuring text again.
	/// </summary>
	internal class TextFormattingRunProperties : TextRunProperties {
		private Brush backgroundBrush;
		private Size  characterSize;
		private CultureInfo cultureInfo;
		private double fontSize;
		private Brush foregroundBrush;
		private Size  spaceSize;
		private TextFormattingMode textFormattingMode;
		private Typeface typeface;
		private System.Windows.TextDecorationCollection textDecorations;

		/// <summary>
		/// Initializes a new instance of the <see cref="TextFormattingRunProperties"/> class.
		/// </summary>
		/// <param name="typeface">The typeface to use.</param>
		/// <param name="fontSize">The size of the font.</param>
		/// <param name="textFormattingMode">The text formatting mode to use.</param>
		/// <param name="foregroundBrush">The foreground brush to use.</param>
		/// <param name="backgroundBrush">The text background.  This property can contain a value of <see langword="null"/>.</param>
		/// <param name="textDecorations">The text decorations to apply.</param>
		public TextFormattingRunProperties(Typeface typeface, double fontSize, TextFormattingMode textFormattingMode, Brush foregroundBrush, Brush backgroundBrush, System.Windows.TextDecorationCollection textDecorations) {
			this.typeface = typeface;
			this.fontSize = fontSize;
			this.textFormattingMode = textFormattingMode;
			this.foregroundBrush = foregroundBrush;
			this.backgroundBrush = backgroundBrush;
			this.textDecorations = textDecorations;
			// The culture is captured once, so a later change to the current culture does not
			// affect runs built from this instance.
			this.cultureInfo = CultureInfo.CurrentCulture;
			
			// Width on its own leaves out trailing whitespace and would give a lone space zero
			// width, so WidthIncludingTrailingWhitespace is used.
			FormattedText formattedText = new FormattedText(" ", CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeface, fontSize, Brushes.Black, null, textFormattingMode);
			spaceSize = new Size(formattedText.WidthIncludingTrailingWhitespace, formattedText.Height);
			// The width of "a" stands for one character; it matches every glyph only when the
			// typeface is fixed-width.
			formattedText = new FormattedText("a", CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeface, fontSize, Brushes.Black, null, textFormattingMode);
			characterSize = new Size(formattedText.WidthIncludingTrailingWhitespace, formattedText.Height);
		}

		/// <summary>
		/// Gets the size of a character using these properties.
		/// </summary>
		internal Size CharacterSize {
			get {
				return this.characterSize;
			}
		}

		/// <summary>
		/// Gets the size of a space character using these properties.
		/// </summary>
		internal Size SpaceSize {
			get {
				return this.spaceSize;
			}
		}

		#region TextRunProperties

		#region BackgroundBrush

		/// <summary>
		/// Gets the suggested solid color to use to highlight the background of the text.
		/// </summary>
		/// <remarks>This property can contain a value of <see langword="null"/>.</remarks>
		public sealed override Brush BackgroundBrush {
			get {
				return this.backgroundBrush;
			}
		}

		#endregion

		#region CultureInfo

		/// <summary>
		/// Gets the culture being used.
		/// </summary>
		public sealed override CultureInfo CultureInfo {
			get {
				return this.cultureInfo;
			}
		}

		#endregion

		#region FontHintingEmSize

		/// <summary>
		/// Gets the font hinting size of the text.
		/// </summary>
		public sealed override double FontHintingEmSize {
			// Hinting and rendering both use the same em size, so glyphs are hinted at the size
			// they are drawn.
			get {
				return this.fontSize;
			}
		}

		#endregion

		#region FontRenderingEmSize

		/// <summary>
		/// Gets the font rendering size of the text.
		/// </summary>
		public sealed override double FontRenderingEmSize {
			get {
				return this.fontSize;
			}
		}

		#endregion

		#region ForegroundBrush

		/// <summary>
		/// Gets the suggested brush to use to paint the text.
		/// </summary>
		public sealed override Brush ForegroundBrush {
			get {
				return this.foregroundBrush;
			}
		}

		#endregion

		#region TextDecorations

		/// <summary>
		/// Gets the suggested visual appearance to use to augment the text.
		/// </summary>
		public sealed override System.Windows.TextDecorationCollection TextDecorations {
			get {
				return this.textDecorations;
			}
		}
		
		#endregion

		#region TextEffects

		/// <summary>
		/// Gets the effects that mutate text. 
		/// </summary>
		/// <remarks>This property can contain a value of <see langword="null"/>.</remarks>
		public sealed override TextEffectCollection TextEffects {
			// No effects are supplied, which is why the effect character index below is always 0.
			get {
				return null;
			}
		}

		#endregion

		#region TextFormattingMode

		/// <summary>
		/// Gets the text formatting mode.
		/// </summary>
		public TextFormattingMode TextFormattingMode {
			get {
				return this.textFormattingMode;
			}
		}

		#endregion
		
		#region Typeface

		/// <summary>
		/// Gets the typeface to be used for the text.
		/// </summary>
		public sealed override Typeface Typeface {
			get {
				return this.typeface;
			}
		}
		
		#endregion

		#endregion

	}
}
