using System.Windows;

namespace QuaneniaSoftware.Windows.Themes {
	/// <summary>
	/// Provides keys for all Shared styles and templates.
	/// </summary>
	public static class SharedResourceKeys {

		/// <summary>
		/// Each field caches one key and stays null until its property is first read. The shown
		/// code never sets a field back to null, so after the first read a property keeps returning
		/// the same instance.
		/// </summary>
		private static ComponentResourceKey buttonBaseStyleKey;
		private static ComponentResourceKey checkBoxStyleKey;
		private static ComponentResourceKey comboBoxItemStyleKey;
		private static ComponentResourceKey comboBoxStyleKey;
		private static ComponentResourceKey contextMenuStyleKey;
		private static ComponentResourceKey documentViewerStyleKey;
		private static ComponentResourceKey expanderStyleKey;
		private static ComponentResourceKey gridSplitterStyleKey;
		private static ComponentResourceKey gridViewColumnHeaderStyleKey;
		private static ComponentResourceKey gridViewEmbeddedScrollViewerStyleKey;
		private static ComponentResourceKey groupBoxStyleKey;
		private static ComponentResourceKey hyperlinkStyleKey;
		private static ComponentResourceKey labelStyleKey;
		private static ComponentResourceKey listBoxItemStyleKey;
		private static ComponentResourceKey listBoxStyleKey;
		private static ComponentResourceKey listViewItemStyleKey;
		private static ComponentResourceKey listViewStyleKey;
		private static ComponentResourceKey menuEmbeddedSeparatorStyleKey;
		private static ComponentResourceKey menuEmbeddedScrollViewerStyleKey;
		private static ComponentResourceKey menuItemStyleKey;
		private static ComponentResourceKey menuItemSubmenuContentTemplateKey;
		private static ComponentResourceKey menuItemSubmenuHeaderTemplateKey;
		private static ComponentResourceKey menuItemSubmenuItemTemplateKey;
		private static ComponentResourceKey menuItemTopLevelHeaderTemplateKey;
		private static ComponentResourceKey menuItemTopLevelItemTemplateKey;
		private static ComponentResourceKey menuStyleKey;
		private static ComponentResourceKey passwordBoxStyleKey;
		private static ComponentResourceKey progressBarStyleKey;
		private static ComponentResourceKey radioButtonStyleKey;
		private static ComponentResourceKey resizeGripStyleKey;
		private static ComponentResourceKey scrollBarStyleKey;
		private static ComponentResourceKey scrollViewerStyleKey;
		private static ComponentResourceKey separatorStyleKey;
		private static ComponentResourceKey sliderStyleKey;
		private static ComponentResourceKey statusBarEmbeddedResizeGripStyleKey;
		private static ComponentResourceKey statusBarEmbeddedSeparatorStyleKey;
		private static ComponentResourceKey statusBarEmbeddedSliderDecreaseButtonBaseStyleKey;
		private static ComponentResourceKey statusBarEmbeddedSliderIncreaseButtonBaseStyleKey;
		private static ComponentResourceKey statusBarEmbeddedSliderStyleKey;
		private static ComponentResourceKey statusBarItemStyleKey;
		private static ComponentResourceKey statusBarStyleKey;
		private static ComponentResourceKey tabControlStyleKey;
		private static ComponentResourceKey tabItemStyleKey;
		private static ComponentResourceKey textBoxBaseStyleKey;
		private static ComponentResourceKey thumbStyleKey;
		private static ComponentResourceKey toggleButtonExpansionStyleKey;
		private static ComponentResourceKey toolBarEmbeddedButtonBaseStyleKey;
		private static ComponentResourceKey toolBarEmbeddedComboBoxStyleKey;
		private static ComponentResourceKey toolBarEmbeddedMenuStyleKey;
		private static ComponentResourceKey toolBarEmbeddedPopupButtonStyleKey;
		private static ComponentResourceKey toolBarEmbeddedSeparatorStyleKey;
		private static ComponentResourceKey toolBarEmbeddedTextBoxStyleKey;
		private static ComponentResourceKey toolBarStyleKey;
		private static ComponentResourceKey toolBarTrayStyleKey;
		private static ComponentResourceKey toolTipStyleKey;
		private static ComponentResourceKey treeViewItemStyleKey;
		private static ComponentResourceKey treeViewStyleKey;
		private static ComponentResourceKey windowStyleKey;
		private static ComponentResourceKey windowChromeStyleKey;
		private static ComponentResourceKey workspaceEmbeddedScrollViewerStyleKey;
		private static ComponentResourceKey toolWindowTitleBarButtonBaseStyleKey;
		private static ComponentResourceKey toolWindowTitleBarButtonBaseAlternateStyleKey;
		private static ComponentResourceKey windowTitleBarButtonBaseStyleKey;
		private static ComponentResourceKey windowTitleBarButtonBaseAlternateStyleKey;
		private static ComponentResourceKey embeddedButtonBaseOverrideStyleKey;
		private static ComponentResourceKey embeddedButtonBaseStyleKey;
		private static ComponentResourceKey embeddedPopupButtonOverrideStyleKey;
		private static ComponentResourceKey embeddedPopupButtonStyleKey;
		private static ComponentResourceKey closeGlyphTemplateKey;
		private static ComponentResourceKey dropDownArrowGlyphTemplateKey;
		private static ComponentResourceKey maximizeGlyphTemplateKey;
		private static ComponentResourceKey minimizeGlyphTemplateKey;
		private static ComponentResourceKey overflowDropDownArrowGlyphTemplateKey;
		private static ComponentResourceKey pinGlyphTemplateKey;
		private static ComponentResourceKey restoreGlyphTemplateKey;
		private static ComponentResourceKey toolWindowTitleBarButtonCloseGlyphTemplateKey;
		private static ComponentResourceKey toolWindowTitleBarButtonMaximizeGlyphTemplateKey;
		private static ComponentResourceKey toolWindowTitleBarButtonMinimizeGlyphTemplateKey;
		private static ComponentResourceKey toolWindowTitleBarButtonRestoreGlyphTemplateKey;
		private static ComponentResourceKey unpinGlyphTemplateKey;
		private static ComponentResourceKey windowTitleBarButtonCloseGlyphTemplateKey;
		private static ComponentResourceKey windowTitleBarButtonMaximizeGlyphTemplateKey;
		private static ComponentResourceKey windowTitleBarButtonMinimizeGlyphTemplateKey;
		private static ComponentResourceKey windowTitleBarButtonRestoreGlyphTemplateKey;
		
		/// <summary>
		/// Gets a resource key for an embedded button base style.
		/// </summary>
		public static ResourceKey ButtonBaseStyleKey {
			get {
				// WPF compares a ComponentResourceKey by its TypeInTargetAssembly and ResourceId,
				// not by reference. A second instance built with the same type and string finds
				// the same resource as the cached one.
				if (buttonBaseStyleKey == null) buttonBaseStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ButtonBaseStyleKey");
				// Returning the cached field means each call after the first costs only a null
				// check, with no new allocation.
				return buttonBaseStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded check box style.
		/// </summary>
		public static ResourceKey CheckBoxStyleKey {
			get {
				if (checkBoxStyleKey == null) checkBoxStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "CheckBoxStyleKey");
				return checkBoxStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded combo box item style.
		/// </summary>
		public static ResourceKey ComboBoxItemStyleKey {
			get {
				if (comboBoxItemStyleKey == null) comboBoxItemStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ComboBoxItemStyleKey");
				return comboBoxItemStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded combo box style.
		/// </summary>
		public static ResourceKey ComboBoxStyleKey {
			get {
				if (comboBoxStyleKey == null) comboBoxStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ComboBoxStyleKey");
				return comboBoxStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded context menu style.
		/// </summary>
		public static ResourceKey ContextMenuStyleKey {
			get {
				if (contextMenuStyleKey == null) contextMenuStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ContextMenuStyleKey");
				return contextMenuStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded document viewer style.
		/// </summary>
		public static ResourceKey DocumentViewerStyleKey {
			get {
				if (documentViewerStyleKey == null) documentViewerStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "DocumentViewerStyleKey");
				return documentViewerStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded expander style.
		/// </summary>
		public static ResourceKey ExpanderStyleKey {
			get {
				if (expanderStyleKey == null) expanderStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ExpanderStyleKey");
				return expanderStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded grid splitter style.
		/// </summary>
		public static ResourceKey GridSplitterStyleKey {
			get {
				if (gridSplitterStyleKey == null) gridSplitterStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "GridSplitterStyleKey");
				return gridSplitterStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded grid view column header style.
		/// </summary>
		public static ResourceKey GridViewColumnHeaderStyleKey {
			get {
				if (gridViewColumnHeaderStyleKey == null) gridViewColumnHeaderStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "GridViewColumnHeaderStyleKey");
				return gridViewColumnHeaderStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded grid view embedded scroll viewer style.
		/// </summary>
		public static ResourceKey GridViewEmbeddedScrollViewerStyleKey {
			get {
				// This key differs from ScrollViewerStyleKey only by its ResourceId string. A
				// style registered under one is never found through the other, so a theme styling
				// both scroll viewers must register both keys.
				if (gridViewEmbeddedScrollViewerStyleKey == null) gridViewEmbeddedScrollViewerStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "GridViewEmbeddedScrollViewerStyleKey");
				return gridViewEmbeddedScrollViewerStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded group box style.
		/// </summary>
		public static ResourceKey GroupBoxStyleKey {
			get {
				if (groupBoxStyleKey == null) groupBoxStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "GroupBoxStyleKey");
				return groupBoxStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded hyperlink style.
		/// </summary>
		public static ResourceKey HyperlinkStyleKey {
			get {
				if (hyperlinkStyleKey == null) hyperlinkStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "HyperlinkStyleKey");
				return hyperlinkStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded label style.
		/// </summary>
		public static ResourceKey LabelStyleKey {
			get {
				if (labelStyleKey == null) labelStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "LabelStyleKey");
				return labelStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded list box item style.
		/// </summary>
		public static ResourceKey ListBoxItemStyleKey {
			get {
				if (listBoxItemStyleKey == null) listBoxItemStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ListBoxItemStyleKey");
				return listBoxItemStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded list box style.
		/// </summary>
		public static ResourceKey ListBoxStyleKey {
			get {
				if (listBoxStyleKey == null) listBoxStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ListBoxStyleKey");
				return listBoxStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded list view item style.
		/// </summary>
		public static ResourceKey ListViewItemStyleKey {
			get {
				if (listViewItemStyleKey == null) listViewItemStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ListViewItemStyleKey");
				return listViewItemStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded list view style.
		/// </summary>
		public static ResourceKey ListViewStyleKey {
			get {
				if (listViewStyleKey == null) listViewStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ListViewStyleKey");
				return listViewStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded menu separator style.
		/// </summary>
		public static ResourceKey MenuEmbeddedSeparatorStyleKey {
			get {
				// The menu separator has its own key, apart from SeparatorStyleKey,
				// StatusBarEmbeddedSeparatorStyleKey and ToolBarEmbeddedSeparatorStyleKey. The
				// four ids are distinct strings, so each needs its own theme entry.
				if (menuEmbeddedSeparatorStyleKey == null) menuEmbeddedSeparatorStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "MenuEmbeddedSeparatorStyleKey");
				return menuEmbeddedSeparatorStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded menu scroll viewer style.
		/// </summary>
		public static ResourceKey MenuEmbeddedScrollViewerStyleKey {
			get {
				if (menuEmbeddedScrollViewerStyleKey == null) menuEmbeddedScrollViewerStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "MenuEmbeddedScrollViewerStyleKey");
				return menuEmbeddedScrollViewerStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded menu item style.
		/// </summary>
		public static ResourceKey MenuItemStyleKey {
			get {
				if (menuItemStyleKey == null) menuItemStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "MenuItemStyleKey");
				return menuItemStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded menu item submenu content template.
		/// </summary>
		public static ResourceKey MenuItemSubmenuContentTemplateKey {
			get {
				// The five menu item template keys each use a separate ResourceId. A theme that
				// defines only some of them leaves lookups of the others unresolved.
				if (menuItemSubmenuContentTemplateKey == null) menuItemSubmenuContentTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "MenuItemSubmenuContentTemplateKey");
				return menuItemSubmenuContentTemplateKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded menu item submenu header template.
		/// </summary>
		public static ResourceKey MenuItemSubmenuHeaderTemplateKey {
			get {
				if (menuItemSubmenuHeaderTemplateKey == null) menuItemSubmenuHeaderTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "MenuItemSubmenuHeaderTemplateKey");
				return menuItemSubmenuHeaderTemplateKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded menu item submenu item template.
		/// </summary>
		public static ResourceKey MenuItemSubmenuItemTemplateKey {
			get {
				if (menuItemSubmenuItemTemplateKey == null) menuItemSubmenuItemTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "MenuItemSubmenuItemTemplateKey");
				return menuItemSubmenuItemTemplateKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded menu item top-level header template.
		/// </summary>
		public static ResourceKey MenuItemTopLevelHeaderTemplateKey {
			get {
				if (menuItemTopLevelHeaderTemplateKey == null) menuItemTopLevelHeaderTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "MenuItemTopLevelHeaderTemplateKey");
				return menuItemTopLevelHeaderTemplateKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded menu item top-level item template.
		/// </summary>
		public static ResourceKey MenuItemTopLevelItemTemplateKey {
			get {
				if (menuItemTopLevelItemTemplateKey == null) menuItemTopLevelItemTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "MenuItemTopLevelItemTemplateKey");
				return menuItemTopLevelItemTemplateKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded menu style.
		/// </summary>
		public static ResourceKey MenuStyleKey {
			get {
				if (menuStyleKey == null) menuStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "MenuStyleKey");
				return menuStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded password box style.
		/// </summary>
		public static ResourceKey PasswordBoxStyleKey {
			get {
				if (passwordBoxStyleKey == null) passwordBoxStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "PasswordBoxStyleKey");
				return passwordBoxStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded progress bar style.
		/// </summary>
		public static ResourceKey ProgressBarStyleKey {
			get {
				if (progressBarStyleKey == null) progressBarStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ProgressBarStyleKey");
				return progressBarStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded radio button style.
		/// </summary>
		public static ResourceKey RadioButtonStyleKey {
			get {
				if (radioButtonStyleKey == null) radioButtonStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "RadioButtonStyleKey");
				return radioButtonStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded resize grip style.
		/// </summary>
		public static ResourceKey ResizeGripStyleKey {
			get {
				if (resizeGripStyleKey == null) resizeGripStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ResizeGripStyleKey");
				return resizeGripStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded scroll bar style.
		/// </summary>
		public static ResourceKey ScrollBarStyleKey {
			get {
				if (scrollBarStyleKey == null) scrollBarStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ScrollBarStyleKey");
				return scrollBarStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded scroll viewer style.
		/// </summary>
		public static ResourceKey ScrollViewerStyleKey {
			get {
				if (scrollViewerStyleKey == null) scrollViewerStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ScrollViewerStyleKey");
				return scrollViewerStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded separator style.
		/// </summary>
		public static ResourceKey SeparatorStyleKey {
			get {
				if (separatorStyleKey == null) separatorStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "SeparatorStyleKey");
				return separatorStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded slider style.
		/// </summary>
		public static ResourceKey SliderStyleKey {
			get {
				if (sliderStyleKey == null) sliderStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "SliderStyleKey");
				return sliderStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded status bar resize grip style.
		/// </summary>
		public static ResourceKey StatusBarEmbeddedResizeGripStyleKey {
			get {
				// Differs from ResizeGripStyleKey only in its id. Both keys can live in the same
				// dictionary without colliding.
				if (statusBarEmbeddedResizeGripStyleKey == null) statusBarEmbeddedResizeGripStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "StatusBarEmbeddedResizeGripStyleKey");
				return statusBarEmbeddedResizeGripStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded status bar separator style.
		/// </summary>
		public static ResourceKey StatusBarEmbeddedSeparatorStyleKey {
			get {
				if (statusBarEmbeddedSeparatorStyleKey == null) statusBarEmbeddedSeparatorStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "StatusBarEmbeddedSeparatorStyleKey");
				return statusBarEmbeddedSeparatorStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded status bar embedded slider decrease button base style.
		/// </summary>
		public static ResourceKey StatusBarEmbeddedSliderDecreaseButtonBaseStyleKey {
			get {
				// The decrease and increase button keys differ only by one word in the id. Keep
				// the pair in step when renaming so the theme entries still match.
				if (statusBarEmbeddedSliderDecreaseButtonBaseStyleKey == null) statusBarEmbeddedSliderDecreaseButtonBaseStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "StatusBarEmbeddedSliderDecreaseButtonBaseStyleKey");
				return statusBarEmbeddedSliderDecreaseButtonBaseStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded status bar embedded slider increase button base style.
		/// </summary>
		public static ResourceKey StatusBarEmbeddedSliderIncreaseButtonBaseStyleKey {
			get {
				if (statusBarEmbeddedSliderIncreaseButtonBaseStyleKey == null) statusBarEmbeddedSliderIncreaseButtonBaseStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "StatusBarEmbeddedSliderIncreaseButtonBaseStyleKey");
				return statusBarEmbeddedSliderIncreaseButtonBaseStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded status bar embedded slider style.
		/// </summary>
		public static ResourceKey StatusBarEmbeddedSliderStyleKey {
			get {
				// A separate key from SliderStyleKey. Changing the general slider style does not
				// reach the one registered here.
				if (statusBarEmbeddedSliderStyleKey == null) statusBarEmbeddedSliderStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "StatusBarEmbeddedSliderStyleKey");
				return statusBarEmbeddedSliderStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded status bar item style.
		/// </summary>
		public static ResourceKey StatusBarItemStyleKey {
			get {
				if (statusBarItemStyleKey == null) statusBarItemStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "StatusBarItemStyleKey");
				return statusBarItemStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded status bar style.
		/// </summary>
		public static ResourceKey StatusBarStyleKey {
			get {
				if (statusBarStyleKey == null) statusBarStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "StatusBarStyleKey");
				return statusBarStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded tab control style.
		/// </summary>
		public static ResourceKey TabControlStyleKey {
			get {
				if (tabControlStyleKey == null) tabControlStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "TabControlStyleKey");
				return tabControlStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded tab item style.
		/// </summary>
		public static ResourceKey TabItemStyleKey {
			get {
				if (tabItemStyleKey == null) tabItemStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "TabItemStyleKey");
				return tabItemStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded text box base style.
		/// </summary>
		public static ResourceKey TextBoxBaseStyleKey {
			get {
				if (textBoxBaseStyleKey == null) textBoxBaseStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "TextBoxBaseStyleKey");
				return textBoxBaseStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded thumb style.
		/// </summary>
		public static ResourceKey ThumbStyleKey {
			get {
				if (thumbStyleKey == null) thumbStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ThumbStyleKey");
				return thumbStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded toggle button expansion style.
		/// </summary>
		public static ResourceKey ToggleButtonExpansionStyleKey {
			get {
				if (toggleButtonExpansionStyleKey == null) toggleButtonExpansionStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ToggleButtonExpansionStyleKey");
				return toggleButtonExpansionStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded tool bar embedded button style.
		/// </summary>
		public static ResourceKey ToolBarEmbeddedButtonBaseStyleKey {
			get {
				// One of six tool bar keys whose ids all start with "ToolBarEmbedded". Each is
				// looked up independently, so none falls back to its general counterpart through
				// this class.
				if (toolBarEmbeddedButtonBaseStyleKey == null) toolBarEmbeddedButtonBaseStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ToolBarEmbeddedButtonBaseStyleKey");
				return toolBarEmbeddedButtonBaseStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded tool bar embedded combo box style.
		/// </summary>
		public static ResourceKey ToolBarEmbeddedComboBoxStyleKey {
			get {
				if (toolBarEmbeddedComboBoxStyleKey == null) toolBarEmbeddedComboBoxStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ToolBarEmbeddedComboBoxStyleKey");
				return toolBarEmbeddedComboBoxStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded tool bar embedded menu style.
		/// </summary>
		public static ResourceKey ToolBarEmbeddedMenuStyleKey {
			get {
				if (toolBarEmbeddedMenuStyleKey == null) toolBarEmbeddedMenuStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ToolBarEmbeddedMenuStyleKey");
				return toolBarEmbeddedMenuStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded tool bar embedded popup button style.
		/// </summary>
		public static ResourceKey ToolBarEmbeddedPopupButtonStyleKey {
			get {
				if (toolBarEmbeddedPopupButtonStyleKey == null) toolBarEmbeddedPopupButtonStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ToolBarEmbeddedPopupButtonStyleKey");
				return toolBarEmbeddedPopupButtonStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded tool bar embedded separator style.
		/// </summary>
		public static ResourceKey ToolBarEmbeddedSeparatorStyleKey {
			get {
				if (toolBarEmbeddedSeparatorStyleKey == null) toolBarEmbeddedSeparatorStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ToolBarEmbeddedSeparatorStyleKey");
				return toolBarEmbeddedSeparatorStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded tool bar embedded text box style.
		/// </summary>
		public static ResourceKey ToolBarEmbeddedTextBoxStyleKey {
			get {
				if (toolBarEmbeddedTextBoxStyleKey == null) toolBarEmbeddedTextBoxStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ToolBarEmbeddedTextBoxStyleKey");
				return toolBarEmbeddedTextBoxStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded tool bar style.
		/// </summary>
		public static ResourceKey ToolBarStyleKey {
			get {
				if (toolBarStyleKey == null) toolBarStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ToolBarStyleKey");
				return toolBarStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded tool bar tray style.
		/// </summary>
		public static ResourceKey ToolBarTrayStyleKey {
			get {
				if (toolBarTrayStyleKey == null) toolBarTrayStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ToolBarTrayStyleKey");
				return toolBarTrayStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded tool tip style.
		/// </summary>
		public static ResourceKey ToolTipStyleKey {
			get {
				if (toolTipStyleKey == null) toolTipStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ToolTipStyleKey");
				return toolTipStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded tree view item style.
		/// </summary>
		public static ResourceKey TreeViewItemStyleKey {
			get {
				if (treeViewItemStyleKey == null) treeViewItemStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "TreeViewItemStyleKey");
				return treeViewItemStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded tree view style.
		/// </summary>
		public static ResourceKey TreeViewStyleKey {
			get {
				if (treeViewStyleKey == null) treeViewStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "TreeViewStyleKey");
				return treeViewStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded window style.
		/// </summary>
		public static ResourceKey WindowStyleKey {
			get {
				if (windowStyleKey == null) windowStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "WindowStyleKey");
				return windowStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded window chrome style.
		/// </summary>
		public static ResourceKey WindowChromeStyleKey {
			get {
				if (windowChromeStyleKey == null) windowChromeStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "WindowChromeStyleKey");
				return windowChromeStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded workspace embedded scroll viewer style.
		/// </summary>
		public static ResourceKey WorkspaceEmbeddedScrollViewerStyleKey {
			get {
				if (workspaceEmbeddedScrollViewerStyleKey == null) workspaceEmbeddedScrollViewerStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "WorkspaceEmbeddedScrollViewerStyleKey");
				return workspaceEmbeddedScrollViewerStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded tool window title bar button base style.
		/// </summary>
		public static ResourceKey ToolWindowTitleBarButtonBaseStyleKey {
			get {
				// The base and alternate title bar button keys are separate ids. A theme can give
				// them different looks, and it must define both if both are requested.
				if (toolWindowTitleBarButtonBaseStyleKey == null) toolWindowTitleBarButtonBaseStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ToolWindowTitleBarButtonBaseStyleKey");
				return toolWindowTitleBarButtonBaseStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded tool window title bar button base alternate style.
		/// </summary>
		public static ResourceKey ToolWindowTitleBarButtonBaseAlternateStyleKey {
			get {
				if (toolWindowTitleBarButtonBaseAlternateStyleKey == null) toolWindowTitleBarButtonBaseAlternateStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ToolWindowTitleBarButtonBaseAlternateStyleKey");
				return toolWindowTitleBarButtonBaseAlternateStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded window title bar button base style.
		/// </summary>
		public static ResourceKey WindowTitleBarButtonBaseStyleKey {
			get {
				// The window and tool window title bar button keys are distinct. A style
				// registered for one never applies through the other.
				if (windowTitleBarButtonBaseStyleKey == null) windowTitleBarButtonBaseStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "WindowTitleBarButtonBaseStyleKey");
				return windowTitleBarButtonBaseStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded window title bar button base alternate style.
		/// </summary>
		public static ResourceKey WindowTitleBarButtonBaseAlternateStyleKey {
			get {
				if (windowTitleBarButtonBaseAlternateStyleKey == null) windowTitleBarButtonBaseAlternateStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "WindowTitleBarButtonBaseAlternateStyleKey");
				return windowTitleBarButtonBaseAlternateStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded embedded button base style.
		/// </summary>
		public static ResourceKey EmbeddedButtonBaseStyleKey {
			get {
				// The field declarations list the override fields before the base ones, while
				// these properties are in the reverse order. Order has no effect, because every
				// property initializes only its own field.
				if (embeddedButtonBaseStyleKey == null) embeddedButtonBaseStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "EmbeddedButtonBaseStyleKey");
				return embeddedButtonBaseStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded embedded button base override style.
		/// </summary>
		public static ResourceKey EmbeddedButtonBaseOverrideStyleKey {
			get {
				// The override key is a different id from EmbeddedButtonBaseStyleKey. Resolving
				// one never yields the resource of the other.
				if (embeddedButtonBaseOverrideStyleKey == null) embeddedButtonBaseOverrideStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "EmbeddedButtonBaseOverrideStyleKey");
				return embeddedButtonBaseOverrideStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded embedded popup button style.
		/// </summary>
		public static ResourceKey EmbeddedPopupButtonStyleKey {
			get {
				if (embeddedPopupButtonStyleKey == null) embeddedPopupButtonStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "EmbeddedPopupButtonStyleKey");
				return embeddedPopupButtonStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded embedded popup button override style.
		/// </summary>
		public static ResourceKey EmbeddedPopupButtonOverrideStyleKey {
			get {
				// Same pairing as the button base keys, for popup buttons. The override and plain
				// keys must each be defined by the theme.
				if (embeddedPopupButtonOverrideStyleKey == null) embeddedPopupButtonOverrideStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "EmbeddedPopupButtonOverrideStyleKey");
				return embeddedPopupButtonOverrideStyleKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded close glyph data template.
		/// </summary>
		public static ResourceKey CloseGlyphTemplateKey {
			get {
				// This general close glyph key is separate from the window and tool window close
				// glyph keys. A theme that defines only this one leaves those title bar lookups
				// unresolved.
				if (closeGlyphTemplateKey == null) closeGlyphTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "CloseGlyphTemplateKey");
				return closeGlyphTemplateKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded drop-down arrow glyph data template.
		/// </summary>
		public static ResourceKey DropDownArrowGlyphTemplateKey {
			get {
				if (dropDownArrowGlyphTemplateKey == null) dropDownArrowGlyphTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "DropDownArrowGlyphTemplateKey");
				return dropDownArrowGlyphTemplateKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded maximize glyph data template.
		/// </summary>
		public static ResourceKey MaximizeGlyphTemplateKey {
			get {
				if (maximizeGlyphTemplateKey == null) maximizeGlyphTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "MaximizeGlyphTemplateKey");
				return maximizeGlyphTemplateKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded minimize glyph data template.
		/// </summary>
		public static ResourceKey MinimizeGlyphTemplateKey {
			get {
				if (minimizeGlyphTemplateKey == null) minimizeGlyphTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "MinimizeGlyphTemplateKey");
				return minimizeGlyphTemplateKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded overflow drop-down arrow glyph data template.
		/// </summary>
		public static ResourceKey OverflowDropDownArrowGlyphTemplateKey {
			get {
				// A different id from DropDownArrowGlyphTemplateKey. The overflow arrow can be
				// themed on its own, but it is not derived from the plain arrow.
				if (overflowDropDownArrowGlyphTemplateKey == null) overflowDropDownArrowGlyphTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "OverflowDropDownArrowGlyphTemplateKey");
				return overflowDropDownArrowGlyphTemplateKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded pin glyph data template.
		/// </summary>
		public static ResourceKey PinGlyphTemplateKey {
			get {
				// The pin and unpin glyphs use two independent keys. Each state needs its own
				// template entry.
				if (pinGlyphTemplateKey == null) pinGlyphTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "PinGlyphTemplateKey");
				return pinGlyphTemplateKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded restore glyph data template.
		/// </summary>
		public static ResourceKey RestoreGlyphTemplateKey {
			get {
				if (restoreGlyphTemplateKey == null) restoreGlyphTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "RestoreGlyphTemplateKey");
				return restoreGlyphTemplateKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded close glyph data template (for tool window title bars).
		/// </summary>
		public static ResourceKey ToolWindowTitleBarButtonCloseGlyphTemplateKey {
			get {
				// One of four tool window glyph keys that mirror the general close, maximize,
				// minimize and restore glyph keys under different ids.
				if (toolWindowTitleBarButtonCloseGlyphTemplateKey == null) toolWindowTitleBarButtonCloseGlyphTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ToolWindowTitleBarButtonCloseGlyphTemplateKey");
				return toolWindowTitleBarButtonCloseGlyphTemplateKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded maximize glyph data template (for tool window title bars).
		/// </summary>
		public static ResourceKey ToolWindowTitleBarButtonMaximizeGlyphTemplateKey {
			get {
				if (toolWindowTitleBarButtonMaximizeGlyphTemplateKey == null) toolWindowTitleBarButtonMaximizeGlyphTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ToolWindowTitleBarButtonMaximizeGlyphTemplateKey");
				return toolWindowTitleBarButtonMaximizeGlyphTemplateKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded minimize glyph data template (for tool window title bars).
		/// </summary>
		public static ResourceKey ToolWindowTitleBarButtonMinimizeGlyphTemplateKey {
			get {
				if (toolWindowTitleBarButtonMinimizeGlyphTemplateKey == null) toolWindowTitleBarButtonMinimizeGlyphTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ToolWindowTitleBarButtonMinimizeGlyphTemplateKey");
				return toolWindowTitleBarButtonMinimizeGlyphTemplateKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded restore glyph data template (for tool window title bars).
		/// </summary>
		public static ResourceKey ToolWindowTitleBarButtonRestoreGlyphTemplateKey {
			get {
				if (toolWindowTitleBarButtonRestoreGlyphTemplateKey == null) toolWindowTitleBarButtonRestoreGlyphTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ToolWindowTitleBarButtonRestoreGlyphTemplateKey");
				return toolWindowTitleBarButtonRestoreGlyphTemplateKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded unpin glyph data template.
		/// </summary>
		public static ResourceKey UnpinGlyphTemplateKey {
			get {
				if (unpinGlyphTemplateKey == null) unpinGlyphTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "UnpinGlyphTemplateKey");
				return unpinGlyphTemplateKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded close glyph data template (for window title bars).
		/// </summary>
		public static ResourceKey WindowTitleBarButtonCloseGlyphTemplateKey {
			get {
				// One of four window title bar glyph keys that mirror the tool window set. The ids
				// differ only by the "Tool" prefix, so a missing prefix in theme markup points at
				// the wrong set.
				if (windowTitleBarButtonCloseGlyphTemplateKey == null) windowTitleBarButtonCloseGlyphTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "WindowTitleBarButtonCloseGlyphTemplateKey");
				return windowTitleBarButtonCloseGlyphTemplateKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded maximize glyph data template (for window title bars).
		/// </summary>
		public static ResourceKey WindowTitleBarButtonMaximizeGlyphTemplateKey {
			get {
				if (windowTitleBarButtonMaximizeGlyphTemplateKey == null) windowTitleBarButtonMaximizeGlyphTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "WindowTitleBarButtonMaximizeGlyphTemplateKey");
				return windowTitleBarButtonMaximizeGlyphTemplateKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded minimize glyph data template (for window title bars).
		/// </summary>
		public static ResourceKey WindowTitleBarButtonMinimizeGlyphTemplateKey {
			get {
				if (windowTitleBarButtonMinimizeGlyphTemplateKey == null) windowTitleBarButtonMinimizeGlyphTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "WindowTitleBarButtonMinimizeGlyphTemplateKey");
				return windowTitleBarButtonMinimizeGlyphTemplateKey;
			}
		}

		/// <summary>
		/// Gets a resource key for an embedded restore glyph data template (for window title bars).
		/// </summary>
		public static ResourceKey WindowTitleBarButtonRestoreGlyphTemplateKey {
			get {
				// Like every other getter here, this builds the key from the same anchor type and
				// a literal id. Adding a new key means adding both a field and a getter of this
				// shape, with an id that no other key uses.
				if (windowTitleBarButtonRestoreGlyphTemplateKey == null) windowTitleBarButtonRestoreGlyphTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "WindowTitleBarButtonRestoreGlyphTemplateKey");
				return windowTitleBarButtonRestoreGlyphTemplateKey;
			}
		}
	}
}
