// Stand-in for the syntax editor's highlighting styles (a third party's library that no registry serves), compiled into
// the editor assembly with the tree's part 348: styles (colours, font settings, lines) kept by classification type in
// a registry; the application-wide registry starts empty.
using System;
using System.Collections.Generic;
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
	public interface IHighlightingStyle : IKeyedObject {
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

		public Brush Background { get; set; }
		public bool BackgroundSpansVirtualSpace { get; set; }
		public bool? Bold { get; set; }
		public Brush BorderBrush { get; set; }
		public HighlightingStyleBorderCornerStyle BorderCornerStyle { get; set; }
		public HighlightingStyleLineStyle BorderStyle { get; set; }
		public string FontFamilyName { get; set; }
		public double FontSize { get; set; }
		public Brush Foreground { get; set; }
		public bool IsBackgroundEditable { get; set; } = true;
		public bool IsBoldEditable { get; set; } = true;
		public bool IsForegroundEditable { get; set; } = true;
		public bool IsItalicEditable { get; set; } = true;
		public bool? Italic { get; set; }
		public string Key { get; }
		public HighlightingStyleLineStyle StrikethroughStyle { get; set; }
		public HighlightingStyleLineStyle UnderlineStyle { get; set; }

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
