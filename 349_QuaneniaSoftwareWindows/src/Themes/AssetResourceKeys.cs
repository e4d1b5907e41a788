using System.Windows;


namespace QuaneniaSoftware.Windows.Themes {
	/// <summary>Keys for all resources in the Asset theme assembly.</summary>
	public static partial class AssetResourceKeys {

		/// <summary>Gets the {x:Static} reference string for the ActionPopupBackgroundNormalBrushKey resource.</summary>
		public static ResourceKey ActionPopupBackgroundNormalBrushKey {
			// The key is built on the first read and cached in its field. Every later read returns
			// that same instance.
			get {
				// A ComponentResourceKey matches on the owning type together with the id string.
				// The id string here must stay the same as the one the theme resources are
				// declared under, or lookups through this key find nothing.
				if (actionPopupBackgroundNormalBrushKey == null) actionPopupBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ActionPopupBackgroundNormalBrushKey");
				// Here the cached field is not null, because the line above fills it whenever it
				// was null.
				return actionPopupBackgroundNormalBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ActionPopupBorderNormalBrushKey resource.</summary>
		public static ResourceKey ActionPopupBorderNormalBrushKey {
			// The same lazy pattern applies to every key in this class. No key object is made
			// until something asks for it.
			get {
				// The owner type is AssetResourceKeys for all keys in this class. Two keys with
				// the same id but different owner types do not match each other.
				if (actionPopupBorderNormalBrushKey == null) actionPopupBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ActionPopupBorderNormalBrushKey");
				return actionPopupBorderNormalBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ApplicationButtonBackgroundFocusedBrushKey resource.</summary>
		public static ResourceKey ApplicationButtonBackgroundFocusedBrushKey {
			// The word "Focused" in the id is part of the key text only. This getter does no focus
			// handling.
			get {
				// Each id string repeats its property name exactly. Renaming the property without
				// the string keeps resource lookups working, but the id and the name then no
				// longer agree.
				if (applicationButtonBackgroundFocusedBrushKey == null) applicationButtonBackgroundFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ApplicationButtonBackgroundFocusedBrushKey");
				return applicationButtonBackgroundFocusedBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ApplicationButtonBackgroundHoverBrushKey resource.</summary>
		public static ResourceKey ApplicationButtonBackgroundHoverBrushKey {
			// The hover, normal and pressed variants below are separate keys. Each one needs its
			// own resource entry.
			get {
				// If two reads race before the field is set, each may build its own instance. The
				// two are still equal by type and id, so lookups behave the same.
				if (applicationButtonBackgroundHoverBrushKey == null) applicationButtonBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ApplicationButtonBackgroundHoverBrushKey");
				return applicationButtonBackgroundHoverBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ApplicationButtonBackgroundNormalBrushKey resource.</summary>
		public static ResourceKey ApplicationButtonBackgroundNormalBrushKey {
			// The Normal variant is the resting state. The other state keys for the application
			// button sit next to it.
			get {
				if (applicationButtonBackgroundNormalBrushKey == null) applicationButtonBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ApplicationButtonBackgroundNormalBrushKey");
				return applicationButtonBackgroundNormalBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ApplicationButtonBackgroundPressedBrushKey resource.</summary>
		public static ResourceKey ApplicationButtonBackgroundPressedBrushKey {
			// The key is created lazily, in the same way as the keys above.
			get {
				if (applicationButtonBackgroundPressedBrushKey == null) applicationButtonBackgroundPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ApplicationButtonBackgroundPressedBrushKey");
				return applicationButtonBackgroundPressedBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ApplicationButtonBorderFocusedBrushKey resource.</summary>
		public static ResourceKey ApplicationButtonBorderFocusedBrushKey {
			// Border brush keys are kept separate from the background keys, so the theme can
			// colour them independently.
			get {
				if (applicationButtonBorderFocusedBrushKey == null) applicationButtonBorderFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ApplicationButtonBorderFocusedBrushKey");
				return applicationButtonBorderFocusedBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ApplicationButtonBorderHoverBrushKey resource.</summary>
		public static ResourceKey ApplicationButtonBorderHoverBrushKey {
			// The id string must match its resource entry exactly, including case.
			get {
				if (applicationButtonBorderHoverBrushKey == null) applicationButtonBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ApplicationButtonBorderHoverBrushKey");
				return applicationButtonBorderHoverBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ApplicationButtonBorderNormalBrushKey resource.</summary>
		public static ResourceKey ApplicationButtonBorderNormalBrushKey {
			// The key instance is cached after the first read.
			get {
				if (applicationButtonBorderNormalBrushKey == null) applicationButtonBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ApplicationButtonBorderNormalBrushKey");
				return applicationButtonBorderNormalBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ApplicationButtonBorderPressedBrushKey resource.</summary>
		public static ResourceKey ApplicationButtonBorderPressedBrushKey {
			// The key is created on first access, like the rest of this class.
			get {
				if (applicationButtonBorderPressedBrushKey == null) applicationButtonBorderPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ApplicationButtonBorderPressedBrushKey");
				return applicationButtonBorderPressedBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ApplicationButtonForegroundNormalBrushKey resource.</summary>
		public static ResourceKey ApplicationButtonForegroundNormalBrushKey {
			// Only a Normal foreground key is shown for the application button. Other states then
			// have no foreground key of their own here.
			get {
				if (applicationButtonForegroundNormalBrushKey == null) applicationButtonForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ApplicationButtonForegroundNormalBrushKey");
				return applicationButtonForegroundNormalBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ApplicationButtonHighlightFocusedBrushKey resource.</summary>
		public static ResourceKey ApplicationButtonHighlightFocusedBrushKey {
			// Highlight keys follow the same focused, hover, normal and pressed split as the
			// background keys.
			get {
				if (applicationButtonHighlightFocusedBrushKey == null) applicationButtonHighlightFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ApplicationButtonHighlightFocusedBrushKey");
				return applicationButtonHighlightFocusedBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ApplicationButtonHighlightHoverBrushKey resource.</summary>
		public static ResourceKey ApplicationButtonHighlightHoverBrushKey {
			// The key is built lazily and cached.
			get {
				if (applicationButtonHighlightHoverBrushKey == null) applicationButtonHighlightHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ApplicationButtonHighlightHoverBrushKey");
				return applicationButtonHighlightHoverBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ApplicationButtonHighlightNormalBrushKey resource.</summary>
		public static ResourceKey ApplicationButtonHighlightNormalBrushKey {
			// The id string is the resource identity. Editing it changes which resource this key
			// resolves to.
			get {
				if (applicationButtonHighlightNormalBrushKey == null) applicationButtonHighlightNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ApplicationButtonHighlightNormalBrushKey");
				return applicationButtonHighlightNormalBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ApplicationButtonHighlightPressedBrushKey resource.</summary>
		public static ResourceKey ApplicationButtonHighlightPressedBrushKey {
			// The key is cached in a static field, so it is shared by every user in the process.
			get {
				if (applicationButtonHighlightPressedBrushKey == null) applicationButtonHighlightPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ApplicationButtonHighlightPressedBrushKey");
				return applicationButtonHighlightPressedBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ApplicationButtonInnerBorderFocusedBrushKey resource.</summary>
		public static ResourceKey ApplicationButtonInnerBorderFocusedBrushKey {
			// Inner border keys are distinct from the Border keys above and are resolved
			// separately.
			get {
				if (applicationButtonInnerBorderFocusedBrushKey == null) applicationButtonInnerBorderFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ApplicationButtonInnerBorderFocusedBrushKey");
				return applicationButtonInnerBorderFocusedBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ApplicationButtonInnerBorderHoverBrushKey resource.</summary>
		public static ResourceKey ApplicationButtonInnerBorderHoverBrushKey {
			// The key is created on the first read.
			get {
				if (applicationButtonInnerBorderHoverBrushKey == null) applicationButtonInnerBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ApplicationButtonInnerBorderHoverBrushKey");
				return applicationButtonInnerBorderHoverBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ApplicationButtonInnerBorderNormalBrushKey resource.</summary>
		public static ResourceKey ApplicationButtonInnerBorderNormalBrushKey {
			// This follows the same lazy caching pattern as the keys above.
			get {
				if (applicationButtonInnerBorderNormalBrushKey == null) applicationButtonInnerBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ApplicationButtonInnerBorderNormalBrushKey");
				return applicationButtonInnerBorderNormalBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ApplicationButtonInnerBorderPressedBrushKey resource.</summary>
		public static ResourceKey ApplicationButtonInnerBorderPressedBrushKey {
			// The id text must stay in step with the theme entry of the same name.
			get {
				if (applicationButtonInnerBorderPressedBrushKey == null) applicationButtonInnerBorderPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ApplicationButtonInnerBorderPressedBrushKey");
				return applicationButtonInnerBorderPressedBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ApplicationButtonMarginNormalThicknessKey resource.</summary>
		public static ResourceKey ApplicationButtonMarginNormalThicknessKey {
			// The "Thickness" suffix marks a key whose resource is expected to be a Thickness. The
			// key itself carries no type check, so a different value type is only caught where the
			// resource is used.
			get {
				if (applicationButtonMarginNormalThicknessKey == null) applicationButtonMarginNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ApplicationButtonMarginNormalThicknessKey");
				return applicationButtonMarginNormalThicknessKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ApplicationButtonRoundBackgroundHoverBrushKey resource.</summary>
		public static ResourceKey ApplicationButtonRoundBackgroundHoverBrushKey {
			// The "Round" variants are their own keys. They do not fall back to the plain
			// application button keys.
			get {
				if (applicationButtonRoundBackgroundHoverBrushKey == null) applicationButtonRoundBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ApplicationButtonRoundBackgroundHoverBrushKey");
				return applicationButtonRoundBackgroundHoverBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ApplicationButtonRoundBackgroundNormalBrushKey resource.</summary>
		public static ResourceKey ApplicationButtonRoundBackgroundNormalBrushKey {
			// The key is created lazily and reused afterwards.
			get {
				if (applicationButtonRoundBackgroundNormalBrushKey == null) applicationButtonRoundBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ApplicationButtonRoundBackgroundNormalBrushKey");
				return applicationButtonRoundBackgroundNormalBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ApplicationButtonRoundBackgroundPressedBrushKey resource.</summary>
		public static ResourceKey ApplicationButtonRoundBackgroundPressedBrushKey {
			// The id must match the declared resource exactly.
			get {
				if (applicationButtonRoundBackgroundPressedBrushKey == null) applicationButtonRoundBackgroundPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ApplicationButtonRoundBackgroundPressedBrushKey");
				return applicationButtonRoundBackgroundPressedBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ApplicationButtonRoundBorderHoverBrushKey resource.</summary>
		public static ResourceKey ApplicationButtonRoundBorderHoverBrushKey {
			// The key is cached after its first read.
			get {
				if (applicationButtonRoundBorderHoverBrushKey == null) applicationButtonRoundBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ApplicationButtonRoundBorderHoverBrushKey");
				return applicationButtonRoundBorderHoverBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ApplicationButtonRoundBorderNormalBrushKey resource.</summary>
		public static ResourceKey ApplicationButtonRoundBorderNormalBrushKey {
			// The key is built on demand, as with the others.
			get {
				if (applicationButtonRoundBorderNormalBrushKey == null) applicationButtonRoundBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ApplicationButtonRoundBorderNormalBrushKey");
				return applicationButtonRoundBorderNormalBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ApplicationButtonRoundBorderPressedBrushKey resource.</summary>
		public static ResourceKey ApplicationButtonRoundBorderPressedBrushKey {
			// The pressed border for the round button has its own key.
			get {
				if (applicationButtonRoundBorderPressedBrushKey == null) applicationButtonRoundBorderPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ApplicationButtonRoundBorderPressedBrushKey");
				return applicationButtonRoundBorderPressedBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ApplicationButtonRoundHighlightHoverBrushKey resource.</summary>
		public static ResourceKey ApplicationButtonRoundHighlightHoverBrushKey {
			// The key is created lazily.
			get {
				if (applicationButtonRoundHighlightHoverBrushKey == null) applicationButtonRoundHighlightHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ApplicationButtonRoundHighlightHoverBrushKey");
				return applicationButtonRoundHighlightHoverBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ApplicationButtonRoundHighlightNormalBrushKey resource.</summary>
		public static ResourceKey ApplicationButtonRoundHighlightNormalBrushKey {
			// The key instance is kept for later reads.
			get {
				if (applicationButtonRoundHighlightNormalBrushKey == null) applicationButtonRoundHighlightNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ApplicationButtonRoundHighlightNormalBrushKey");
				return applicationButtonRoundHighlightNormalBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ApplicationButtonRoundHighlightPressedBrushKey resource.</summary>
		public static ResourceKey ApplicationButtonRoundHighlightPressedBrushKey {
			// The id string is case-sensitive.
			get {
				if (applicationButtonRoundHighlightPressedBrushKey == null) applicationButtonRoundHighlightPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ApplicationButtonRoundHighlightPressedBrushKey");
				return applicationButtonRoundHighlightPressedBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ApplicationButtonRoundInnerBorderHoverBrushKey resource.</summary>
		public static ResourceKey ApplicationButtonRoundInnerBorderHoverBrushKey {
			// Round inner border keys exist only for the hover, normal and pressed states. There
			// is no focused state for them.
			get {
				if (applicationButtonRoundInnerBorderHoverBrushKey == null) applicationButtonRoundInnerBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ApplicationButtonRoundInnerBorderHoverBrushKey");
				return applicationButtonRoundInnerBorderHoverBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ApplicationButtonRoundInnerBorderNormalBrushKey resource.</summary>
		public static ResourceKey ApplicationButtonRoundInnerBorderNormalBrushKey {
			// The key is built on the first read.
			get {
				if (applicationButtonRoundInnerBorderNormalBrushKey == null) applicationButtonRoundInnerBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ApplicationButtonRoundInnerBorderNormalBrushKey");
				return applicationButtonRoundInnerBorderNormalBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ApplicationButtonRoundInnerBorderPressedBrushKey resource.</summary>
		public static ResourceKey ApplicationButtonRoundInnerBorderPressedBrushKey {
			// The key is cached in a static field.
			get {
				if (applicationButtonRoundInnerBorderPressedBrushKey == null) applicationButtonRoundInnerBorderPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ApplicationButtonRoundInnerBorderPressedBrushKey");
				return applicationButtonRoundInnerBorderPressedBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ApplicationMenuBackgroundNormalBrushKey resource.</summary>
		public static ResourceKey ApplicationMenuBackgroundNormalBrushKey {
			// Application menu keys cover only the Normal state.
			get {
				if (applicationMenuBackgroundNormalBrushKey == null) applicationMenuBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ApplicationMenuBackgroundNormalBrushKey");
				return applicationMenuBackgroundNormalBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ApplicationMenuBorderNormalBrushKey resource.</summary>
		public static ResourceKey ApplicationMenuBorderNormalBrushKey {
			// The key is created lazily.
			get {
				if (applicationMenuBorderNormalBrushKey == null) applicationMenuBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ApplicationMenuBorderNormalBrushKey");
				return applicationMenuBorderNormalBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ApplicationMenuFooterBackgroundNormalBrushKey resource.</summary>
		public static ResourceKey ApplicationMenuFooterBackgroundNormalBrushKey {
			// The footer and header have separate background keys from the menu body.
			get {
				if (applicationMenuFooterBackgroundNormalBrushKey == null) applicationMenuFooterBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ApplicationMenuFooterBackgroundNormalBrushKey");
				return applicationMenuFooterBackgroundNormalBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the ApplicationMenuHeaderBackgroundNormalBrushKey resource.</summary>
		public static ResourceKey ApplicationMenuHeaderBackgroundNormalBrushKey {
			// The key is built once per process.
			get {
				if (applicationMenuHeaderBackgroundNormalBrushKey == null) applicationMenuHeaderBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ApplicationMenuHeaderBackgroundNormalBrushKey");
				return applicationMenuHeaderBackgroundNormalBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the AutoHideTabControlBackgroundNormalBrushKey resource.</summary>
		public static ResourceKey AutoHideTabControlBackgroundNormalBrushKey {
			// Auto-hide tab keys start here. They are independent of the Backstage tab keys below.
			get {
				if (autoHideTabControlBackgroundNormalBrushKey == null) autoHideTabControlBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "AutoHideTabControlBackgroundNormalBrushKey");
				return autoHideTabControlBackgroundNormalBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the AutoHideTabItemBackgroundHoverBrushKey resource.</summary>
		public static ResourceKey AutoHideTabItemBackgroundHoverBrushKey {
			// The key is created on demand.
			get {
				if (autoHideTabItemBackgroundHoverBrushKey == null) autoHideTabItemBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "AutoHideTabItemBackgroundHoverBrushKey");
				return autoHideTabItemBackgroundHoverBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the AutoHideTabItemBackgroundNormalBrushKey resource.</summary>
		public static ResourceKey AutoHideTabItemBackgroundNormalBrushKey {
			// The key is cached after first use.
			get {
				if (autoHideTabItemBackgroundNormalBrushKey == null) autoHideTabItemBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "AutoHideTabItemBackgroundNormalBrushKey");
				return autoHideTabItemBackgroundNormalBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the AutoHideTabItemBorderHoverBrushKey resource.</summary>
		public static ResourceKey AutoHideTabItemBorderHoverBrushKey {
			// The id must match the resource entry exactly.
			get {
				if (autoHideTabItemBorderHoverBrushKey == null) autoHideTabItemBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "AutoHideTabItemBorderHoverBrushKey");
				return autoHideTabItemBorderHoverBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the AutoHideTabItemBorderNormalBrushKey resource.</summary>
		public static ResourceKey AutoHideTabItemBorderNormalBrushKey {
			// The key is created lazily.
			get {
				if (autoHideTabItemBorderNormalBrushKey == null) autoHideTabItemBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "AutoHideTabItemBorderNormalBrushKey");
				return autoHideTabItemBorderNormalBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the AutoHideTabItemBorderNormalCornerRadiusKey resource.</summary>
		public static ResourceKey AutoHideTabItemBorderNormalCornerRadiusKey {
			// The "CornerRadius" suffix marks a key whose resource is expected to be a
			// CornerRadius value rather than a brush.
			get {
				if (autoHideTabItemBorderNormalCornerRadiusKey == null) autoHideTabItemBorderNormalCornerRadiusKey = new ComponentResourceKey(typeof(AssetResourceKeys), "AutoHideTabItemBorderNormalCornerRadiusKey");
				return autoHideTabItemBorderNormalCornerRadiusKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the AutoHideTabItemBorderNormalThicknessKey resource.</summary>
		public static ResourceKey AutoHideTabItemBorderNormalThicknessKey {
			// This key is expected to hold a border Thickness. The margin and padding keys below
			// are separate keys.
			get {
				if (autoHideTabItemBorderNormalThicknessKey == null) autoHideTabItemBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "AutoHideTabItemBorderNormalThicknessKey");
				return autoHideTabItemBorderNormalThicknessKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the AutoHideTabItemForegroundHoverBrushKey resource.</summary>
		public static ResourceKey AutoHideTabItemForegroundHoverBrushKey {
			// The key is built on first read.
			get {
				if (autoHideTabItemForegroundHoverBrushKey == null) autoHideTabItemForegroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "AutoHideTabItemForegroundHoverBrushKey");
				return autoHideTabItemForegroundHoverBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the AutoHideTabItemForegroundNormalBrushKey resource.</summary>
		public static ResourceKey AutoHideTabItemForegroundNormalBrushKey {
			// The key is cached for reuse.
			get {
				if (autoHideTabItemForegroundNormalBrushKey == null) autoHideTabItemForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "AutoHideTabItemForegroundNormalBrushKey");
				return autoHideTabItemForegroundNormalBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the AutoHideTabItemMarginNormalThicknessKey resource.</summary>
		public static ResourceKey AutoHideTabItemMarginNormalThicknessKey {
			// Margin and padding are kept as two distinct Thickness keys.
			get {
				if (autoHideTabItemMarginNormalThicknessKey == null) autoHideTabItemMarginNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "AutoHideTabItemMarginNormalThicknessKey");
				return autoHideTabItemMarginNormalThicknessKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the AutoHideTabItemPaddingNormalThicknessKey resource.</summary>
		public static ResourceKey AutoHideTabItemPaddingNormalThicknessKey {
			// The key is created lazily.
			get {
				if (autoHideTabItemPaddingNormalThicknessKey == null) autoHideTabItemPaddingNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "AutoHideTabItemPaddingNormalThicknessKey");
				return autoHideTabItemPaddingNormalThicknessKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the BackstageButtonBackgroundNormalBrushKey resource.</summary>
		public static ResourceKey BackstageButtonBackgroundNormalBrushKey {
			// Backstage keys follow. Each key is created lazily and then cached.
			get {
				if (backstageButtonBackgroundNormalBrushKey == null) backstageButtonBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageButtonBackgroundNormalBrushKey");
				return backstageButtonBackgroundNormalBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the BackstageButtonBorderNormalBrushKey resource.</summary>
		public static ResourceKey BackstageButtonBorderNormalBrushKey {
			// The id string and the property name are identical.
			get {
				if (backstageButtonBorderNormalBrushKey == null) backstageButtonBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageButtonBorderNormalBrushKey");
				return backstageButtonBorderNormalBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the BackstageHeaderSeparatorBorderNormalBrushKey resource.</summary>
		public static ResourceKey BackstageHeaderSeparatorBorderNormalBrushKey {
			// The key is cached after creation.
			get {
				if (backstageHeaderSeparatorBorderNormalBrushKey == null) backstageHeaderSeparatorBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageHeaderSeparatorBorderNormalBrushKey");
				return backstageHeaderSeparatorBorderNormalBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the BackstageTabControlBackgroundNormalBrushKey resource.</summary>
		public static ResourceKey BackstageTabControlBackgroundNormalBrushKey {
			// The key is built on the first read.
			get {
				if (backstageTabControlBackgroundNormalBrushKey == null) backstageTabControlBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageTabControlBackgroundNormalBrushKey");
				return backstageTabControlBackgroundNormalBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the BackstageTabControlBorderNormalBrushKey resource.</summary>
		public static ResourceKey BackstageTabControlBorderNormalBrushKey {
			// The key is created lazily.
			get {
				if (backstageTabControlBorderNormalBrushKey == null) backstageTabControlBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageTabControlBorderNormalBrushKey");
				return backstageTabControlBorderNormalBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the BackstageTabControlBorderNormalThicknessKey resource.</summary>
		public static ResourceKey BackstageTabControlBorderNormalThicknessKey {
			// This key is expected to hold a Thickness, not a brush.
			get {
				if (backstageTabControlBorderNormalThicknessKey == null) backstageTabControlBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageTabControlBorderNormalThicknessKey");
				return backstageTabControlBorderNormalThicknessKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the BackstageTabControlForegroundNormalBrushKey resource.</summary>
		public static ResourceKey BackstageTabControlForegroundNormalBrushKey {
			// The key is cached for later reads.
			get {
				if (backstageTabControlForegroundNormalBrushKey == null) backstageTabControlForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageTabControlForegroundNormalBrushKey");
				return backstageTabControlForegroundNormalBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the BackstageTabControlHeaderBackgroundNormalBrushKey resource.</summary>
		public static ResourceKey BackstageTabControlHeaderBackgroundNormalBrushKey {
			// Header keys are separate from the tab control body keys.
			get {
				if (backstageTabControlHeaderBackgroundNormalBrushKey == null) backstageTabControlHeaderBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageTabControlHeaderBackgroundNormalBrushKey");
				return backstageTabControlHeaderBackgroundNormalBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the BackstageTabControlHeaderBorderNormalBrushKey resource.</summary>
		public static ResourceKey BackstageTabControlHeaderBorderNormalBrushKey {
			// The key is created on demand.
			get {
				if (backstageTabControlHeaderBorderNormalBrushKey == null) backstageTabControlHeaderBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageTabControlHeaderBorderNormalBrushKey");
				return backstageTabControlHeaderBorderNormalBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the BackstageTabControlHeaderHighlightNormalBrushKey resource.</summary>
		public static ResourceKey BackstageTabControlHeaderHighlightNormalBrushKey {
			// The id must match the theme entry exactly.
			get {
				if (backstageTabControlHeaderHighlightNormalBrushKey == null) backstageTabControlHeaderHighlightNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageTabControlHeaderHighlightNormalBrushKey");
				return backstageTabControlHeaderHighlightNormalBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the BackstageTabItemBackgroundHoverBrushKey resource.</summary>
		public static ResourceKey BackstageTabItemBackgroundHoverBrushKey {
			// Backstage tab items use Hover and Selected states, and Normal only for the
			// foreground.
			get {
				if (backstageTabItemBackgroundHoverBrushKey == null) backstageTabItemBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageTabItemBackgroundHoverBrushKey");
				return backstageTabItemBackgroundHoverBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the BackstageTabItemBackgroundSelectedBrushKey resource.</summary>
		public static ResourceKey BackstageTabItemBackgroundSelectedBrushKey {
			// The key is cached after its first read.
			get {
				if (backstageTabItemBackgroundSelectedBrushKey == null) backstageTabItemBackgroundSelectedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageTabItemBackgroundSelectedBrushKey");
				return backstageTabItemBackgroundSelectedBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the BackstageTabItemBorderHoverBrushKey resource.</summary>
		public static ResourceKey BackstageTabItemBorderHoverBrushKey {
			// The key is built lazily.
			get {
				if (backstageTabItemBorderHoverBrushKey == null) backstageTabItemBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageTabItemBorderHoverBrushKey");
				return backstageTabItemBorderHoverBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the BackstageTabItemBorderSelectedBrushKey resource.</summary>
		public static ResourceKey BackstageTabItemBorderSelectedBrushKey {
			// The key is created on first use.
			get {
				if (backstageTabItemBorderSelectedBrushKey == null) backstageTabItemBorderSelectedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageTabItemBorderSelectedBrushKey");
				return backstageTabItemBorderSelectedBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the BackstageTabItemDecorationSelectedBrushKey resource.</summary>
		public static ResourceKey BackstageTabItemDecorationSelectedBrushKey {
			// "Decoration" has only a Selected key here.
			get {
				if (backstageTabItemDecorationSelectedBrushKey == null) backstageTabItemDecorationSelectedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageTabItemDecorationSelectedBrushKey");
				return backstageTabItemDecorationSelectedBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the BackstageTabItemForegroundNormalBrushKey resource.</summary>
		public static ResourceKey BackstageTabItemForegroundNormalBrushKey {
			// The key is cached in a static field.
			get {
				if (backstageTabItemForegroundNormalBrushKey == null) backstageTabItemForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageTabItemForegroundNormalBrushKey");
				return backstageTabItemForegroundNormalBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the BackstageTabItemForegroundSelectedBrushKey resource.</summary>
		public static ResourceKey BackstageTabItemForegroundSelectedBrushKey {
			// The Selected foreground key is separate from the Normal one.
			get {
				if (backstageTabItemForegroundSelectedBrushKey == null) backstageTabItemForegroundSelectedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageTabItemForegroundSelectedBrushKey");
				return backstageTabItemForegroundSelectedBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the BackstageTabItemHighlightSelectedBrushKey resource.</summary>
		public static ResourceKey BackstageTabItemHighlightSelectedBrushKey {
			// The key is built on demand.
			get {
				if (backstageTabItemHighlightSelectedBrushKey == null) backstageTabItemHighlightSelectedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageTabItemHighlightSelectedBrushKey");
				return backstageTabItemHighlightSelectedBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the BackstageTabItemInnerBorderHoverBrushKey resource.</summary>
		public static ResourceKey BackstageTabItemInnerBorderHoverBrushKey {
			// The key is created lazily.
			get {
				if (backstageTabItemInnerBorderHoverBrushKey == null) backstageTabItemInnerBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageTabItemInnerBorderHoverBrushKey");
				return backstageTabItemInnerBorderHoverBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the BackstageTabItemInnerBorderSelectedBrushKey resource.</summary>
		public static ResourceKey BackstageTabItemInnerBorderSelectedBrushKey {
			// The key is cached once it has been built.
			get {
				if (backstageTabItemInnerBorderSelectedBrushKey == null) backstageTabItemInnerBorderSelectedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageTabItemInnerBorderSelectedBrushKey");
				return backstageTabItemInnerBorderSelectedBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the BackstageWindowIsRibbonVisibleBooleanKey resource.</summary>
		public static ResourceKey BackstageWindowIsRibbonVisibleBooleanKey {
			// The "Boolean" suffix marks a key whose resource is expected to be a bool, not a
			// brush.
			get {
				if (backstageWindowIsRibbonVisibleBooleanKey == null) backstageWindowIsRibbonVisibleBooleanKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageWindowIsRibbonVisibleBooleanKey");
				return backstageWindowIsRibbonVisibleBooleanKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the BulletBackgroundDisabledBrushKey resource.</summary>
		public static ResourceKey BulletBackgroundDisabledBrushKey {
			// Bullet keys include a Disabled state, unlike most of the keys above.
			get {
				if (bulletBackgroundDisabledBrushKey == null) bulletBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BulletBackgroundDisabledBrushKey");
				return bulletBackgroundDisabledBrushKey;
			}
		}

		/// <summary>Gets the {x:Static} reference string for the BulletBackgroundHoverBrushKey resource.</summary>
		public static ResourceKey BulletBackgroundHoverBrushKey {
			// The key is created lazily and reused on every later read.
			get {
				if (bulletBackgroundHoverBrushKey == null) bulletBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BulletBackgroundHoverBrushKey");
				return bulletBackgroundHoverBrushKey;
			}
		}
	}
}
