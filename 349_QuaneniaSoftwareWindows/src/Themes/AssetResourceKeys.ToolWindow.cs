namespace QuaneniaSoftware.Windows.Themes {
	using System.Windows;
	
	/// <summary>
	/// Represents a collection of <see cref="System.Windows.ResourceKey"/> instances.
	/// </summary>
	public static partial class AssetResourceKeys {
		
		/// <summary>
		/// Gets a resource key for accessing the ToolTipBackgroundNormalBrush theme asset.
		/// </summary>
		public static ResourceKey ToolTipBackgroundNormalBrushKey {
			get {
				// Each property creates its key on first read and reuses it afterwards.
				// ComponentResourceKey compares by its type and its ResourceId string, so a theme
				// dictionary entry keyed with the same pair matches this key even though it is a
				// different instance.
				if (toolTipBackgroundNormalBrushKey == null) toolTipBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ToolTipBackgroundNormalBrushKey");
				// After the first read this always returns the cached key, so callers may compare
				// keys by reference as well as by value.
				return toolTipBackgroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the ToolTipBorderNormalBrush theme asset.
		/// </summary>
		public static ResourceKey ToolTipBorderNormalBrushKey {
			get {
				// The ResourceId repeats the property name. Keep the two in step when renaming,
				// because XAML that references the key through x:Static uses the property name,
				// while theme dictionaries match on the string.
				if (toolTipBorderNormalBrushKey == null) toolTipBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ToolTipBorderNormalBrushKey");
				return toolTipBorderNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the ToolTipBorderNormalCornerRadius theme asset.
		/// </summary>
		public static ResourceKey ToolTipBorderNormalCornerRadiusKey {
			get {
				// The CornerRadius suffix marks the type a theme is expected to store under this
				// key. A value of another type fails when it is applied to a Border.CornerRadius
				// setter or binding.
				if (toolTipBorderNormalCornerRadiusKey == null) toolTipBorderNormalCornerRadiusKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ToolTipBorderNormalCornerRadiusKey");
				return toolTipBorderNormalCornerRadiusKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the ToolTipBorderNormalThickness theme asset.
		/// </summary>
		public static ResourceKey ToolTipBorderNormalThicknessKey {
			get {
				// Values stored under a Thickness key are expected to be a
				// System.Windows.Thickness, for example "1" or "1,0,1,1" in XAML.
				if (toolTipBorderNormalThicknessKey == null) toolTipBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ToolTipBorderNormalThicknessKey");
				return toolTipBorderNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the ToolTipForegroundNormalBrush theme asset.
		/// </summary>
		public static ResourceKey ToolTipForegroundNormalBrushKey {
			get {
				if (toolTipForegroundNormalBrushKey == null) toolTipForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ToolTipForegroundNormalBrushKey");
				return toolTipForegroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the ToolTipPaddingNormalThickness theme asset.
		/// </summary>
		public static ResourceKey ToolTipPaddingNormalThicknessKey {
			get {
				// Padding uses the same Thickness type as the border width, but it is looked up
				// under its own key so themes can set the two independently.
				if (toolTipPaddingNormalThicknessKey == null) toolTipPaddingNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ToolTipPaddingNormalThicknessKey");
				return toolTipPaddingNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the ToolWindowContainerTabControlBorderNormalThickness theme asset.
		/// </summary>
		public static ResourceKey ToolWindowContainerTabControlBorderNormalThicknessKey {
			get {
				if (toolWindowContainerTabControlBorderNormalThicknessKey == null) toolWindowContainerTabControlBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabControlBorderNormalThicknessKey");
				return toolWindowContainerTabControlBorderNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the ToolWindowContainerTabControlForegroundNormalBrush theme asset.
		/// </summary>
		public static ResourceKey ToolWindowContainerTabControlForegroundNormalBrushKey {
			get {
				if (toolWindowContainerTabControlForegroundNormalBrushKey == null) toolWindowContainerTabControlForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabControlForegroundNormalBrushKey");
				return toolWindowContainerTabControlForegroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the ToolWindowContainerTabControlHeaderBottomMarginNormalThickness theme asset.
		/// </summary>
		public static ResourceKey ToolWindowContainerTabControlHeaderBottomMarginNormalThicknessKey {
			get {
				// The header margins have separate top and bottom keys, so a theme can change the
				// space on one side of the tab strip without changing the other.
				if (toolWindowContainerTabControlHeaderBottomMarginNormalThicknessKey == null) toolWindowContainerTabControlHeaderBottomMarginNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabControlHeaderBottomMarginNormalThicknessKey");
				return toolWindowContainerTabControlHeaderBottomMarginNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the ToolWindowContainerTabControlHeaderTopMarginNormalThickness theme asset.
		/// </summary>
		public static ResourceKey ToolWindowContainerTabControlHeaderTopMarginNormalThicknessKey {
			get {
				if (toolWindowContainerTabControlHeaderTopMarginNormalThicknessKey == null) toolWindowContainerTabControlHeaderTopMarginNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabControlHeaderTopMarginNormalThicknessKey");
				return toolWindowContainerTabControlHeaderTopMarginNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the ToolWindowContainerTabItemBackgroundHoverBrush theme asset.
		/// </summary>
		public static ResourceKey ToolWindowContainerTabItemBackgroundHoverBrushKey {
			get {
				if (toolWindowContainerTabItemBackgroundHoverBrushKey == null) toolWindowContainerTabItemBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabItemBackgroundHoverBrushKey");
				return toolWindowContainerTabItemBackgroundHoverBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the ToolWindowContainerTabItemBackgroundNormalBrush theme asset.
		/// </summary>
		public static ResourceKey ToolWindowContainerTabItemBackgroundNormalBrushKey {
			get {
				if (toolWindowContainerTabItemBackgroundNormalBrushKey == null) toolWindowContainerTabItemBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabItemBackgroundNormalBrushKey");
				return toolWindowContainerTabItemBackgroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the ToolWindowContainerTabItemBackgroundSelectedBrush theme asset.
		/// </summary>
		public static ResourceKey ToolWindowContainerTabItemBackgroundSelectedBrushKey {
			get {
				// Normal, Hover and Selected are separate keys for the same part. A theme that
				// omits one of them leaves that state without a themed value instead of inheriting
				// another state's brush.
				if (toolWindowContainerTabItemBackgroundSelectedBrushKey == null) toolWindowContainerTabItemBackgroundSelectedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabItemBackgroundSelectedBrushKey");
				return toolWindowContainerTabItemBackgroundSelectedBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the ToolWindowContainerTabItemBorderHoverBrush theme asset.
		/// </summary>
		public static ResourceKey ToolWindowContainerTabItemBorderHoverBrushKey {
			get {
				if (toolWindowContainerTabItemBorderHoverBrushKey == null) toolWindowContainerTabItemBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabItemBorderHoverBrushKey");
				return toolWindowContainerTabItemBorderHoverBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the ToolWindowContainerTabItemBorderNormalBrush theme asset.
		/// </summary>
		public static ResourceKey ToolWindowContainerTabItemBorderNormalBrushKey {
			get {
				if (toolWindowContainerTabItemBorderNormalBrushKey == null) toolWindowContainerTabItemBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabItemBorderNormalBrushKey");
				return toolWindowContainerTabItemBorderNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the ToolWindowContainerTabItemBorderNormalCornerRadius theme asset.
		/// </summary>
		public static ResourceKey ToolWindowContainerTabItemBorderNormalCornerRadiusKey {
			get {
				// The tab item's corner radius is looked up separately from the tooltip's and the
				// window's, so each can be rounded differently.
				if (toolWindowContainerTabItemBorderNormalCornerRadiusKey == null) toolWindowContainerTabItemBorderNormalCornerRadiusKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabItemBorderNormalCornerRadiusKey");
				return toolWindowContainerTabItemBorderNormalCornerRadiusKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the ToolWindowContainerTabItemBorderNormalThickness theme asset.
		/// </summary>
		public static ResourceKey ToolWindowContainerTabItemBorderNormalThicknessKey {
			get {
				if (toolWindowContainerTabItemBorderNormalThicknessKey == null) toolWindowContainerTabItemBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabItemBorderNormalThicknessKey");
				return toolWindowContainerTabItemBorderNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the ToolWindowContainerTabItemBorderSelectedBrush theme asset.
		/// </summary>
		public static ResourceKey ToolWindowContainerTabItemBorderSelectedBrushKey {
			get {
				if (toolWindowContainerTabItemBorderSelectedBrushKey == null) toolWindowContainerTabItemBorderSelectedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabItemBorderSelectedBrushKey");
				return toolWindowContainerTabItemBorderSelectedBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the ToolWindowContainerTabItemBottomMarginNormalThickness theme asset.
		/// </summary>
		public static ResourceKey ToolWindowContainerTabItemBottomMarginNormalThicknessKey {
			get {
				if (toolWindowContainerTabItemBottomMarginNormalThicknessKey == null) toolWindowContainerTabItemBottomMarginNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabItemBottomMarginNormalThicknessKey");
				return toolWindowContainerTabItemBottomMarginNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the ToolWindowContainerTabItemForegroundHoverBrush theme asset.
		/// </summary>
		public static ResourceKey ToolWindowContainerTabItemForegroundHoverBrushKey {
			get {
				if (toolWindowContainerTabItemForegroundHoverBrushKey == null) toolWindowContainerTabItemForegroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabItemForegroundHoverBrushKey");
				return toolWindowContainerTabItemForegroundHoverBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the ToolWindowContainerTabItemForegroundNormalBrush theme asset.
		/// </summary>
		public static ResourceKey ToolWindowContainerTabItemForegroundNormalBrushKey {
			get {
				if (toolWindowContainerTabItemForegroundNormalBrushKey == null) toolWindowContainerTabItemForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabItemForegroundNormalBrushKey");
				return toolWindowContainerTabItemForegroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the ToolWindowContainerTabItemForegroundSelectedBrush theme asset.
		/// </summary>
		public static ResourceKey ToolWindowContainerTabItemForegroundSelectedBrushKey {
			get {
				if (toolWindowContainerTabItemForegroundSelectedBrushKey == null) toolWindowContainerTabItemForegroundSelectedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabItemForegroundSelectedBrushKey");
				return toolWindowContainerTabItemForegroundSelectedBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the ToolWindowContainerTabItemSpacingNormalDouble theme asset.
		/// </summary>
		public static ResourceKey ToolWindowContainerTabItemSpacingNormalDoubleKey {
			get {
				// The Double suffix means the stored value should be a System.Double, for example
				// sys:Double in XAML. An integer literal stored here is an Int32 and fails when it
				// is applied to a double property.
				if (toolWindowContainerTabItemSpacingNormalDoubleKey == null) toolWindowContainerTabItemSpacingNormalDoubleKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabItemSpacingNormalDoubleKey");
				return toolWindowContainerTabItemSpacingNormalDoubleKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the ToolWindowContainerTabItemTopMarginNormalThickness theme asset.
		/// </summary>
		public static ResourceKey ToolWindowContainerTabItemTopMarginNormalThicknessKey {
			get {
				// The top and bottom tab item margins are separate keys, for the same reason as
				// the header margins.
				if (toolWindowContainerTabItemTopMarginNormalThicknessKey == null) toolWindowContainerTabItemTopMarginNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabItemTopMarginNormalThicknessKey");
				return toolWindowContainerTabItemTopMarginNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the ToolWindowTitleBarButtonBorderNormalCornerRadius theme asset.
		/// </summary>
		public static ResourceKey ToolWindowTitleBarButtonBorderNormalCornerRadiusKey {
			get {
				// This key is for title bar buttons of tool windows. It is distinct from the
				// WindowTitleBarButton keys, which belong to main window frames.
				if (toolWindowTitleBarButtonBorderNormalCornerRadiusKey == null) toolWindowTitleBarButtonBorderNormalCornerRadiusKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowTitleBarButtonBorderNormalCornerRadiusKey");
				return toolWindowTitleBarButtonBorderNormalCornerRadiusKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowBackgroundNormalBrush theme asset.
		/// </summary>
		public static ResourceKey WindowBackgroundNormalBrushKey {
			get {
				// This is the first of the main window frame keys. They follow the same Part,
				// Aspect, State, Type order used in the names above.
				if (windowBackgroundNormalBrushKey == null) windowBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowBackgroundNormalBrushKey");
				return windowBackgroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowBorderActiveBrush theme asset.
		/// </summary>
		public static ResourceKey WindowBorderActiveBrushKey {
			get {
				// Active and Inactive pair the window frame with whether the window has focus.
				// Each state has its own key, so a theme needs to supply both.
				if (windowBorderActiveBrushKey == null) windowBorderActiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowBorderActiveBrushKey");
				return windowBorderActiveBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowBorderInactiveBrush theme asset.
		/// </summary>
		public static ResourceKey WindowBorderInactiveBrushKey {
			get {
				if (windowBorderInactiveBrushKey == null) windowBorderInactiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowBorderInactiveBrushKey");
				return windowBorderInactiveBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowBorderNormalCornerRadius theme asset.
		/// </summary>
		public static ResourceKey WindowBorderNormalCornerRadiusKey {
			get {
				// The window's outer border corner radius is separate from
				// WindowControlBorderNormalCornerRadius below, so the frame and the controls
				// inside it can be rounded differently.
				if (windowBorderNormalCornerRadiusKey == null) windowBorderNormalCornerRadiusKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowBorderNormalCornerRadiusKey");
				return windowBorderNormalCornerRadiusKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowBorderNormalThickness theme asset.
		/// </summary>
		public static ResourceKey WindowBorderNormalThicknessKey {
			get {
				if (windowBorderNormalThicknessKey == null) windowBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowBorderNormalThicknessKey");
				return windowBorderNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowControlBorderNormalCornerRadius theme asset.
		/// </summary>
		public static ResourceKey WindowControlBorderNormalCornerRadiusKey {
			get {
				if (windowControlBorderNormalCornerRadiusKey == null) windowControlBorderNormalCornerRadiusKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowControlBorderNormalCornerRadiusKey");
				return windowControlBorderNormalCornerRadiusKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowForegroundNormalBrush theme asset.
		/// </summary>
		public static ResourceKey WindowForegroundNormalBrushKey {
			get {
				if (windowForegroundNormalBrushKey == null) windowForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowForegroundNormalBrushKey");
				return windowForegroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowGlassExtensionBackgroundActiveBrush theme asset.
		/// </summary>
		public static ResourceKey WindowGlassExtensionBackgroundActiveBrushKey {
			get {
				if (windowGlassExtensionBackgroundActiveBrushKey == null) windowGlassExtensionBackgroundActiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowGlassExtensionBackgroundActiveBrushKey");
				return windowGlassExtensionBackgroundActiveBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowHasOuterGlowBoolean theme asset.
		/// </summary>
		public static ResourceKey WindowHasOuterGlowBooleanKey {
			get {
				// The Boolean suffix means the stored value should be a System.Boolean, for
				// example sys:Boolean in XAML. A string "True" stored here is not converted when
				// it is read directly from a resource lookup.
				if (windowHasOuterGlowBooleanKey == null) windowHasOuterGlowBooleanKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowHasOuterGlowBooleanKey");
				return windowHasOuterGlowBooleanKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowInnerBorderBottomActiveBrush theme asset.
		/// </summary>
		public static ResourceKey WindowInnerBorderBottomActiveBrushKey {
			get {
				// The inner border has one key per edge and per activation state, eight in all, so
				// each side of the frame can be coloured on its own.
				if (windowInnerBorderBottomActiveBrushKey == null) windowInnerBorderBottomActiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowInnerBorderBottomActiveBrushKey");
				return windowInnerBorderBottomActiveBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowInnerBorderBottomInactiveBrush theme asset.
		/// </summary>
		public static ResourceKey WindowInnerBorderBottomInactiveBrushKey {
			get {
				if (windowInnerBorderBottomInactiveBrushKey == null) windowInnerBorderBottomInactiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowInnerBorderBottomInactiveBrushKey");
				return windowInnerBorderBottomInactiveBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowInnerBorderLeftActiveBrush theme asset.
		/// </summary>
		public static ResourceKey WindowInnerBorderLeftActiveBrushKey {
			get {
				if (windowInnerBorderLeftActiveBrushKey == null) windowInnerBorderLeftActiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowInnerBorderLeftActiveBrushKey");
				return windowInnerBorderLeftActiveBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowInnerBorderLeftInactiveBrush theme asset.
		/// </summary>
		public static ResourceKey WindowInnerBorderLeftInactiveBrushKey {
			get {
				if (windowInnerBorderLeftInactiveBrushKey == null) windowInnerBorderLeftInactiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowInnerBorderLeftInactiveBrushKey");
				return windowInnerBorderLeftInactiveBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowInnerBorderRightActiveBrush theme asset.
		/// </summary>
		public static ResourceKey WindowInnerBorderRightActiveBrushKey {
			get {
				if (windowInnerBorderRightActiveBrushKey == null) windowInnerBorderRightActiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowInnerBorderRightActiveBrushKey");
				return windowInnerBorderRightActiveBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowInnerBorderRightInactiveBrush theme asset.
		/// </summary>
		public static ResourceKey WindowInnerBorderRightInactiveBrushKey {
			get {
				if (windowInnerBorderRightInactiveBrushKey == null) windowInnerBorderRightInactiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowInnerBorderRightInactiveBrushKey");
				return windowInnerBorderRightInactiveBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowInnerBorderTopActiveBrush theme asset.
		/// </summary>
		public static ResourceKey WindowInnerBorderTopActiveBrushKey {
			get {
				if (windowInnerBorderTopActiveBrushKey == null) windowInnerBorderTopActiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowInnerBorderTopActiveBrushKey");
				return windowInnerBorderTopActiveBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowInnerBorderTopInactiveBrush theme asset.
		/// </summary>
		public static ResourceKey WindowInnerBorderTopInactiveBrushKey {
			get {
				if (windowInnerBorderTopInactiveBrushKey == null) windowInnerBorderTopInactiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowInnerBorderTopInactiveBrushKey");
				return windowInnerBorderTopInactiveBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowIsGlassEnabledBoolean theme asset.
		/// </summary>
		public static ResourceKey WindowIsGlassEnabledBooleanKey {
			get {
				// This is a Boolean switch rather than a brush. Together with the Glass and
				// NonGlass extension background keys, it lets a theme choose which of the two
				// brush families applies.
				if (windowIsGlassEnabledBooleanKey == null) windowIsGlassEnabledBooleanKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowIsGlassEnabledBooleanKey");
				return windowIsGlassEnabledBooleanKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowNonGlassExtensionBackgroundActiveBrush theme asset.
		/// </summary>
		public static ResourceKey WindowNonGlassExtensionBackgroundActiveBrushKey {
			get {
				// The NonGlass extension background has both Active and Inactive keys, while the
				// Glass extension background above has only an Active key.
				if (windowNonGlassExtensionBackgroundActiveBrushKey == null) windowNonGlassExtensionBackgroundActiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowNonGlassExtensionBackgroundActiveBrushKey");
				return windowNonGlassExtensionBackgroundActiveBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowNonGlassExtensionBackgroundInactiveBrush theme asset.
		/// </summary>
		public static ResourceKey WindowNonGlassExtensionBackgroundInactiveBrushKey {
			get {
				if (windowNonGlassExtensionBackgroundInactiveBrushKey == null) windowNonGlassExtensionBackgroundInactiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowNonGlassExtensionBackgroundInactiveBrushKey");
				return windowNonGlassExtensionBackgroundInactiveBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowResizeBorderNormalThickness theme asset.
		/// </summary>
		public static ResourceKey WindowResizeBorderNormalThicknessKey {
			get {
				// The resize border thickness is its own key, separate from
				// WindowBorderNormalThicknessKey, so the grab area can differ from the drawn
				// border width.
				if (windowResizeBorderNormalThicknessKey == null) windowResizeBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowResizeBorderNormalThicknessKey");
				return windowResizeBorderNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowTitleBarBackgroundActiveBrush theme asset.
		/// </summary>
		public static ResourceKey WindowTitleBarBackgroundActiveBrushKey {
			get {
				if (windowTitleBarBackgroundActiveBrushKey == null) windowTitleBarBackgroundActiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarBackgroundActiveBrushKey");
				return windowTitleBarBackgroundActiveBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowTitleBarBackgroundInactiveBrush theme asset.
		/// </summary>
		public static ResourceKey WindowTitleBarBackgroundInactiveBrushKey {
			get {
				if (windowTitleBarBackgroundInactiveBrushKey == null) windowTitleBarBackgroundInactiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarBackgroundInactiveBrushKey");
				return windowTitleBarBackgroundInactiveBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowTitleBarButtonAlternateBackgroundActiveDisabledBrush theme asset.
		/// </summary>
		public static ResourceKey WindowTitleBarButtonAlternateBackgroundActiveDisabledBrushKey {
			get {
				// The alternate title bar button keys combine window activation (Active or
				// Inactive) with button state (Disabled, Hover, Normal, Pressed). The Inactive
				// side has only Disabled and Normal keys.
				if (windowTitleBarButtonAlternateBackgroundActiveDisabledBrushKey == null) windowTitleBarButtonAlternateBackgroundActiveDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateBackgroundActiveDisabledBrushKey");
				return windowTitleBarButtonAlternateBackgroundActiveDisabledBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowTitleBarButtonAlternateBackgroundActiveHoverBrush theme asset.
		/// </summary>
		public static ResourceKey WindowTitleBarButtonAlternateBackgroundActiveHoverBrushKey {
			get {
				// Hover and Pressed keys exist only for the Active state of the alternate title
				// bar buttons.
				if (windowTitleBarButtonAlternateBackgroundActiveHoverBrushKey == null) windowTitleBarButtonAlternateBackgroundActiveHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateBackgroundActiveHoverBrushKey");
				return windowTitleBarButtonAlternateBackgroundActiveHoverBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowTitleBarButtonAlternateBackgroundActiveNormalBrush theme asset.
		/// </summary>
		public static ResourceKey WindowTitleBarButtonAlternateBackgroundActiveNormalBrushKey {
			get {
				if (windowTitleBarButtonAlternateBackgroundActiveNormalBrushKey == null) windowTitleBarButtonAlternateBackgroundActiveNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateBackgroundActiveNormalBrushKey");
				return windowTitleBarButtonAlternateBackgroundActiveNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowTitleBarButtonAlternateBackgroundActivePressedBrush theme asset.
		/// </summary>
		public static ResourceKey WindowTitleBarButtonAlternateBackgroundActivePressedBrushKey {
			get {
				if (windowTitleBarButtonAlternateBackgroundActivePressedBrushKey == null) windowTitleBarButtonAlternateBackgroundActivePressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateBackgroundActivePressedBrushKey");
				return windowTitleBarButtonAlternateBackgroundActivePressedBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowTitleBarButtonAlternateBackgroundInactiveDisabledBrush theme asset.
		/// </summary>
		public static ResourceKey WindowTitleBarButtonAlternateBackgroundInactiveDisabledBrushKey {
			get {
				if (windowTitleBarButtonAlternateBackgroundInactiveDisabledBrushKey == null) windowTitleBarButtonAlternateBackgroundInactiveDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateBackgroundInactiveDisabledBrushKey");
				return windowTitleBarButtonAlternateBackgroundInactiveDisabledBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowTitleBarButtonAlternateBackgroundInactiveNormalBrush theme asset.
		/// </summary>
		public static ResourceKey WindowTitleBarButtonAlternateBackgroundInactiveNormalBrushKey {
			get {
				if (windowTitleBarButtonAlternateBackgroundInactiveNormalBrushKey == null) windowTitleBarButtonAlternateBackgroundInactiveNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateBackgroundInactiveNormalBrushKey");
				return windowTitleBarButtonAlternateBackgroundInactiveNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowTitleBarButtonAlternateBorderActiveDisabledBrush theme asset.
		/// </summary>
		public static ResourceKey WindowTitleBarButtonAlternateBorderActiveDisabledBrushKey {
			get {
				// The alternate button border keys use the same six activation and state
				// combinations as the background keys above.
				if (windowTitleBarButtonAlternateBorderActiveDisabledBrushKey == null) windowTitleBarButtonAlternateBorderActiveDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateBorderActiveDisabledBrushKey");
				return windowTitleBarButtonAlternateBorderActiveDisabledBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowTitleBarButtonAlternateBorderActiveHoverBrush theme asset.
		/// </summary>
		public static ResourceKey WindowTitleBarButtonAlternateBorderActiveHoverBrushKey {
			get {
				if (windowTitleBarButtonAlternateBorderActiveHoverBrushKey == null) windowTitleBarButtonAlternateBorderActiveHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateBorderActiveHoverBrushKey");
				return windowTitleBarButtonAlternateBorderActiveHoverBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowTitleBarButtonAlternateBorderActiveNormalBrush theme asset.
		/// </summary>
		public static ResourceKey WindowTitleBarButtonAlternateBorderActiveNormalBrushKey {
			get {
				if (windowTitleBarButtonAlternateBorderActiveNormalBrushKey == null) windowTitleBarButtonAlternateBorderActiveNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateBorderActiveNormalBrushKey");
				return windowTitleBarButtonAlternateBorderActiveNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowTitleBarButtonAlternateBorderActivePressedBrush theme asset.
		/// </summary>
		public static ResourceKey WindowTitleBarButtonAlternateBorderActivePressedBrushKey {
			get {
				if (windowTitleBarButtonAlternateBorderActivePressedBrushKey == null) windowTitleBarButtonAlternateBorderActivePressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateBorderActivePressedBrushKey");
				return windowTitleBarButtonAlternateBorderActivePressedBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowTitleBarButtonAlternateBorderInactiveDisabledBrush theme asset.
		/// </summary>
		public static ResourceKey WindowTitleBarButtonAlternateBorderInactiveDisabledBrushKey {
			get {
				if (windowTitleBarButtonAlternateBorderInactiveDisabledBrushKey == null) windowTitleBarButtonAlternateBorderInactiveDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateBorderInactiveDisabledBrushKey");
				return windowTitleBarButtonAlternateBorderInactiveDisabledBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowTitleBarButtonAlternateBorderInactiveNormalBrush theme asset.
		/// </summary>
		public static ResourceKey WindowTitleBarButtonAlternateBorderInactiveNormalBrushKey {
			get {
				if (windowTitleBarButtonAlternateBorderInactiveNormalBrushKey == null) windowTitleBarButtonAlternateBorderInactiveNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateBorderInactiveNormalBrushKey");
				return windowTitleBarButtonAlternateBorderInactiveNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowTitleBarButtonAlternateForegroundActiveDisabledBrush theme asset.
		/// </summary>
		public static ResourceKey WindowTitleBarButtonAlternateForegroundActiveDisabledBrushKey {
			get {
				// The alternate button foreground keys repeat the same six combinations. Adding a
				// state means adding a key to each of the background, border and foreground
				// groups.
				if (windowTitleBarButtonAlternateForegroundActiveDisabledBrushKey == null) windowTitleBarButtonAlternateForegroundActiveDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateForegroundActiveDisabledBrushKey");
				return windowTitleBarButtonAlternateForegroundActiveDisabledBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowTitleBarButtonAlternateForegroundActiveHoverBrush theme asset.
		/// </summary>
		public static ResourceKey WindowTitleBarButtonAlternateForegroundActiveHoverBrushKey {
			get {
				if (windowTitleBarButtonAlternateForegroundActiveHoverBrushKey == null) windowTitleBarButtonAlternateForegroundActiveHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateForegroundActiveHoverBrushKey");
				return windowTitleBarButtonAlternateForegroundActiveHoverBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowTitleBarButtonAlternateForegroundActiveNormalBrush theme asset.
		/// </summary>
		public static ResourceKey WindowTitleBarButtonAlternateForegroundActiveNormalBrushKey {
			get {
				if (windowTitleBarButtonAlternateForegroundActiveNormalBrushKey == null) windowTitleBarButtonAlternateForegroundActiveNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateForegroundActiveNormalBrushKey");
				return windowTitleBarButtonAlternateForegroundActiveNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowTitleBarButtonAlternateForegroundActivePressedBrush theme asset.
		/// </summary>
		public static ResourceKey WindowTitleBarButtonAlternateForegroundActivePressedBrushKey {
			get {
				if (windowTitleBarButtonAlternateForegroundActivePressedBrushKey == null) windowTitleBarButtonAlternateForegroundActivePressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateForegroundActivePressedBrushKey");
				return windowTitleBarButtonAlternateForegroundActivePressedBrushKey;
			}
		}
		
		/// <summary>
		/// Gets a resource key for accessing the WindowTitleBarButtonAlternateForegroundInactiveDisabledBrush theme asset.
		/// </summary>
		public static ResourceKey WindowTitleBarButtonAlternateForegroundInactiveDisabledBrushKey {
			get {
				// This is the last key in the class. Its ResourceId must still match its property
				// name, like every key above.
				if (windowTitleBarButtonAlternateForegroundInactiveDisabledBrushKey == null) windowTitleBarButtonAlternateForegroundInactiveDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateForegroundInactiveDisabledBrushKey");
				return windowTitleBarButtonAlternateForegroundInactiveDisabledBrushKey;
			}
		}
	}
}
