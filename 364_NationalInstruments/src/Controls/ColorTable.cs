using System.Collections.Generic;
using System.Windows.Media;
using System.Windows;
using System.Windows.Markup;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Represents a collection of brushes.
	/// </summary>
	[ContentProperty("Brushes")]
	public sealed class ColorTable : IColorResolver
	{
		/// <summary>
		/// Gets or sets the solid color brush for ReportingEvent objects.
		/// This property is used by the IDE to color ReportingEvent objects the color the binding uses.
		/// </summary>
		/// <value>The solid color brush for ReportingEvent objects.</value>
		public Brush PopBrush
		{
			// Every named property reads and writes the shared brush dictionary under a key equal
			// to its own name, so renaming a property without its key string detaches it from
			// brushes loaded by name. Getting an unset brush returns null.
			get { return GetBrush("PopBrush"); }
			// Setting freezes the brush through SetBrush, so a null value throws before anything
			// is stored.
			set { SetBrush("PopBrush", value); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for light ReportingEvent objects.
		/// This property is used by the IDE to color light ReportingEvent objects the color the binding uses.
		/// </summary>
		/// <value>The solid color brush for light ReportingEvent objects.</value>
		public Brush PopBrushLight
		{
			get { return GetBrush("PopBrushLight"); }
			set { SetBrush("PopBrushLight", value); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for dark ReportingEvent objects.
		/// This property is used by the IDE to color dark ReportingEvent objects the color the binding uses.
		/// </summary>
		/// <value>The solid color brush for dark ReportingEvent objects.</value>
		public Brush PopBrushDark
		{
			get { return GetBrush("PopBrushDark"); }
			set { SetBrush("PopBrushDark", value); }
		}

		/// <summary>
		/// Gets or sets the gradient brush for ReportingEvent objects.
		/// </summary>
		/// <value>The gradient brush for ReportingEvent objects.</value>
		public Brush PopGradientBrush
		{
			get { return GetBrush("PopGradientBrush"); }
			set { SetBrush("PopGradientBrush", value); }
		}

		/// <summary>
		/// Gets or sets the vertical gradient brush for ReportingEvent objects.
		/// </summary>
		/// <value>The vertical gradient brush for ReportingEvent objects.</value>
		public Brush PopGradientBrushVertical
		{
			get { return GetBrush("PopGradientBrushVertical"); }
			set { SetBrush("PopGradientBrushVertical", value); }
		}

		/// <summary>
		/// Gets or sets the horizontal gradient brush for ReportingEvent objects.
		/// </summary>
		/// <value>The horizontal gradient brush for ReportingEvent objects.</value>
		public Brush PopGradientBrushHorizontal
		{
			get { return GetBrush("PopGradientBrushHorizontal"); }
			set { SetBrush("PopGradientBrushHorizontal", value); }
		}

		/// <summary>
		/// Gets or sets the gradient brush for light ReportingEvent objects.
		/// </summary>
		/// <value>The gradient brush for light ReportingEvent objects.</value>
		public Brush PopGradientBrushLight
		{
			get { return GetBrush("PopGradientBrushLight"); }
			set { SetBrush("PopGradientBrushLight", value); }
		}

		/// <summary>
		/// Gets or sets the gradient brush for dark ReportingEvent objects.
		/// </summary>
		/// <value>The gradient brush for dark ReportingEvent objects.</value>
		public Brush PopGradientBrushDark
		{
			get { return GetBrush("PopGradientBrushDark"); }
			set { SetBrush("PopGradientBrushDark", value); }
		}

		/// <summary>
		/// Gets or sets the radial gradient brush for ReportingEvent objects.
		/// </summary>
		/// <value>The radial gradient brush for ReportingEvent objects.</value>
		public Brush PopRadialGradientBrush
		{
			get { return GetBrush("PopRadialGradientBrush"); }
			set { SetBrush("PopRadialGradientBrush", value); }
		}

		/// <summary>
		/// Gets or sets the radial gradient brush for light ReportingEvent objects.
		/// </summary>
		/// <value>The radial gradient brush for light ReportingEvent objects.</value>
		public Brush PopRadialGradientBrushLight
		{
			get { return GetBrush("PopRadialGradientBrushLight"); }
			set { SetBrush("PopRadialGradientBrushLight", value); }
		}

		/// <summary>
		/// Gets or sets the radial gradient brush for dark ReportingEvent objects.
		/// </summary>
		/// <value>The radial gradient brush for dark ReportingEvent objects.</value>
		public Brush PopRadialGradientBrushDark
		{
			get { return GetBrush("PopRadialGradientBrushDark"); }
			set { SetBrush("PopRadialGradientBrushDark", value); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for text objects.
		/// This property is used by the IDE to color text objects the color the binding uses.
		/// </summary>
		/// <value>The solid color brush for text objects.</value>
		public Brush TextBrush
		{
			get { return GetBrush("TextBrush"); }
			set { SetBrush("TextBrush", value); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for light text objects.
		/// This property is used by the IDE to color light text objects the color the binding uses.
		/// </summary>
		/// <value>The solid color brush for light text objects.</value>
		public Brush TextBrushLight
		{
			get { return GetBrush("TextBrushLight"); }
			set { SetBrush("TextBrushLight", value); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for dark text objects.
		/// This property is used by the IDE to color dark text objects the color the binding uses.
		/// </summary>
		/// <value>The solid color brush for dark text objects.</value>
		public Brush TextBrushDark
		{
			get { return GetBrush("TextBrushDark"); }
			set { SetBrush("TextBrushDark", value); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for rollover objects.
		/// </summary>
		/// <value>The solid color brush for rollover objects.</value>
		public Brush RolloverBrush
		{
			get { return GetBrush("RolloverBrush"); }
			set { SetBrush("RolloverBrush", value); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for light rollover objects.
		/// </summary>
		/// <value>The solid color brush for light rollover objects.</value>
		public Brush RolloverBrushLight
		{
			get { return GetBrush("RolloverBrushLight"); }
			set { SetBrush("RolloverBrushLight", value); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for focused objects.
		/// </summary>
		/// <value>The solid color brush for focused objects.</value>
		public Brush FocusedBrush
		{
			// The setter comes before the getter here, which has no effect on behaviour.
			set { SetBrush("FocusedBrush", value); }
			get { return GetBrush("FocusedBrush"); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for face objects.
		/// </summary>
		/// <value>The solid color brush for face objects.</value>
		public Brush FaceBrush
		{
			get { return GetBrush("FaceBrush"); }
			set { SetBrush("FaceBrush", value); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for light face objects.
		/// </summary>
		/// <value>The solid color brush for light face objects.</value>
		public Brush FaceBrushLight
		{
			get { return GetBrush("FaceBrushLight"); }
			set { SetBrush("FaceBrushLight", value); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for dark face objects.
		/// </summary>
		/// <value>The solid color brush for dark face objects.</value>
		public Brush FaceBrushDark
		{
			get { return GetBrush("FaceBrushDark"); }
			set { SetBrush("FaceBrushDark", value); }
		}

		/// <summary>
		/// Gets or sets the gradient brush for face objects.
		/// </summary>
		/// <value>The gradient brush for face objects.</value>
		public Brush FaceGradientBrush
		{
			get { return GetBrush("FaceGradientBrush"); }
			set { SetBrush("FaceGradientBrush", value); }
		}

		/// <summary>
		/// Gets or sets the gradient brush for light face objects.
		/// </summary>
		/// <value>The gradient brush for light face objects.</value>
		public Brush FaceGradientBrushLight
		{
			get { return GetBrush("FaceGradientBrushLight"); }
			set { SetBrush("FaceGradientBrushLight", value); }
		}

		/// <summary>
		/// Gets or sets the horizontal gradient brush for dark face objects.
		/// </summary>
		/// <value>The horizontal gradient brush for dark face objects.</value>
		public Brush FaceGradientBrushDarkHorizontal
		{
			get { return GetBrush("FaceGradientBrushDarkHorizontal"); }
			set { SetBrush("FaceGradientBrushDarkHorizontal", value); }
		}

		/// <summary>
		/// Gets or sets the vertical gradient brush for dark face objects.
		/// </summary>
		/// <value>The vertical gradient brush for dark face objects.</value>
		public Brush FaceGradientBrushDarkVertical
		{
			get { return GetBrush("FaceGradientBrushDarkVertical"); }
			set { SetBrush("FaceGradientBrushDarkVertical", value); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for border objects.
		/// </summary>
		/// <value>The solid color brush for border objects.</value>
		public Brush BorderBrush
		{
			get { return GetBrush("BorderBrush"); }
			set { SetBrush("BorderBrush", value); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for light border objects.
		/// </summary>
		/// <value>The solid color brush for light border objects.</value>
		public Brush BorderBrushLight
		{
			get { return GetBrush("BorderBrushLight"); }
			set { SetBrush("BorderBrushLight", value); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for dark border objects.
		/// </summary>
		/// <value>The solid color brush for dark border objects.</value>
		public Brush BorderBrushDark
		{
			get { return GetBrush("BorderBrushDark"); }
			set { SetBrush("BorderBrushDark", value); }
		}

		/// <summary>
		/// Gets or sets the gradient brush for border objects.
		/// </summary>
		/// <value>The gradient brush for border objects.</value>
		public Brush BorderGradientBrush
		{
			get { return GetBrush("BorderGradientBrush"); }
			set { SetBrush("BorderGradientBrush", value); }
		}

		/// <summary>
		/// Gets or sets the gradient brush for light border objects.
		/// </summary>
		/// <value>The gradient brush for light border objects.</value>
		public Brush BorderGradientBrushLight
		{
			get { return GetBrush("BorderGradientBrushLight"); }
			set { SetBrush("BorderGradientBrushLight", value); }
		}

		/// <summary>
		/// Gets or sets the gradient brush for dark border objects.
		/// </summary>
		/// <value>The gradient brush for dark border objects.</value>
		public Brush BorderGradientBrushDark
		{
			get { return GetBrush("BorderGradientBrushDark"); }
			set { SetBrush("BorderGradientBrushDark", value); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for border objects.
		/// </summary>
		/// <value>The solid color brush for border objects.</value>
		public Brush ButtonBorderBrush
		{
			// Shares its description with BorderBrush but is stored under its own key, so the two
			// can differ.
			get { return GetBrush("ButtonBorderBrush"); }
			set { SetBrush("ButtonBorderBrush", value); }
		}

		/// <summary>
		/// Gets or sets the shadow gauge brush for gauge.
		/// </summary>
		/// <value>The gauge shadow brush.</value>
		public Brush ShadowGaugeBrush
		{
			// Shadow and glow brushes follow the same name-keyed storage as the colour brushes.
			get { return GetBrush("ShadowGaugeBrush"); }
			set { SetBrush("ShadowGaugeBrush", value); }

		}

		/// <summary>
		/// Gets or sets the shadow switch brush for toggle switch.
		/// </summary>
		/// <value>The switch shadow brush.</value>
		public Brush ShadowSwitchBrush
		{
			get { return GetBrush("ShadowSwitchBrush"); }
			set { SetBrush("ShadowSwitchBrush", value); }
		}
		/// <summary>
		/// Gets or sets the shadow spindle brush for rotary knob.
		/// </summary>
		/// <value>The spindle shadow brush.</value>
		public Brush ShadowSpindleBrush
		{
			get { return GetBrush("ShadowSpindleBrush"); }
			set { SetBrush("ShadowSpindleBrush", value); }
		}
		/// <summary>
		/// Gets or sets the shadow meter brush for display.
		/// </summary>
		/// <value>The meter shadow brush.</value>
		public Brush ShadowMeterBrush
		{
			get { return GetBrush("ShadowMeterBrush"); }
			set { SetBrush("ShadowMeterBrush", value); }
		}
		/// <summary>
		/// Gets or sets the glow brush for button.
		/// </summary>
		/// <value>The glow brush.</value>
		public Brush GlowPButtonBrush
		{
			get { return GetBrush("GlowPButtonBrush"); }
			set { SetBrush("GlowPButtonBrush", value); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for highlight objects.
		/// </summary>
		/// <value>The solid color brush for highlight objects.</value>
		public Brush HighlightBrush
		{
			get { return GetBrush("HighlightBrush"); }
			set { SetBrush("HighlightBrush", value); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for major tick objects.
		/// </summary>
		/// <value>The solid color brush for major tick objects.</value>
		public Brush MajorTickBrush
		{
			get { return GetBrush("MajorTickBrush"); }
			set { SetBrush("MajorTickBrush", value); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for light major tick objects.
		/// </summary>
		/// <value>The solid color brush for light major tick objects.</value>
		public Brush MajorTickBrushLight
		{
			get { return GetBrush("MajorTickBrushLight"); }
			set { SetBrush("MajorTickBrushLight", value); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for dark major tick objects.
		/// </summary>
		/// <value>The solid color brush for dark major tick objects.</value>
		public Brush MajorTickBrushDark
		{
			get { return GetBrush("MajorTickBrushDark"); }
			set { SetBrush("MajorTickBrushDark", value); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for minor tick objects.
		/// </summary>
		/// <value>The solid color brush for minor tick objects.</value>
		public Brush MinorTickBrush
		{
			get { return GetBrush("MinorTickBrush"); }
			set { SetBrush("MinorTickBrush", value); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for light minor tick objects.
		/// </summary>
		/// <value>The solid color brush for light minor tick objects.</value>
		public Brush MinorTickBrushLight
		{
			get { return GetBrush("MinorTickBrushLight"); }
			set { SetBrush("MinorTickBrushLight", value); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for dark minor tick objects.
		/// </summary>
		/// <value>The solid color brush for dark minor tick objects.</value>
		public Brush MinorTickBrushDark
		{
			get { return GetBrush("MinorTickBrushDark"); }
			set { SetBrush("MinorTickBrushDark", value); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for label objects.
		/// </summary>
		/// <value>The solid color brush for label objects.</value>
		public Brush LabelBrush
		{
			get { return GetBrush("LabelBrush"); }
			set { SetBrush("LabelBrush", value); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for major grid line objects.
		/// </summary>
		/// <value>The solid color brush for major grid line objects.</value>
		public Brush MajorGridLinesBrush
		{
			get { return GetBrush("MajorGridLinesBrush"); }
			set { SetBrush("MajorGridLinesBrush", value); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for minor grid line objects.
		/// </summary>
		/// <value>The solid color brush for minor grid line objects.</value>
		public Brush MinorGridLinesBrush
		{
			get { return GetBrush("MinorGridLinesBrush"); }
			set { SetBrush("MinorGridLinesBrush", value); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for graph background objects.
		/// </summary>
		/// <value>The solid color brush for graph background objects.</value>
		public Brush GraphBackground
		{
			get { return GetBrush("GraphBackground"); }
			set { SetBrush("GraphBackground", value); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for baseline stroke objects.
		/// </summary>
		/// <value>The solid color brush for baseline stroke objects.</value>
		public Brush BaselineStroke
		{
			get { return GetBrush("BaselineStroke"); }
			set { SetBrush("BaselineStroke", value); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for light baseline stroke objects.
		/// </summary>
		/// <value>The solid color brush for light baseline stroke objects.</value>
		public Brush BaselineStrokeLight
		{
			get { return GetBrush("BaselineStrokeLight"); }
			set { SetBrush("BaselineStrokeLight", value); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for dark baseline stroke objects.
		/// </summary>
		/// <value>The solid color brush for dark baseline stroke objects.</value>
		public Brush BaselineStrokeDark
		{
			get { return GetBrush("BaselineStrokeDark"); }
			set { SetBrush("BaselineStrokeDark", value); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for pressed objects.
		/// </summary>
		/// <value>The solid color brush for pressed objects.</value>
		public Brush PressedBrush
		{
			get { return GetBrush("PressedBrush"); }
			set { SetBrush("PressedBrush", value); }
		}

		/// <summary>
		/// Gets or sets the radial brush for pressed objects.
		/// </summary>
		/// <value>The radial brush for pressed objects.</value>
		public Brush PressedRadialBrush
		{
			get { return GetBrush("PressedRadialBrush"); }
			set { SetBrush("PressedRadialBrush", value); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for system disabled objects.
		/// </summary>
		/// <value>The solid color brush for system disabled objects.</value>
		public Brush SystemDisabled
		{
			get { return GetBrush("SystemDisabled"); }
			set { SetBrush("SystemDisabled", value); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for system focus objects.
		/// </summary>
		/// <value>The solid color brush for system focus objects.</value>
		public Brush SystemFocus
		{
			get { return GetBrush("SystemFocus"); }
			set { SetBrush("SystemFocus", value); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for system backgrounds.
		/// </summary>
		/// <value>The solid color brush for system background.</value>
		public Brush SystemBackground
		{
			get { return GetBrush("SystemBackground"); }
			set { SetBrush("SystemBackground", value); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for system highlights.
		/// </summary>
		/// <value>The solid color brush for system highlight.</value>
		public Brush SystemHighlight
		{
			get { return GetBrush("SystemHighlight"); }
			set { SetBrush("SystemHighlight", value); }
		}

		/// <summary>
		/// Gets or sets the solid color brush for error objects.
		/// </summary>
		/// <value>The solid color brush for error objects.</value>
		public Brush ErrorBrush
		{
			get { return GetBrush("ErrorBrush"); }
			set { SetBrush("ErrorBrush", value); }
		}

		/// <summary>
		/// The attached Palette property.
		/// </summary>
		public static readonly DependencyProperty PaletteProperty =
			DependencyProperty.RegisterAttached("Palette", typeof(ColorTable), typeof(ColorTable),
				new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>
		/// The attached OverridePalette property.
		/// </summary>
		public static readonly DependencyProperty OverridePaletteProperty =
			DependencyProperty.RegisterAttached("OverridePalette", typeof(ColorTable), typeof(ColorTable),
				new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Gets the color table for the given element.
		/// </summary>
		/// <param name="element">The UI element to get the color table for.</param>
		/// <returns>Returns the brushes that are set.</returns>
		public static ColorTable GetPalette(UIElement element)
		{
			// The element must not be null. The value may be inherited from an ancestor, and it is
			// null when no ancestor sets one.
			return (ColorTable)element.GetValue(PaletteProperty);
		}

		/// <summary>
		/// Sets the given element's color table.
		/// </summary>
		/// <param name="element">The UI element to set the color table for.</param>
		/// <param name="value">The color table to set.</param>
		public static void SetPalette(UIElement element, ColorTable value)
		{
			// This sets a local value on the element. That value hides any palette inherited from
			// an ancestor for this element and for its descendants.
			element.SetValue(PaletteProperty, value);
		}

		/// <summary>
		/// Clears the given element's color table.
		/// </summary>
		/// <param name="element">The UI element to clear the color table for.</param>
		public static void ClearPalette(UIElement element)
		{
			// Once the local value is cleared, the element picks up its ancestor's palette again.
			element.ClearValue(PaletteProperty);
		}

		/// <summary>
		/// Gets the override color table for the given element.
		/// </summary>
		/// <param name="element">The UI element to set the override color table for.</param>
		/// <returns></returns>
		public static ColorTable GetOverridePalette(UIElement element)
		{
			// Only a value set directly on this element is returned, because this property is not
			// inherited.
			return (ColorTable)element.GetValue(OverridePaletteProperty);
		}

		/// <summary>
		/// Sets the override color table for the given element.
		/// </summary>
		/// <param name="element">The UI element to set the override color table for.</param>
		/// <param name="value">The color table to set.</param>
		public static void SetOverridePalette(UIElement element, ColorTable value)
		{
			element.SetValue(OverridePaletteProperty, value);
		}

		/// <summary>
		/// Readonly, so the copy constructor must replace the dictionary in its initializer chain
		/// rather than after construction.
		/// </summary>
		private readonly BrushDictionary _brushes = new BrushDictionary();

		/// <summary>
		/// Creates an empty color table.
		/// </summary>
		public ColorTable()
		{
		}

		/// <summary>
		/// Creates a color table holding a copy of the brushes of another color table.
		/// </summary>
		/// <param name="colorTable">The color table to copy.</param>
		public ColorTable(ColorTable colorTable)
		{
			// This builds a new dictionary from the source's entries. Later SetBrush or
			// RemoveBrush calls on either table do not affect the other. The brushes themselves
			// are already frozen, so sharing them is harmless.
			_brushes = new BrushDictionary(colorTable._brushes);
		}

		/// <summary>
		/// Creates a color table from a list of named colors.
		/// </summary>
		/// <param name="colors">The colors to turn into brushes.</param>
		public ColorTable(IList<NineGridColor> colors)
		{
			// Colors are applied in list order, so a later entry with a duplicate name replaces
			// the earlier one. The whole list goes to ToBrush so that one colour can refer to
			// others in it. A null list throws.
			foreach (NineGridColor color in colors)
			{
				SetBrush(color.Name, color.ToBrush(colors));
			}
		}

		/// <summary>
		/// Gets the brush with the given name.
		/// </summary>
		/// <param name="name">The name of the brush.</param>
		/// <returns>The brush, or null if there is none with that name.</returns>
		public Brush GetBrush(string name)
		{
			// A missing name gives a null brush, not an exception.
			Brush brush;
			_brushes.TryGetValue(name, out brush);
			return brush;
		}

		/// <summary>
		/// Freezes the given brush and stores it under the given name.
		/// </summary>
		/// <param name="name">The name of the brush.</param>
		/// <param name="brush">The brush to store.</param>
		public void SetBrush(string name, Brush brush)
		{
			// Freezing makes the brush read-only, and frozen brushes can be shared across threads
			// and across many elements. The caller's brush is frozen in place, so later attempts
			// to modify it will throw. A null brush throws here.
			brush.Freeze();
			// The indexer adds or replaces, so setting an existing name overwrites it.
			_brushes[name] = brush;
		}

		/// <summary>
		/// Removes the brush with the given name.
		/// </summary>
		/// <param name="name">The name of the brush.</param>
		/// <returns>True if a brush was removed.</returns>
		public bool RemoveBrush(string name)
		{
			// Returns false when the name is absent.
			return _brushes.Remove(name);
		}

		/// <summary>
		/// Resolves the brush with the given name.
		/// </summary>
		/// <param name="color">The name of the brush.</param>
		/// <returns>The resolved brush.</returns>
		public PlatformBrush ResolveBrush(string color)
		{
			// This is a direct cast, so a missing name yields null. It throws if the stored Brush
			// is not a PlatformBrush.
			return (PlatformBrush)GetBrush(color);
		}

		/// <summary>
		/// Gets the brushes of this color table.
		/// </summary>
		public BrushDictionary Brushes
		{
			// This is the live dictionary, and it serves as the XAML content property. Entries
			// added through it bypass SetBrush, so they are not frozen.
			get { return _brushes; }
		}
	}
}
