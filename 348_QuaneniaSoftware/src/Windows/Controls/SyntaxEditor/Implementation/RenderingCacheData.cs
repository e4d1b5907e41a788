using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using QuaneniaSoftware.Compatibility;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextFormatting;
using QuaneniaSoftware.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// Encapsulates data associated with caching rendering information.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "High coupling is acceptable in this class.")]
	internal class RenderingCacheData {
		
		//
		// Private Fields
		//

		private TextFormattingRunProperties	defaultTextRunProperties;
		private Dictionary<IHighlightingStyle, TextFormattingRunProperties>	textRunPropCache = new Dictionary<IHighlightingStyle, TextFormattingRunProperties>();
		private bool							isAssetCacheValid;
		private bool							isDefaultTextRunPropertiesCacheValid;
		private bool							isTextRunPropertiesCacheValid;
		private KeyValuePair<IHighlightingStyle, TextFormattingRunProperties>	previousTextRunProp1;
		private KeyValuePair<IHighlightingStyle, TextFormattingRunProperties>	previousTextRunProp2;
		private int							version = 1;
		private static string				defaultFontFamilyName;
		private const double				StandardFontSizeConversionRatio = 96d / 72d;


		/// <summary>
		/// The two front slots are reset together with the dictionary so that no stale properties
		/// are returned after invalidation.
		/// </summary>
		private void ClearTextRunPropertiesCache() {

			this.textRunPropCache.Clear();
			this.previousTextRunProp1 = new KeyValuePair<IHighlightingStyle, TextFormattingRunProperties>();
			this.previousTextRunProp2 = new KeyValuePair<IHighlightingStyle, TextFormattingRunProperties>();
		}

		/// <summary>
		/// Gets the installed system <see cref="FontFamily"/> instance with the specified name.
		/// </summary>
		/// <param name="fontFamilyName">The name of the font family to retrieve.</param>
		/// <returns>
		/// The matching <see cref="FontFamily"/> instance, if found; otherwise, <c>null</c>.
		/// </returns>
		private static FontFamily GetFontFamily(string fontFamilyName) {
			// Matching is an exact, case-sensitive comparison on Source over a linear scan of
			// installed families. An uninstalled or differently written name yields null.
			foreach(var item in Fonts.SystemFontFamilies)
				if (item.Source == fontFamilyName) return item;
			return null;
		}

		/// <summary>
		/// Gets the resolved asset for the value specified by a <see cref="DependencyProperty"/>.
		/// </summary>
		/// <typeparam name="T">The type of asset.</typeparam>
		/// <param name="syntaxEditor">The <see cref="SyntaxEditor"/> instance.</param>
		/// <param name="depProp">The <see cref="DependencyProperty"/> to get the resolved value for.</param>
		/// <param name="styleValue">A function to return a value from when the style object is assigned.</param>
		/// <param name="defaultValue">A function to return a value from when the default style object is assigned.</param>
		/// <returns>
		/// The resolved asset.
		/// </returns>
		private static T GetResolvedAsset<T>(SyntaxEditor syntaxEditor, DependencyProperty depProp, Lazy<T> styleValue, Lazy<T> defaultValue) where T : class {

			// Resolution order is: a value set locally on the editor, then the theme style, then
			// the editor's effective value, then the built-in default. A local value beats the
			// theme, but an inherited, styled or metadata-default value only applies when the
			// theme gives nothing.
			if (syntaxEditor != null && depProp != null) {
				object value = syntaxEditor.ReadLocalValue(depProp);
				if ((value != null) && (value != DependencyProperty.UnsetValue)) {
					T retVal = value as T;
					if (retVal != null) return retVal;
				}
			}

			// A null depProp or a null syntaxEditor skips both editor steps, leaving only the
			// style and default lazies. Both lazies are evaluated at most once, and only when
			// reached.
			if (styleValue != null) {
				T retVal = styleValue.Value;
				if (retVal != null) return retVal;
			}

			// GetValue also returns the property's metadata default when nothing else sets it. If
			// that default is non-null, defaultValue is never evaluated.
			if (syntaxEditor != null && depProp != null) {
				T retVal = syntaxEditor.GetValue(depProp) as T;
				if (retVal != null) return retVal;
			}

			if (defaultValue != null) {
				return defaultValue.Value;
			}

			return null;
		}

		/// <summary>
		/// Gets the resolved <see cref="FontFamily"/> for the value specified by a <see cref="DependencyProperty"/>.
		/// </summary>
		/// <param name="syntaxEditor">The <see cref="SyntaxEditor"/> instance.</param>
		/// <param name="depProp">The <see cref="DependencyProperty"/> to get the resolved value for.</param>
		/// <param name="styleValue">A function to return a value from when the style object is assigned.</param>
		/// <param name="defaultValue">A function to return a value from when the default style object is assigned.</param>
		/// <returns>
		/// The resolved <see cref="FontFamily"/>.
		/// </returns>
		private static FontFamily GetResolvedFontFamily(SyntaxEditor syntaxEditor, DependencyProperty depProp, Lazy<string> styleValue, Lazy<string> defaultValue) {

			if (syntaxEditor != null && depProp != null) {
				object value = syntaxEditor.ReadLocalValue(depProp);
				if ((value != null) && (value != DependencyProperty.UnsetValue)) {
					FontFamily retVal = value as FontFamily;
					if (retVal != null) return retVal;
				}
			}

			if (styleValue != null) {
				string retVal = styleValue.Value;
				// A non-null style name always wins here, even when GetFontFamily finds no
				// installed family and returns null. The editor's effective value is not consulted
				// in that case.
				if (retVal != null) return GetFontFamily(retVal);
			}

			if (syntaxEditor != null && depProp != null) {
				FontFamily retVal = syntaxEditor.GetValue(depProp) as FontFamily;
				if (retVal != null) return retVal;
			}

			if (defaultValue != null) return GetFontFamily(defaultValue.Value);

			return null;
		}

		/// <summary>
		/// Gets the resolved <see cref="double"/> font size for the value specified by a <see cref="DependencyProperty"/>.
		/// </summary>
		/// <param name="syntaxEditor">The <see cref="SyntaxEditor"/> instance.</param>
		/// <param name="depProp">The <see cref="DependencyProperty"/> to get the resolved value for.</param>
		/// <param name="styleValue">A function to return a value from when the style object is assigned.</param>
		/// <param name="defaultValue">A function to return a value from when the default style object is assigned.</param>
		/// <returns>
		/// The resolved font size.
		/// </returns>
		private static double GetResolvedFontSize(SyntaxEditor syntaxEditor, DependencyProperty depProp, Lazy<double> styleValue, Lazy<double> defaultValue) {

			if (syntaxEditor != null && depProp != null) {
				object value = syntaxEditor.ReadLocalValue(depProp);
				// A local value that is not a positive double is ignored and resolution falls
				// through. Zero is how the callers signal "no size", so it is never accepted at
				// any step.
				if ((value != null) && (value != DependencyProperty.UnsetValue) && (value is double)) {
					double retVal = (double)value;
					if (retVal > 0) return retVal;
				}
			}

			if (styleValue != null) {
				double retVal = styleValue.Value;
				// Style and default sizes are in points and are converted to device-independent
				// units, then rounded. For example, 12pt * 96/72 = 16 and 9pt gives 12. Local and
				// effective editor values are already device-independent and are returned
				// unconverted.
				if (retVal > 0) return Math.Round(retVal * StandardFontSizeConversionRatio);
			}

			if (syntaxEditor != null && depProp != null) {
				object value = syntaxEditor.GetValue(depProp);
				if ((value != null) && (value is double)) {
					double retVal = (double)value;
					if (retVal > 0) return retVal;
				}
			}

			if (defaultValue != null) return Math.Round(defaultValue.Value * StandardFontSizeConversionRatio);

			// Returns 0 only when no step yields a positive size and no default is given.
			return 0;
		}

		/// <summary>
		/// Increments the cache version, restarting at <c>1</c> when it grows too large.
		/// </summary>
		private void IncrementVersion() {
			// Keeps the version in the range 1 to 1000001, never 0. After 1000001 it restarts at
			// 1, so a consumer holding a very old version could in principle see a match again.
			this.version = (this.version > 1000000) ? 1 : (this.version + 1);
		}

		/// <summary>
		/// Initializes the <see cref="RenderingCacheData.DefaultTextRunProperties"/> property.
		/// </summary>
		private void InitializeDefaultTextRunProperties(SyntaxEditor syntaxEditor) {

			if (syntaxEditor != null) {
				this.defaultTextRunProperties = new TextFormattingRunProperties(
					new Typeface(
						this.PlainTextFontFamily ?? GetFontFamily(DefaultPlainTextFontFamilyName),
						syntaxEditor.FontStyle,
						syntaxEditor.FontWeight,
						syntaxEditor.FontStretch
					),
					(this.PlainTextFontSize > 0 ? this.PlainTextFontSize : this.DefaultPlainTextFontSize),
					TextOptions.GetTextFormattingMode(syntaxEditor),
					this.PlainTextForeground ?? this.DefaultPlainTextForeground,
					null,
					null
				);
			}
		}

		/// <summary>
		/// Gets a value indicating whether the specified brush is light or not.
		/// </summary>
		/// <param name="backgroundBrush">The <see cref="Brush"/> instance.</param>
		/// <returns>
		/// <c>True</c> if the specified brush is light or background is unassigned; otherwise, <c>false</c>.
		/// </returns>
		private static bool IsBackgroundLight(Brush backgroundBrush) {

			// Only solid brushes are tested. A null, gradient or other brush is treated as light.
			var solidBrush = backgroundBrush as SolidColorBrush;
			if (solidBrush != null)
				return UIColor.FromColor(solidBrush.Color).IsLight;

			return true;
		}

		/// <summary>
		/// Sets the original <see cref="Brush"/> to the resolved asset, if it is different. Returns a value indicating if the original value was changed.
		/// </summary>
		/// <typeparam name="T">The type of asset.</typeparam>
		/// <param name="getterFunc">The asset getter delegate.</param>
		/// <param name="setterAction">The asset setter delegate.</param>
		/// <param name="syntaxEditor">The <see cref="SyntaxEditor"/> instance.</param>
		/// <param name="depProp">The <see cref="DependencyProperty"/> to get the resolved value for.</param>
		/// <param name="styleValue">A function to return a value from when the style object is assigned.</param>
		/// <param name="defaultValue">A function to return a value from when the default style object is assigned.</param>
		/// <returns>
		/// <c>True</c> if the value changed; otherwise, <c>false</c>.
		/// </returns>
		private static bool SetResolvedAsset<T>(Func<T> getterFunc, Action<T> setterAction, SyntaxEditor syntaxEditor, DependencyProperty depProp, Lazy<T> styleValue, Lazy<T> defaultValue) where T : class {

			if (getterFunc == null) throw new ArgumentNullException("getterFunc");
			if (setterAction == null) throw new ArgumentNullException("setterAction");

			T newValue = GetResolvedAsset<T>(syntaxEditor, depProp, styleValue, defaultValue);
			// Brushes are compared by reference. A getter that builds a new instance on each call
			// counts as a change every pass and bumps the version.
			if (getterFunc() != newValue) {
				setterAction(newValue);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Sets the original <see cref="FontFamily"/> to the resolved asset, if it is different. Returns a value indicating if the original value was changed.
		/// </summary>
		/// <param name="getterFunc">The getter delegate.</param>
		/// <param name="setterAction">The setter delegate.</param>
		/// <param name="syntaxEditor">The <see cref="SyntaxEditor"/> instance.</param>
		/// <param name="depProp">The <see cref="DependencyProperty"/> to get the resolved value for.</param>
		/// <param name="styleValue">A function to return a value from when the style object is assigned.</param>
		/// <param name="defaultValue">A function to return a value from when the default style object is assigned.</param>
		/// <returns>
		/// <c>True</c> if the value changed; otherwise, <c>false</c>.
		/// </returns>
		private static bool SetResolvedFontFamily(Func<FontFamily> getterFunc, Action<FontFamily> setterAction, SyntaxEditor syntaxEditor, DependencyProperty depProp, Lazy<string> styleValue, Lazy<string> defaultValue) {

			if (getterFunc == null) throw new ArgumentNullException("getterFunc");
			if (setterAction == null) throw new ArgumentNullException("setterAction");

			FontFamily newValue = GetResolvedFontFamily(syntaxEditor, depProp, styleValue, defaultValue);
			// FontFamily instances are compared by reference, so an equal family from a different
			// lookup still counts as a change.
			if (getterFunc() != newValue) {
				setterAction(newValue);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Sets the original <see cref="double"/> font size to the resolved asset, if it is different. Returns a value indicating if the original value was changed.
		/// </summary>
		/// <param name="getterFunc">The getter delegate.</param>
		/// <param name="setterAction">The setter delegate.</param>
		/// <param name="syntaxEditor">The <see cref="SyntaxEditor"/> instance.</param>
		/// <param name="depProp">The <see cref="DependencyProperty"/> to get the resolved value for.</param>
		/// <param name="styleValue">A function to return a value from when the style object is assigned.</param>
		/// <param name="defaultValue">A function to return a value from when the default style object is assigned.</param>
		/// <returns>
		/// <c>True</c> if the value changed; otherwise, <c>false</c>.
		/// </returns>
		private static bool SetResolvedFontSize(Func<double> getterFunc, Action<double> setterAction, SyntaxEditor syntaxEditor, DependencyProperty depProp, Lazy<double> styleValue, Lazy<double> defaultValue) {

			if (getterFunc == null) throw new ArgumentNullException("getterFunc");
			if (setterAction == null) throw new ArgumentNullException("setterAction");

			double newValue = GetResolvedFontSize(syntaxEditor, depProp, styleValue, defaultValue);
			// Uses exact double equality. The rounded style and default sizes keep this stable
			// across passes.
			if (getterFunc() != newValue) {
				setterAction(newValue);
				return true;
			}

			return false;
		}


		//
		// Public Properties
		//

		/// <summary>
		/// Gets the <see cref="Brush"/> used for the caret.
		/// </summary>
		public Brush CaretBrush { get; private set; }

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the background of the current line.
		/// </summary>
		public Brush CurrentLineBackground { get; private set; }

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the border of the current line.
		/// </summary>
		public Brush CurrentLineBorderBrush { get; private set; }

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the background of the current line when no style
		/// is provided.
		/// </summary>
		/// <returns>
		/// The default value for <see cref="RenderingCacheData.CurrentLineBackground"/>.
		/// </returns>
		protected virtual Brush DefaultCurrentLineBackground {
			get { return null; }
		}

		/// <summary>
		/// Gets the <see cref="Brush"/> used for the caret when no style is provided.
		/// </summary>
		/// <returns>
		/// The default value for <see cref="RenderingCacheData.CaretBrush"/>.
		/// </returns>
		protected virtual Brush DefaultCaretBrush {
			get {
				// Near-opaque black caret on a light background and near-opaque white on a dark
				// one, both at alpha 192 of 255, about 75 percent.
				if (IsBackgroundLight(this.PlainTextBackground))
					return CompatibilityHelper.CreateSolidColorBrush(Color.FromArgb(192, 0, 0, 0));
				return CompatibilityHelper.CreateSolidColorBrush(Color.FromArgb(192, 255, 255, 255));
			}
		}

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the border of the current line when no style is
		/// provided.
		/// </summary>
		/// <returns>
		/// The default value for <see cref="RenderingCacheData.CurrentLineBorderBrush"/>.
		/// </returns>
		protected virtual Brush DefaultCurrentLineBorderBrush {
			get { return CompatibilityHelper.CreateSolidColorBrush(Color.FromArgb(48, 160, 160, 160)); }
		}

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the background of the indentation guide when no style is
		/// provided.
		/// </summary>
		/// <returns>
		/// The default value for <see cref="RenderingCacheData.IndentationGuideBackground"/>.
		/// </returns>
		protected virtual Brush DefaultIndentationGuideBackground {
			get { return CompatibilityHelper.CreateSolidColorBrush(Color.FromArgb(48, 192, 192, 192)); }
		}

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the background of the indicator margin when no
		/// style is provided.
		/// </summary>
		/// <returns>
		/// The default value for <see cref="RenderingCacheData.IndicatorMarginBackground"/>.
		/// </returns>
		protected virtual Brush DefaultIndicatorMarginBackground {
			get { return null; }
		}

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the background of the line number margin when no
		/// style is provided.
		/// </summary>
		/// <returns>
		/// The default value for <see cref="RenderingCacheData.LineNumberMarginBackground"/>.
		/// </returns>
		protected virtual Brush DefaultLineNumberMarginBackground {
			get { return null; }
		}

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the foreground of the line number margin when no
		/// style is provided.
		/// </summary>
		/// <returns>
		/// The default value for <see cref="RenderingCacheData.LineNumberMarginForeground"/>.
		/// </returns>
		protected virtual Brush DefaultLineNumberMarginForeground {
			get { return CompatibilityHelper.CreateSolidColorBrush(Color.FromArgb(255, 43, 145, 175)); }
		}

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the background of plain text when no style is
		/// provided.
		/// </summary>
		/// <returns>
		/// The default value for <see cref="RenderingCacheData.PlainTextBackground"/>.
		/// </returns>
		protected virtual Brush DefaultPlainTextBackground {
			get { return null; }
		}

		/// <summary>
		/// Gets the name of the <see cref="System.Windows.Media.FontFamily"/> to be used for the plain
		/// text when no style is provided.
		/// </summary>
		/// <returns>
		/// The default value for <see cref="RenderingCacheData.PlainTextFontFamily"/>.
		/// </returns>
		protected virtual string DefaultPlainTextFontFamilyName {
			get {
				// Cached in a static field shared by all instances. It is asked for again only
				// while the stored name is null or empty.
				if (String.IsNullOrEmpty(defaultFontFamilyName))
					defaultFontFamilyName = SyntaxEditor.GetDefaultFontFamilyName();
				return defaultFontFamilyName;
			}
		}

		/// <summary>
		/// Gets the size of the <see cref="System.Windows.Media.FontFamily"/> to be used for the plain
		/// text when no style is provided.
		/// </summary>
		/// <returns>
		/// The default value for <see cref="RenderingCacheData.PlainTextFontSize"/>.
		/// </returns>
		protected virtual double DefaultPlainTextFontSize {
			get { return 9; }
		}

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the foreground of plain text when no style is
		/// provided.
		/// </summary>
		/// <returns>
		/// The default value for <see cref="RenderingCacheData.PlainTextForeground"/>.
		/// </returns>
		protected virtual Brush DefaultPlainTextForeground {
			get { return CompatibilityHelper.CreateSolidColorBrush(Color.FromArgb(240, 0, 0, 0)); }
		}

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the background of the ruler margin when no style
		/// is provided.
		/// </summary>
		/// <returns>
		/// The default value for <see cref="RenderingCacheData.RulerMarginBackground"/>.
		/// </returns>
		protected virtual Brush DefaultRulerMarginBackground {
			get { return null; }
		}

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the foreground of the ruler margin when no style
		/// is provided.
		/// </summary>
		/// <returns>
		/// The default value for <see cref="RenderingCacheData.RulerMarginForeground"/>.
		/// </returns>
		protected virtual Brush DefaultRulerMarginForeground {
			get { return null; }
		}

		/// <summary>
		/// Gets the default <see cref="Brush"/> used to paint the background of the current selection when the SyntaxEditor has focus.
		/// </summary>
		/// <returns>
		/// The default value for <see cref="RenderingCacheData.SelectionBackgroundActive"/>.
		/// </returns>
		protected virtual Brush DefaultSelectionBackgroundActive {
			get { 
				// Selection is drawn more opaque on dark backgrounds (alpha 72 versus 51) so it
				// stays visible.
				if (IsBackgroundLight(this.PlainTextBackground))
					return CompatibilityHelper.CreateSolidColorBrush(Color.FromArgb(51, 51, 153, 255));
				return CompatibilityHelper.CreateSolidColorBrush(Color.FromArgb(72, 51, 153, 255));
			}
		}

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the background of the current selection when the SyntaxEditor does not have focus.
		/// </summary>
		/// <returns>
		/// The default value for <see cref="RenderingCacheData.SelectionBackgroundInactive"/>.
		/// </returns>
		protected virtual Brush DefaultSelectionBackgroundInactive {
			get { 
				// Inactive selection uses alpha 56 versus 30 for the same reason, always fainter
				// than the active selection.
				if (IsBackgroundLight(this.PlainTextBackground))
					return CompatibilityHelper.CreateSolidColorBrush(Color.FromArgb(30, 51, 153, 255));
				return CompatibilityHelper.CreateSolidColorBrush(Color.FromArgb(56, 51, 153, 255));
			}
		}

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the border of the <see cref="SelectionBox"/> when the SyntaxEditor has focus.
		/// </summary>
		/// <returns>
		/// The default value for <see cref="RenderingCacheData.SelectionBorderActiveBrush"/>.
		/// </returns>
		protected virtual Brush DefaultSelectionBorderActiveBrush {
			get { return CompatibilityHelper.CreateSolidColorBrush(Color.FromArgb(255, 51, 153, 255)); }
		}

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the border of the <see cref="SelectionBox"/> when the SyntaxEditor does not have focus.
		/// </summary>
		/// <returns>
		/// The default value for <see cref="RenderingCacheData.SelectionBorderInactiveBrush"/>.
		/// </returns>
		protected virtual Brush DefaultSelectionBorderInactiveBrush {
			get { return CompatibilityHelper.CreateSolidColorBrush(Color.FromArgb(153, 51, 153, 255)); }
		}

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the foreground of visible whitespace when no
		/// style is provided.
		/// </summary>
		/// <returns>
		/// The default value for <see cref="RenderingCacheData.VisibleWhitespaceForeground"/>.
		/// </returns>
		protected virtual Brush DefaultVisibleWhitespaceForeground {
			get { return CompatibilityHelper.CreateSolidColorBrush(Color.FromArgb(255, 43, 145, 175)); }
		}

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the background of delimiter matching.
		/// </summary>
		public Brush DelimiterMatchingBackground { get; private set; }

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the background of the indentation guide.
		/// </summary>
		public Brush IndentationGuideBackground { get; private set; }

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the background of the indicator margin.
		/// </summary>
		public Brush IndicatorMarginBackground { get; private set; }

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the background of the line number margin.
		/// </summary>
		public Brush LineNumberMarginBackground { get; private set; }

		/// <summary>
		/// Gets the name of the <see cref="System.Windows.Media.FontFamily"/> to be used for the line
		/// number margin text.
		/// </summary>
		public FontFamily LineNumberMarginFontFamily { get; private set; }

		/// <summary>
		/// Gets the size of the <see cref="System.Windows.Media.FontFamily"/> to be used for the line
		/// number margin text.
		/// </summary>
		public double LineNumberMarginFontSize { get; private set; }

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the foreground of the line number margin.
		/// </summary>
		public Brush LineNumberMarginForeground { get; private set; }

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the background of the outlining margin.
		/// </summary>
		public Brush OutliningMarginBackground { get; private set; }

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the background of plain text.
		/// </summary>
		public Brush PlainTextBackground { get; private set; }

		/// <summary>
		/// Gets the name of the <see cref="System.Windows.Media.FontFamily"/> to be used for the plain
		/// text.
		/// </summary>
		public FontFamily PlainTextFontFamily { get; private set; }

		/// <summary>
		/// Gets the size of the <see cref="System.Windows.Media.FontFamily"/> to be used for the plain
		/// text.
		/// </summary>
		public double PlainTextFontSize { get; private set; }

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the foreground of plain text.
		/// </summary>
		public Brush PlainTextForeground { get; private set; }

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the background of the ruler margin.
		/// </summary>
		public Brush RulerMarginBackground { get; private set; }

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the foreground of the ruler margin.
		/// </summary>
		public Brush RulerMarginForeground { get; private set; }

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the background of the current selection when the SyntaxEditor has focus.
		/// </summary>
		public Brush SelectionBackgroundActive { get; private set; }

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the background of the current selection when the SyntaxEditor does not have focus.
		/// </summary>
		public Brush SelectionBackgroundInactive { get; private set; }

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the border of the <see cref="SelectionBox"/> when the SyntaxEditor has focus.
		/// </summary>
		public Brush SelectionBorderActiveBrush { get; private set; }

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the border of the <see cref="SelectionBox"/> when the SyntaxEditor does not have focus.
		/// </summary>
		public Brush SelectionBorderInactiveBrush { get; private set; }

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the background of the selection margin.
		/// </summary>
		public Brush SelectionMarginBackground { get; private set; }

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the foreground of visible whitespace.
		/// </summary>
		public Brush VisibleWhitespaceForeground { get; private set; }

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the background of word wrap glyphs.
		/// </summary>
		public Brush WordWrapGlyphMarginBackground { get; private set; }

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the foreground of word wrap glyphs.
		/// </summary>
		public Brush WordWrapGlyphMarginForeground { get; private set; }

		/// <summary>
		/// Gets the <see cref="TextFormattingRunProperties"/> that should be used by default.
		/// </summary>
		public TextFormattingRunProperties DefaultTextRunProperties {
			get {
				return this.defaultTextRunProperties;
			}
		}

		//
		// Public Methods
		//

		/// <summary>
		/// Ensures the current data is valid.
		/// </summary>
		/// <param name="view">The <see cref="ITextView"/> instance.</param>
		public virtual void EnsureValid(ITextView view) {
			this.EnsureValidCore(view, true);
		}

		/// <summary>
		/// Ensures the current data is valid.
		/// </summary>
		/// <param name="view">The <see cref="ITextView"/> instance.</param>
		/// <param name="useSyntaxEditorProperties"><c>True</c> to use property values set in the associated <see cref="SyntaxEditor"/>; otherwise, <c>false</c>.</param>
		protected void EnsureValidCore(ITextView view, bool useSyntaxEditorProperties) {

			// Passing false ignores every editor property value. Only theme styles and built-in
			// defaults then apply, though the default run properties still read the editor's font
			// style, weight, stretch and formatting mode.
			var syntaxEditor = (useSyntaxEditorProperties ? view.SyntaxEditor : null);

			// Ensure assets cache is valid
			if (!this.isAssetCacheValid) {
				// Set first so that repeated calls skip resolution until InvalidateAssets is
				// called.
				this.isAssetCacheValid = true;
				bool changed = false;

				IHighlightingStyle currentLineStyle = null;
				IHighlightingStyle delimiterMatchingStyle = null;
				IHighlightingStyle indentationGuidesStyle = null;
				IHighlightingStyle indicatorMarginStyle = null;
				IHighlightingStyle lineNumbersStyle = null;
				IHighlightingStyle plainTextStyle = null;
				IHighlightingStyle visibleWhitespaceStyle = null;

				// Try to retrieve the styles
				var registry = view.HighlightingStyleRegistry;
				// Without a registry every style stays null and only editor values and defaults
				// apply.
				if (registry != null) {
					currentLineStyle = registry[DisplayItemClassificationTypes.CurrentLine];
					delimiterMatchingStyle = registry[DisplayItemClassificationTypes.DelimiterMatching];
					indentationGuidesStyle = registry[DisplayItemClassificationTypes.IndentationGuides];
					indicatorMarginStyle = registry[DisplayItemClassificationTypes.IndicatorMargin];
					lineNumbersStyle = registry[DisplayItemClassificationTypes.LineNumbers];
					plainTextStyle = registry[DisplayItemClassificationTypes.PlainText];
					visibleWhitespaceStyle = registry[DisplayItemClassificationTypes.VisibleWhitespace];
				}

				// Update assets
				changed |= SetResolvedAsset(() => this.CurrentLineBackground, (v) => this.CurrentLineBackground = v, syntaxEditor, null, new Lazy<Brush>(() => (currentLineStyle != null ? currentLineStyle.Background : null)), new Lazy<Brush>(() => this.DefaultCurrentLineBackground));
				// The theme border counts only when its line style is not None. Otherwise
				// resolution continues to the default.
				changed |= SetResolvedAsset(() => this.CurrentLineBorderBrush, (v) => this.CurrentLineBorderBrush = v, syntaxEditor, null, new Lazy<Brush>(() => (currentLineStyle != null && currentLineStyle.BorderStyle != HighlightingStyleLineStyle.None ? currentLineStyle.BorderBrush : null)), new Lazy<Brush>(() => this.DefaultCurrentLineBorderBrush));
				// This default reads CurrentLineBorderBrush after the line above has already
				// updated it. Delimiter matching with no editor value and no themed background
				// therefore follows the current line border. Keep this call after the
				// CurrentLineBorderBrush call.
				changed |= SetResolvedAsset(() => this.DelimiterMatchingBackground, (v) => this.DelimiterMatchingBackground = v, syntaxEditor, null, new Lazy<Brush>(() => (delimiterMatchingStyle != null ? delimiterMatchingStyle.Background : null)), new Lazy<Brush>(() => this.CurrentLineBorderBrush));
				changed |= SetResolvedAsset(() => this.IndentationGuideBackground, (v) => this.IndentationGuideBackground = v, syntaxEditor, null, new Lazy<Brush>(() => (indentationGuidesStyle != null ? indentationGuidesStyle.Background : null)), new Lazy<Brush>(() => this.DefaultIndentationGuideBackground));
				changed |= SetResolvedAsset(() => this.IndicatorMarginBackground, (v) => this.IndicatorMarginBackground = v, syntaxEditor, SyntaxEditor.IndicatorMarginBackgroundProperty, new Lazy<Brush>(() => (indicatorMarginStyle != null ? indicatorMarginStyle.Background : null)), new Lazy<Brush>(() => this.DefaultIndicatorMarginBackground));
				changed |= SetResolvedAsset(() => this.LineNumberMarginBackground, (v) => this.LineNumberMarginBackground = v, syntaxEditor, SyntaxEditor.LineNumberMarginBackgroundProperty, new Lazy<Brush>(() => (lineNumbersStyle != null ? lineNumbersStyle.Background : null)), new Lazy<Brush>(() => this.DefaultLineNumberMarginBackground));
				// The line number font name falls back to the plain text style's name before the
				// editor value and the built-in default.
				changed |= SetResolvedFontFamily(() => this.LineNumberMarginFontFamily, (v) => this.LineNumberMarginFontFamily = v, syntaxEditor, SyntaxEditor.LineNumberMarginFontFamilyProperty, new Lazy<string>(() => { string result = (lineNumbersStyle != null ? lineNumbersStyle.FontFamilyName : null); if (result == null) result = (plainTextStyle != null ? plainTextStyle.FontFamilyName : null); return result; }), new Lazy<string>(() => this.DefaultPlainTextFontFamilyName));
				// Unlike the font name, the line number size does not fall back to the plain text
				// style's size.
				changed |= SetResolvedFontSize(() => this.LineNumberMarginFontSize, (v) => this.LineNumberMarginFontSize = v, syntaxEditor, SyntaxEditor.LineNumberMarginFontSizeProperty, new Lazy<double>(() => (lineNumbersStyle != null ? lineNumbersStyle.FontSize: 0)), new Lazy<double>(() => this.DefaultPlainTextFontSize));
				changed |= SetResolvedAsset(() => this.LineNumberMarginForeground, (v) => this.LineNumberMarginForeground = v, syntaxEditor, SyntaxEditor.LineNumberMarginForegroundProperty, new Lazy<Brush>(() => (lineNumbersStyle != null ? lineNumbersStyle.Foreground : null)), new Lazy<Brush>(() => this.DefaultLineNumberMarginForeground));
				// The outlining margin background uses the plain text theme background and
				// default, but its own editor property.
				changed |= SetResolvedAsset(() => this.OutliningMarginBackground, (v) => this.OutliningMarginBackground = v, syntaxEditor, SyntaxEditor.OutliningMarginBackgroundProperty, new Lazy<Brush>(() => (plainTextStyle != null ? plainTextStyle.Background : null)), new Lazy<Brush>(() => this.DefaultPlainTextBackground));
				changed |= SetResolvedAsset(() => this.PlainTextBackground, (v) => this.PlainTextBackground = v, syntaxEditor, Control.BackgroundProperty, new Lazy<Brush>(() => (plainTextStyle != null ? plainTextStyle.Background : null)), new Lazy<Brush>(() => this.DefaultPlainTextBackground));
				changed |= SetResolvedFontFamily(() => this.PlainTextFontFamily, (v) => this.PlainTextFontFamily = v, syntaxEditor, Control.FontFamilyProperty, new Lazy<string>(() => (plainTextStyle != null ? plainTextStyle.FontFamilyName : null)), new Lazy<string>(() => this.DefaultPlainTextFontFamilyName));
				changed |= SetResolvedFontSize(() => this.PlainTextFontSize, (v) => this.PlainTextFontSize = v, syntaxEditor, Control.FontSizeProperty, new Lazy<double>(() => (plainTextStyle != null ? plainTextStyle.FontSize : 0)), new Lazy<double>(() => this.DefaultPlainTextFontSize));
				changed |= SetResolvedAsset(() => this.PlainTextForeground, (v) => this.PlainTextForeground = v, syntaxEditor, Control.ForegroundProperty, new Lazy<Brush>(() => (plainTextStyle != null ? plainTextStyle.Foreground : null)), new Lazy<Brush>(() => this.DefaultPlainTextForeground));
				// Ruler brushes have no theme step, only the editor value and then the default.
				changed |= SetResolvedAsset(() => this.RulerMarginBackground, (v) => this.RulerMarginBackground = v, syntaxEditor, SyntaxEditor.RulerMarginBackgroundProperty, null, new Lazy<Brush>(() => this.DefaultRulerMarginBackground));
				changed |= SetResolvedAsset(() => this.RulerMarginForeground, (v) => this.RulerMarginForeground = v, syntaxEditor, SyntaxEditor.RulerMarginForegroundProperty, null, new Lazy<Brush>(() => this.DefaultRulerMarginForeground));
				changed |= SetResolvedAsset(() => this.SelectionMarginBackground, (v) => this.SelectionMarginBackground = v, syntaxEditor, SyntaxEditor.SelectionMarginBackgroundProperty, new Lazy<Brush>(() => (plainTextStyle != null ? plainTextStyle.Background : null)), new Lazy<Brush>(() => this.DefaultPlainTextBackground));
				changed |= SetResolvedAsset(() => this.VisibleWhitespaceForeground, (v) => this.VisibleWhitespaceForeground = v, syntaxEditor, SyntaxEditor.VisibleWhitespaceForegroundProperty, new Lazy<Brush>(() => (visibleWhitespaceStyle != null ? visibleWhitespaceStyle.Foreground : null)), new Lazy<Brush>(() => this.DefaultVisibleWhitespaceForeground));
				// The word wrap glyph margin mirrors the line number theme colours and defaults.
				changed |= SetResolvedAsset(() => this.WordWrapGlyphMarginBackground, (v) => this.WordWrapGlyphMarginBackground = v, syntaxEditor, SyntaxEditor.WordWrapGlyphMarginBackgroundProperty, new Lazy<Brush>(() => (lineNumbersStyle != null ? lineNumbersStyle.Background : null)), new Lazy<Brush>(() => this.DefaultLineNumberMarginBackground));
				changed |= SetResolvedAsset(() => this.WordWrapGlyphMarginForeground, (v) => this.WordWrapGlyphMarginForeground = v, syntaxEditor, SyntaxEditor.WordWrapGlyphMarginForegroundProperty, new Lazy<Brush>(() => (lineNumbersStyle != null ? lineNumbersStyle.Foreground : null)), new Lazy<Brush>(() => this.DefaultLineNumberMarginForeground));

				// The defaults for the caret and selection brushes read PlainTextBackground to
				// pick a light or dark variant. These calls must stay after the
				// PlainTextBackground call so they see the value resolved in this pass.
				changed |= SetResolvedAsset<Brush>(() => this.CaretBrush, (v) => this.CaretBrush = v, syntaxEditor, SyntaxEditor.CaretBrushProperty, null, new Lazy<Brush>(() => this.DefaultCaretBrush));
				changed |= SetResolvedAsset<Brush>(() => this.SelectionBackgroundActive, (v) => this.SelectionBackgroundActive = v, syntaxEditor, SyntaxEditor.SelectionBackgroundActiveProperty, null, new Lazy<Brush>(() => this.DefaultSelectionBackgroundActive));
				changed |= SetResolvedAsset<Brush>(() => this.SelectionBackgroundInactive, (v) => this.SelectionBackgroundInactive = v, syntaxEditor, SyntaxEditor.SelectionBackgroundInactiveProperty, null, new Lazy<Brush>(() => this.DefaultSelectionBackgroundInactive));
				changed |= SetResolvedAsset<Brush>(() => this.SelectionBorderActiveBrush, (v) => this.SelectionBorderActiveBrush = v, syntaxEditor, SyntaxEditor.SelectionBorderActiveBrushProperty, null, new Lazy<Brush>(() => this.DefaultSelectionBorderActiveBrush));
				changed |= SetResolvedAsset<Brush>(() => this.SelectionBorderInactiveBrush, (v) => this.SelectionBorderInactiveBrush = v, syntaxEditor, SyntaxEditor.SelectionBorderInactiveBrushProperty, null, new Lazy<Brush>(() => this.DefaultSelectionBorderInactiveBrush));

				// If changed, increment version number (not a big deal if the version rolls over)
				if (changed) {
					this.IncrementVersion();
					this.isDefaultTextRunPropertiesCacheValid = false;
				}
			}
		
			// Ensure default text run properties cache is valid
			if (!this.isDefaultTextRunPropertiesCacheValid) {
				this.isDefaultTextRunPropertiesCacheValid = true;
				// Any rebuild of the defaults invalidates every cached per-style entry, since they
				// copy their unset fields from the defaults.
				this.isTextRunPropertiesCacheValid = false;
				// Always uses the view's editor, even when useSyntaxEditorProperties is false,
				// because the typeface style, weight, stretch and formatting mode come from the
				// editor. With no editor the previous defaults are kept.
				this.InitializeDefaultTextRunProperties(view.SyntaxEditor);
			}

			// Ensure text run properties cache is valid
			if (!this.isTextRunPropertiesCacheValid) {
				// Set first so the clear below runs once per invalidation.
				this.isTextRunPropertiesCacheValid = true;
				this.ClearTextRunPropertiesCache();
			}
		}

		/// <summary>
		/// Gets the <see cref="TextFormattingRunProperties"/> for the specified <see cref="ISequencedRun"/>.
		/// </summary>
		/// <param name="sequencedRun">The <see cref="ISequencedRun"/> object to retrieve properties for.</param>
		/// <returns>
		/// The <see cref="TextFormattingRunProperties"/> for the specified <see cref="ISequencedRun"/>.
		/// </returns>
		public TextFormattingRunProperties GetTextRunProperties(ISequencedRun sequencedRun) {

			// Requires EnsureValid to have run with an editor, because new entries copy unset
			// fields from defaultTextRunProperties.
			var highlightingStyle = sequencedRun.Style;

			// Immediately return the default if no style is found
			if (highlightingStyle == null)
				return this.defaultTextRunProperties;

			// See if the same style was used to create the previous properties
			if (this.previousTextRunProp1.Key == highlightingStyle) {
				return this.previousTextRunProp1.Value;
			}

			// See if the same style was used to create the 2nd previous properties
			if (this.previousTextRunProp2.Key == highlightingStyle) {
				// Swaps the slots so the style just hit becomes the most recent.
				var holder = this.previousTextRunProp1;
				this.previousTextRunProp1 = this.previousTextRunProp2;
				this.previousTextRunProp2 = holder;
				return this.previousTextRunProp1.Value;
			}

			// Retrieve from the cache...
			TextFormattingRunProperties textFormattingRunProperties;
			if (this.textRunPropCache.TryGetValue(highlightingStyle, out textFormattingRunProperties)) {
				// Shifts the most recent hit into the second slot, keeping the two newest styles
				// in front of the dictionary.
				this.previousTextRunProp2 = this.previousTextRunProp1;
				this.previousTextRunProp1 = new KeyValuePair<IHighlightingStyle, TextFormattingRunProperties>(highlightingStyle, textFormattingRunProperties);
				return textFormattingRunProperties;
			}
			
			// Setup properties and store them in the cache...
			textFormattingRunProperties = new TextFormattingRunProperties(
				new Typeface(
					(highlightingStyle.FontFamilyName != null ? new FontFamily(highlightingStyle.FontFamilyName) : this.defaultTextRunProperties.Typeface.FontFamily),
					(highlightingStyle.Italic.HasValue ? (highlightingStyle.Italic.Value ? FontStyles.Italic : FontStyles.Normal) : this.defaultTextRunProperties.Typeface.Style),
					(highlightingStyle.Bold.HasValue ? (highlightingStyle.Bold.Value ? FontWeights.Bold : FontWeights.Normal) : this.defaultTextRunProperties.Typeface.Weight),
					this.defaultTextRunProperties.Typeface.Stretch
				),
				((highlightingStyle.FontSize > 0) ? highlightingStyle.FontSize : this.defaultTextRunProperties.FontRenderingEmSize),
				this.defaultTextRunProperties.TextFormattingMode,
				sequencedRun.Style.Foreground ?? this.defaultTextRunProperties.ForegroundBrush,
				null,
				sequencedRun.TextDecorations
			);
			// The dictionary uses the style's Equals and GetHashCode, while the two front slots
			// use reference equality.
			this.textRunPropCache[highlightingStyle] = textFormattingRunProperties;

			return textFormattingRunProperties;
		}

		/// <summary>
		/// Invalidates the cached assets.
		/// </summary>
		public void InvalidateAssets() {
			// Takes effect on the next EnsureValid call. Nothing is recomputed here.
			this.isAssetCacheValid = false;
		}
		
		/// <summary>
		/// Invalidates the <see cref="TextFormattingRunProperties"/> default properties.
		/// </summary>
		public void InvalidateDefaultTextRunProperties() {
			// The next EnsureValid call rebuilds the defaults and clears the per-style cache.
			this.isDefaultTextRunPropertiesCacheValid = false;
		}
		
		/// <summary>
		/// Invalidates the <see cref="TextFormattingRunProperties"/> properties.
		/// </summary>
		public void InvalidateTextRunProperties() {
			this.isTextRunPropertiesCacheValid = false;
		}


		/// <summary>
		/// Gets the current cache version.
		/// </summary>
		public int Version {
			get {
				return this.version;
			}
		}

	}
}
