using System.CodeDom.Compiler;

namespace QuaneniaSoftware.Windows.Themes
{
	/// <summary>
	/// Contains well-known sets of <see cref="TintGroup"/> names
	/// </summary>
	[GeneratedCode("Quanenia Theme Manager", "1.0.0.0")]
	public static class TintGroupSets
	{
		private static string[] _all;
		private static string[] _applicationMenu;
		private static string[] _default;
		private static string[] _hyperlink;
		private static string[] _state;

		/// <summary>
		/// Gets the set of groups "", "ActionPopup", "ApplicationButton", "ApplicationButtonRound", "ApplicationButtonRoundState", "ApplicationMenu", "AutoHideTabControl", "AutoHideTabItem", "BackstageButton", "BackstageHeaderSeparator", "BackstageTabControl", "BackstageTabItem", "Bullet", "BulletGlyph", "BulletState", "Button", "ButtonState", "Chart", "Container", "Control", "DockingWindowContainer", "DockingWindowContainerTitleBar", "DockingWindowPreview", "DockSite", "DocumentViewer", "DropDown", "DropDownState", "Edit", "EditSelection", "Expander", "ExpanderState", "ExplorerBarExpander", "GridSplitter", "Gripper", "GroupBox", "Hyperlink", "KeyTip", "List", "ListColumnHeader", "ListColumnHeaderState", "ListItem", "ListItemState", "ListRowHeader", "ListRowHeaderState", "Menu", "MenuEdit", "MenuItem", "MenuItemState", "NavigationBarSplitter", "NavigationPaneHeader", "NavigationPaneHeaderState", "Popup", "PopupGalleryFilter", "PopupGalleryFilterState", "PopupGripper", "ProgressBar", "ProgressBarState", "RaftingWindow", "Ribbon", "RibbonSeparator", "RibbonTabControl", "RibbonTabItem", "RibbonTabItemState", "RibbonToolBarTray", "ScrollBar", "ScrollBarButton", "ScrollBarThumb", "Separator", "Slider", "SliderSelection", "SliderThumb", "SliderThumbState", "SliderTrack", "StandardMdi", "StatusBar", "StatusBarSliderThumb", "StatusBarSliderTrack", "TabbedMdiContainerTabControl", "TabbedMdiContainerTabControlState", "TabbedMdiContainerTabItem", "TabbedMdiContainerTabItemState", "TabControl", "TabItem", "TabItemState", "TaskBoard", "Thumb", "ToolBar", "ToolBarButton", "ToolBarButtonState", "ToolBarEdit", "ToolBarGallery", "ToolTip", "ToolWindowContainerTabItem", "Window", "WindowTitleBar", "WindowTitleBarButton", "WindowTitleBarButtonAlternate", "Workspace", "WorkspaceScrollBar", "WorkspaceScrollBarButton", "WorkspaceScrollBarThumb", "WorkspaceToolBarTray".
		/// </summary>
		public static string[] All
		{
			get
			{
				if (_all == null)
				{
					_all = new [] {
						"",
						"ActionPopup",
						"ApplicationButton",
						"ApplicationButtonRound",
						"ApplicationButtonRoundState",
						"ApplicationMenu",
						"AutoHideTabControl",
						"AutoHideTabItem",
						"BackstageButton",
						"BackstageHeaderSeparator",
						"BackstageTabControl",
						"BackstageTabItem",
						"Bullet",
						"BulletGlyph",
						"BulletState",
						"Button",
						"ButtonState",
						"Chart",
						"Container",
						"Control",
						"DockingWindowContainer",
						"DockingWindowContainerTitleBar",
						"DockingWindowPreview",
						"DockSite",
						"DocumentViewer",
						"DropDown",
						"DropDownState",
						"Edit",
						"EditSelection",
						"Expander",
						"ExpanderState",
						"ExplorerBarExpander",
						"GridSplitter",
						"Gripper",
						"GroupBox",
						"Hyperlink",
						"KeyTip",
						"List",
						"ListColumnHeader",
						"ListColumnHeaderState",
						"ListItem",
						"ListItemState",
						"ListRowHeader",
						"ListRowHeaderState",
						"Menu",
						"MenuEdit",
						"MenuItem",
						"MenuItemState",
						"NavigationBarSplitter",
						"NavigationPaneHeader",
						"NavigationPaneHeaderState",
						"Popup",
						"PopupGalleryFilter",
						"PopupGalleryFilterState",
						"PopupGripper",
						"ProgressBar",
						"ProgressBarState",
						"RaftingWindow",
						"Ribbon",
						"RibbonSeparator",
						"RibbonTabControl",
						"RibbonTabItem",
						"RibbonTabItemState",
						"RibbonToolBarTray",
						"ScrollBar",
						"ScrollBarButton",
						"ScrollBarThumb",
						"Separator",
						"Slider",
						"SliderSelection",
						"SliderThumb",
						"SliderThumbState",
						"SliderTrack",
						"StandardMdi",
						"StatusBar",
						"StatusBarSliderThumb",
						"StatusBarSliderTrack",
						"TabbedMdiContainerTabControl",
						"TabbedMdiContainerTabControlState",
						"TabbedMdiContainerTabItem",
						"TabbedMdiContainerTabItemState",
						"TabControl",
						"TabItem",
						"TabItemState",
						"TaskBoard",
						"Thumb",
						"ToolBar",
						"ToolBarButton",
						"ToolBarButtonState",
						"ToolBarEdit",
						"ToolBarGallery",
						"ToolTip",
						"ToolWindowContainerTabItem",
						"Window",
						"WindowTitleBar",
						"WindowTitleBarButton",
						"WindowTitleBarButtonAlternate",
						"Workspace",
						"WorkspaceScrollBar",
						"WorkspaceScrollBarButton",
						"WorkspaceScrollBarThumb",
						"WorkspaceToolBarTray"
					};
				}
				return _all;
			}
		}

		/// <summary>
		/// Gets the set of groups "ApplicationButton", "ApplicationButtonRound", "ApplicationButtonRoundState", "BackstageHeaderSeparator", "BackstageTabControl", "BackstageTabItem".
		/// </summary>
		public static string[] ApplicationMenu
		{
			get
			{
				if (_applicationMenu == null)
				{
					_applicationMenu = new [] {
						"ApplicationButton",
						"ApplicationButtonRound",
						"ApplicationButtonRoundState",
						"BackstageHeaderSeparator",
						"BackstageTabControl",
						"BackstageTabItem"
					};
				}
				return _applicationMenu;
			}
		}

		/// <summary>
		/// Gets the set of groups "", "ActionPopup", "ApplicationMenu", "AutoHideTabControl", "AutoHideTabItem", "BackstageButton", "Bullet", "BulletGlyph", "Button", "Chart", "Container", "Control", "DockingWindowContainer", "DockingWindowContainerTitleBar", "DockingWindowPreview", "DockSite", "DocumentViewer", "DropDown", "Edit", "EditSelection", "Expander", "ExplorerBarExpander", "GridSplitter", "Gripper", "GroupBox", "KeyTip", "List", "ListColumnHeader", "ListItem", "ListRowHeader", "Menu", "MenuEdit", "MenuItem", "NavigationBarSplitter", "NavigationPaneHeader", "NavigationPaneHeaderState", "Popup", "PopupGalleryFilter", "PopupGripper", "ProgressBar", "RaftingWindow", "Ribbon", "RibbonSeparator", "RibbonTabControl", "RibbonTabItem", "RibbonToolBarTray", "ScrollBar", "ScrollBarButton", "ScrollBarThumb", "Separator", "Slider", "SliderSelection", "SliderThumb", "SliderTrack", "StandardMdi", "StatusBar", "StatusBarSliderThumb", "StatusBarSliderTrack", "TabbedMdiContainerTabControl", "TabbedMdiContainerTabItem", "TabControl", "TabItem", "TaskBoard", "Thumb", "ToolBar", "ToolBarButton", "ToolBarEdit", "ToolBarGallery", "ToolTip", "ToolWindowContainerTabItem", "Window", "WindowTitleBar", "WindowTitleBarButton", "WindowTitleBarButtonAlternate", "Workspace", "WorkspaceScrollBar", "WorkspaceScrollBarButton", "WorkspaceScrollBarThumb", "WorkspaceToolBarTray".
		/// </summary>
		public static string[] Default
		{
			get
			{
				if (_default == null)
				{
					_default = new [] {
						"",
						"ActionPopup",
						"ApplicationMenu",
						"AutoHideTabControl",
						"AutoHideTabItem",
						"BackstageButton",
						"Bullet",
						"BulletGlyph",
						"Button",
						"Chart",
						"Container",
						"Control",
						"DockingWindowContainer",
						"DockingWindowContainerTitleBar",
						"DockingWindowPreview",
						"DockSite",
						"DocumentViewer",
						"DropDown",
						"Edit",
						"EditSelection",
						"Expander",
						"ExplorerBarExpander",
						"GridSplitter",
						"Gripper",
						"GroupBox",
						"KeyTip",
						"List",
						"ListColumnHeader",
						"ListItem",
						"ListRowHeader",
						"Menu",
						"MenuEdit",
						"MenuItem",
						"NavigationBarSplitter",
						"NavigationPaneHeader",
						"NavigationPaneHeaderState",
						"Popup",
						"PopupGalleryFilter",
						"PopupGripper",
						"ProgressBar",
						"RaftingWindow",
						"Ribbon",
						"RibbonSeparator",
						"RibbonTabControl",
						"RibbonTabItem",
						"RibbonToolBarTray",
						"ScrollBar",
						"ScrollBarButton",
						"ScrollBarThumb",
						"Separator",
						"Slider",
						"SliderSelection",
						"SliderThumb",
						"SliderTrack",
						"StandardMdi",
						"StatusBar",
						"StatusBarSliderThumb",
						"StatusBarSliderTrack",
						"TabbedMdiContainerTabControl",
						"TabbedMdiContainerTabItem",
						"TabControl",
						"TabItem",
						"TaskBoard",
						"Thumb",
						"ToolBar",
						"ToolBarButton",
						"ToolBarEdit",
						"ToolBarGallery",
						"ToolTip",
						"ToolWindowContainerTabItem",
						"Window",
						"WindowTitleBar",
						"WindowTitleBarButton",
						"WindowTitleBarButtonAlternate",
						"Workspace",
						"WorkspaceScrollBar",
						"WorkspaceScrollBarButton",
						"WorkspaceScrollBarThumb",
						"WorkspaceToolBarTray"
					};
				}
				return _default;
			}
		}

		/// <summary>
		/// Gets the set of groups "Hyperlink".
		/// </summary>
		public static string[] Hyperlink
		{
			get
			{
				if (_hyperlink == null)
				{
					_hyperlink = new [] {
						"Hyperlink"
					};
				}
				return _hyperlink;
			}
		}

		/// <summary>
		/// Gets the set of groups "BulletState", "ButtonState", "DropDownState", "ExpanderState", "ListColumnHeaderState", "ListItemState", "ListRowHeaderState", "MenuItemState", "PopupGalleryFilterState", "ProgressBarState", "RibbonTabItemState", "SliderThumbState", "TabbedMdiContainerTabControlState", "TabbedMdiContainerTabItemState", "TabItemState", "ToolBarButtonState".
		/// </summary>
		public static string[] State
		{
			get
			{
				if (_state == null)
				{
					_state = new [] {
						"BulletState",
						"ButtonState",
						"DropDownState",
						"ExpanderState",
						"ListColumnHeaderState",
						"ListItemState",
						"ListRowHeaderState",
						"MenuItemState",
						"PopupGalleryFilterState",
						"ProgressBarState",
						"RibbonTabItemState",
						"SliderThumbState",
						"TabbedMdiContainerTabControlState",
						"TabbedMdiContainerTabItemState",
						"TabItemState",
						"ToolBarButtonState"
					};
				}
				return _state;
			}
		}
	}
}
