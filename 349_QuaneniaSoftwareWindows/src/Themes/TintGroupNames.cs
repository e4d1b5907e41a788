using System.CodeDom.Compiler;

namespace QuaneniaSoftware.Windows.Themes
{
	/// <summary>
	/// Contains well-known <see cref="TintGroup"/> names
	/// </summary>
	[GeneratedCode("Quanenia Theme Manager", "1.0.0.0")]
	public static class TintGroupNames
	{
		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "ActionPopup".
		/// </summary>
		public static string ActionPopup { get { return "ActionPopup"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "ApplicationButton".
		/// </summary>
		public static string ApplicationButton { get { return "ApplicationButton"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "ApplicationButtonRound".
		/// </summary>
		public static string ApplicationButtonRound { get { return "ApplicationButtonRound"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "ApplicationButtonRoundState".
		/// </summary>
		public static string ApplicationButtonRoundState { get { return "ApplicationButtonRoundState"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "ApplicationMenu".
		/// </summary>
		public static string ApplicationMenu { get { return "ApplicationMenu"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "AutoHideTabControl".
		/// </summary>
		public static string AutoHideTabControl { get { return "AutoHideTabControl"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "AutoHideTabItem".
		/// </summary>
		public static string AutoHideTabItem { get { return "AutoHideTabItem"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "BackstageButton".
		/// </summary>
		public static string BackstageButton { get { return "BackstageButton"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "BackstageHeaderSeparator".
		/// </summary>
		public static string BackstageHeaderSeparator { get { return "BackstageHeaderSeparator"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "BackstageTabControl".
		/// </summary>
		public static string BackstageTabControl { get { return "BackstageTabControl"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "BackstageTabItem".
		/// </summary>
		public static string BackstageTabItem { get { return "BackstageTabItem"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "Bullet".
		/// </summary>
		public static string Bullet { get { return "Bullet"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "BulletGlyph".
		/// </summary>
		public static string BulletGlyph { get { return "BulletGlyph"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "BulletState".
		/// </summary>
		public static string BulletState { get { return "BulletState"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "Button".
		/// </summary>
		public static string Button { get { return "Button"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "ButtonState".
		/// </summary>
		public static string ButtonState { get { return "ButtonState"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "Chart".
		/// </summary>
		public static string Chart { get { return "Chart"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "Container".
		/// </summary>
		public static string Container { get { return "Container"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "Control".
		/// </summary>
		public static string Control { get { return "Control"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "DockingWindowContainer".
		/// </summary>
		public static string DockingWindowContainer { get { return "DockingWindowContainer"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "DockingWindowContainerTitleBar".
		/// </summary>
		public static string DockingWindowContainerTitleBar { get { return "DockingWindowContainerTitleBar"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "DockingWindowPreview".
		/// </summary>
		public static string DockingWindowPreview { get { return "DockingWindowPreview"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "DockSite".
		/// </summary>
		public static string DockSite { get { return "DockSite"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "DocumentViewer".
		/// </summary>
		public static string DocumentViewer { get { return "DocumentViewer"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "DropDown".
		/// </summary>
		public static string DropDown { get { return "DropDown"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "DropDownState".
		/// </summary>
		public static string DropDownState { get { return "DropDownState"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "Edit".
		/// </summary>
		public static string Edit { get { return "Edit"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "EditSelection".
		/// </summary>
		public static string EditSelection { get { return "EditSelection"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "Expander".
		/// </summary>
		public static string Expander { get { return "Expander"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "ExpanderState".
		/// </summary>
		public static string ExpanderState { get { return "ExpanderState"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "ExplorerBarExpander".
		/// </summary>
		public static string ExplorerBarExpander { get { return "ExplorerBarExpander"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "GridSplitter".
		/// </summary>
		public static string GridSplitter { get { return "GridSplitter"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "Gripper".
		/// </summary>
		public static string Gripper { get { return "Gripper"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "GroupBox".
		/// </summary>
		public static string GroupBox { get { return "GroupBox"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "Hyperlink".
		/// </summary>
		public static string Hyperlink { get { return "Hyperlink"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "KeyTip".
		/// </summary>
		public static string KeyTip { get { return "KeyTip"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "List".
		/// </summary>
		public static string List { get { return "List"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "ListColumnHeader".
		/// </summary>
		public static string ListColumnHeader { get { return "ListColumnHeader"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "ListColumnHeaderState".
		/// </summary>
		public static string ListColumnHeaderState { get { return "ListColumnHeaderState"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "ListItem".
		/// </summary>
		public static string ListItem { get { return "ListItem"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "ListItemState".
		/// </summary>
		public static string ListItemState { get { return "ListItemState"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "ListRowHeader".
		/// </summary>
		public static string ListRowHeader { get { return "ListRowHeader"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "ListRowHeaderState".
		/// </summary>
		public static string ListRowHeaderState { get { return "ListRowHeaderState"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "Menu".
		/// </summary>
		public static string Menu { get { return "Menu"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "MenuEdit".
		/// </summary>
		public static string MenuEdit { get { return "MenuEdit"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "MenuItem".
		/// </summary>
		public static string MenuItem { get { return "MenuItem"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "MenuItemState".
		/// </summary>
		public static string MenuItemState { get { return "MenuItemState"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "NavigationBarSplitter".
		/// </summary>
		public static string NavigationBarSplitter { get { return "NavigationBarSplitter"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "NavigationPaneHeader".
		/// </summary>
		public static string NavigationPaneHeader { get { return "NavigationPaneHeader"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "NavigationPaneHeaderState".
		/// </summary>
		public static string NavigationPaneHeaderState { get { return "NavigationPaneHeaderState"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "NoTint".
		/// </summary>
		public static string NoTint { get { return "NoTint"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "Popup".
		/// </summary>
		public static string Popup { get { return "Popup"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "PopupGalleryFilter".
		/// </summary>
		public static string PopupGalleryFilter { get { return "PopupGalleryFilter"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "PopupGalleryFilterState".
		/// </summary>
		public static string PopupGalleryFilterState { get { return "PopupGalleryFilterState"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "PopupGripper".
		/// </summary>
		public static string PopupGripper { get { return "PopupGripper"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "ProgressBar".
		/// </summary>
		public static string ProgressBar { get { return "ProgressBar"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "ProgressBarState".
		/// </summary>
		public static string ProgressBarState { get { return "ProgressBarState"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "RaftingWindow".
		/// </summary>
		public static string RaftingWindow { get { return "RaftingWindow"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "Ribbon".
		/// </summary>
		public static string Ribbon { get { return "Ribbon"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "RibbonSeparator".
		/// </summary>
		public static string RibbonSeparator { get { return "RibbonSeparator"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "RibbonTabControl".
		/// </summary>
		public static string RibbonTabControl { get { return "RibbonTabControl"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "RibbonTabItem".
		/// </summary>
		public static string RibbonTabItem { get { return "RibbonTabItem"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "RibbonTabItemState".
		/// </summary>
		public static string RibbonTabItemState { get { return "RibbonTabItemState"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "RibbonToolBarTray".
		/// </summary>
		public static string RibbonToolBarTray { get { return "RibbonToolBarTray"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "ScrollBar".
		/// </summary>
		public static string ScrollBar { get { return "ScrollBar"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "ScrollBarButton".
		/// </summary>
		public static string ScrollBarButton { get { return "ScrollBarButton"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "ScrollBarThumb".
		/// </summary>
		public static string ScrollBarThumb { get { return "ScrollBarThumb"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "Separator".
		/// </summary>
		public static string Separator { get { return "Separator"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "Slider".
		/// </summary>
		public static string Slider { get { return "Slider"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "SliderSelection".
		/// </summary>
		public static string SliderSelection { get { return "SliderSelection"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "SliderThumb".
		/// </summary>
		public static string SliderThumb { get { return "SliderThumb"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "SliderThumbState".
		/// </summary>
		public static string SliderThumbState { get { return "SliderThumbState"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "SliderTrack".
		/// </summary>
		public static string SliderTrack { get { return "SliderTrack"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "StandardMdi".
		/// </summary>
		public static string StandardMdi { get { return "StandardMdi"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "StatusBar".
		/// </summary>
		public static string StatusBar { get { return "StatusBar"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "StatusBarSliderThumb".
		/// </summary>
		public static string StatusBarSliderThumb { get { return "StatusBarSliderThumb"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "StatusBarSliderTrack".
		/// </summary>
		public static string StatusBarSliderTrack { get { return "StatusBarSliderTrack"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "TabbedMdiContainerTabControl".
		/// </summary>
		public static string TabbedMdiContainerTabControl { get { return "TabbedMdiContainerTabControl"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "TabbedMdiContainerTabControlState".
		/// </summary>
		public static string TabbedMdiContainerTabControlState { get { return "TabbedMdiContainerTabControlState"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "TabbedMdiContainerTabItem".
		/// </summary>
		public static string TabbedMdiContainerTabItem { get { return "TabbedMdiContainerTabItem"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "TabbedMdiContainerTabItemState".
		/// </summary>
		public static string TabbedMdiContainerTabItemState { get { return "TabbedMdiContainerTabItemState"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "TabControl".
		/// </summary>
		public static string TabControl { get { return "TabControl"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "TabItem".
		/// </summary>
		public static string TabItem { get { return "TabItem"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "TabItemState".
		/// </summary>
		public static string TabItemState { get { return "TabItemState"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "TaskBoard".
		/// </summary>
		public static string TaskBoard { get { return "TaskBoard"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "Thumb".
		/// </summary>
		public static string Thumb { get { return "Thumb"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "ToolBar".
		/// </summary>
		public static string ToolBar { get { return "ToolBar"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "ToolBarButton".
		/// </summary>
		public static string ToolBarButton { get { return "ToolBarButton"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "ToolBarButtonState".
		/// </summary>
		public static string ToolBarButtonState { get { return "ToolBarButtonState"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "ToolBarEdit".
		/// </summary>
		public static string ToolBarEdit { get { return "ToolBarEdit"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "ToolBarGallery".
		/// </summary>
		public static string ToolBarGallery { get { return "ToolBarGallery"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "ToolTip".
		/// </summary>
		public static string ToolTip { get { return "ToolTip"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "ToolWindowContainerTabItem".
		/// </summary>
		public static string ToolWindowContainerTabItem { get { return "ToolWindowContainerTabItem"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "Window".
		/// </summary>
		public static string Window { get { return "Window"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "WindowTitleBar".
		/// </summary>
		public static string WindowTitleBar { get { return "WindowTitleBar"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "WindowTitleBarButton".
		/// </summary>
		public static string WindowTitleBarButton { get { return "WindowTitleBarButton"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "WindowTitleBarButtonAlternate".
		/// </summary>
		public static string WindowTitleBarButtonAlternate { get { return "WindowTitleBarButtonAlternate"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "Workspace".
		/// </summary>
		public static string Workspace { get { return "Workspace"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "WorkspaceScrollBar".
		/// </summary>
		public static string WorkspaceScrollBar { get { return "WorkspaceScrollBar"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "WorkspaceScrollBarButton".
		/// </summary>
		public static string WorkspaceScrollBarButton { get { return "WorkspaceScrollBarButton"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "WorkspaceScrollBarThumb".
		/// </summary>
		public static string WorkspaceScrollBarThumb { get { return "WorkspaceScrollBarThumb"; } }

		/// <summary>
		/// Gets the <see cref="TintGroup.Name"/> value of "WorkspaceToolBarTray".
		/// </summary>
		public static string WorkspaceToolBarTray { get { return "WorkspaceToolBarTray"; } }

	}
}
