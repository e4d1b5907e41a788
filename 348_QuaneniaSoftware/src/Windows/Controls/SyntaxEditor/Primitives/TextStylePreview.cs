using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using QuaneniaSoftware.Windows.Themes;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {

	/// <summary>
	/// Represents a control that previews how a highlighting style will render text.
	/// </summary>
	[TemplatePart(Name = TextStylePreview.BorderPartName, Type = typeof(Rectangle))]
	[TemplatePart(Name = TextStylePreview.TextBlockPartName, Type = typeof(TextBlock))]
	public class TextStylePreview : Control {

		/// <summary>
		/// This holds the plain-text style of the explicitly set registry that currently has this
		/// control's handler attached.
		/// </summary>
		private WeakReference plaintTextHighlightingStyleRegistryRef;

		private const string BorderPartName = "PART_Border";
		private const string TextBlockPartName = "PART_TextBlock";

		/// <summary>
		/// Identifies the <see cref="HighlightingStyle"/> dependency property.  This field is read-only.
		/// </summary>
		public static readonly DependencyProperty HighlightingStyleProperty = DependencyProperty.Register("HighlightingStyle", typeof(IHighlightingStyle), typeof(TextStylePreview),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(OnHighlightingStylePropertyChanged)));

		/// <summary>
		/// Identifies the <see cref="HighlightingStyleRegistry"/> dependency property.  This field is read-only.
		/// </summary>
		public static readonly DependencyProperty HighlightingStyleRegistryProperty = DependencyProperty.Register("HighlightingStyleRegistry", typeof(IHighlightingStyleRegistry), typeof(TextStylePreview),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(OnHighlightingStyleRegistryPropertyChanged)));

		/// <summary>
		/// Initializes the <c>TextStylePreview</c> class.
		/// </summary>
		static TextStylePreview() {
			// Background is coerced so that the style or registry can override any local or
			// default value. The window brush only shows when nothing else supplies a background.
			Control.BackgroundProperty.OverrideMetadata(typeof(TextStylePreview), new FrameworkPropertyMetadata(SystemColors.WindowBrush, null, new CoerceValueCallback(CoerceBackgroundPropertyValue)));
			Control.ForegroundProperty.OverrideMetadata(typeof(TextStylePreview), new FrameworkPropertyMetadata(SystemColors.WindowTextBrush));
			Control.FontFamilyProperty.OverrideMetadata(typeof(TextStylePreview), new FrameworkPropertyMetadata(new FontFamily(SyntaxEditor.GetDefaultFontFamilyName())));
			Control.FontSizeProperty.OverrideMetadata(typeof(TextStylePreview), new FrameworkPropertyMetadata(12.0));
			Control.IsTabStopProperty.OverrideMetadata(typeof(TextStylePreview), new FrameworkPropertyMetadata(false));
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TextStylePreview), new FrameworkPropertyMetadata(typeof(TextStylePreview)));
			UIElement.FocusableProperty.OverrideMetadata(typeof(TextStylePreview), new FrameworkPropertyMetadata(false));
		}

		/// <summary>
		/// Initializes a new instance of the <c>TextStylePreview</c> class.
		/// </summary>
		public TextStylePreview() {}

		/////////////////////////////////////////////////////////////////////////////////////////////////////
		// NON-PUBLIC PROCEDURES
		/////////////////////////////////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Detaches from the old highlighting style and attaches to the new one.
		/// </summary>
		/// <param name="oldHighlightingStyle">The old <see cref="IHighlightingStyle"/>.</param>
		/// <param name="newHighlightingStyle">The new <see cref="IHighlightingStyle"/>.</param>
		private void AttachDetachHighlightingStyle(IHighlightingStyle oldHighlightingStyle, IHighlightingStyle newHighlightingStyle) {
			if (oldHighlightingStyle != null)
				PropertyChangedEventManager.RemoveHandler((INotifyPropertyChanged)oldHighlightingStyle, this.OnHighlightingStylePropertyChanged, string.Empty);

			if (newHighlightingStyle != null)
				PropertyChangedEventManager.AddHandler((INotifyPropertyChanged)newHighlightingStyle, this.OnHighlightingStylePropertyChanged, string.Empty);
		}

		/// <summary>
		/// Coerces the value of the <see cref="Control.BackgroundProperty"/>.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> whose property value is being coerced.</param>
		/// <param name="value">The value to coerce.</param>
		/// <returns>The coerced value.</returns>
		private static object CoerceBackgroundPropertyValue(DependencyObject obj, object value) {
			TextStylePreview control = (TextStylePreview)obj;
			IHighlightingStyleRegistry registry = control.HighlightingStyleRegistryResolved;
			// The registry may have no plain-text entry, so every use of plainTextStyle below
			// tolerates null.
			IHighlightingStyle plainTextStyle = registry[DisplayItemClassificationTypes.PlainText];

			// Background priority: an editable style's own background, then theme brushes for the
			// line-number and indicator-margin styles, then the plain-text background, and finally
			// the uncoerced value.
			if ((control.HighlightingStyle != null) && (control.HighlightingStyle.IsBackgroundEditable)) {
				if (control.HighlightingStyle.Background != null)
					return control.HighlightingStyle.Background;

				// These checks compare references, so they match only when the previewed style is
				// the exact instance the registry holds for that classification.
				if (registry[DisplayItemClassificationTypes.LineNumbers] == control.HighlightingStyle)
					return (control.TryFindResource(AssetResourceKeys.EditBackgroundNormalBrushKey) as Brush) ?? SystemColors.WindowBrush;

				if (registry[DisplayItemClassificationTypes.IndicatorMargin] == control.HighlightingStyle)
					return (control.TryFindResource(AssetResourceKeys.EditIndicatorMarginBackgroundNormalBrushKey) as Brush) ?? SystemColors.ControlBrush;
			}

			if ((plainTextStyle != null) && (plainTextStyle.Background != null))
				return plainTextStyle.Background;

			return value;
		}

		/// <summary>
		/// Gets the highlighting style registry to use, falling back to the ambient registry.
		/// </summary>
		/// <value>The <see cref="IHighlightingStyleRegistry"/> to use.</value>
		private IHighlightingStyleRegistry HighlightingStyleRegistryResolved {
			get {
				// With no registry set, the ambient registry is used, so the plain-text fallbacks
				// still work.
				return this.HighlightingStyleRegistry ?? AmbientHighlightingStyleRegistry.Instance;
			}
		}

		/// <summary>
		/// Occurs when a property value changes on an attached highlighting style.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">A <see cref="PropertyChangedEventArgs"/> that contains the event data.</param>
		private void OnHighlightingStylePropertyChanged(object sender, PropertyChangedEventArgs e) {
			this.UpdateProperties();
		}

		/// <summary>
		/// Occurs when the <see cref="HighlightingStyleProperty"/> value is changed.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> whose property is changed.</param>
		/// <param name="e">A <see cref="DependencyPropertyChangedEventArgs"/> that contains the event data.</param>
		private static void OnHighlightingStylePropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
			TextStylePreview control = (TextStylePreview)obj;
			control.UpdateProperties();
			// Updating runs before the handlers are swapped. A style change raised while swapping
			// would simply trigger another refresh.
			control.AttachDetachHighlightingStyle(e.OldValue as IHighlightingStyle, e.NewValue as IHighlightingStyle);
		}

		/// <summary>
		/// Occurs when the <see cref="HighlightingStyleRegistryProperty"/> value is changed.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> whose property is changed.</param>
		/// <param name="e">A <see cref="DependencyPropertyChangedEventArgs"/> that contains the event data.</param>
		private static void OnHighlightingStyleRegistryPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
			TextStylePreview control = (TextStylePreview)obj;
			// The refresh uses the new registry at once, even before the plain-text handler is
			// moved to it.
			control.UpdateProperties();

			// Reattach to the plain text style of the new registry
			IHighlightingStyle oldPlainTextStyle = ((control.plaintTextHighlightingStyleRegistryRef != null) && (control.plaintTextHighlightingStyleRegistryRef.IsAlive)) ?
				control.plaintTextHighlightingStyleRegistryRef.Target as IHighlightingStyle : null;
			IHighlightingStyleRegistry newRegistry = e.NewValue as IHighlightingStyleRegistry;
			// The plain-text style is tracked only for an explicitly set registry. When the
			// registry is cleared back to the ambient one, nothing is attached, so changes to the
			// ambient plain-text style do not refresh the preview.
			IHighlightingStyle newPlainTextStyle = (newRegistry != null ? newRegistry[DisplayItemClassificationTypes.PlainText] : null);

			// A weak reference keeps this control from holding the old registry's plain-text style
			// alive. If that style has already been collected, the next registry change finds no
			// old style to detach from.
			control.plaintTextHighlightingStyleRegistryRef = (newPlainTextStyle != null ? new WeakReference(newPlainTextStyle) : null);
			control.AttachDetachHighlightingStyle(oldPlainTextStyle, newPlainTextStyle);
		}

		/// <summary>
		/// Updates the template parts to reflect the current highlighting style.
		/// </summary>
		private void UpdateProperties() {
			IHighlightingStyle plainTextStyle = this.HighlightingStyleRegistryResolved[DisplayItemClassificationTypes.PlainText];

			// Background coercion depends on the highlighting style and registry rather than on
			// Background itself. It has to be re-run by hand on every refresh, or the background
			// would stay stale.
			this.CoerceValue(Control.BackgroundProperty);

			// Update the border
			Rectangle border = this.GetTemplateChild(BorderPartName) as Rectangle;
			if (border != null) {
				if (this.HighlightingStyle != null) {
					HighlightingStyleLineStyle borderStyle = this.HighlightingStyle.BorderStyle;
					// Both None and Default draw no border, and the remaining stroke, dash and
					// radius settings are left unchanged.
					if ((borderStyle == HighlightingStyleLineStyle.None) || (borderStyle == HighlightingStyleLineStyle.Default))
						border.StrokeThickness = 0.0;
					else {
						// The stroke falls back from the border brush to the style's foreground,
						// then to the control's foreground, so a visible border always has a
						// brush.
						Brush stroke = this.HighlightingStyle.BorderBrush ?? this.HighlightingStyle.Foreground;
						if (stroke == null)
							stroke = this.Foreground;
						border.Stroke = stroke;
						border.StrokeThickness = 1.0;

						switch (this.HighlightingStyle.BorderStyle) {
							case HighlightingStyleLineStyle.Dash:
								// A half-pixel dash offset is used with the 1-pixel stroke. The
								// dash arrays are in multiples of the stroke thickness, so Dash is
								// 3 on and 1 off.
								border.StrokeDashOffset = 0.5;
								border.StrokeDashArray = new DoubleCollection() { 3.0, 1.0 };
								break;
							case HighlightingStyleLineStyle.DashDot:
								border.StrokeDashOffset = 0.5;
								border.StrokeDashArray = new DoubleCollection() { 3.0, 1.0, 1.0, 1.0 };
								break;
							case HighlightingStyleLineStyle.Dot:
								border.StrokeDashOffset = 0.5;
								border.StrokeDashArray = new DoubleCollection() { 1.0, 1.0 };
								break;
							// Any other line style draws solid, so values left over from an
							// earlier dashed style are cleared.
							default:
								border.ClearValue(Shape.StrokeDashOffsetProperty);
								border.ClearValue(Shape.StrokeDashArrayProperty);
								break;
						}

						if (this.HighlightingStyle.BorderCornerStyle == HighlightingStyleBorderCornerStyle.SinglePixelRounded) {
							// A 1.25 radius gives the slight rounding used for the single-pixel
							// rounded corner style. Every other corner style gets square corners.
							border.RadiusX = 1.25;
							border.RadiusY = 1.25;
						}
						else {
							border.RadiusX = 0.0;
							border.RadiusY = 0.0;
						}
					}
				}
				else
					border.StrokeThickness = 0.0;
			}

			// Update the text
			TextBlock textBlock = this.GetTemplateChild(TextBlockPartName) as TextBlock;
			if (textBlock != null) {
				// Foreground
				Brush foreground = this.Foreground;
				// A style whose foreground cannot be edited is always shown in gray text, whatever
				// foreground it holds.
				if ((this.HighlightingStyle != null) && (!this.HighlightingStyle.IsForegroundEditable))
					foreground = SystemColors.GrayTextBrush;
				else if ((this.HighlightingStyle != null) && (this.HighlightingStyle.IsForegroundEditable) && (this.HighlightingStyle.Foreground != null))
					foreground = this.HighlightingStyle.Foreground;
				else if ((plainTextStyle != null) && (plainTextStyle.Foreground != null))
					foreground = plainTextStyle.Foreground;
				textBlock.Foreground = foreground;

				// Font family
				string fontFamilyName = null;
				if ((this.HighlightingStyle != null) && (this.HighlightingStyle.FontFamilyName != null))
					fontFamilyName = this.HighlightingStyle.FontFamilyName;
				else if ((plainTextStyle != null) && (plainTextStyle.FontFamilyName != null))
					fontFamilyName = plainTextStyle.FontFamilyName;

				FontFamily fontFamily = this.FontFamily;
				if (fontFamilyName != null) {
					// Only an exact, case-sensitive match on an installed family's Source is used.
					// An unknown name leaves the control's own FontFamily in place.
					foreach (FontFamily systemFontFamily in Fonts.SystemFontFamilies) {
						if (string.CompareOrdinal(systemFontFamily.Source, fontFamilyName) == 0) {
							fontFamily = systemFontFamily;
							break;
						}
					}
				}
				textBlock.FontFamily = fontFamily;

				// Font size (points to pixels)
				double fontSize = this.FontSize;
				// A size of zero or less counts as unset and falls through to the plain-text size,
				// then to the control's FontSize, which defaults to 12.
				if ((this.HighlightingStyle != null) && (this.HighlightingStyle.FontSize > 0.0))
					fontSize = this.HighlightingStyle.FontSize;
				else if ((plainTextStyle != null) && (plainTextStyle.FontSize > 0.0))
					fontSize = plainTextStyle.FontSize;
				// The style sizes are in points and WPF uses device-independent pixels at 96 per
				// inch, so a 12-point size becomes 12 × 96 / 72 = 16 pixels and 10 points becomes
				// about 13.33.
				textBlock.FontSize = fontSize * 96.0 / 72.0;

				// Bold
				bool isBold = false;
				// The previewed style's bold value counts only when it is editable. The plain-text
				// fallback applies whether or not plain text is editable, and bold defaults to
				// false when neither sets it.
				if ((this.HighlightingStyle != null) && (this.HighlightingStyle.IsBoldEditable) && (this.HighlightingStyle.Bold.HasValue))
					isBold = this.HighlightingStyle.Bold.Value;
				else if ((plainTextStyle != null) && (plainTextStyle.Bold.HasValue))
					isBold = plainTextStyle.Bold.Value;
				textBlock.FontWeight = (isBold ? FontWeights.Bold : FontWeights.Normal);

				// Italic
				bool isItalic = false;
				if ((this.HighlightingStyle != null) && (this.HighlightingStyle.IsItalicEditable) && (this.HighlightingStyle.Italic.HasValue))
					isItalic = this.HighlightingStyle.Italic.Value;
				else if ((plainTextStyle != null) && (plainTextStyle.Italic.HasValue))
					isItalic = plainTextStyle.Italic.Value;
				textBlock.FontStyle = (isItalic ? FontStyles.Italic : FontStyles.Normal);

				// Text decorations
				TextDecorationCollection textDecorations = new TextDecorationCollection();
				// With no style, the preview gets an empty decoration collection.
				// CreateTextDecorations may return null, which the check below treats the same as
				// no decorations.
				if (this.HighlightingStyle != null)
					textDecorations = QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle.CreateTextDecorations(this.HighlightingStyle);

				// The TextBlock's existing collection is cleared and refilled, so decorations from
				// a previous style never carry over.
				textBlock.TextDecorations.Clear();
				if (textDecorations != null) {
					foreach (TextDecoration textDecoration in textDecorations)
						textBlock.TextDecorations.Add(textDecoration);
				}
			}
		}

		/////////////////////////////////////////////////////////////////////////////////////////////////////
		// PUBLIC PROCEDURES
		/////////////////////////////////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Gets or sets the style of highlighting that should be applied to the preview text element.
		/// </summary>
		/// <returns>The <see langword="IHighlightingStyle"/> instance being applied to the text preview element.</returns>
		/// <seealso cref="HighlightingStyleRegistryProperty"/>
		public IHighlightingStyle HighlightingStyle {
			get { return (IHighlightingStyle)this.GetValue(HighlightingStyleProperty); }
			set { this.SetValue(HighlightingStyleProperty, value); }
		}

		/// <summary>
		/// Gets or sets the text styles to map syntax highlighting types to that will be applied to the preview text element.
		/// </summary>
		/// <returns>The <see cref="IHighlightingStyleRegistry"/> instance being applied to the text preview element.</returns>
		/// <seealso cref="HighlightingStyleProperty"/>
		public IHighlightingStyleRegistry HighlightingStyleRegistry {
			get { return (IHighlightingStyleRegistry)this.GetValue(HighlightingStyleRegistryProperty); }
			set { this.SetValue(HighlightingStyleRegistryProperty, value); }
		}

		/// <summary>
		/// Called when the styles or template for this control has been updated.
		/// </summary>
		public override void OnApplyTemplate() {
			// Template parts exist only after the template is applied, so earlier refreshes
			// skipped the border and text. This call brings them up to date.
			base.OnApplyTemplate();

			// Update properties
			UpdateProperties();
		}
	}
}
