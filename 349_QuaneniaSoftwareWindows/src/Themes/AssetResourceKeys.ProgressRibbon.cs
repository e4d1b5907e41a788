#region Using Directives

using System;
using System.Windows;

#endregion

namespace QuaneniaSoftware.Windows.Themes {
	/// <summary>
	/// Defines style keys that can be used to lookup resources.
	/// </summary>
	public static partial class AssetResourceKeys {
		/// <summary>Gets a static resource key that represents the NavigationPane.Header.Inner.Border.Selected.Normal.Brush resource.</summary>
		public static ResourceKey NavigationPaneHeaderInnerBorderSelectedNormalBrushKey {
			// The type argument anchors the key to the assembly that defines AssetResourceKeys.
			// WPF looks for the matching resource in that assembly's theme dictionaries, so moving
			// this class to another assembly moves where the resources must live.
			get {
                // The key is built on first read and kept in the backing field, so later reads
                // return the same instance. If two threads race here, each may build its own key.
                // That still works because ComponentResourceKey compares equal by its type and its
                // string id, not by reference.
                if (navigationPaneHeaderInnerBorderSelectedNormalBrushKey == null)
                    navigationPaneHeaderInnerBorderSelectedNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "NavigationPaneHeaderInnerBorderSelectedNormalBrushKey");
                // This never returns null, because the branch above always assigns a new key
                // before it is read.
                return navigationPaneHeaderInnerBorderSelectedNormalBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Popup.Background.Normal.Brush resource.</summary>
		public static ResourceKey PopupBackgroundNormalBrushKey {
			// The id is the property name; the dotted form in the summary is only descriptive.
			// Popup resources fetched with this key must be declared under the same
			// ComponentResourceKey type and id.
			get {
                // A null field means the key has not been requested yet. No other value means
                // "unset", so a reset would only need to null the field.
                if (popupBackgroundNormalBrushKey == null)
                    popupBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "PopupBackgroundNormalBrushKey");
                return popupBackgroundNormalBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Popup.Border.Normal.Brush resource.</summary>
		public static ResourceKey PopupBorderNormalBrushKey {
			// This is the popup border colour; its width comes from PopupBorderNormalThicknessKey.
			// The two are separate keys so a theme can change one without the other.
			get {
                if (popupBorderNormalBrushKey == null)
                    popupBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "PopupBorderNormalBrushKey");
                return popupBorderNormalBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Popup.Border.Normal.Thickness resource.</summary>
		public static ResourceKey PopupBorderNormalThicknessKey {
			// The value stored under this key is expected to be a Thickness, not a brush. Setters
			// or templates that use it must target a Thickness-typed property, or the lookup fails
			// when it is applied.
			get {
                if (popupBorderNormalThicknessKey == null)
                    popupBorderNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "PopupBorderNormalThicknessKey");
                return popupBorderNormalThicknessKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Popup.GalleryFilter.Background.Normal.Brush resource.</summary>
		public static ResourceKey PopupGalleryFilterBackgroundNormalBrushKey {
			// Each gallery filter state has its own key. A theme that defines only the normal
			// brush leaves hover lookups unresolved unless a fallback is given.
			get {
                if (popupGalleryFilterBackgroundNormalBrushKey == null)
                    popupGalleryFilterBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "PopupGalleryFilterBackgroundNormalBrushKey");
                return popupGalleryFilterBackgroundNormalBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Popup.GalleryFilter.Foreground.Hover.Brush resource.</summary>
		public static ResourceKey PopupGalleryFilterForegroundHoverBrushKey {
			// This is the hover foreground; it pairs with
			// PopupGalleryFilterForegroundNormalBrushKey below for the non-hover state.
			get {
                if (popupGalleryFilterForegroundHoverBrushKey == null)
                    popupGalleryFilterForegroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "PopupGalleryFilterForegroundHoverBrushKey");
                return popupGalleryFilterForegroundHoverBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Popup.GalleryFilter.Foreground.Normal.Brush resource.</summary>
		public static ResourceKey PopupGalleryFilterForegroundNormalBrushKey {
			get {
                if (popupGalleryFilterForegroundNormalBrushKey == null)
                    popupGalleryFilterForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "PopupGalleryFilterForegroundNormalBrushKey");
                return popupGalleryFilterForegroundNormalBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Popup.Gripper.Background.Normal.Brush resource.</summary>
		public static ResourceKey PopupGripperBackgroundNormalBrushKey {
			// The gripper background, border, foreground and highlight are four independent keys,
			// so one gripper look needs all four defined in a theme.
			get {
                if (popupGripperBackgroundNormalBrushKey == null)
                    popupGripperBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "PopupGripperBackgroundNormalBrushKey");
                return popupGripperBackgroundNormalBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Popup.Gripper.Border.Normal.Brush resource.</summary>
		public static ResourceKey PopupGripperBorderNormalBrushKey {
			get {
                if (popupGripperBorderNormalBrushKey == null)
                    popupGripperBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "PopupGripperBorderNormalBrushKey");
                return popupGripperBorderNormalBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Popup.Gripper.Foreground.Normal.Brush resource.</summary>
		public static ResourceKey PopupGripperForegroundNormalBrushKey {
			get {
                if (popupGripperForegroundNormalBrushKey == null)
                    popupGripperForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "PopupGripperForegroundNormalBrushKey");
                return popupGripperForegroundNormalBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Popup.Gripper.Highlight.Normal.Brush resource.</summary>
		public static ResourceKey PopupGripperHighlightNormalBrushKey {
			// The highlight brush is distinct from the foreground brush. Templates can layer it
			// over the gripper without changing the base glyph colour.
			get {
                if (popupGripperHighlightNormalBrushKey == null)
                    popupGripperHighlightNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "PopupGripperHighlightNormalBrushKey");
                return popupGripperHighlightNormalBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the ProgressBar.Background.Normal.Brush resource.</summary>
		public static ResourceKey ProgressBarBackgroundNormalBrushKey {
			// The progress bar keys cover brushes, thicknesses, a corner radius, a style and
			// booleans. Each resource defined for them must have the matching value type.
			get {
                if (progressBarBackgroundNormalBrushKey == null)
                    progressBarBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ProgressBarBackgroundNormalBrushKey");
                return progressBarBackgroundNormalBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the ProgressBar.Border.Normal.Brush resource.</summary>
		public static ResourceKey ProgressBarBorderNormalBrushKey {
			get {
                if (progressBarBorderNormalBrushKey == null)
                    progressBarBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ProgressBarBorderNormalBrushKey");
                return progressBarBorderNormalBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the ProgressBar.Border.Normal.CornerRadius resource.</summary>
		public static ResourceKey ProgressBarBorderNormalCornerRadiusKey {
			// The value under this key is a CornerRadius, so it can only feed CornerRadius-typed
			// properties such as Border.CornerRadius.
			get {
                if (progressBarBorderNormalCornerRadiusKey == null)
                    progressBarBorderNormalCornerRadiusKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ProgressBarBorderNormalCornerRadiusKey");
                return progressBarBorderNormalCornerRadiusKey;
            }
		}

		/// <summary>Gets a static resource key that represents the ProgressBar.Border.Normal.Thickness resource.</summary>
		public static ResourceKey ProgressBarBorderNormalThicknessKey {
			get {
                if (progressBarBorderNormalThicknessKey == null)
                    progressBarBorderNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ProgressBarBorderNormalThicknessKey");
                return progressBarBorderNormalThicknessKey;
            }
		}

		/// <summary>Gets a static resource key that represents the ProgressBar.ElementChromeBorderStyle key.</summary>
		public static ResourceKey ProgressBarElementChromeBorderStyleKey {
			// This key names a Style rather than a brush or a size. The style applied through it
			// must target a type compatible with the element that uses it.
			get {
                if (progressBarElementChromeBorderStyleKey == null)
                    progressBarElementChromeBorderStyleKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ProgressBarElementChromeBorderStyleKey");
                return progressBarElementChromeBorderStyleKey;
            }
		}

		/// <summary>Gets a static resource key that represents the ProgressBar.Foreground.Error.Brush resource.</summary>
		public static ResourceKey ProgressBarForegroundErrorBrushKey {
			// Error, normal and paused each have their own foreground key. A theme must supply all
			// three for every progress state to resolve.
			get {
                if (progressBarForegroundErrorBrushKey == null)
                    progressBarForegroundErrorBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ProgressBarForegroundErrorBrushKey");
                return progressBarForegroundErrorBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the ProgressBar.Foreground.Normal.Brush resource.</summary>
		public static ResourceKey ProgressBarForegroundNormalBrushKey {
			// This is the normal-state counterpart to the error and paused foreground keys.
			get {
                if (progressBarForegroundNormalBrushKey == null)
                    progressBarForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ProgressBarForegroundNormalBrushKey");
                return progressBarForegroundNormalBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the ProgressBar.Foreground.Paused.Brush resource.</summary>
		public static ResourceKey ProgressBarForegroundPausedBrushKey {
			// The paused foreground is looked up apart from the normal one, so a paused bar can
			// differ in colour without a template change.
			get {
                if (progressBarForegroundPausedBrushKey == null)
                    progressBarForegroundPausedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ProgressBarForegroundPausedBrushKey");
                return progressBarForegroundPausedBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the ProgressBar.Highlight.Error.Brush resource.</summary>
		public static ResourceKey ProgressBarHighlightErrorBrushKey {
			// The highlight keys mirror the foreground keys state by state: error, normal and
			// paused.
			get {
                if (progressBarHighlightErrorBrushKey == null)
                    progressBarHighlightErrorBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ProgressBarHighlightErrorBrushKey");
                return progressBarHighlightErrorBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the ProgressBar.Highlight.Normal.Brush resource.</summary>
		public static ResourceKey ProgressBarHighlightNormalBrushKey {
			get {
                if (progressBarHighlightNormalBrushKey == null)
                    progressBarHighlightNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ProgressBarHighlightNormalBrushKey");
                return progressBarHighlightNormalBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the ProgressBar.Highlight.Paused.Brush resource.</summary>
		public static ResourceKey ProgressBarHighlightPausedBrushKey {
			get {
                if (progressBarHighlightPausedBrushKey == null)
                    progressBarHighlightPausedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ProgressBarHighlightPausedBrushKey");
                return progressBarHighlightPausedBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the ProgressBar.InnerBorder.Normal.Brush resource.</summary>
		public static ResourceKey ProgressBarInnerBorderNormalBrushKey {
			// Inner border colour and inner border thickness are split across this key and the
			// next, so either can change on its own.
			get {
                if (progressBarInnerBorderNormalBrushKey == null)
                    progressBarInnerBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ProgressBarInnerBorderNormalBrushKey");
                return progressBarInnerBorderNormalBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the ProgressBar.InnerBorder.Normal.Thickness resource.</summary>
		public static ResourceKey ProgressBarInnerBorderNormalThicknessKey {
			get {
                if (progressBarInnerBorderNormalThicknessKey == null)
                    progressBarInnerBorderNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ProgressBarInnerBorderNormalThicknessKey");
                return progressBarInnerBorderNormalThicknessKey;
            }
		}

		/// <summary>Gets a static resource key that represents the ProgressBar.IsContinuous.Boolean resource.</summary>
		public static ResourceKey ProgressBarIsContinuousBooleanKey {
			// The value under this key is a Boolean flag, not a visual asset. Bind it only to
			// bool-typed properties or triggers.
			get {
                if (progressBarIsContinuousBooleanKey == null)
                    progressBarIsContinuousBooleanKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ProgressBarIsContinuousBooleanKey");
                return progressBarIsContinuousBooleanKey;
            }
		}

		/// <summary>Gets a static resource key that represents the ProgressBar.IsGlassEnabled.Boolean resource.</summary>
		public static ResourceKey ProgressBarIsGlassEnabledBooleanKey {
			// This is a Boolean flag like ProgressBarIsContinuousBooleanKey. Storing a non-bool
			// here breaks any trigger that compares it to True or False.
			get {
                if (progressBarIsGlassEnabledBooleanKey == null)
                    progressBarIsGlassEnabledBooleanKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ProgressBarIsGlassEnabledBooleanKey");
                return progressBarIsGlassEnabledBooleanKey;
            }
		}

		/// <summary>Gets a static resource key that represents the ProgressBar.Padding.Normal.Thickness resource.</summary>
		public static ResourceKey ProgressBarPaddingNormalThicknessKey {
			// The padding is a Thickness, so four side values such as 1,2,1,2 are allowed. It is
			// kept apart from the border thickness keys.
			get {
                if (progressBarPaddingNormalThicknessKey == null)
                    progressBarPaddingNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ProgressBarPaddingNormalThicknessKey");
                return progressBarPaddingNormalThicknessKey;
            }
		}

		/// <summary>Gets a static resource key that represents the ProgressBar.UseHighlightForIndeterminateIndicator.Boolean resource.</summary>
		public static ResourceKey ProgressBarUseHighlightForIndeterminateIndicatorBooleanKey {
			// This is a Boolean switch. It lets a theme choose whether the indeterminate indicator
			// draws with the highlight brush.
			get {
                if (progressBarUseHighlightForIndeterminateIndicatorBooleanKey == null)
                    progressBarUseHighlightForIndeterminateIndicatorBooleanKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ProgressBarUseHighlightForIndeterminateIndicatorBooleanKey");
                return progressBarUseHighlightForIndeterminateIndicatorBooleanKey;
            }
		}

		/// <summary>Gets a static resource key that represents the RaftingWindow.Border.Active.Brush resource.</summary>
		public static ResourceKey RaftingWindowBorderActiveBrushKey {
			// The active and inactive border brushes are separate keys, so a floating window can
			// change colour when it gains or loses activation.
			get {
                if (raftingWindowBorderActiveBrushKey == null)
                    raftingWindowBorderActiveBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "RaftingWindowBorderActiveBrushKey");
                return raftingWindowBorderActiveBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the RaftingWindow.Border.Inactive.Brush resource.</summary>
		public static ResourceKey RaftingWindowBorderInactiveBrushKey {
			get {
                if (raftingWindowBorderInactiveBrushKey == null)
                    raftingWindowBorderInactiveBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "RaftingWindowBorderInactiveBrushKey");
                return raftingWindowBorderInactiveBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the RaftingWindow.Border.Normal.CornerRadius resource.</summary>
		public static ResourceKey RaftingWindowBorderNormalCornerRadiusKey {
			// This is a CornerRadius value, shared by both the active and inactive border states.
			get {
                if (raftingWindowBorderNormalCornerRadiusKey == null)
                    raftingWindowBorderNormalCornerRadiusKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "RaftingWindowBorderNormalCornerRadiusKey");
                return raftingWindowBorderNormalCornerRadiusKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Ribbon.Background.Normal.Brush resource.</summary>
		public static ResourceKey RibbonBackgroundNormalBrushKey {
			// The ribbon keys below are grouped by part: group, separators, tab control, tab items
			// and toolbar tray.
			get {
                if (ribbonBackgroundNormalBrushKey == null)
                    ribbonBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "RibbonBackgroundNormalBrushKey");
                return ribbonBackgroundNormalBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Ribbon.Group.Background.Hover.Brush resource.</summary>
		public static ResourceKey RibbonGroupBackgroundHoverBrushKey {
			// Hover and pressed group backgrounds are distinct keys. Defining only one leaves the
			// other state without a themed value.
			get {
                if (ribbonGroupBackgroundHoverBrushKey == null)
                    ribbonGroupBackgroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "RibbonGroupBackgroundHoverBrushKey");
                return ribbonGroupBackgroundHoverBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Ribbon.Group.Background.Pressed.Brush resource.</summary>
		public static ResourceKey RibbonGroupBackgroundPressedBrushKey {
			get {
                if (ribbonGroupBackgroundPressedBrushKey == null)
                    ribbonGroupBackgroundPressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "RibbonGroupBackgroundPressedBrushKey");
                return ribbonGroupBackgroundPressedBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Ribbon.Group.Border.Hover.Brush resource.</summary>
		public static ResourceKey RibbonGroupBorderHoverBrushKey {
			get {
                if (ribbonGroupBorderHoverBrushKey == null)
                    ribbonGroupBorderHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "RibbonGroupBorderHoverBrushKey");
                return ribbonGroupBorderHoverBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Ribbon.Group.Foreground.Normal.Brush resource.</summary>
		public static ResourceKey RibbonGroupForegroundNormalBrushKey {
			get {
                if (ribbonGroupForegroundNormalBrushKey == null)
                    ribbonGroupForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "RibbonGroupForegroundNormalBrushKey");
                return ribbonGroupForegroundNormalBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Ribbon.Group.PopupGlyph.Background.Normal.Brush resource.</summary>
		public static ResourceKey RibbonGroupPopupGlyphBackgroundNormalBrushKey {
			// The popup glyph background is keyed apart from the group background, so the glyph
			// can contrast with its group.
			get {
                if (ribbonGroupPopupGlyphBackgroundNormalBrushKey == null)
                    ribbonGroupPopupGlyphBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "RibbonGroupPopupGlyphBackgroundNormalBrushKey");
                return ribbonGroupPopupGlyphBackgroundNormalBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Ribbon.GroupSeparator.Background.Normal.Brush resource.</summary>
		public static ResourceKey RibbonGroupSeparatorBackgroundNormalBrushKey {
			// The group separator and the plain separator are different keys, even though their
			// names are close.
			get {
                if (ribbonGroupSeparatorBackgroundNormalBrushKey == null)
                    ribbonGroupSeparatorBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "RibbonGroupSeparatorBackgroundNormalBrushKey");
                return ribbonGroupSeparatorBackgroundNormalBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Ribbon.Separator.Background.Normal.Brush resource.</summary>
		public static ResourceKey RibbonSeparatorBackgroundNormalBrushKey {
			get {
                if (ribbonSeparatorBackgroundNormalBrushKey == null)
                    ribbonSeparatorBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "RibbonSeparatorBackgroundNormalBrushKey");
                return ribbonSeparatorBackgroundNormalBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Ribbon.Separator.Border.Normal.Brush resource.</summary>
		public static ResourceKey RibbonSeparatorBorderNormalBrushKey {
			get {
                if (ribbonSeparatorBorderNormalBrushKey == null)
                    ribbonSeparatorBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "RibbonSeparatorBorderNormalBrushKey");
                return ribbonSeparatorBorderNormalBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Ribbon.Separator.Border.Normal.Thickness resource.</summary>
		public static ResourceKey RibbonSeparatorBorderNormalThicknessKey {
			get {
                if (ribbonSeparatorBorderNormalThicknessKey == null)
                    ribbonSeparatorBorderNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "RibbonSeparatorBorderNormalThicknessKey");
                return ribbonSeparatorBorderNormalThicknessKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Ribbon.Separator.OpacityMask.Normal.Brush resource.</summary>
		public static ResourceKey RibbonSeparatorOpacityMaskNormalBrushKey {
			// The value under this key is used as an opacity mask brush, not as a fill. Its alpha
			// channel decides how much of the separator shows.
			get {
                if (ribbonSeparatorOpacityMaskNormalBrushKey == null)
                    ribbonSeparatorOpacityMaskNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "RibbonSeparatorOpacityMaskNormalBrushKey");
                return ribbonSeparatorOpacityMaskNormalBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Ribbon.TabControl.Background.Normal.Brush resource.</summary>
		public static ResourceKey RibbonTabControlBackgroundNormalBrushKey {
			get {
                if (ribbonTabControlBackgroundNormalBrushKey == null)
                    ribbonTabControlBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "RibbonTabControlBackgroundNormalBrushKey");
                return ribbonTabControlBackgroundNormalBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Ribbon.TabControl.Border.Normal.Brush resource.</summary>
		public static ResourceKey RibbonTabControlBorderNormalBrushKey {
			get {
                if (ribbonTabControlBorderNormalBrushKey == null)
                    ribbonTabControlBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "RibbonTabControlBorderNormalBrushKey");
                return ribbonTabControlBorderNormalBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Ribbon.TabItem.Background.Focused.Brush resource.</summary>
		public static ResourceKey RibbonTabItemBackgroundFocusedBrushKey {
			// Focused, hover and selected tab item backgrounds are each separate. The theme
			// decides which one wins when a tab is in more than one state.
			get {
                if (ribbonTabItemBackgroundFocusedBrushKey == null)
                    ribbonTabItemBackgroundFocusedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "RibbonTabItemBackgroundFocusedBrushKey");
                return ribbonTabItemBackgroundFocusedBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Ribbon.TabItem.Background.Hover.Brush resource.</summary>
		public static ResourceKey RibbonTabItemBackgroundHoverBrushKey {
			get {
                if (ribbonTabItemBackgroundHoverBrushKey == null)
                    ribbonTabItemBackgroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "RibbonTabItemBackgroundHoverBrushKey");
                return ribbonTabItemBackgroundHoverBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Ribbon.TabItem.Background.Selected.Brush resource.</summary>
		public static ResourceKey RibbonTabItemBackgroundSelectedBrushKey {
			get {
                if (ribbonTabItemBackgroundSelectedBrushKey == null)
                    ribbonTabItemBackgroundSelectedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "RibbonTabItemBackgroundSelectedBrushKey");
                return ribbonTabItemBackgroundSelectedBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Ribbon.TabItem.Border.Focused.Brush resource.</summary>
		public static ResourceKey RibbonTabItemBorderFocusedBrushKey {
			// The border brushes follow the same focused, hover and selected split as the
			// backgrounds above.
			get {
                if (ribbonTabItemBorderFocusedBrushKey == null)
                    ribbonTabItemBorderFocusedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "RibbonTabItemBorderFocusedBrushKey");
                return ribbonTabItemBorderFocusedBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Ribbon.TabItem.Border.Hover.Brush resource.</summary>
		public static ResourceKey RibbonTabItemBorderHoverBrushKey {
			get {
                if (ribbonTabItemBorderHoverBrushKey == null)
                    ribbonTabItemBorderHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "RibbonTabItemBorderHoverBrushKey");
                return ribbonTabItemBorderHoverBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Ribbon.TabItem.Border.Selected.Brush resource.</summary>
		public static ResourceKey RibbonTabItemBorderSelectedBrushKey {
			get {
                if (ribbonTabItemBorderSelectedBrushKey == null)
                    ribbonTabItemBorderSelectedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "RibbonTabItemBorderSelectedBrushKey");
                return ribbonTabItemBorderSelectedBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Ribbon.TabItem.Foreground.Hover.Brush resource.</summary>
		public static ResourceKey RibbonTabItemForegroundHoverBrushKey {
			// Foreground has hover, normal and selected keys, but no focused key.
			get {
                if (ribbonTabItemForegroundHoverBrushKey == null)
                    ribbonTabItemForegroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "RibbonTabItemForegroundHoverBrushKey");
                return ribbonTabItemForegroundHoverBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Ribbon.TabItem.Foreground.Normal.Brush resource.</summary>
		public static ResourceKey RibbonTabItemForegroundNormalBrushKey {
			get {
                if (ribbonTabItemForegroundNormalBrushKey == null)
                    ribbonTabItemForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "RibbonTabItemForegroundNormalBrushKey");
                return ribbonTabItemForegroundNormalBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Ribbon.TabItem.Foreground.Selected.Brush resource.</summary>
		public static ResourceKey RibbonTabItemForegroundSelectedBrushKey {
			get {
                if (ribbonTabItemForegroundSelectedBrushKey == null)
                    ribbonTabItemForegroundSelectedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "RibbonTabItemForegroundSelectedBrushKey");
                return ribbonTabItemForegroundSelectedBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Ribbon.TabItem.InnerBorder.Focused.Brush resource.</summary>
		public static ResourceKey RibbonTabItemInnerBorderFocusedBrushKey {
			// The inner border has only focused and hover keys; there are no selected or normal
			// ones.
			get {
                if (ribbonTabItemInnerBorderFocusedBrushKey == null)
                    ribbonTabItemInnerBorderFocusedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "RibbonTabItemInnerBorderFocusedBrushKey");
                return ribbonTabItemInnerBorderFocusedBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Ribbon.TabItem.InnerBorder.Hover.Brush resource.</summary>
		public static ResourceKey RibbonTabItemInnerBorderHoverBrushKey {
			get {
                if (ribbonTabItemInnerBorderHoverBrushKey == null)
                    ribbonTabItemInnerBorderHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "RibbonTabItemInnerBorderHoverBrushKey");
                return ribbonTabItemInnerBorderHoverBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Ribbon.TabSeparator.Background.Normal.Brush resource.</summary>
		public static ResourceKey RibbonTabSeparatorBackgroundNormalBrushKey {
			get {
                if (ribbonTabSeparatorBackgroundNormalBrushKey == null)
                    ribbonTabSeparatorBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "RibbonTabSeparatorBackgroundNormalBrushKey");
                return ribbonTabSeparatorBackgroundNormalBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Ribbon.ToolBarTray.Background.Normal.Brush resource.</summary>
		public static ResourceKey RibbonToolBarTrayBackgroundNormalBrushKey {
			// The toolbar tray has outer border and inner border brushes as separate keys,
			// alongside its background.
			get {
                if (ribbonToolBarTrayBackgroundNormalBrushKey == null)
                    ribbonToolBarTrayBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "RibbonToolBarTrayBackgroundNormalBrushKey");
                return ribbonToolBarTrayBackgroundNormalBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Ribbon.ToolBarTray.Border.Normal.Brush resource.</summary>
		public static ResourceKey RibbonToolBarTrayBorderNormalBrushKey {
			get {
                if (ribbonToolBarTrayBorderNormalBrushKey == null)
                    ribbonToolBarTrayBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "RibbonToolBarTrayBorderNormalBrushKey");
                return ribbonToolBarTrayBorderNormalBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the Ribbon.ToolBarTray.InnerBorder.Normal.Brush resource.</summary>
		public static ResourceKey RibbonToolBarTrayInnerBorderNormalBrushKey {
			get {
                if (ribbonToolBarTrayInnerBorderNormalBrushKey == null)
                    ribbonToolBarTrayInnerBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "RibbonToolBarTrayInnerBorderNormalBrushKey");
                return ribbonToolBarTrayInnerBorderNormalBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the ScrollBarButton.Border.Disabled.Brush resource.</summary>
		public static ResourceKey ScrollBarButtonBorderDisabledBrushKey {
			// Scroll bar button keys cover disabled, hover, normal and pressed states for the
			// border and glyph background.
			get {
                if (scrollBarButtonBorderDisabledBrushKey == null)
                    scrollBarButtonBorderDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonBorderDisabledBrushKey");
                return scrollBarButtonBorderDisabledBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the ScrollBarButton.Border.Hover.Brush resource.</summary>
		public static ResourceKey ScrollBarButtonBorderHoverBrushKey {
			get {
                if (scrollBarButtonBorderHoverBrushKey == null)
                    scrollBarButtonBorderHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonBorderHoverBrushKey");
                return scrollBarButtonBorderHoverBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the ScrollBarButton.Border.Normal.Brush resource.</summary>
		public static ResourceKey ScrollBarButtonBorderNormalBrushKey {
			get {
                if (scrollBarButtonBorderNormalBrushKey == null)
                    scrollBarButtonBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonBorderNormalBrushKey");
                return scrollBarButtonBorderNormalBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the ScrollBarButton.Border.Normal.CornerRadius resource.</summary>
		public static ResourceKey ScrollBarButtonBorderNormalCornerRadiusKey {
			// This is a CornerRadius value for the button border; its thickness has its own key
			// next.
			get {
                if (scrollBarButtonBorderNormalCornerRadiusKey == null)
                    scrollBarButtonBorderNormalCornerRadiusKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonBorderNormalCornerRadiusKey");
                return scrollBarButtonBorderNormalCornerRadiusKey;
            }
		}

		/// <summary>Gets a static resource key that represents the ScrollBarButton.Border.Normal.Thickness resource.</summary>
		public static ResourceKey ScrollBarButtonBorderNormalThicknessKey {
			get {
                if (scrollBarButtonBorderNormalThicknessKey == null)
                    scrollBarButtonBorderNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonBorderNormalThicknessKey");
                return scrollBarButtonBorderNormalThicknessKey;
            }
		}

		/// <summary>Gets a static resource key that represents the ScrollBarButton.Border.Pressed.Brush resource.</summary>
		public static ResourceKey ScrollBarButtonBorderPressedBrushKey {
			get {
                if (scrollBarButtonBorderPressedBrushKey == null)
                    scrollBarButtonBorderPressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonBorderPressedBrushKey");
                return scrollBarButtonBorderPressedBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the ScrollBarButton.ElementChromeBorderStyle key.</summary>
		public static ResourceKey ScrollBarButtonElementChromeBorderStyleKey {
			// This key names a Style, as ProgressBarElementChromeBorderStyleKey does, and not a
			// brush.
			get {
                if (scrollBarButtonElementChromeBorderStyleKey == null)
                    scrollBarButtonElementChromeBorderStyleKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonElementChromeBorderStyleKey");
                return scrollBarButtonElementChromeBorderStyleKey;
            }
		}

		/// <summary>Gets a static resource key that represents the ScrollBarButton.GlyphBackground.Disabled.Brush resource.</summary>
		public static ResourceKey ScrollBarButtonGlyphBackgroundDisabledBrushKey {
			// Glyph backgrounds have a disabled key, so a disabled button can dim its glyph
			// without a template trigger.
			get {
                if (scrollBarButtonGlyphBackgroundDisabledBrushKey == null)
                    scrollBarButtonGlyphBackgroundDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonGlyphBackgroundDisabledBrushKey");
                return scrollBarButtonGlyphBackgroundDisabledBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the ScrollBarButton.GlyphBackground.Hover.Brush resource.</summary>
		public static ResourceKey ScrollBarButtonGlyphBackgroundHoverBrushKey {
			get {
                if (scrollBarButtonGlyphBackgroundHoverBrushKey == null)
                    scrollBarButtonGlyphBackgroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonGlyphBackgroundHoverBrushKey");
                return scrollBarButtonGlyphBackgroundHoverBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the ScrollBarButton.GlyphBackground.Normal.Brush resource.</summary>
		public static ResourceKey ScrollBarButtonGlyphBackgroundNormalBrushKey {
			get {
                if (scrollBarButtonGlyphBackgroundNormalBrushKey == null)
                    scrollBarButtonGlyphBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonGlyphBackgroundNormalBrushKey");
                return scrollBarButtonGlyphBackgroundNormalBrushKey;
            }
		}

		/// <summary>Gets a static resource key that represents the ScrollBarButton.GlyphBackground.Pressed.Brush resource.</summary>
		public static ResourceKey ScrollBarButtonGlyphBackgroundPressedBrushKey {
			// This is the last glyph background state. Together with disabled, hover and normal,
			// it gives four keys a theme must fill to cover every button state.
			get {
                if (scrollBarButtonGlyphBackgroundPressedBrushKey == null)
                    scrollBarButtonGlyphBackgroundPressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonGlyphBackgroundPressedBrushKey");
                return scrollBarButtonGlyphBackgroundPressedBrushKey;
            }
		}
	}
}
