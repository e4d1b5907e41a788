#pragma warning disable 1591
namespace QuaneniaSoftware.Windows.Themes {
	using System;

	/// <summary>
	/// <para>Provides static access to each resource key contained in the current assembly.</para>
	/// </summary>
	public static partial class AssetResourceKeys {
	
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by gripper backgrounds.</para>
		/// </summary>
		public static System.Windows.ResourceKey GripperBackgroundNormalBrushKey {
			// The key is built on first read, not when the class loads, so a program that never
			// asks for it never creates it.
			get {
				// A null field means the key has not been built yet. Every later read returns the
				// object stored here.
				if (gripperBackgroundNormalBrushKey == null)
					gripperBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "GripperBackgroundNormalBrushKey");
				// Repeated reads return the same instance. ComponentResourceKey also compares
				// equal by owner type and id, so two separately built keys with the same id still
				// find the same resource.
				return gripperBackgroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by the Gripper foreground.</para>
		/// </summary>
		public static System.Windows.ResourceKey GripperForegroundNormalBrushKey {
			// The id string passed below must match the key the theme dictionary uses for this
			// resource, character for character. A resource whose key differs is not found through
			// this property.
			get {
				// The id below repeats the property name. Renaming the property without renaming
				// the id keeps lookups working, but the names then no longer match.
				if (gripperForegroundNormalBrushKey == null)
					gripperForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "GripperForegroundNormalBrushKey");
				return gripperForegroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by gripper highlights.</para>
		/// </summary>
		public static System.Windows.ResourceKey GripperHighlightNormalBrushKey {
			// Lookups through this key resolve in the assembly that holds AssetResourceKeys,
			// because that type is passed as the owner.
			get {
				if (gripperHighlightNormalBrushKey == null)
					gripperHighlightNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "GripperHighlightNormalBrushKey");
				return gripperHighlightNormalBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by the group box border.</para>
		/// </summary>
		public static System.Windows.ResourceKey GroupBoxBorderNormalBrushKey {
			// The owner type and the id string together make the key. Changing either one means
			// every theme dictionary that defines this resource must change with it.
			get {
				if (groupBoxBorderNormalBrushKey == null)
					groupBoxBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "GroupBoxBorderNormalBrushKey");
				return groupBoxBorderNormalBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The thickness, as a <see the cref="System.Windows.FrameworkElement"/> theme key,
		/// which is used by GroupBox element chrome borders.</para>
		/// </summary>
		public static System.Windows.ResourceKey GroupBoxBorderNormalThicknessKey {
			// This key names a thickness resource, not a brush. Whatever is stored under it has to
			// fit the Thickness property it is bound to.
			get {
				if (groupBoxBorderNormalThicknessKey == null)
					groupBoxBorderNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "GroupBoxBorderNormalThicknessKey");
				return groupBoxBorderNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// <para>The style, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by the GroupBox's element chrome border style.</para>
		/// </summary>
		public static System.Windows.ResourceKey GroupBoxElementChromeBorderStyleKey {
			// This key names a Style. The resource stored under it must target a type that is
			// compatible with the element it is applied to.
			get {
				if (groupBoxElementChromeBorderStyleKey == null)
					groupBoxElementChromeBorderStyleKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "GroupBoxElementChromeBorderStyleKey");
				return groupBoxElementChromeBorderStyleKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by the GroupBox foreground.</para>
		/// </summary>
		public static System.Windows.ResourceKey GroupBoxForegroundNormalBrushKey {
			get {
				if (groupBoxForegroundNormalBrushKey == null)
					groupBoxForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "GroupBoxForegroundNormalBrushKey");
				return groupBoxForegroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by the group box highlight.</para>
		/// </summary>
		public static System.Windows.ResourceKey GroupBoxHighlightNormalBrushKey {
			// The highlight key is separate from the border key, so a theme can give the two
			// different colors.
			get {
				if (groupBoxHighlightNormalBrushKey == null)
					groupBoxHighlightNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "GroupBoxHighlightNormalBrushKey");
				return groupBoxHighlightNormalBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by the foreground of Hyperlink elements under the hover state.</para>
		/// </summary>
		public static System.Windows.ResourceKey HyperlinkForegroundHoverBrushKey {
			// The hover and normal hyperlink foregrounds have separate keys, so a theme can change
			// the link color on mouse-over without touching the normal color.
			get {
				if (hyperlinkForegroundHoverBrushKey == null)
					hyperlinkForegroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "HyperlinkForegroundHoverBrushKey");
				return hyperlinkForegroundHoverBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by the foreground of Hyperlink elements under the normal state.</para>
		/// </summary>
		public static System.Windows.ResourceKey HyperlinkForegroundNormalBrushKey {
			get {
				if (hyperlinkForegroundNormalBrushKey == null)
					hyperlinkForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "HyperlinkForegroundNormalBrushKey");
				return hyperlinkForegroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by KeyTips.</para>
		/// </summary>
		public static System.Windows.ResourceKey KeyTipBackgroundNormalBrushKey {
			// The KeyTip background, border, corner radius, border thickness, foreground and
			// padding each have their own key, so a theme can set any of them alone.
			get {
				if (keyTipBackgroundNormalBrushKey == null)
					keyTipBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "KeyTipBackgroundNormalBrushKey");
				return keyTipBackgroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by KeyTip borders.</para>
		/// </summary>
		public static System.Windows.ResourceKey KeyTipBorderNormalBrushKey {
			get {
				if (keyTipBorderNormalBrushKey == null)
					keyTipBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "KeyTipBorderNormalBrushKey");
				return keyTipBorderNormalBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The radius, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by KeyTip borders.</para>
		/// </summary>
		public static System.Windows.ResourceKey KeyTipBorderNormalCornerRadiusKey {
			// This key names a corner radius resource, so the value stored under it must fit a
			// CornerRadius property.
			get {
				if (keyTipBorderNormalCornerRadiusKey == null)
					keyTipBorderNormalCornerRadiusKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "KeyTipBorderNormalCornerRadiusKey");
				return keyTipBorderNormalCornerRadiusKey;
			}
		}
		
		/// <summary>
		/// <para>The thickness, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by KeyTip borders.</para>
		/// </summary>
		public static System.Windows.ResourceKey KeyTipBorderNormalThicknessKey {
			get {
				if (keyTipBorderNormalThicknessKey == null)
					keyTipBorderNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "KeyTipBorderNormalThicknessKey");
				return keyTipBorderNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by KeyTips.</para>
		/// </summary>
		public static System.Windows.ResourceKey KeyTipForegroundNormalBrushKey {
			get {
				if (keyTipForegroundNormalBrushKey == null)
					keyTipForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "KeyTipForegroundNormalBrushKey");
				return keyTipForegroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The thickness, as a <see the cref="System.Windows.FrameworkElement"/> theme key,
		/// which is used by KeyTip borders.</para>
		/// </summary>
		public static System.Windows.ResourceKey KeyTipPaddingNormalThicknessKey {
			// The id describes padding, while the summary above speaks of borders. The resource is
			// looked up by the id string below.
			get {
				if (keyTipPaddingNormalThicknessKey == null)
					keyTipPaddingNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "KeyTipPaddingNormalThicknessKey");
				return keyTipPaddingNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by List background brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListBackgroundDisabledBrushKey {
			// Disabled and normal List backgrounds are separate keys. A theme that defines only
			// the normal one leaves disabled lookups to whatever fallback the consumer provides.
			get {
				if (listBackgroundDisabledBrushKey == null)
					listBackgroundDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListBackgroundDisabledBrushKey");
				return listBackgroundDisabledBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by List background brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListBackgroundNormalBrushKey {
			get {
				if (listBackgroundNormalBrushKey == null)
					listBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListBackgroundNormalBrushKey");
				return listBackgroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by the border brushes of a List.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListBorderDisabledBrushKey {
			// Like the List background keys, the List border keys are split by state.
			get {
				if (listBorderDisabledBrushKey == null)
					listBorderDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListBorderDisabledBrushKey");
				return listBorderDisabledBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by the border brushes of a List.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListBorderNormalBrushKey {
			get {
				if (listBorderNormalBrushKey == null)
					listBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListBorderNormalBrushKey");
				return listBorderNormalBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The size, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by the border thickness of a List.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListBorderNormalThicknessKey {
			// This key names a size resource rather than a brush, even though it sits among the
			// List border brush keys.
			get {
				if (listBorderNormalThicknessKey == null)
					listBorderNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListBorderNormalThicknessKey");
				return listBorderNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by ListColumnHeader background brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListColumnHeaderBackgroundDisabledBrushKey {
			// ListColumnHeader backgrounds have one key per state: disabled, hover, normal,
			// pressed, selected hover and selected normal.
			get {
				if (listColumnHeaderBackgroundDisabledBrushKey == null)
					listColumnHeaderBackgroundDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListColumnHeaderBackgroundDisabledBrushKey");
				return listColumnHeaderBackgroundDisabledBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by ListColumnHeader background brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListColumnHeaderBackgroundHoverBrushKey {
			get {
				if (listColumnHeaderBackgroundHoverBrushKey == null)
					listColumnHeaderBackgroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListColumnHeaderBackgroundHoverBrushKey");
				return listColumnHeaderBackgroundHoverBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by ListColumnHeader background brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListColumnHeaderBackgroundNormalBrushKey {
			get {
				if (listColumnHeaderBackgroundNormalBrushKey == null)
					listColumnHeaderBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListColumnHeaderBackgroundNormalBrushKey");
				return listColumnHeaderBackgroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by ListColumnHeader background brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListColumnHeaderBackgroundPressedBrushKey {
			get {
				if (listColumnHeaderBackgroundPressedBrushKey == null)
					listColumnHeaderBackgroundPressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListColumnHeaderBackgroundPressedBrushKey");
				return listColumnHeaderBackgroundPressedBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by ListColumnHeader background brushes with a selected state.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListColumnHeaderBackgroundSelectedHoverBrushKey {
			// Selected hover is a key of its own, so a theme can style a selected header under the
			// mouse apart from a plain hover.
			get {
				if (listColumnHeaderBackgroundSelectedHoverBrushKey == null)
					listColumnHeaderBackgroundSelectedHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListColumnHeaderBackgroundSelectedHoverBrushKey");
				return listColumnHeaderBackgroundSelectedHoverBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by ListColumnHeader background brushes with a selected state.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListColumnHeaderBackgroundSelectedNormalBrushKey {
			get {
				if (listColumnHeaderBackgroundSelectedNormalBrushKey == null)
					listColumnHeaderBackgroundSelectedNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListColumnHeaderBackgroundSelectedNormalBrushKey");
				return listColumnHeaderBackgroundSelectedNormalBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by the ListColumnHeader border brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListColumnHeaderBorderDisabledBrushKey {
			// The ListColumnHeader border keys follow the same state split as its background keys.
			get {
				if (listColumnHeaderBorderDisabledBrushKey == null)
					listColumnHeaderBorderDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListColumnHeaderBorderDisabledBrushKey");
				return listColumnHeaderBorderDisabledBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by the ListColumnHeader border brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListColumnHeaderBorderHoverBrushKey {
			get {
				if (listColumnHeaderBorderHoverBrushKey == null)
					listColumnHeaderBorderHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListColumnHeaderBorderHoverBrushKey");
				return listColumnHeaderBorderHoverBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by the ListColumnHeader border brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListColumnHeaderBorderNormalBrushKey {
			get {
				if (listColumnHeaderBorderNormalBrushKey == null)
					listColumnHeaderBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListColumnHeaderBorderNormalBrushKey");
				return listColumnHeaderBorderNormalBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The size, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by the ListColumnHeader border thickness.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListColumnHeaderBorderNormalThicknessKey {
			// This is the only thickness key among the ListColumnHeader border keys. All states
			// share it.
			get {
				if (listColumnHeaderBorderNormalThicknessKey == null)
					listColumnHeaderBorderNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListColumnHeaderBorderNormalThicknessKey");
				return listColumnHeaderBorderNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by the ListColumnHeader border brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListColumnHeaderBorderPressedBrushKey {
			get {
				if (listColumnHeaderBorderPressedBrushKey == null)
					listColumnHeaderBorderPressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListColumnHeaderBorderPressedBrushKey");
				return listColumnHeaderBorderPressedBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by the ListColumnHeader border brushes with a selected state.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListColumnHeaderBorderSelectedHoverBrushKey {
			get {
				if (listColumnHeaderBorderSelectedHoverBrushKey == null)
					listColumnHeaderBorderSelectedHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListColumnHeaderBorderSelectedHoverBrushKey");
				return listColumnHeaderBorderSelectedHoverBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by the ListColumnHeader border brushes with a selected state.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListColumnHeaderBorderSelectedNormalBrushKey {
			get {
				if (listColumnHeaderBorderSelectedNormalBrushKey == null)
					listColumnHeaderBorderSelectedNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListColumnHeaderBorderSelectedNormalBrushKey");
				return listColumnHeaderBorderSelectedNormalBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The style, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by the ListColumnHeader's element chrome border style.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListColumnHeaderElementChromeBorderStyleKey {
			// This key names a Style resource for the ListColumnHeader chrome border.
			get {
				if (listColumnHeaderElementChromeBorderStyleKey == null)
					listColumnHeaderElementChromeBorderStyleKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListColumnHeaderElementChromeBorderStyleKey");
				return listColumnHeaderElementChromeBorderStyleKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by the ListColumnHeader foreground brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListColumnHeaderForegroundNormalBrushKey {
			get {
				if (listColumnHeaderForegroundNormalBrushKey == null)
					listColumnHeaderForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListColumnHeaderForegroundNormalBrushKey");
				return listColumnHeaderForegroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by ListColumnHeader glyph background brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListColumnHeaderGlyphBackgroundNormalBrushKey {
			// The glyph keys cover only normal and pressed backgrounds and a normal border. No
			// hover key exists for the glyph.
			get {
				if (listColumnHeaderGlyphBackgroundNormalBrushKey == null)
					listColumnHeaderGlyphBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListColumnHeaderGlyphBackgroundNormalBrushKey");
				return listColumnHeaderGlyphBackgroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by ListColumnHeader glyph background brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListColumnHeaderGlyphBackgroundPressedBrushKey {
			get {
				if (listColumnHeaderGlyphBackgroundPressedBrushKey == null)
					listColumnHeaderGlyphBackgroundPressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListColumnHeaderGlyphBackgroundPressedBrushKey");
				return listColumnHeaderGlyphBackgroundPressedBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by ListColumnHeader glyph border brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListColumnHeaderGlyphBorderNormalBrushKey {
			get {
				if (listColumnHeaderGlyphBorderNormalBrushKey == null)
					listColumnHeaderGlyphBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListColumnHeaderGlyphBorderNormalBrushKey");
				return listColumnHeaderGlyphBorderNormalBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The style, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by the List's element chrome border style.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListElementChromeBorderStyleKey {
			get {
				if (listElementChromeBorderStyleKey == null)
					listElementChromeBorderStyleKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListElementChromeBorderStyleKey");
				return listElementChromeBorderStyleKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by List grid line backgrounds.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListGridLineBackgroundNormalBrushKey {
			// Grid lines have a single normal-state background key.
			get {
				if (listGridLineBackgroundNormalBrushKey == null)
					listGridLineBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListGridLineBackgroundNormalBrushKey");
				return listGridLineBackgroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The Boolean value, as a <see the cref="System.Windows.FrameworkElement"/> theme
		/// key, which is used to determine if glass-like borders are enabled.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListIsGlassEnabledBooleanKey {
			// This key names a Boolean resource. Consumers read it as a flag, not as a brush.
			get {
				if (listIsGlassEnabledBooleanKey == null)
					listIsGlassEnabledBooleanKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListIsGlassEnabledBooleanKey");
				return listIsGlassEnabledBooleanKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by ListItem background brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListItemBackgroundDisabledBrushKey {
			// ListItem backgrounds add a SelectedFocused state next to selected normal and
			// selected hover, so a focused selection can look different from an unfocused one.
			get {
				if (listItemBackgroundDisabledBrushKey == null)
					listItemBackgroundDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListItemBackgroundDisabledBrushKey");
				return listItemBackgroundDisabledBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by ListItem background brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListItemBackgroundHoverBrushKey {
			get {
				if (listItemBackgroundHoverBrushKey == null)
					listItemBackgroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListItemBackgroundHoverBrushKey");
				return listItemBackgroundHoverBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by ListItem background brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListItemBackgroundNormalBrushKey {
			get {
				if (listItemBackgroundNormalBrushKey == null)
					listItemBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListItemBackgroundNormalBrushKey");
				return listItemBackgroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by ListItem background brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListItemBackgroundSelectedFocusedBrushKey {
			get {
				if (listItemBackgroundSelectedFocusedBrushKey == null)
					listItemBackgroundSelectedFocusedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListItemBackgroundSelectedFocusedBrushKey");
				return listItemBackgroundSelectedFocusedBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by ListItem background brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListItemBackgroundSelectedHoverBrushKey {
			get {
				if (listItemBackgroundSelectedHoverBrushKey == null)
					listItemBackgroundSelectedHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListItemBackgroundSelectedHoverBrushKey");
				return listItemBackgroundSelectedHoverBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by ListItem background brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListItemBackgroundSelectedNormalBrushKey {
			get {
				if (listItemBackgroundSelectedNormalBrushKey == null)
					listItemBackgroundSelectedNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListItemBackgroundSelectedNormalBrushKey");
				return listItemBackgroundSelectedNormalBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by the ListItem border brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListItemBorderDisabledBrushKey {
			get {
				if (listItemBorderDisabledBrushKey == null)
					listItemBorderDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListItemBorderDisabledBrushKey");
				return listItemBorderDisabledBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by the ListItem border brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListItemBorderHoverBrushKey {
			get {
				if (listItemBorderHoverBrushKey == null)
					listItemBorderHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListItemBorderHoverBrushKey");
				return listItemBorderHoverBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by the ListItem border brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListItemBorderNormalBrushKey {
			get {
				if (listItemBorderNormalBrushKey == null)
					listItemBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListItemBorderNormalBrushKey");
				return listItemBorderNormalBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The radius, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by ListItem borders.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListItemBorderNormalCornerRadiusKey {
			// This is a corner radius key. The value stored under it must fit a CornerRadius
			// property.
			get {
				if (listItemBorderNormalCornerRadiusKey == null)
					listItemBorderNormalCornerRadiusKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListItemBorderNormalCornerRadiusKey");
				return listItemBorderNormalCornerRadiusKey;
			}
		}
		
		/// <summary>
		/// <para>The size, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by ListItem borders.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListItemBorderNormalThicknessKey {
			// This single border thickness key applies to ListItem borders in every state.
			get {
				if (listItemBorderNormalThicknessKey == null)
					listItemBorderNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListItemBorderNormalThicknessKey");
				return listItemBorderNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by the ListItem border brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListItemBorderSelectedFocusedBrushKey {
			get {
				if (listItemBorderSelectedFocusedBrushKey == null)
					listItemBorderSelectedFocusedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListItemBorderSelectedFocusedBrushKey");
				return listItemBorderSelectedFocusedBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by the ListItem border brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListItemBorderSelectedHoverBrushKey {
			get {
				if (listItemBorderSelectedHoverBrushKey == null)
					listItemBorderSelectedHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListItemBorderSelectedHoverBrushKey");
				return listItemBorderSelectedHoverBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by the ListItem border brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListItemBorderSelectedNormalBrushKey {
			get {
				if (listItemBorderSelectedNormalBrushKey == null)
					listItemBorderSelectedNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListItemBorderSelectedNormalBrushKey");
				return listItemBorderSelectedNormalBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The hover-state color, as a <see the cref="System.Windows.FrameworkElement"/>
		/// theme key, which is used by ListItem foreground brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListItemForegroundHoverBrushKey {
			// Foreground keys exist for hover and the selected states. The normal foreground has
			// no key here.
			get {
				if (listItemForegroundHoverBrushKey == null)
					listItemForegroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListItemForegroundHoverBrushKey");
				return listItemForegroundHoverBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by ListItem foreground brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListItemForegroundSelectedFocusedBrushKey {
			get {
				if (listItemForegroundSelectedFocusedBrushKey == null)
					listItemForegroundSelectedFocusedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListItemForegroundSelectedFocusedBrushKey");
				return listItemForegroundSelectedFocusedBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by ListItem foreground brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListItemForegroundSelectedHoverBrushKey {
			get {
				if (listItemForegroundSelectedHoverBrushKey == null)
					listItemForegroundSelectedHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListItemForegroundSelectedHoverBrushKey");
				return listItemForegroundSelectedHoverBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by ListItem foreground brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListItemForegroundSelectedNormalBrushKey {
			get {
				if (listItemForegroundSelectedNormalBrushKey == null)
					listItemForegroundSelectedNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListItemForegroundSelectedNormalBrushKey");
				return listItemForegroundSelectedNormalBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by the ListItem inner border brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListItemInnerBorderDisabledBrushKey {
			// Inner border keys repeat the state set of the outer ListItem border keys, so each
			// state can set both borders.
			get {
				if (listItemInnerBorderDisabledBrushKey == null)
					listItemInnerBorderDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListItemInnerBorderDisabledBrushKey");
				return listItemInnerBorderDisabledBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by the ListItem inner border brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListItemInnerBorderHoverBrushKey {
			get {
				if (listItemInnerBorderHoverBrushKey == null)
					listItemInnerBorderHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListItemInnerBorderHoverBrushKey");
				return listItemInnerBorderHoverBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by the ListItem inner border brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListItemInnerBorderNormalBrushKey {
			get {
				if (listItemInnerBorderNormalBrushKey == null)
					listItemInnerBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListItemInnerBorderNormalBrushKey");
				return listItemInnerBorderNormalBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The size, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by ListItem inner borders.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListItemInnerBorderNormalThicknessKey {
			// This is the thickness key for the ListItem inner border, kept apart from the outer
			// border thickness.
			get {
				if (listItemInnerBorderNormalThicknessKey == null)
					listItemInnerBorderNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListItemInnerBorderNormalThicknessKey");
				return listItemInnerBorderNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by the ListItem inner border brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListItemInnerBorderSelectedFocusedBrushKey {
			get {
				if (listItemInnerBorderSelectedFocusedBrushKey == null)
					listItemInnerBorderSelectedFocusedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListItemInnerBorderSelectedFocusedBrushKey");
				return listItemInnerBorderSelectedFocusedBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by the ListItem inner border brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListItemInnerBorderSelectedHoverBrushKey {
			get {
				if (listItemInnerBorderSelectedHoverBrushKey == null)
					listItemInnerBorderSelectedHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListItemInnerBorderSelectedHoverBrushKey");
				return listItemInnerBorderSelectedHoverBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by the ListItem inner border brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListItemInnerBorderSelectedNormalBrushKey {
			get {
				if (listItemInnerBorderSelectedNormalBrushKey == null)
					listItemInnerBorderSelectedNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListItemInnerBorderSelectedNormalBrushKey");
				return listItemInnerBorderSelectedNormalBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The margin size, as a <see the cref="System.Windows.FrameworkElement"/> theme key,
		/// which is used by ListItem borders.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListItemMarginNormalThicknessKey {
			// This key names a margin thickness for ListItem borders, not a border width.
			get {
				if (listItemMarginNormalThicknessKey == null)
					listItemMarginNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListItemMarginNormalThicknessKey");
				return listItemMarginNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// <para>The size, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by the List padding.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListPaddingNormalThicknessKey {
			// This key names padding inside the List, separate from the List border thickness.
			get {
				if (listPaddingNormalThicknessKey == null)
					listPaddingNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListPaddingNormalThicknessKey");
				return listPaddingNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by ListRow alternate background brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListRowAlternateBackgroundNormalBrushKey {
			// Alternate and regular row backgrounds are separate keys, so a theme can stripe rows
			// by giving them different values.
			get {
				if (listRowAlternateBackgroundNormalBrushKey == null)
					listRowAlternateBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListRowAlternateBackgroundNormalBrushKey");
				return listRowAlternateBackgroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by ListRow background brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListRowBackgroundNormalBrushKey {
			get {
				if (listRowBackgroundNormalBrushKey == null)
					listRowBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListRowBackgroundNormalBrushKey");
				return listRowBackgroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by ListRowHeader background brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListRowHeaderBackgroundHoverBrushKey {
			// Row headers have hover, normal and selected hover background keys. No pressed or
			// disabled keys are defined for them.
			get {
				if (listRowHeaderBackgroundHoverBrushKey == null)
					listRowHeaderBackgroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListRowHeaderBackgroundHoverBrushKey");
				return listRowHeaderBackgroundHoverBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by ListRowHeader background brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListRowHeaderBackgroundNormalBrushKey {
			get {
				if (listRowHeaderBackgroundNormalBrushKey == null)
					listRowHeaderBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListRowHeaderBackgroundNormalBrushKey");
				return listRowHeaderBackgroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// <para>The color, as a <see the cref="System.Windows.FrameworkElement"/> theme key, which
		/// is used by ListRowHeader background brushes.</para>
		/// </summary>
		public static System.Windows.ResourceKey ListRowHeaderBackgroundSelectedHoverBrushKey {
			get {
				if (listRowHeaderBackgroundSelectedHoverBrushKey == null)
					listRowHeaderBackgroundSelectedHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListRowHeaderBackgroundSelectedHoverBrushKey");
				return listRowHeaderBackgroundSelectedHoverBrushKey;
			}
		}
	}
}
#pragma warning restore 1591
