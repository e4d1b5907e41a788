namespace QuaneniaSoftware.Windows.Themes {
	using System.Windows;
	
	/// <summary>
	/// Provides keys for access and override of theme assets.
	/// </summary>
	public static partial class AssetResourceKeys {
		
		/// <summary>
		/// Gets the resource key for styling the active focused item including subitems of a tab control within an MDI container.
		/// </summary>
		/// <value>The resource key for styling the active focused item including subitems of a tab control within an MDI container.</value>
		public static System.Windows.ResourceKey TabbedMdiContainerTabItemForegroundActiveFocusedBrushKey {
			// The key is built on the first read and the same instance is returned on every later
			// read. If two threads race here, each may build its own instance. Lookups still match
			// because ComponentResourceKey compares by owner type and id, not by reference.
			get {
				if ((tabbedMdiContainerTabItemForegroundActiveFocusedBrushKey == null)) {
					// The id string must match, character for character, the id used where themes
					// define or override this asset. If either side is renamed alone, the lookup
					// finds nothing and the default resource is not replaced.
					tabbedMdiContainerTabItemForegroundActiveFocusedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabbedMdiContainerTabItemForegroundActiveFocusedBrushKey");
				}
				return tabbedMdiContainerTabItemForegroundActiveFocusedBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the active selected item including subitems of a tab control within an MDI container.
		/// </summary>
		/// <value>The resource key for styling the active selected item including subitems of a tab control within an MDI container.</value>
		public static System.Windows.ResourceKey TabbedMdiContainerTabItemForegroundActiveSelectedBrushKey {
			get {
				if ((tabbedMdiContainerTabItemForegroundActiveSelectedBrushKey == null)) {
					// Same pattern as above: the id equals the property name. Keeping the two
					// equal lets callers and XAML use one name.
					tabbedMdiContainerTabItemForegroundActiveSelectedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabbedMdiContainerTabItemForegroundActiveSelectedBrushKey");
				}
				return tabbedMdiContainerTabItemForegroundActiveSelectedBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the disabled item including subitems of a tab control within an MDI container.
		/// </summary>
		/// <value>The resource key for styling the disabled item including subitems of a tab control within an MDI container.</value>
		public static System.Windows.ResourceKey TabbedMdiContainerTabItemForegroundDisabledBrushKey {
			get {
				if ((tabbedMdiContainerTabItemForegroundDisabledBrushKey == null)) {
					tabbedMdiContainerTabItemForegroundDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabbedMdiContainerTabItemForegroundDisabledBrushKey");
				}
				return tabbedMdiContainerTabItemForegroundDisabledBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the hover item including subitems of a tab control within an MDI container.
		/// </summary>
		/// <value>The resource key for styling the hover item including subitems of a tab control within an MDI container.</value>
		public static System.Windows.ResourceKey TabbedMdiContainerTabItemForegroundHoverBrushKey {
			get {
				if ((tabbedMdiContainerTabItemForegroundHoverBrushKey == null)) {
					// Hover, disabled, normal and the selected variants are separate keys. A theme
					// that overrides one state leaves the others at their own values.
					tabbedMdiContainerTabItemForegroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabbedMdiContainerTabItemForegroundHoverBrushKey");
				}
				return tabbedMdiContainerTabItemForegroundHoverBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the inactive selected item including subitems of a tab control within an MDI container.
		/// </summary>
		/// <value>The resource key for styling the inactive selected item including subitems of a tab control within an MDI container.</value>
		public static System.Windows.ResourceKey TabbedMdiContainerTabItemForegroundInactiveSelectedBrushKey {
			get {
				if ((tabbedMdiContainerTabItemForegroundInactiveSelectedBrushKey == null)) {
					tabbedMdiContainerTabItemForegroundInactiveSelectedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabbedMdiContainerTabItemForegroundInactiveSelectedBrushKey");
				}
				return tabbedMdiContainerTabItemForegroundInactiveSelectedBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the normal item including subitems of a tab control within an MDI container.
		/// </summary>
		/// <value>The resource key for styling the normal item including subitems of a tab control within an MDI container.</value>
		public static System.Windows.ResourceKey TabbedMdiContainerTabItemForegroundNormalBrushKey {
			get {
				if ((tabbedMdiContainerTabItemForegroundNormalBrushKey == null)) {
					tabbedMdiContainerTabItemForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabbedMdiContainerTabItemForegroundNormalBrushKey");
				}
				return tabbedMdiContainerTabItemForegroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the background of the tab item glyph when active focused.
		/// </summary>
		/// <value>The resource key for styling the background of the tab item glyph when active focused.</value>
		public static System.Windows.ResourceKey TabbedMdiContainerTabItemGlyphBackgroundActiveFocusedBrushKey {
			get {
				if ((tabbedMdiContainerTabItemGlyphBackgroundActiveFocusedBrushKey == null)) {
					// Glyph background keys follow the same four-state split as the foreground
					// keys, except there is no normal or disabled glyph key here.
					tabbedMdiContainerTabItemGlyphBackgroundActiveFocusedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabbedMdiContainerTabItemGlyphBackgroundActiveFocusedBrushKey");
				}
				return tabbedMdiContainerTabItemGlyphBackgroundActiveFocusedBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the background of the tab item glyph when active selected.
		/// </summary>
		/// <value>The resource key for styling the background of the tab item glyph when active selected.</value>
		public static System.Windows.ResourceKey TabbedMdiContainerTabItemGlyphBackgroundActiveSelectedBrushKey {
			get {
				if ((tabbedMdiContainerTabItemGlyphBackgroundActiveSelectedBrushKey == null)) {
					tabbedMdiContainerTabItemGlyphBackgroundActiveSelectedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabbedMdiContainerTabItemGlyphBackgroundActiveSelectedBrushKey");
				}
				return tabbedMdiContainerTabItemGlyphBackgroundActiveSelectedBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the background of the tab item glyph when hovered.
		/// </summary>
		/// <value>The resource key for styling the background of the tab item glyph when hovered.</value>
		public static System.Windows.ResourceKey TabbedMdiContainerTabItemGlyphBackgroundHoverBrushKey {
			get {
				if ((tabbedMdiContainerTabItemGlyphBackgroundHoverBrushKey == null)) {
					tabbedMdiContainerTabItemGlyphBackgroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabbedMdiContainerTabItemGlyphBackgroundHoverBrushKey");
				}
				return tabbedMdiContainerTabItemGlyphBackgroundHoverBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the background of the tab item glyph when inactive selected.
		/// </summary>
		/// <value>The resource key for styling the background of the tab item glyph when inactive selected.</value>
		public static System.Windows.ResourceKey TabbedMdiContainerTabItemGlyphBackgroundInactiveSelectedBrushKey {
			get {
				if ((tabbedMdiContainerTabItemGlyphBackgroundInactiveSelectedBrushKey == null)) {
					tabbedMdiContainerTabItemGlyphBackgroundInactiveSelectedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabbedMdiContainerTabItemGlyphBackgroundInactiveSelectedBrushKey");
				}
				return tabbedMdiContainerTabItemGlyphBackgroundInactiveSelectedBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the spacing between tab items in normal mode.
		/// </summary>
		/// <value>The resource key for styling the spacing between tab items in normal mode.</value>
		public static System.Windows.ResourceKey TabbedMdiContainerTabItemSpacingNormalDoubleKey {
			get {
				if ((tabbedMdiContainerTabItemSpacingNormalDoubleKey == null)) {
					// A key ending in "DoubleKey" is expected to resolve to a double. A resource
					// of another type under this id fails where it is applied as a number.
					tabbedMdiContainerTabItemSpacingNormalDoubleKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabbedMdiContainerTabItemSpacingNormalDoubleKey");
				}
				return tabbedMdiContainerTabItemSpacingNormalDoubleKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the top margin for tab items in normal mode.
		/// </summary>
		/// <value>The resource key for styling the top margin for tab items in normal mode.</value>
		public static System.Windows.ResourceKey TabbedMdiContainerTabItemTopMarginNormalThicknessKey {
			get {
				if ((tabbedMdiContainerTabItemTopMarginNormalThicknessKey == null)) {
					// A key ending in "ThicknessKey" is expected to resolve to a Thickness.
					tabbedMdiContainerTabItemTopMarginNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabbedMdiContainerTabItemTopMarginNormalThicknessKey");
				}
				return tabbedMdiContainerTabItemTopMarginNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the border when in a disabled state.
		/// </summary>
		/// <value>The resource key for styling the border when in a disabled state.</value>
		public static System.Windows.ResourceKey TabControlBorderDisabledBrushKey {
			get {
				if ((tabControlBorderDisabledBrushKey == null)) {
					tabControlBorderDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabControlBorderDisabledBrushKey");
				}
				return tabControlBorderDisabledBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the border when in a normal state.
		/// </summary>
		/// <value>The resource key for styling the border when in a normal state.</value>
		public static System.Windows.ResourceKey TabControlBorderNormalBrushKey {
			get {
				if ((tabControlBorderNormalBrushKey == null)) {
					// TabControlBorderNormalBrushKey and TabControlBorderNormalThicknessKey share
					// a description but differ in id. One names a brush and the other a thickness,
					// so they must not be merged.
					tabControlBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabControlBorderNormalBrushKey");
				}
				return tabControlBorderNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the border when in a normal state.
		/// </summary>
		/// <value>The resource key for styling the border when in a normal state.</value>
		public static System.Windows.ResourceKey TabControlBorderNormalThicknessKey {
			get {
				if ((tabControlBorderNormalThicknessKey == null)) {
					// The thickness counterpart of the brush key above. It uses a distinct id so
					// that both resources can live in one dictionary.
					tabControlBorderNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabControlBorderNormalThicknessKey");
				}
				return tabControlBorderNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the background behind the header controls when in the bottom tab placement.
		/// </summary>
		/// <value>The resource key for styling the background behind the header controls when in the bottom tab placement.</value>
		public static System.Windows.ResourceKey TabControlBottomBackgroundNormalBrushKey {
			get {
				if ((tabControlBottomBackgroundNormalBrushKey == null)) {
					// One background key exists per tab placement: bottom, left, right and top.
					// Each placement looks up only its own key.
					tabControlBottomBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabControlBottomBackgroundNormalBrushKey");
				}
				return tabControlBottomBackgroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for setting the element chrome style to use when the tab control header is overridden.
		/// </summary>
		/// <value>The resource key for setting the element chrome style to use when the tab control header is overridden.</value>
		public static System.Windows.ResourceKey TabControlElementChromeBorderStyleKey {
			get {
				if ((tabControlElementChromeBorderStyleKey == null)) {
					// A key ending in "StyleKey" is expected to resolve to a Style, not a brush.
					tabControlElementChromeBorderStyleKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabControlElementChromeBorderStyleKey");
				}
				return tabControlElementChromeBorderStyleKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the bottom margin between the header controls and content.
		/// </summary>
		/// <value>The resource key for styling the bottom margin between the header controls and content.</value>
		public static System.Windows.ResourceKey TabControlHeaderBottomMarginNormalThicknessKey {
			get {
				if ((tabControlHeaderBottomMarginNormalThicknessKey == null)) {
					tabControlHeaderBottomMarginNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabControlHeaderBottomMarginNormalThicknessKey");
				}
				return tabControlHeaderBottomMarginNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the left margin between the header controls and edge of the tab controls.
		/// </summary>
		/// <value>The resource key for styling the left margin between the header controls and edge of the tab controls.</value>
		public static System.Windows.ResourceKey TabControlHeaderLeftMarginNormalThicknessKey {
			get {
				if ((tabControlHeaderLeftMarginNormalThicknessKey == null)) {
					tabControlHeaderLeftMarginNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabControlHeaderLeftMarginNormalThicknessKey");
				}
				return tabControlHeaderLeftMarginNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the right margin between the header controls and edge of the tab controls.
		/// </summary>
		/// <value>The resource key for styling the right margin between the header controls and edge of the tab controls.</value>
		public static System.Windows.ResourceKey TabControlHeaderRightMarginNormalThicknessKey {
			get {
				if ((tabControlHeaderRightMarginNormalThicknessKey == null)) {
					tabControlHeaderRightMarginNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabControlHeaderRightMarginNormalThicknessKey");
				}
				return tabControlHeaderRightMarginNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the top margin between the header controls and edge of the tab controls.
		/// </summary>
		/// <value>The resource key for styling the top margin between the header controls and edge of the tab controls.</value>
		public static System.Windows.ResourceKey TabControlHeaderTopMarginNormalThicknessKey {
			get {
				if ((tabControlHeaderTopMarginNormalThicknessKey == null)) {
					tabControlHeaderTopMarginNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabControlHeaderTopMarginNormalThicknessKey");
				}
				return tabControlHeaderTopMarginNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for the highlight color for a tab item, specifically the two outer pixel rows on each side for the default style configured for the DevComponents Visual Studio close button look.
		/// </summary>
		/// <value>The resource key for the highlight color for a tab item, specifically the two outer pixel rows on each side for the default style configured for the DevComponents Visual Studio close button look.</value>
		public static System.Windows.ResourceKey TabControlHighlightNormalBrushKey {
			get {
				if ((tabControlHighlightNormalBrushKey == null)) {
					// This highlight brush is separate from the TabItem highlight keys. Overriding
					// one does not change the other.
					tabControlHighlightNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabControlHighlightNormalBrushKey");
				}
				return tabControlHighlightNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the background behind the header controls when in the left tab placement.
		/// </summary>
		/// <value>The resource key for styling the background behind the header controls when in the left tab placement.</value>
		public static System.Windows.ResourceKey TabControlLeftBackgroundNormalBrushKey {
			get {
				if ((tabControlLeftBackgroundNormalBrushKey == null)) {
					tabControlLeftBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabControlLeftBackgroundNormalBrushKey");
				}
				return tabControlLeftBackgroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the padding between the control edge and content.
		/// </summary>
		/// <value>The resource key for styling the padding between the control edge and content.</value>
		public static System.Windows.ResourceKey TabControlPaddingNormalThicknessKey {
			get {
				if ((tabControlPaddingNormalThicknessKey == null)) {
					tabControlPaddingNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabControlPaddingNormalThicknessKey");
				}
				return tabControlPaddingNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the background behind the header controls when in the right tab placement.
		/// </summary>
		/// <value>The resource key for styling the background behind the header controls when in the right tab placement.</value>
		public static System.Windows.ResourceKey TabControlRightBackgroundNormalBrushKey {
			get {
				if ((tabControlRightBackgroundNormalBrushKey == null)) {
					tabControlRightBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabControlRightBackgroundNormalBrushKey");
				}
				return tabControlRightBackgroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the background behind the header controls when in the top tab placement.
		/// </summary>
		/// <value>The resource key for styling the background behind the header controls when in the top tab placement.</value>
		public static System.Windows.ResourceKey TabControlTopBackgroundNormalBrushKey {
			get {
				if ((tabControlTopBackgroundNormalBrushKey == null)) {
					tabControlTopBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabControlTopBackgroundNormalBrushKey");
				}
				return tabControlTopBackgroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the background color when the tab item is disabled.
		/// </summary>
		/// <value>The resource key for styling the background color when the tab item is disabled.</value>
		public static System.Windows.ResourceKey TabItemBackgroundDisabledBrushKey {
			get {
				if ((tabItemBackgroundDisabledBrushKey == null)) {
					tabItemBackgroundDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemBackgroundDisabledBrushKey");
				}
				return tabItemBackgroundDisabledBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the background color when the tab item is hovered.
		/// </summary>
		/// <value>The resource key for styling the background color when the tab item is hovered.</value>
		public static System.Windows.ResourceKey TabItemBackgroundHoverBrushKey {
			get {
				if ((tabItemBackgroundHoverBrushKey == null)) {
					tabItemBackgroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemBackgroundHoverBrushKey");
				}
				return tabItemBackgroundHoverBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the background color when the tab item is in its normal state.
		/// </summary>
		/// <value>The resource key for styling the background color when the tab item is in its normal state.</value>
		public static System.Windows.ResourceKey TabItemBackgroundNormalBrushKey {
			get {
				if ((tabItemBackgroundNormalBrushKey == null)) {
					tabItemBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemBackgroundNormalBrushKey");
				}
				return tabItemBackgroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the background color when the tab item is selected and hovered.
		/// </summary>
		/// <value>The resource key for styling the background color when the tab item is selected and hovered.</value>
		public static System.Windows.ResourceKey TabItemBackgroundSelectedHoverBrushKey {
			get {
				if ((tabItemBackgroundSelectedHoverBrushKey == null)) {
					tabItemBackgroundSelectedHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemBackgroundSelectedHoverBrushKey");
				}
				return tabItemBackgroundSelectedHoverBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the background color when the tab item is selected and normal.
		/// </summary>
		/// <value>The resource key for styling the background color when the tab item is selected and normal.</value>
		public static System.Windows.ResourceKey TabItemBackgroundSelectedNormalBrushKey {
			get {
				if ((tabItemBackgroundSelectedNormalBrushKey == null)) {
					tabItemBackgroundSelectedNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemBackgroundSelectedNormalBrushKey");
				}
				return tabItemBackgroundSelectedNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the border when the tab item is disabled.
		/// </summary>
		/// <value>The resource key for styling the border when the tab item is disabled.</value>
		public static System.Windows.ResourceKey TabItemBorderDisabledBrushKey {
			get {
				if ((tabItemBorderDisabledBrushKey == null)) {
					tabItemBorderDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemBorderDisabledBrushKey");
				}
				return tabItemBorderDisabledBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the border when the tab item is hovered.
		/// </summary>
		/// <value>The resource key for styling the border when the tab item is hovered.</value>
		public static System.Windows.ResourceKey TabItemBorderHoverBrushKey {
			get {
				if ((tabItemBorderHoverBrushKey == null)) {
					tabItemBorderHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemBorderHoverBrushKey");
				}
				return tabItemBorderHoverBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the border when the tab item is in its normal state.
		/// </summary>
		/// <value>The resource key for styling the border when the tab item is in its normal state.</value>
		public static System.Windows.ResourceKey TabItemBorderNormalBrushKey {
			get {
				if ((tabItemBorderNormalBrushKey == null)) {
					tabItemBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemBorderNormalBrushKey");
				}
				return tabItemBorderNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the border corner radius in its normal state.
		/// </summary>
		/// <value>The resource key for styling the border corner radius in its normal state.</value>
		public static System.Windows.ResourceKey TabItemBorderNormalCornerRadiusKey {
			get {
				if ((tabItemBorderNormalCornerRadiusKey == null)) {
					// A key ending in "CornerRadiusKey" is expected to resolve to a CornerRadius.
					tabItemBorderNormalCornerRadiusKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemBorderNormalCornerRadiusKey");
				}
				return tabItemBorderNormalCornerRadiusKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the border thickness in its normal state.
		/// </summary>
		/// <value>The resource key for styling the border thickness in its normal state.</value>
		public static System.Windows.ResourceKey TabItemBorderNormalThicknessKey {
			get {
				if ((tabItemBorderNormalThicknessKey == null)) {
					tabItemBorderNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemBorderNormalThicknessKey");
				}
				return tabItemBorderNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the border when the tab item is selected and hovered.
		/// </summary>
		/// <value>The resource key for styling the border when the tab item is selected and hovered.</value>
		public static System.Windows.ResourceKey TabItemBorderSelectedHoverBrushKey {
			get {
				if ((tabItemBorderSelectedHoverBrushKey == null)) {
					tabItemBorderSelectedHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemBorderSelectedHoverBrushKey");
				}
				return tabItemBorderSelectedHoverBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the border when the tab item is selected and normal.
		/// </summary>
		/// <value>The resource key for styling the border when the tab item is selected and normal.</value>
		public static System.Windows.ResourceKey TabItemBorderSelectedNormalBrushKey {
			get {
				if ((tabItemBorderSelectedNormalBrushKey == null)) {
					tabItemBorderSelectedNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemBorderSelectedNormalBrushKey");
				}
				return tabItemBorderSelectedNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the highlight color around the selected tab item when the tab item is disabled.
		/// </summary>
		/// <value>The resource key for styling the highlight color around the selected tab item when the tab item is disabled.</value>
		public static System.Windows.ResourceKey TabItemHighlightDisabledBrushKey {
			get {
				if ((tabItemHighlightDisabledBrushKey == null)) {
					tabItemHighlightDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemHighlightDisabledBrushKey");
				}
				return tabItemHighlightDisabledBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the highlight color around the tab item when the tab item is hovered.
		/// </summary>
		/// <value>The resource key for styling the highlight color around the tab item when the tab item is hovered.</value>
		public static System.Windows.ResourceKey TabItemHighlightHoverBrushKey {
			get {
				if ((tabItemHighlightHoverBrushKey == null)) {
					tabItemHighlightHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemHighlightHoverBrushKey");
				}
				return tabItemHighlightHoverBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the highlight color around the tab item when the tab item is in its normal state.
		/// </summary>
		/// <value>The resource key for styling the highlight color around the tab item when the tab item is in its normal state.</value>
		public static System.Windows.ResourceKey TabItemHighlightNormalBrushKey {
			get {
				if ((tabItemHighlightNormalBrushKey == null)) {
					tabItemHighlightNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemHighlightNormalBrushKey");
				}
				return tabItemHighlightNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the highlight color around the selected tab item when the tab item is hovered.
		/// </summary>
		/// <value>The resource key for styling the highlight color around the selected tab item when the tab item is hovered.</value>
		public static System.Windows.ResourceKey TabItemHighlightSelectedHoverBrushKey {
			get {
				if ((tabItemHighlightSelectedHoverBrushKey == null)) {
					tabItemHighlightSelectedHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemHighlightSelectedHoverBrushKey");
				}
				return tabItemHighlightSelectedHoverBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the highlight color around the selected tab item when the tab item is in its normal state.
		/// </summary>
		/// <value>The resource key for styling the highlight color around the selected tab item when the tab item is in its normal state.</value>
		public static System.Windows.ResourceKey TabItemHighlightSelectedNormalBrushKey {
			get {
				if ((tabItemHighlightSelectedNormalBrushKey == null)) {
					tabItemHighlightSelectedNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemHighlightSelectedNormalBrushKey");
				}
				return tabItemHighlightSelectedNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the padding between the border and content in its normal state.
		/// </summary>
		/// <value>The resource key for styling the padding between the border and content in its normal state.</value>
		public static System.Windows.ResourceKey TabItemPaddingNormalThicknessKey {
			get {
				if ((tabItemPaddingNormalThicknessKey == null)) {
					tabItemPaddingNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemPaddingNormalThicknessKey");
				}
				return tabItemPaddingNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the background of a task card in its normal state.
		/// </summary>
		/// <value>The resource key for styling the background of a task card in its normal state.</value>
		public static System.Windows.ResourceKey TaskCardBackgroundNormalBrushKey {
			get {
				if ((taskCardBackgroundNormalBrushKey == null)) {
					taskCardBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TaskCardBackgroundNormalBrushKey");
				}
				return taskCardBackgroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the border brush of the task card in its normal state.
		/// </summary>
		/// <value>The resource key for styling the border brush of the task card in its normal state.</value>
		public static System.Windows.ResourceKey TaskCardBorderNormalBrushKey {
			get {
				if ((taskCardBorderNormalBrushKey == null)) {
					taskCardBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TaskCardBorderNormalBrushKey");
				}
				return taskCardBorderNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the border thickness of the task card in its normal state.
		/// </summary>
		/// <value>The resource key for styling the border thickness of the task card in its normal state.</value>
		public static System.Windows.ResourceKey TaskCardBorderNormalThicknessKey {
			get {
				if ((taskCardBorderNormalThicknessKey == null)) {
					taskCardBorderNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TaskCardBorderNormalThicknessKey");
				}
				return taskCardBorderNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the background of a task column in its normal state.
		/// </summary>
		/// <value>The resource key for styling the background of a task column in its normal state.</value>
		public static System.Windows.ResourceKey TaskColumnBackgroundNormalBrushKey {
			get {
				if ((taskColumnBackgroundNormalBrushKey == null)) {
					taskColumnBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TaskColumnBackgroundNormalBrushKey");
				}
				return taskColumnBackgroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the border brush of the task column in its normal state.
		/// </summary>
		/// <value>The resource key for styling the border brush of the task column in its normal state.</value>
		public static System.Windows.ResourceKey TaskColumnBorderNormalBrushKey {
			get {
				if ((taskColumnBorderNormalBrushKey == null)) {
					taskColumnBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TaskColumnBorderNormalBrushKey");
				}
				return taskColumnBorderNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the border thickness of the task column in its normal state.
		/// </summary>
		/// <value>The resource key for styling the border thickness of the task column in its normal state.</value>
		public static System.Windows.ResourceKey TaskColumnBorderNormalThicknessKey {
			get {
				if ((taskColumnBorderNormalThicknessKey == null)) {
					taskColumnBorderNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TaskColumnBorderNormalThicknessKey");
				}
				return taskColumnBorderNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling theme name information.
		/// </summary>
		/// <value>The resource key for styling theme name.</value>
		public static System.Windows.ResourceKey ThemeNameStringKey {
			get {
				if ((themeNameStringKey == null)) {
					// This key is expected to resolve to a string holding the theme name, not a
					// visual asset.
					themeNameStringKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ThemeNameStringKey");
				}
				return themeNameStringKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the background in when a Thumb is in a normal state.
		/// </summary>
		/// <value>The resource key for styling the background in when a <see cref="T:System.Windows.Controls.Primitives.Thumb" /> is in a normal state.</value>
		public static System.Windows.ResourceKey ThumbBackgroundNormalBrushKey {
			get {
				if ((thumbBackgroundNormalBrushKey == null)) {
					thumbBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ThumbBackgroundNormalBrushKey");
				}
				return thumbBackgroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the dark dark share of the border in when a Thumb is in a normal state.
		/// </summary>
		/// <value>The resource key for styling the dark dark share of the border in when a <see cref="T:System.Windows.Controls.Primitives.Thumb" /> is in a normal state.</value>
		public static System.Windows.ResourceKey ThumbBorderDarkDarkNormalBrushKey {
			get {
				if ((thumbBorderDarkDarkNormalBrushKey == null)) {
					// The four thumb border keys, DarkDark, Dark, LightLight and Light, are
					// distinct ids. Each shade is overridden on its own.
					thumbBorderDarkDarkNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ThumbBorderDarkDarkNormalBrushKey");
				}
				return thumbBorderDarkDarkNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the dark share of the border in when a Thumb is in a normal state.
		/// </summary>
		/// <value>The resource key for styling the dark share of the border in when a <see cref="T:System.Windows.Controls.Primitives.Thumb" /> is in a normal state.</value>
		public static System.Windows.ResourceKey ThumbBorderDarkNormalBrushKey {
			get {
				if ((thumbBorderDarkNormalBrushKey == null)) {
					thumbBorderDarkNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ThumbBorderDarkNormalBrushKey");
				}
				return thumbBorderDarkNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the light light share of the border in when a Thumb is in a normal state.
		/// </summary>
		/// <value>The resource key for styling the light light share of the border in when a <see cref="T:System.Windows.Controls.Primitives.Thumb" /> is in a normal state.</value>
		public static System.Windows.ResourceKey ThumbBorderLightLightNormalBrushKey {
			get {
				if ((thumbBorderLightLightNormalBrushKey == null)) {
					thumbBorderLightLightNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ThumbBorderLightLightNormalBrushKey");
				}
				return thumbBorderLightLightNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the light share of the border in when a Thumb is in a normal state.
		/// </summary>
		/// <value>The resource key for styling the light share of the border in when a <see cref="T:System.Windows.Controls.Primitives.Thumb" /> is in a normal state.</value>
		public static System.Windows.ResourceKey ThumbBorderLightNormalBrushKey {
			get {
				if ((thumbBorderLightNormalBrushKey == null)) {
					thumbBorderLightNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ThumbBorderLightNormalBrushKey");
				}
				return thumbBorderLightNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the corner radius of a tool bar border in its normal state.
		/// </summary>
		/// <value>The resource key for styling the corner radius of a tool bar border in its normal state.</value>
		public static System.Windows.ResourceKey ToolBarBorderNormalCornerRadiusKey {
			get {
				if ((toolBarBorderNormalCornerRadiusKey == null)) {
					// This is the tool bar counterpart of the corner radius key for tab items. The
					// ids differ, so the two are overridden separately.
					toolBarBorderNormalCornerRadiusKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarBorderNormalCornerRadiusKey");
				}
				return toolBarBorderNormalCornerRadiusKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the border thickness of a tool bar in its normal state.
		/// </summary>
		/// <value>The resource key for styling the border thickness of a tool bar in its normal state.</value>
		public static System.Windows.ResourceKey ToolBarBorderNormalThicknessKey {
			get {
				if ((toolBarBorderNormalThicknessKey == null)) {
					toolBarBorderNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarBorderNormalThicknessKey");
				}
				return toolBarBorderNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the background color of a checked tool bar button when the button is hovered.
		/// </summary>
		/// <value>The resource key for styling the background color of a checked tool bar button when the button is hovered.</value>
		public static System.Windows.ResourceKey ToolBarButtonBackgroundCheckedHoverBrushKey {
			get {
				if ((toolBarButtonBackgroundCheckedHoverBrushKey == null)) {
					// The checked and unchecked button states use separate keys, so checked hover
					// and plain hover can differ.
					toolBarButtonBackgroundCheckedHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonBackgroundCheckedHoverBrushKey");
				}
				return toolBarButtonBackgroundCheckedHoverBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the background color of a checked tool bar button when the button is in its normal state.
		/// </summary>
		/// <value>The resource key for styling the background color of a checked tool bar button when the button is in its normal state.</value>
		public static System.Windows.ResourceKey ToolBarButtonBackgroundCheckedNormalBrushKey {
			get {
				if ((toolBarButtonBackgroundCheckedNormalBrushKey == null)) {
					toolBarButtonBackgroundCheckedNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonBackgroundCheckedNormalBrushKey");
				}
				return toolBarButtonBackgroundCheckedNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the background color of a tool bar button when the button is disabled.
		/// </summary>
		/// <value>The resource key for styling the background color of a tool bar button when the button is disabled.</value>
		public static System.Windows.ResourceKey ToolBarButtonBackgroundDisabledBrushKey {
			get {
				if ((toolBarButtonBackgroundDisabledBrushKey == null)) {
					toolBarButtonBackgroundDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonBackgroundDisabledBrushKey");
				}
				return toolBarButtonBackgroundDisabledBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the background color of a tool bar button when the button is hovered.
		/// </summary>
		/// <value>The resource key for styling the background color of a tool bar button when the button is hovered.</value>
		public static System.Windows.ResourceKey ToolBarButtonBackgroundHoverBrushKey {
			get {
				if ((toolBarButtonBackgroundHoverBrushKey == null)) {
					toolBarButtonBackgroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonBackgroundHoverBrushKey");
				}
				return toolBarButtonBackgroundHoverBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the background color of a tool bar button when the button is in its normal state.
		/// </summary>
		/// <value>The resource key for styling the background color of a tool bar button when the button is in its normal state.</value>
		public static System.Windows.ResourceKey ToolBarButtonBackgroundNormalBrushKey {
			get {
				if ((toolBarButtonBackgroundNormalBrushKey == null)) {
					toolBarButtonBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonBackgroundNormalBrushKey");
				}
				return toolBarButtonBackgroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the background color of an opened tool bar button.
		/// </summary>
		/// <value>The resource key for styling the background color of an opened tool bar button.</value>
		public static System.Windows.ResourceKey ToolBarButtonBackgroundOpenedBrushKey {
			get {
				if ((toolBarButtonBackgroundOpenedBrushKey == null)) {
					// The opened state has a single background key and no matching border key
					// among these.
					toolBarButtonBackgroundOpenedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonBackgroundOpenedBrushKey");
				}
				return toolBarButtonBackgroundOpenedBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the background color of a tool bar button when the button is pressed.
		/// </summary>
		/// <value>The resource key for styling the background color of a tool bar button when the button is pressed.</value>
		public static System.Windows.ResourceKey ToolBarButtonBackgroundPressedBrushKey {
			get {
				if ((toolBarButtonBackgroundPressedBrushKey == null)) {
					toolBarButtonBackgroundPressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonBackgroundPressedBrushKey");
				}
				return toolBarButtonBackgroundPressedBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the border color of a checked tool bar button when the button is hovered.
		/// </summary>
		/// <value>The resource key for styling the border color of a checked tool bar button when the button is hovered.</value>
		public static System.Windows.ResourceKey ToolBarButtonBorderCheckedHoverBrushKey {
			get {
				if ((toolBarButtonBorderCheckedHoverBrushKey == null)) {
					toolBarButtonBorderCheckedHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonBorderCheckedHoverBrushKey");
				}
				return toolBarButtonBorderCheckedHoverBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the border color of a checked tool bar button when the button is in its normal state.
		/// </summary>
		/// <value>The resource key for styling the border color of a checked tool bar button when the button is in its normal state.</value>
		public static System.Windows.ResourceKey ToolBarButtonBorderCheckedNormalBrushKey {
			get {
				if ((toolBarButtonBorderCheckedNormalBrushKey == null)) {
					toolBarButtonBorderCheckedNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonBorderCheckedNormalBrushKey");
				}
				return toolBarButtonBorderCheckedNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the border color of a tool bar button when the button is disabled.
		/// </summary>
		/// <value>The resource key for styling the border color of a tool bar button when the button is disabled.</value>
		public static System.Windows.ResourceKey ToolBarButtonBorderDisabledBrushKey {
			get {
				if ((toolBarButtonBorderDisabledBrushKey == null)) {
					toolBarButtonBorderDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonBorderDisabledBrushKey");
				}
				return toolBarButtonBorderDisabledBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the border color of a tool bar button when the button is hovered.
		/// </summary>
		/// <value>The resource key for styling the border color of a tool bar button when the button is hovered.</value>
		public static System.Windows.ResourceKey ToolBarButtonBorderHoverBrushKey {
			get {
				if ((toolBarButtonBorderHoverBrushKey == null)) {
					toolBarButtonBorderHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonBorderHoverBrushKey");
				}
				return toolBarButtonBorderHoverBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the resource key for styling the border color of a tool bar button when the button is in its normal state.
		/// </summary>
		/// <value>The resource key for styling the border color of a tool bar button when the button is in its normal state.</value>
		public static System.Windows.ResourceKey ToolBarButtonBorderNormalBrushKey {
			get {
				if ((toolBarButtonBorderNormalBrushKey == null)) {
					// The last key follows the same rule as the rest: it is built once on first
					// read, and its id equals the property name.
					toolBarButtonBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonBorderNormalBrushKey");
				}
				return toolBarButtonBorderNormalBrushKey;
			}
		}
	}
}
