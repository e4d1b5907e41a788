// Stand-in for the syntax editor's highlighting styles (a third party's library that no registry serves), compiled into
// the editor assembly with the tree's part 348: styles (colours, font settings, lines) kept by classification type in
// a registry; the application-wide registry starts empty.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting {

	/// <summary>The kind of an underline, strikethrough or border line.</summary>
	public enum HighlightingStyleLineStyle {
		Default,
		None,
		Solid,
		Dot,
		Dash,
		DashDot,
		Wave,
	}

	public enum HighlightingStyleBorderCornerStyle {
		Square,
		SinglePixelRounded,
	}

	/// <summary>How text of a classification type is drawn.</summary>
	public interface IHighlightingStyle : IKeyedObject, INotifyPropertyChanged {
		Brush Background { get; set; }
		bool BackgroundSpansVirtualSpace { get; set; }
		bool? Bold { get; set; }
		Brush BorderBrush { get; set; }
		HighlightingStyleBorderCornerStyle BorderCornerStyle { get; set; }
		HighlightingStyleLineStyle BorderStyle { get; set; }
		string FontFamilyName { get; set; }
		double FontSize { get; set; }
		Brush Foreground { get; set; }
		bool HasDefaultFormatting { get; }
		bool IsBackgroundEditable { get; set; }
		bool IsBoldEditable { get; set; }
		bool IsForegroundEditable { get; set; }
		bool IsItalicEditable { get; set; }
		bool? Italic { get; set; }
		HighlightingStyleLineStyle StrikethroughStyle { get; set; }
		HighlightingStyleLineStyle UnderlineStyle { get; set; }
	}

	/// <summary>The highlighting styles of classification types.</summary>
	public interface IHighlightingStyleRegistry {
		IHighlightingStyle this[IClassificationType classificationType] { get; set; }
		IEnumerable<IClassificationType> ClassificationTypes { get; }
		IHighlightingStyle GetHighlightingStyle(IClassificationTag tag, IClassificationType classificationType);
		void Register(IClassificationType classificationType, IHighlightingStyle style, bool overwriteExisting);
		void Unregister(IClassificationType classificationType);
	}

	/// <summary>An object that names the registry its styles come from.</summary>
	public interface IHighlightingStyleRegistryProvider {
		IHighlightingStyleRegistry HighlightingStyleRegistry { get; }
	}

	/// <summary>A registry of highlighting styles by classification type key.</summary>
	public class HighlightingStyleRegistry : IHighlightingStyleRegistry {
		private readonly Dictionary<string, IHighlightingStyle> styles = new Dictionary<string, IHighlightingStyle>();
		private readonly Dictionary<string, IClassificationType> types = new Dictionary<string, IClassificationType>();

		/// <summary>The classification types that have a style, as they were registered.</summary>
		public IEnumerable<IClassificationType> ClassificationTypes { get { return this.types.Values; } }

		public IHighlightingStyle this[IClassificationType classificationType] {
			get {
				IHighlightingStyle style;
				return ((classificationType != null) && this.styles.TryGetValue(classificationType.Key, out style)) ? style : null;
			}
			set {
				if (classificationType == null)
					throw new ArgumentNullException("classificationType");
				if (value == null) {
					this.styles.Remove(classificationType.Key);
					this.types.Remove(classificationType.Key);
				}
				else {
					this.styles[classificationType.Key] = value;
					this.types[classificationType.Key] = classificationType;
				}
			}
		}

		/// <summary>Gives a classification type its style; a type that has one keeps it unless told to overwrite it.</summary>
		public void Register(IClassificationType classificationType, IHighlightingStyle style, bool overwriteExisting) {
			if (classificationType == null)
				throw new ArgumentNullException("classificationType");
			if (overwriteExisting || !this.styles.ContainsKey(classificationType.Key))
				this[classificationType] = style;
		}

		/// <summary>Removes a classification type's style.</summary>
		public void Unregister(IClassificationType classificationType) {
			this[classificationType] = null;
		}

		/// <summary>The style of the tag's classification type; a tag that names its own registry is looked up there.</summary>
		public IHighlightingStyle GetHighlightingStyle(IClassificationTag tag, IClassificationType classificationType) {
			var provider = tag as IHighlightingStyleRegistryProvider;
			if ((provider != null) && (provider.HighlightingStyleRegistry != null) && (provider.HighlightingStyleRegistry != this))
				return provider.HighlightingStyleRegistry.GetHighlightingStyle(null, classificationType);
			return this[classificationType];
		}
	}

	/// <summary>The application's highlighting style registry.</summary>
	public static class AmbientHighlightingStyleRegistry {
		public static IHighlightingStyleRegistry Instance { get; set; } = new HighlightingStyleRegistry();
	}
}

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation {

	/// <summary>A highlighting style.</summary>
	public class HighlightingStyle : IHighlightingStyle {
		public HighlightingStyle() { }
		public HighlightingStyle(string key) { this.Key = key; }
		public HighlightingStyle(IClassificationType classificationType, Color? foreground, Color? background)
			: this(classificationType.Key) {
			if (foreground.HasValue)
				this.Foreground = new SolidColorBrush(foreground.Value);
			if (background.HasValue)
				this.Background = new SolidColorBrush(background.Value);
		}

		private Brush _background;
		public Brush Background { get { return this._background; } set { this.Set(ref this._background, value, "Background"); } }
		private bool _backgroundSpansVirtualSpace;
		public bool BackgroundSpansVirtualSpace { get { return this._backgroundSpansVirtualSpace; } set { this.Set(ref this._backgroundSpansVirtualSpace, value, "BackgroundSpansVirtualSpace"); } }
		private bool? _bold;
		public bool? Bold { get { return this._bold; } set { this.Set(ref this._bold, value, "Bold"); } }
		private Brush _borderBrush;
		public Brush BorderBrush { get { return this._borderBrush; } set { this.Set(ref this._borderBrush, value, "BorderBrush"); } }
		private HighlightingStyleBorderCornerStyle _borderCornerStyle;
		public HighlightingStyleBorderCornerStyle BorderCornerStyle { get { return this._borderCornerStyle; } set { this.Set(ref this._borderCornerStyle, value, "BorderCornerStyle"); } }
		private HighlightingStyleLineStyle _borderStyle;
		public HighlightingStyleLineStyle BorderStyle { get { return this._borderStyle; } set { this.Set(ref this._borderStyle, value, "BorderStyle"); } }
		private string _fontFamilyName;
		public string FontFamilyName { get { return this._fontFamilyName; } set { this.Set(ref this._fontFamilyName, value, "FontFamilyName"); } }
		private double _fontSize;
		public double FontSize { get { return this._fontSize; } set { this.Set(ref this._fontSize, value, "FontSize"); } }
		private Brush _foreground;
		public Brush Foreground { get { return this._foreground; } set { this.Set(ref this._foreground, value, "Foreground"); } }
		private bool _isBackgroundEditable = true;
		public bool IsBackgroundEditable { get { return this._isBackgroundEditable; } set { this.Set(ref this._isBackgroundEditable, value, "IsBackgroundEditable"); } }
		private bool _isBoldEditable = true;
		public bool IsBoldEditable { get { return this._isBoldEditable; } set { this.Set(ref this._isBoldEditable, value, "IsBoldEditable"); } }
		private bool _isForegroundEditable = true;
		public bool IsForegroundEditable { get { return this._isForegroundEditable; } set { this.Set(ref this._isForegroundEditable, value, "IsForegroundEditable"); } }
		private bool _isItalicEditable = true;
		public bool IsItalicEditable { get { return this._isItalicEditable; } set { this.Set(ref this._isItalicEditable, value, "IsItalicEditable"); } }
		private bool? _italic;
		public bool? Italic { get { return this._italic; } set { this.Set(ref this._italic, value, "Italic"); } }
		public string Key { get; }
		private HighlightingStyleLineStyle _strikethroughStyle;
		public HighlightingStyleLineStyle StrikethroughStyle { get { return this._strikethroughStyle; } set { this.Set(ref this._strikethroughStyle, value, "StrikethroughStyle"); } }
		private HighlightingStyleLineStyle _underlineStyle;
		public HighlightingStyleLineStyle UnderlineStyle { get { return this._underlineStyle; } set { this.Set(ref this._underlineStyle, value, "UnderlineStyle"); } }

		/// <summary>Raised when a property of the style changes (a style preview redraws).</summary>
		public event PropertyChangedEventHandler PropertyChanged;

		private void Set<T>(ref T field, T value, string propertyName) {
			if (EqualityComparer<T>.Default.Equals(field, value))
				return;
			field = value;
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// The text decorations of a style's underline and strikethrough: a line of the style's kind (dotted, dashed, ...)
		/// for each that the style draws; null when it draws neither.
		/// </summary>
		public static TextDecorationCollection CreateTextDecorations(IHighlightingStyle style) {
			if (style == null)
				return null;
			var decorations = new TextDecorationCollection();
			AddDecoration(decorations, TextDecorationLocation.Underline, style.UnderlineStyle, style.Foreground);
			AddDecoration(decorations, TextDecorationLocation.Strikethrough, style.StrikethroughStyle, style.Foreground);
			return (decorations.Count > 0) ? decorations : null;
		}

		private static void AddDecoration(TextDecorationCollection decorations, TextDecorationLocation location, HighlightingStyleLineStyle lineStyle, Brush brush) {
			if ((lineStyle == HighlightingStyleLineStyle.Default) || (lineStyle == HighlightingStyleLineStyle.None))
				return;
			var pen = new Pen(brush ?? Brushes.Black, 1);
			switch (lineStyle) {
				case HighlightingStyleLineStyle.Dot: pen.DashStyle = DashStyles.Dot; break;
				case HighlightingStyleLineStyle.Dash: pen.DashStyle = DashStyles.Dash; break;
				case HighlightingStyleLineStyle.DashDot: pen.DashStyle = DashStyles.DashDot; break;
			}
			decorations.Add(new TextDecoration(location, pen, 0, TextDecorationUnit.FontRecommended, TextDecorationUnit.FontRecommended));
		}

		/// <summary>True where the style sets nothing: the text is drawn as plain text.</summary>
		public bool HasDefaultFormatting {
			get {
				return (this.Background == null) && (this.Foreground == null) && !this.Bold.HasValue && !this.Italic.HasValue
					&& ((this.UnderlineStyle == HighlightingStyleLineStyle.Default) || (this.UnderlineStyle == HighlightingStyleLineStyle.None))
					&& ((this.StrikethroughStyle == HighlightingStyleLineStyle.Default) || (this.StrikethroughStyle == HighlightingStyleLineStyle.None))
					&& ((this.BorderStyle == HighlightingStyleLineStyle.Default) || (this.BorderStyle == HighlightingStyleLineStyle.None))
					&& (this.FontFamilyName == null) && (this.FontSize <= 0);
			}
		}
	}

	/// <summary>
	/// Hands out the classification types of the editor's own display items (the current line, matched delimiters and the
	/// change marks), so that a settings page can give each a style: the types of <see cref="DisplayItemClassificationTypes"/>.
	/// </summary>
	public class DisplayItemClassificationTypeProvider {
		public IClassificationType CurrentLine { get { return DisplayItemClassificationTypes.CurrentLine; } }
		public IClassificationType DelimiterMatching { get { return DisplayItemClassificationTypes.DelimiterMatching; } }
		public IClassificationType SavedChangesMark { get { return DisplayItemClassificationTypes.SavedChangesMark; } }
		public IClassificationType UnsavedChangesMark { get { return DisplayItemClassificationTypes.UnsavedChangesMark; } }
	}
}
