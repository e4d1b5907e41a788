using System.Windows;
using QuaneniaSoftware.Windows;

namespace QuaneniaSoftware.Windows.Themes {
	/// <summary>
	/// Provides standard resource keys for common theme assets.
	/// </summary>
	public static partial class AssetResourceKeys {

		/// <summary>
		/// Gets a key for the border color of a disabled vertical slider thumb.
		/// </summary>
		/// <value>A key for the border color of a disabled vertical slider thumb.</value>
		public static ResourceKey SliderThumbVerticalBorderDisabledBrushKey {
			get {
				// The key is built only on first read and kept in the backing field, so every
				// later read returns the same instance for styles and lookups to share.
				if (sliderThumbVerticalBorderDisabledBrushKey == null)
					sliderThumbVerticalBorderDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalBorderDisabledBrushKey");
				// This value is never null, because the field is assigned just above whenever it
				// was empty.
				return sliderThumbVerticalBorderDisabledBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="SliderThumbVerticalBorderDisabledBrushKey"/> property.
		/// </summary>
		private static ResourceKey sliderThumbVerticalBorderDisabledBrushKey;

		/// <summary>
		/// Gets a key for the border color of a focused vertical slider thumb.
		/// </summary>
		/// <value>A key for the border color of a focused vertical slider thumb.</value>
		public static ResourceKey SliderThumbVerticalBorderFocusedBrushKey {
			get {
				// Same lazy pattern as the disabled border key: the id string matches the property
				// name, which keeps XAML references and code references to this key in step.
				if (sliderThumbVerticalBorderFocusedBrushKey == null)
					sliderThumbVerticalBorderFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalBorderFocusedBrushKey");
				return sliderThumbVerticalBorderFocusedBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="SliderThumbVerticalBorderFocusedBrushKey"/> property.
		/// </summary>
		private static ResourceKey sliderThumbVerticalBorderFocusedBrushKey;

		/// <summary>
		/// Gets a key for the border color of a hovering vertical slider thumb.
		/// </summary>
		/// <value>A key for the border color of a hovering vertical slider thumb.</value>
		public static ResourceKey SliderThumbVerticalBorderHoverBrushKey {
			get {
				// The string passed below is the identity of this key, so it must stay unique
				// within this type; two properties sharing one id would resolve to the same
				// resource.
				if (sliderThumbVerticalBorderHoverBrushKey == null)
					sliderThumbVerticalBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalBorderHoverBrushKey");
				return sliderThumbVerticalBorderHoverBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="SliderThumbVerticalBorderHoverBrushKey"/> property.
		/// </summary>
		private static ResourceKey sliderThumbVerticalBorderHoverBrushKey;

		/// <summary>
		/// Gets a key for the border color of a vertical slider thumb.
		/// </summary>
		/// <value>A key for the border color of a vertical slider thumb.</value>
		public static ResourceKey SliderThumbVerticalBorderNormalBrushKey {
			get {
				// The normal-state key is the base entry for the thumb border; the hover, focused,
				// pressed and disabled keys are separate ids, so each state needs its own resource
				// in the theme.
				if (sliderThumbVerticalBorderNormalBrushKey == null)
					sliderThumbVerticalBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalBorderNormalBrushKey");
				return sliderThumbVerticalBorderNormalBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="SliderThumbVerticalBorderNormalBrushKey"/> property.
		/// </summary>
		private static ResourceKey sliderThumbVerticalBorderNormalBrushKey;

		/// <summary>
		/// Gets a key for the border color of a pressed vertical slider thumb.
		/// </summary>
		/// <value>A key for the border color of a pressed vertical slider thumb.</value>
		public static ResourceKey SliderThumbVerticalBorderPressedBrushKey {
			get {
				// Created on first read, like the other thumb border keys; only the id string
				// differs.
				if (sliderThumbVerticalBorderPressedBrushKey == null)
					sliderThumbVerticalBorderPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalBorderPressedBrushKey");
				return sliderThumbVerticalBorderPressedBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="SliderThumbVerticalBorderPressedBrushKey"/> property.
		/// </summary>
		private static ResourceKey sliderThumbVerticalBorderPressedBrushKey;

		/// <summary>
		/// Gets a key for the highlight color of a disabled vertical slider thumb.
		/// </summary>
		/// <value>A key for the highlight color of a disabled vertical slider thumb.</value>
		public static ResourceKey SliderThumbVerticalHighlightDisabledBrushKey {
			get {
				// The highlight keys follow the same five states as the border keys (disabled,
				// focused, hover, normal, pressed), each with its own id.
				if (sliderThumbVerticalHighlightDisabledBrushKey == null)
					sliderThumbVerticalHighlightDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalHighlightDisabledBrushKey");
				return sliderThumbVerticalHighlightDisabledBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="SliderThumbVerticalHighlightDisabledBrushKey"/> property.
		/// </summary>
		private static ResourceKey sliderThumbVerticalHighlightDisabledBrushKey;

		/// <summary>
		/// Gets a key for the highlight color of a focused vertical slider thumb.
		/// </summary>
		/// <value>A key for the highlight color of a focused vertical slider thumb.</value>
		public static ResourceKey SliderThumbVerticalHighlightFocusedBrushKey {
			get {
				// The id below must match the key used by the theme dictionary entry for the
				// focused highlight, or the lookup finds nothing.
				if (sliderThumbVerticalHighlightFocusedBrushKey == null)
					sliderThumbVerticalHighlightFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalHighlightFocusedBrushKey");
				return sliderThumbVerticalHighlightFocusedBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="SliderThumbVerticalHighlightFocusedBrushKey"/> property.
		/// </summary>
		private static ResourceKey sliderThumbVerticalHighlightFocusedBrushKey;

		/// <summary>
		/// Gets a key for the highlight color of a hovering vertical slider thumb.
		/// </summary>
		/// <value>A key for the highlight color of a hovering vertical slider thumb.</value>
		public static ResourceKey SliderThumbVerticalHighlightHoverBrushKey {
			get {
				// Lazy creation keeps the key out of memory until a style or lookup first asks for
				// it.
				if (sliderThumbVerticalHighlightHoverBrushKey == null)
					sliderThumbVerticalHighlightHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalHighlightHoverBrushKey");
				return sliderThumbVerticalHighlightHoverBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="SliderThumbVerticalHighlightHoverBrushKey"/> property.
		/// </summary>
		private static ResourceKey sliderThumbVerticalHighlightHoverBrushKey;

		/// <summary>
		/// Gets a key for the highlight color of a vertical slider thumb.
		/// </summary>
		/// <value>A key for the highlight color of a vertical slider thumb.</value>
		public static ResourceKey SliderThumbVerticalHighlightNormalBrushKey {
			get {
				// Normal-state highlight key; the other highlight states are looked up under their
				// own ids, not derived from this one.
				if (sliderThumbVerticalHighlightNormalBrushKey == null)
					sliderThumbVerticalHighlightNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalHighlightNormalBrushKey");
				return sliderThumbVerticalHighlightNormalBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="SliderThumbVerticalHighlightNormalBrushKey"/> property.
		/// </summary>
		private static ResourceKey sliderThumbVerticalHighlightNormalBrushKey;

		/// <summary>
		/// Gets a key for the highlight color of a pressed vertical slider thumb.
		/// </summary>
		/// <value>A key for the highlight color of a pressed vertical slider thumb.</value>
		public static ResourceKey SliderThumbVerticalHighlightPressedBrushKey {
			get {
				// Same pattern: the id string is the property name, and both must change together.
				if (sliderThumbVerticalHighlightPressedBrushKey == null)
					sliderThumbVerticalHighlightPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalHighlightPressedBrushKey");
				return sliderThumbVerticalHighlightPressedBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="SliderThumbVerticalHighlightPressedBrushKey"/> property.
		/// </summary>
		private static ResourceKey sliderThumbVerticalHighlightPressedBrushKey;

		/// <summary>
		/// Gets a key for the inner border color of a disabled vertical slider thumb.
		/// </summary>
		/// <value>A key for the inner border color of a disabled vertical slider thumb.</value>
		public static ResourceKey SliderThumbVerticalInnerBorderDisabledBrushKey {
			get {
				// Inner border keys repeat the five thumb states a third time, apart from the
				// outer border and highlight keys.
				if (sliderThumbVerticalInnerBorderDisabledBrushKey == null)
					sliderThumbVerticalInnerBorderDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalInnerBorderDisabledBrushKey");
				return sliderThumbVerticalInnerBorderDisabledBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="SliderThumbVerticalInnerBorderDisabledBrushKey"/> property.
		/// </summary>
		private static ResourceKey sliderThumbVerticalInnerBorderDisabledBrushKey;

		/// <summary>
		/// Gets a key for the inner border color of a focused vertical slider thumb.
		/// </summary>
		/// <value>A key for the inner border color of a focused vertical slider thumb.</value>
		public static ResourceKey SliderThumbVerticalInnerBorderFocusedBrushKey {
			get {
				// The key depends only on the owning type and the id string below, so a new
				// instance built with the same arguments would still compare equal.
				if (sliderThumbVerticalInnerBorderFocusedBrushKey == null)
					sliderThumbVerticalInnerBorderFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalInnerBorderFocusedBrushKey");
				return sliderThumbVerticalInnerBorderFocusedBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="SliderThumbVerticalInnerBorderFocusedBrushKey"/> property.
		/// </summary>
		private static ResourceKey sliderThumbVerticalInnerBorderFocusedBrushKey;

		/// <summary>
		/// Gets a key for the inner border color of a hovering vertical slider thumb.
		/// </summary>
		/// <value>A key for the inner border color of a hovering vertical slider thumb.</value>
		public static ResourceKey SliderThumbVerticalInnerBorderHoverBrushKey {
			get {
				// Created once and cached; the getter never returns null.
				if (sliderThumbVerticalInnerBorderHoverBrushKey == null)
					sliderThumbVerticalInnerBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalInnerBorderHoverBrushKey");
				return sliderThumbVerticalInnerBorderHoverBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="SliderThumbVerticalInnerBorderHoverBrushKey"/> property.
		/// </summary>
		private static ResourceKey sliderThumbVerticalInnerBorderHoverBrushKey;

		/// <summary>
		/// Gets a key for the inner border color of a vertical slider thumb.
		/// </summary>
		/// <value>A key for the inner border color of a vertical slider thumb.</value>
		public static ResourceKey SliderThumbVerticalInnerBorderNormalBrushKey {
			get {
				// Normal-state inner border key; the id must stay unique within this type.
				if (sliderThumbVerticalInnerBorderNormalBrushKey == null)
					sliderThumbVerticalInnerBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalInnerBorderNormalBrushKey");
				return sliderThumbVerticalInnerBorderNormalBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="SliderThumbVerticalInnerBorderNormalBrushKey"/> property.
		/// </summary>
		private static ResourceKey sliderThumbVerticalInnerBorderNormalBrushKey;

		/// <summary>
		/// Gets a key for the inner border color of a pressed vertical slider thumb.
		/// </summary>
		/// <value>A key for the inner border color of a pressed vertical slider thumb.</value>
		public static ResourceKey SliderThumbVerticalInnerBorderPressedBrushKey {
			get {
				// Last of the vertical thumb state keys; its id follows the same property-name
				// convention as the others.
				if (sliderThumbVerticalInnerBorderPressedBrushKey == null)
					sliderThumbVerticalInnerBorderPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalInnerBorderPressedBrushKey");
				return sliderThumbVerticalInnerBorderPressedBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="SliderThumbVerticalInnerBorderPressedBrushKey"/> property.
		/// </summary>
		private static ResourceKey sliderThumbVerticalInnerBorderPressedBrushKey;

		/// <summary>
		/// Gets a key for the background color of the horizontal slider track.
		/// </summary>
		/// <value>A key for the background color of the horizontal slider track.</value>
		public static ResourceKey SliderTrackHorizontalBackgroundNormalBrushKey {
			get {
				// Track keys exist only in the normal state, unlike thumb keys, so there are no
				// hover or pressed ids for the track.
				if (sliderTrackHorizontalBackgroundNormalBrushKey == null)
					sliderTrackHorizontalBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderTrackHorizontalBackgroundNormalBrushKey");
				return sliderTrackHorizontalBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="SliderTrackHorizontalBackgroundNormalBrushKey"/> property.
		/// </summary>
		private static ResourceKey sliderTrackHorizontalBackgroundNormalBrushKey;

		/// <summary>
		/// Gets a key for the border color of the horizontal slider track.
		/// </summary>
		/// <value>A key for the border color of the horizontal slider track.</value>
		public static ResourceKey SliderTrackHorizontalBorderNormalBrushKey {
			get {
				// Same lazy pattern; the id string identifies this key in theme resources.
				if (sliderTrackHorizontalBorderNormalBrushKey == null)
					sliderTrackHorizontalBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderTrackHorizontalBorderNormalBrushKey");
				return sliderTrackHorizontalBorderNormalBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="SliderTrackHorizontalBorderNormalBrushKey"/> property.
		/// </summary>
		private static ResourceKey sliderTrackHorizontalBorderNormalBrushKey;

		/// <summary>
		/// Gets a key for the background color of the vertical slider track.
		/// </summary>
		/// <value>A key for the background color of the vertical slider track.</value>
		public static ResourceKey SliderTrackVerticalBackgroundNormalBrushKey {
			get {
				// The vertical track has its own id, separate from the horizontal track key, so
				// each orientation needs its own resource entry.
				if (sliderTrackVerticalBackgroundNormalBrushKey == null)
					sliderTrackVerticalBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderTrackVerticalBackgroundNormalBrushKey");
				return sliderTrackVerticalBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="SliderTrackVerticalBackgroundNormalBrushKey"/> property.
		/// </summary>
		private static ResourceKey sliderTrackVerticalBackgroundNormalBrushKey;

		/// <summary>
		/// Gets a key for the border color of the vertical slider track.
		/// </summary>
		/// <value>A key for the border color of the vertical slider track.</value>
		public static ResourceKey SliderTrackVerticalBorderNormalBrushKey {
			get {
				// Created on first read and reused afterwards.
				if (sliderTrackVerticalBorderNormalBrushKey == null)
					sliderTrackVerticalBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderTrackVerticalBorderNormalBrushKey");
				return sliderTrackVerticalBorderNormalBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="SliderTrackVerticalBorderNormalBrushKey"/> property.
		/// </summary>
		private static ResourceKey sliderTrackVerticalBorderNormalBrushKey;

		/// <summary>
		/// Gets a key for the background color of the standard MDI element.
		/// </summary>
		/// <value>A key for the background color of the standard MDI element.</value>
		public static ResourceKey StandardMdiBackgroundNormalBrushKey {
			get {
				// The standard MDI keys use the same owning type as every other key here, so all
				// of them resolve against the same target assembly.
				if (standardMdiBackgroundNormalBrushKey == null)
					standardMdiBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StandardMdiBackgroundNormalBrushKey");
				return standardMdiBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="StandardMdiBackgroundNormalBrushKey"/> property.
		/// </summary>
		private static ResourceKey standardMdiBackgroundNormalBrushKey;

		/// <summary>
		/// Gets a key for the border color of the standard MDI element.
		/// </summary>
		/// <value>A key for the border color of the standard MDI element.</value>
		public static ResourceKey StandardMdiBorderNormalBrushKey {
			get {
				// The brush key and the thickness key below are separate ids, and a theme must
				// define both for the border to pick up a colour and a width.
				if (standardMdiBorderNormalBrushKey == null)
					standardMdiBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StandardMdiBorderNormalBrushKey");
				return standardMdiBorderNormalBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="StandardMdiBorderNormalBrushKey"/> property.
		/// </summary>
		private static ResourceKey standardMdiBorderNormalBrushKey;

		/// <summary>
		/// Gets a key for the border thickness of the standard MDI element.
		/// </summary>
		/// <value>A key for the border thickness of the standard MDI element.</value>
		public static ResourceKey StandardMdiBorderNormalThicknessKey {
			get {
				// This key names a thickness resource, not a brush; the suffix in the id marks the
				// kind of value expected.
				if (standardMdiBorderNormalThicknessKey == null)
					standardMdiBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StandardMdiBorderNormalThicknessKey");
				return standardMdiBorderNormalThicknessKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="StandardMdiBorderNormalThicknessKey"/> property.
		/// </summary>
		private static ResourceKey standardMdiBorderNormalThicknessKey;

		/// <summary>
		/// Gets a key for the border style of the element chrome for a standard MDI element.
		/// </summary>
		/// <value>A key for the border style of the element chrome for a standard MDI element.</value>
		public static ResourceKey StandardMdiElementChromeBorderStyleKey {
			get {
				// This key names a style resource; the value stored under it in a dictionary must
				// be a style for the element chrome.
				if (standardMdiElementChromeBorderStyleKey == null)
					standardMdiElementChromeBorderStyleKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StandardMdiElementChromeBorderStyleKey");
				return standardMdiElementChromeBorderStyleKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="StandardMdiElementChromeBorderStyleKey"/> property.
		/// </summary>
		private static ResourceKey standardMdiElementChromeBorderStyleKey;

		/// <summary>
		/// Gets a key for the background color of the status bar.
		/// </summary>
		/// <value>A key for the background color of the status bar.</value>
		public static ResourceKey StatusBarBackgroundNormalBrushKey {
			get {
				// Status bar keys follow the same lazy pattern; the id string is the property
				// name.
				if (statusBarBackgroundNormalBrushKey == null)
					statusBarBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarBackgroundNormalBrushKey");
				return statusBarBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="StatusBarBackgroundNormalBrushKey"/> property.
		/// </summary>
		private static ResourceKey statusBarBackgroundNormalBrushKey;

		/// <summary>
		/// Gets a key for the border color of the status bar.
		/// </summary>
		/// <value>A key for the border color of the status bar.</value>
		public static ResourceKey StatusBarBorderNormalBrushKey {
			get {
				// Paired with the border thickness key below; each is looked up independently.
				if (statusBarBorderNormalBrushKey == null)
					statusBarBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarBorderNormalBrushKey");
				return statusBarBorderNormalBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="StatusBarBorderNormalBrushKey"/> property.
		/// </summary>
		private static ResourceKey statusBarBorderNormalBrushKey;

		/// <summary>
		/// Gets a key for the border thickness of the status bar.
		/// </summary>
		/// <value>A key for the border thickness of the status bar.</value>
		public static ResourceKey StatusBarBorderNormalThicknessKey {
			get {
				// This is a thickness key; its resource is expected to hold a thickness value
				// rather than a brush.
				if (statusBarBorderNormalThicknessKey == null)
					statusBarBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarBorderNormalThicknessKey");
				return statusBarBorderNormalThicknessKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="StatusBarBorderNormalThicknessKey"/> property.
		/// </summary>
		private static ResourceKey statusBarBorderNormalThicknessKey;

		/// <summary>
		/// Gets a key for the background color of a status bar button group.
		/// </summary>
		/// <value>A key for the background color of a status bar button group.</value>
		public static ResourceKey StatusBarButtonGroupBackgroundNormalBrushKey {
			get {
				// Button group keys are separate from the status bar's own background and border
				// keys.
				if (statusBarButtonGroupBackgroundNormalBrushKey == null)
					statusBarButtonGroupBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarButtonGroupBackgroundNormalBrushKey");
				return statusBarButtonGroupBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="StatusBarButtonGroupBackgroundNormalBrushKey"/> property.
		/// </summary>
		private static ResourceKey statusBarButtonGroupBackgroundNormalBrushKey;

		/// <summary>
		/// Gets a key for the border color of a status bar button group.
		/// </summary>
		/// <value>A key for the border color of a status bar button group.</value>
		public static ResourceKey StatusBarButtonGroupBorderNormalBrushKey {
			get {
				// Created once on first read; later reads return the cached instance.
				if (statusBarButtonGroupBorderNormalBrushKey == null)
					statusBarButtonGroupBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarButtonGroupBorderNormalBrushKey");
				return statusBarButtonGroupBorderNormalBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="StatusBarButtonGroupBorderNormalBrushKey"/> property.
		/// </summary>
		private static ResourceKey statusBarButtonGroupBorderNormalBrushKey;

		/// <summary>
		/// Gets a key for the foreground color of the status bar.
		/// </summary>
		/// <value>A key for the foreground color of the status bar.</value>
		public static ResourceKey StatusBarForegroundNormalBrushKey {
			get {
				// The foreground key has its own id, apart from the gripper foreground key.
				if (statusBarForegroundNormalBrushKey == null)
					statusBarForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarForegroundNormalBrushKey");
				return statusBarForegroundNormalBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="StatusBarForegroundNormalBrushKey"/> property.
		/// </summary>
		private static ResourceKey statusBarForegroundNormalBrushKey;

		/// <summary>
		/// Gets a key for the foreground color of the status bar gripper.
		/// </summary>
		/// <value>A key for the foreground color of the status bar gripper.</value>
		public static ResourceKey StatusBarGripperForegroundNormalBrushKey {
			get {
				// The id must stay unique within this type, or two properties would share one
				// resource.
				if (statusBarGripperForegroundNormalBrushKey == null)
					statusBarGripperForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarGripperForegroundNormalBrushKey");
				return statusBarGripperForegroundNormalBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="StatusBarGripperForegroundNormalBrushKey"/> property.
		/// </summary>
		private static ResourceKey statusBarGripperForegroundNormalBrushKey;

		/// <summary>
		/// Gets a key for the highlight color of the status bar gripper.
		/// </summary>
		/// <value>A key for the highlight color of the status bar gripper.</value>
		public static ResourceKey StatusBarGripperHighlightNormalBrushKey {
			get {
				// Same lazy pattern as the gripper foreground key.
				if (statusBarGripperHighlightNormalBrushKey == null)
					statusBarGripperHighlightNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarGripperHighlightNormalBrushKey");
				return statusBarGripperHighlightNormalBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="StatusBarGripperHighlightNormalBrushKey"/> property.
		/// </summary>
		private static ResourceKey statusBarGripperHighlightNormalBrushKey;

		/// <summary>
		/// Gets a key for the inner border color of the status bar.
		/// </summary>
		/// <value>A key for the inner border color of the status bar.</value>
		public static ResourceKey StatusBarInnerBorderNormalBrushKey {
			get {
				// The inner border has its own id, apart from the outer status bar border key.
				if (statusBarInnerBorderNormalBrushKey == null)
					statusBarInnerBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarInnerBorderNormalBrushKey");
				return statusBarInnerBorderNormalBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="StatusBarInnerBorderNormalBrushKey"/> property.
		/// </summary>
		private static ResourceKey statusBarInnerBorderNormalBrushKey;

		/// <summary>
		/// Gets a key for the background color of a status bar item.
		/// </summary>
		/// <value>A key for the background color of a status bar item.</value>
		public static ResourceKey StatusBarItemBackgroundNormalBrushKey {
			get {
				// Created on first use and cached in the backing field.
				if (statusBarItemBackgroundNormalBrushKey == null)
					statusBarItemBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarItemBackgroundNormalBrushKey");
				return statusBarItemBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="StatusBarItemBackgroundNormalBrushKey"/> property.
		/// </summary>
		private static ResourceKey statusBarItemBackgroundNormalBrushKey;

		/// <summary>
		/// Gets a key for the padding of a status bar item.
		/// </summary>
		/// <value>A key for the padding of a status bar item.</value>
		public static ResourceKey StatusBarItemPaddingNormalThicknessKey {
			get {
				// This is a padding thickness key, not a brush key.
				if (statusBarItemPaddingNormalThicknessKey == null)
					statusBarItemPaddingNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarItemPaddingNormalThicknessKey");
				return statusBarItemPaddingNormalThicknessKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="StatusBarItemPaddingNormalThicknessKey"/> property.
		/// </summary>
		private static ResourceKey statusBarItemPaddingNormalThicknessKey;

		/// <summary>
		/// Gets a key for the background color of a status bar separator.
		/// </summary>
		/// <value>A key for the background color of a status bar separator.</value>
		public static ResourceKey StatusBarSeparatorBackgroundNormalBrushKey {
			get {
				// Separator keys cover background, border, border thickness and opacity mask, each
				// under its own id.
				if (statusBarSeparatorBackgroundNormalBrushKey == null)
					statusBarSeparatorBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarSeparatorBackgroundNormalBrushKey");
				return statusBarSeparatorBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="StatusBarSeparatorBackgroundNormalBrushKey"/> property.
		/// </summary>
		private static ResourceKey statusBarSeparatorBackgroundNormalBrushKey;

		/// <summary>
		/// Gets a key for the border color of a status bar separator.
		/// </summary>
		/// <value>A key for the border color of a status bar separator.</value>
		public static ResourceKey StatusBarSeparatorBorderNormalBrushKey {
			get {
				// Same lazy pattern; the id string is the property name.
				if (statusBarSeparatorBorderNormalBrushKey == null)
					statusBarSeparatorBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarSeparatorBorderNormalBrushKey");
				return statusBarSeparatorBorderNormalBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="StatusBarSeparatorBorderNormalBrushKey"/> property.
		/// </summary>
		private static ResourceKey statusBarSeparatorBorderNormalBrushKey;

		/// <summary>
		/// Gets a key for the border thickness of a status bar separator.
		/// </summary>
		/// <value>A key for the border thickness of a status bar separator.</value>
		public static ResourceKey StatusBarSeparatorBorderNormalThicknessKey {
			get {
				// The thickness key is looked up apart from the separator border brush key.
				if (statusBarSeparatorBorderNormalThicknessKey == null)
					statusBarSeparatorBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarSeparatorBorderNormalThicknessKey");
				return statusBarSeparatorBorderNormalThicknessKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="StatusBarSeparatorBorderNormalThicknessKey"/> property.
		/// </summary>
		private static ResourceKey statusBarSeparatorBorderNormalThicknessKey;

		/// <summary>
		/// Gets a key for the opacity mask overlay from a status bar separator.
		/// </summary>
		/// <value>A key for the opacity mask overlay from a status bar separator.</value>
		public static ResourceKey StatusBarSeparatorOpacityMaskNormalBrushKey {
			get {
				// This key names a brush that the separator uses as an opacity mask rather than as
				// a fill colour.
				if (statusBarSeparatorOpacityMaskNormalBrushKey == null)
					statusBarSeparatorOpacityMaskNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarSeparatorOpacityMaskNormalBrushKey");
				return statusBarSeparatorOpacityMaskNormalBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="StatusBarSeparatorOpacityMaskNormalBrushKey"/> property.
		/// </summary>
		private static ResourceKey statusBarSeparatorOpacityMaskNormalBrushKey;

		/// <summary>
		/// Gets a key for the foreground color of the status bar slider thumb.
		/// </summary>
		/// <value>A key for the foreground color of the status bar slider thumb.</value>
		public static ResourceKey StatusBarSliderThumbForegroundNormalBrushKey {
			get {
				// Status bar slider keys are separate from the general slider keys above, so a
				// theme can style the two apart.
				if (statusBarSliderThumbForegroundNormalBrushKey == null)
					statusBarSliderThumbForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarSliderThumbForegroundNormalBrushKey");
				return statusBarSliderThumbForegroundNormalBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="StatusBarSliderThumbForegroundNormalBrushKey"/> property.
		/// </summary>
		private static ResourceKey statusBarSliderThumbForegroundNormalBrushKey;

		/// <summary>
		/// Gets a key for the background color of a horizontal status bar slider thumb.
		/// </summary>
		/// <value>A key for the background color of a horizontal status bar slider thumb.</value>
		public static ResourceKey StatusBarSliderThumbHorizontalBackgroundNormalBrushKey {
			get {
				// Created on first read; the id includes the orientation.
				if (statusBarSliderThumbHorizontalBackgroundNormalBrushKey == null)
					statusBarSliderThumbHorizontalBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarSliderThumbHorizontalBackgroundNormalBrushKey");
				return statusBarSliderThumbHorizontalBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="StatusBarSliderThumbHorizontalBackgroundNormalBrushKey"/> property.
		/// </summary>
		private static ResourceKey statusBarSliderThumbHorizontalBackgroundNormalBrushKey;

		/// <summary>
		/// Gets a key for the border color of a horizontal status bar slider thumb.
		/// </summary>
		/// <value>A key for the border color of a horizontal status bar slider thumb.</value>
		public static ResourceKey StatusBarSliderThumbHorizontalBorderNormalBrushKey {
			get {
				// Same pattern; the id must stay unique within this type.
				if (statusBarSliderThumbHorizontalBorderNormalBrushKey == null)
					statusBarSliderThumbHorizontalBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarSliderThumbHorizontalBorderNormalBrushKey");
				return statusBarSliderThumbHorizontalBorderNormalBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="StatusBarSliderThumbHorizontalBorderNormalBrushKey"/> property.
		/// </summary>
		private static ResourceKey statusBarSliderThumbHorizontalBorderNormalBrushKey;

		/// <summary>
		/// Gets a key for the highlight color of a horizontal status bar slider thumb.
		/// </summary>
		/// <value>A key for the highlight color of a horizontal status bar slider thumb.</value>
		public static ResourceKey StatusBarSliderThumbHorizontalHighlightNormalBrushKey {
			get {
				// Cached after the first read like the other status bar slider keys.
				if (statusBarSliderThumbHorizontalHighlightNormalBrushKey == null)
					statusBarSliderThumbHorizontalHighlightNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarSliderThumbHorizontalHighlightNormalBrushKey");
				return statusBarSliderThumbHorizontalHighlightNormalBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="StatusBarSliderThumbHorizontalHighlightNormalBrushKey"/> property.
		/// </summary>
		private static ResourceKey statusBarSliderThumbHorizontalHighlightNormalBrushKey;

		/// <summary>
		/// Gets a key for the background color of a horizontal status bar slider track.
		/// </summary>
		/// <value>A key for the background color of a horizontal status bar slider track.</value>
		public static ResourceKey StatusBarSliderTrackHorizontalBackgroundNormalBrushKey {
			get {
				// Only a horizontal status bar track key is defined here.
				if (statusBarSliderTrackHorizontalBackgroundNormalBrushKey == null)
					statusBarSliderTrackHorizontalBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarSliderTrackHorizontalBackgroundNormalBrushKey");
				return statusBarSliderTrackHorizontalBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="StatusBarSliderTrackHorizontalBackgroundNormalBrushKey"/> property.
		/// </summary>
		private static ResourceKey statusBarSliderTrackHorizontalBackgroundNormalBrushKey;

		/// <summary>
		/// Gets a key for the active tab control background color of the tabbed MDI container when the element has focus.
		/// </summary>
		/// <value>A key for the active tab control background color of the tabbed MDI container when the element has focus.</value>
		public static ResourceKey TabbedMdiContainerTabControlBackgroundActiveFocusedBrushKey {
			get {
				// The tab control background has active-focused, active-normal and inactive-normal
				// variants, each under its own id.
				if (tabbedMdiContainerTabControlBackgroundActiveFocusedBrushKey == null)
					tabbedMdiContainerTabControlBackgroundActiveFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "TabbedMdiContainerTabControlBackgroundActiveFocusedBrushKey");
				return tabbedMdiContainerTabControlBackgroundActiveFocusedBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="TabbedMdiContainerTabControlBackgroundActiveFocusedBrushKey"/> property.
		/// </summary>
		private static ResourceKey tabbedMdiContainerTabControlBackgroundActiveFocusedBrushKey;

		/// <summary>
		/// Gets a key for the active tab control background color of the tabbed MDI container when the element doesn't have focus.
		/// </summary>
		/// <value>A key for the active tab control background color of the tabbed MDI container when the element doesn't have focus.</value>
		public static ResourceKey TabbedMdiContainerTabControlBackgroundActiveNormalBrushKey {
			get {
				// Same lazy pattern; the id string is the property name.
				if (tabbedMdiContainerTabControlBackgroundActiveNormalBrushKey == null)
					tabbedMdiContainerTabControlBackgroundActiveNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "TabbedMdiContainerTabControlBackgroundActiveNormalBrushKey");
				return tabbedMdiContainerTabControlBackgroundActiveNormalBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="TabbedMdiContainerTabControlBackgroundActiveNormalBrushKey"/> property.
		/// </summary>
		private static ResourceKey tabbedMdiContainerTabControlBackgroundActiveNormalBrushKey;

		/// <summary>
		/// Gets a key for the inactive tab control background color of the tabbed MDI container.
		/// </summary>
		/// <value>A key for the inactive tab control background color of the tabbed MDI container.</value>
		public static ResourceKey TabbedMdiContainerTabControlBackgroundInactiveNormalBrushKey {
			get {
				// Created on first use and cached in the backing field.
				if (tabbedMdiContainerTabControlBackgroundInactiveNormalBrushKey == null)
					tabbedMdiContainerTabControlBackgroundInactiveNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "TabbedMdiContainerTabControlBackgroundInactiveNormalBrushKey");
				return tabbedMdiContainerTabControlBackgroundInactiveNormalBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="TabbedMdiContainerTabControlBackgroundInactiveNormalBrushKey"/> property.
		/// </summary>
		private static ResourceKey tabbedMdiContainerTabControlBackgroundInactiveNormalBrushKey;

		/// <summary>
		/// Gets a key for the border thickness of the tab control of the tabbed MDI container.
		/// </summary>
		/// <value>A key for the border thickness of the tab control of the tabbed MDI container.</value>
		public static ResourceKey TabbedMdiContainerTabControlBorderNormalThicknessKey {
			get {
				// This key names a thickness value for the tab control border.
				if (tabbedMdiContainerTabControlBorderNormalThicknessKey == null)
					tabbedMdiContainerTabControlBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "TabbedMdiContainerTabControlBorderNormalThicknessKey");
				return tabbedMdiContainerTabControlBorderNormalThicknessKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="TabbedMdiContainerTabControlBorderNormalThicknessKey"/> property.
		/// </summary>
		private static ResourceKey tabbedMdiContainerTabControlBorderNormalThicknessKey;

		/// <summary>
		/// Gets a key for the foreground color of the tab control of the tabbed MDI container.
		/// </summary>
		/// <value>A key for the foreground color of the tab control of the tabbed MDI container.</value>
		public static ResourceKey TabbedMdiContainerTabControlForegroundNormalBrushKey {
			get {
				// The foreground key has a single normal state.
				if (tabbedMdiContainerTabControlForegroundNormalBrushKey == null)
					tabbedMdiContainerTabControlForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "TabbedMdiContainerTabControlForegroundNormalBrushKey");
				return tabbedMdiContainerTabControlForegroundNormalBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="TabbedMdiContainerTabControlForegroundNormalBrushKey"/> property.
		/// </summary>
		private static ResourceKey tabbedMdiContainerTabControlForegroundNormalBrushKey;

		/// <summary>
		/// Gets a key for the bottom margin of the header of a tab control in a tabbed MDI container.
		/// </summary>
		/// <value>A key for the bottom margin of the header of a tab control in a tabbed MDI container.</value>
		public static ResourceKey TabbedMdiContainerTabControlHeaderBottomMarginNormalThicknessKey {
			get {
				// Top and bottom header margins are separate thickness keys with separate ids.
				if (tabbedMdiContainerTabControlHeaderBottomMarginNormalThicknessKey == null)
					tabbedMdiContainerTabControlHeaderBottomMarginNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "TabbedMdiContainerTabControlHeaderBottomMarginNormalThicknessKey");
				return tabbedMdiContainerTabControlHeaderBottomMarginNormalThicknessKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="TabbedMdiContainerTabControlHeaderBottomMarginNormalThicknessKey"/> property.
		/// </summary>
		private static ResourceKey tabbedMdiContainerTabControlHeaderBottomMarginNormalThicknessKey;

		/// <summary>
		/// Gets a key for the top margin of the header of a tab control in a tabbed MDI container.
		/// </summary>
		/// <value>A key for the top margin of the header of a tab control in a tabbed MDI container.</value>
		public static ResourceKey TabbedMdiContainerTabControlHeaderTopMarginNormalThicknessKey {
			get {
				// Same lazy pattern as the bottom margin key.
				if (tabbedMdiContainerTabControlHeaderTopMarginNormalThicknessKey == null)
					tabbedMdiContainerTabControlHeaderTopMarginNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "TabbedMdiContainerTabControlHeaderTopMarginNormalThicknessKey");
				return tabbedMdiContainerTabControlHeaderTopMarginNormalThicknessKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="TabbedMdiContainerTabControlHeaderTopMarginNormalThicknessKey"/> property.
		/// </summary>
		private static ResourceKey tabbedMdiContainerTabControlHeaderTopMarginNormalThicknessKey;

		/// <summary>
		/// Gets a key for the item padding of the tab control of the tabbed MDI container.
		/// </summary>
		/// <value>A key for the item padding of the tab control of the tabbed MDI container.</value>
		public static ResourceKey TabbedMdiContainerTabControlPaddingNormalThicknessKey {
			get {
				// This key names the padding thickness for the tab control's items.
				if (tabbedMdiContainerTabControlPaddingNormalThicknessKey == null)
					tabbedMdiContainerTabControlPaddingNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "TabbedMdiContainerTabControlPaddingNormalThicknessKey");
				return tabbedMdiContainerTabControlPaddingNormalThicknessKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="TabbedMdiContainerTabControlPaddingNormalThicknessKey"/> property.
		/// </summary>
		private static ResourceKey tabbedMdiContainerTabControlPaddingNormalThicknessKey;

		/// <summary>
		/// Gets a key for the active focused background color of the tab items of the MDI container.
		/// </summary>
		/// <value>A key for the active focused background color of the tab items of the MDI container.</value>
		public static ResourceKey TabbedMdiContainerTabItemBackgroundActiveFocusedBrushKey {
			get {
				// Tab item background keys cover active-focused, active-selected, hover,
				// inactive-selected and normal states, each under its own id.
				if (tabbedMdiContainerTabItemBackgroundActiveFocusedBrushKey == null)
					tabbedMdiContainerTabItemBackgroundActiveFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "TabbedMdiContainerTabItemBackgroundActiveFocusedBrushKey");
				return tabbedMdiContainerTabItemBackgroundActiveFocusedBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="TabbedMdiContainerTabItemBackgroundActiveFocusedBrushKey"/> property.
		/// </summary>
		private static ResourceKey tabbedMdiContainerTabItemBackgroundActiveFocusedBrushKey;

		/// <summary>
		/// Gets a key for the active background color of the selected tab items of the MDI container.
		/// </summary>
		/// <value>A key for the active background color of the selected tab items of the MDI container.</value>
		public static ResourceKey TabbedMdiContainerTabItemBackgroundActiveSelectedBrushKey {
			get {
				// Created once on first read, then reused.
				if (tabbedMdiContainerTabItemBackgroundActiveSelectedBrushKey == null)
					tabbedMdiContainerTabItemBackgroundActiveSelectedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "TabbedMdiContainerTabItemBackgroundActiveSelectedBrushKey");
				return tabbedMdiContainerTabItemBackgroundActiveSelectedBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="TabbedMdiContainerTabItemBackgroundActiveSelectedBrushKey"/> property.
		/// </summary>
		private static ResourceKey tabbedMdiContainerTabItemBackgroundActiveSelectedBrushKey;

		/// <summary>
		/// Gets a key for the hover background color of the tab items of the MDI container.
		/// </summary>
		/// <value>A key for the hover background color of the tab items of the MDI container.</value>
		public static ResourceKey TabbedMdiContainerTabItemBackgroundHoverBrushKey {
			get {
				// Same pattern; the id must match the theme entry exactly.
				if (tabbedMdiContainerTabItemBackgroundHoverBrushKey == null)
					tabbedMdiContainerTabItemBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "TabbedMdiContainerTabItemBackgroundHoverBrushKey");
				return tabbedMdiContainerTabItemBackgroundHoverBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="TabbedMdiContainerTabItemBackgroundHoverBrushKey"/> property.
		/// </summary>
		private static ResourceKey tabbedMdiContainerTabItemBackgroundHoverBrushKey;

		/// <summary>
		/// Gets a key for the inactive background color of the selected tab items of the MDI container.
		/// </summary>
		/// <value>A key for the inactive background color of the selected tab items of the MDI container.</value>
		public static ResourceKey TabbedMdiContainerTabItemBackgroundInactiveSelectedBrushKey {
			get {
				// Cached after the first read.
				if (tabbedMdiContainerTabItemBackgroundInactiveSelectedBrushKey == null)
					tabbedMdiContainerTabItemBackgroundInactiveSelectedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "TabbedMdiContainerTabItemBackgroundInactiveSelectedBrushKey");
				return tabbedMdiContainerTabItemBackgroundInactiveSelectedBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="TabbedMdiContainerTabItemBackgroundInactiveSelectedBrushKey"/> property.
		/// </summary>
		private static ResourceKey tabbedMdiContainerTabItemBackgroundInactiveSelectedBrushKey;

		/// <summary>
		/// Gets a key for the background color of the tab items of the MDI container.
		/// </summary>
		/// <value>A key for the background color of the tab items of the MDI container.</value>
		public static ResourceKey TabbedMdiContainerTabItemBackgroundNormalBrushKey {
			get {
				// Normal-state item background; the other states are not derived from it.
				if (tabbedMdiContainerTabItemBackgroundNormalBrushKey == null)
					tabbedMdiContainerTabItemBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "TabbedMdiContainerTabItemBackgroundNormalBrushKey");
				return tabbedMdiContainerTabItemBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="TabbedMdiContainerTabItemBackgroundNormalBrushKey"/> property.
		/// </summary>
		private static ResourceKey tabbedMdiContainerTabItemBackgroundNormalBrushKey;

		/// <summary>
		/// Gets a key for the active focused border color of the tab items of the MDI container.
		/// </summary>
		/// <value>A key for the active focused border color of the tab items of the MDI container.</value>
		public static ResourceKey TabbedMdiContainerTabItemBorderActiveFocusedBrushKey {
			get {
				// Tab item border keys mirror the background keys' states, each with its own id.
				if (tabbedMdiContainerTabItemBorderActiveFocusedBrushKey == null)
					tabbedMdiContainerTabItemBorderActiveFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "TabbedMdiContainerTabItemBorderActiveFocusedBrushKey");
				return tabbedMdiContainerTabItemBorderActiveFocusedBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="TabbedMdiContainerTabItemBorderActiveFocusedBrushKey"/> property.
		/// </summary>
		private static ResourceKey tabbedMdiContainerTabItemBorderActiveFocusedBrushKey;

		/// <summary>
		/// Gets a key for the active border color of the selected tab items of the MDI container.
		/// </summary>
		/// <value>A key for the active border color of the selected tab items of the MDI container.</value>
		public static ResourceKey TabbedMdiContainerTabItemBorderActiveSelectedBrushKey {
			get {
				// Same lazy pattern; the id string is the property name.
				if (tabbedMdiContainerTabItemBorderActiveSelectedBrushKey == null)
					tabbedMdiContainerTabItemBorderActiveSelectedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "TabbedMdiContainerTabItemBorderActiveSelectedBrushKey");
				return tabbedMdiContainerTabItemBorderActiveSelectedBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="TabbedMdiContainerTabItemBorderActiveSelectedBrushKey"/> property.
		/// </summary>
		private static ResourceKey tabbedMdiContainerTabItemBorderActiveSelectedBrushKey;

		/// <summary>
		/// Gets a key for the hover border color of the tab items of the MDI container.
		/// </summary>
		/// <value>A key for the hover border color of the tab items of the MDI container.</value>
		public static ResourceKey TabbedMdiContainerTabItemBorderHoverBrushKey {
			get {
				// Created on first use and cached.
				if (tabbedMdiContainerTabItemBorderHoverBrushKey == null)
					tabbedMdiContainerTabItemBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "TabbedMdiContainerTabItemBorderHoverBrushKey");
				return tabbedMdiContainerTabItemBorderHoverBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="TabbedMdiContainerTabItemBorderHoverBrushKey"/> property.
		/// </summary>
		private static ResourceKey tabbedMdiContainerTabItemBorderHoverBrushKey;

		/// <summary>
		/// Gets a key for the inactive border color of the selected tab items of the MDI container.
		/// </summary>
		/// <value>A key for the inactive border color of the selected tab items of the MDI container.</value>
		public static ResourceKey TabbedMdiContainerTabItemBorderInactiveSelectedBrushKey {
			get {
				// Same pattern as the active selected border key.
				if (tabbedMdiContainerTabItemBorderInactiveSelectedBrushKey == null)
					tabbedMdiContainerTabItemBorderInactiveSelectedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "TabbedMdiContainerTabItemBorderInactiveSelectedBrushKey");
				return tabbedMdiContainerTabItemBorderInactiveSelectedBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="TabbedMdiContainerTabItemBorderInactiveSelectedBrushKey"/> property.
		/// </summary>
		private static ResourceKey tabbedMdiContainerTabItemBorderInactiveSelectedBrushKey;

		/// <summary>
		/// Gets a key for the border color of the tab items of the MDI container.
		/// </summary>
		/// <value>A key for the border color of the tab items of the MDI container.</value>
		public static ResourceKey TabbedMdiContainerTabItemBorderNormalBrushKey {
			get {
				// Normal-state item border brush; the thickness and corner radius keys below are
				// separate ids.
				if (tabbedMdiContainerTabItemBorderNormalBrushKey == null)
					tabbedMdiContainerTabItemBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "TabbedMdiContainerTabItemBorderNormalBrushKey");
				return tabbedMdiContainerTabItemBorderNormalBrushKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="TabbedMdiContainerTabItemBorderNormalBrushKey"/> property.
		/// </summary>
		private static ResourceKey tabbedMdiContainerTabItemBorderNormalBrushKey;

		/// <summary>
		/// Gets a key for the corner radius of the border of the tab items of the MDI container.
		/// </summary>
		/// <value>A key for the corner radius of the border of the tab items of the MDI container.</value>
		public static ResourceKey TabbedMdiContainerTabItemBorderNormalCornerRadiusKey {
			get {
				// This key names a corner radius value, not a brush or a thickness.
				if (tabbedMdiContainerTabItemBorderNormalCornerRadiusKey == null)
					tabbedMdiContainerTabItemBorderNormalCornerRadiusKey = new ComponentResourceKey(typeof(AssetResourceKeys), "TabbedMdiContainerTabItemBorderNormalCornerRadiusKey");
				return tabbedMdiContainerTabItemBorderNormalCornerRadiusKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="TabbedMdiContainerTabItemBorderNormalCornerRadiusKey"/> property.
		/// </summary>
		private static ResourceKey tabbedMdiContainerTabItemBorderNormalCornerRadiusKey;

		/// <summary>
		/// Gets a key for the border thickness of the tab items of the MDI container.
		/// </summary>
		/// <value>A key for the border thickness of the tab items of the MDI container.</value>
		public static ResourceKey TabbedMdiContainerTabItemBorderNormalThicknessKey {
			get {
				// This key names a thickness value for the tab item border.
				if (tabbedMdiContainerTabItemBorderNormalThicknessKey == null)
					tabbedMdiContainerTabItemBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "TabbedMdiContainerTabItemBorderNormalThicknessKey");
				return tabbedMdiContainerTabItemBorderNormalThicknessKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="TabbedMdiContainerTabItemBorderNormalThicknessKey"/> property.
		/// </summary>
		private static ResourceKey tabbedMdiContainerTabItemBorderNormalThicknessKey;

		/// <summary>
		/// Gets a key for the bottom margin of the tab items of the MDI container.
		/// </summary>
		/// <value>A key for the bottom margin of the tab items of the MDI container.</value>
		public static ResourceKey TabbedMdiContainerTabItemBottomMarginNormalThicknessKey {
			get {
				// This key names a thickness value used for the bottom margin of the tab items.
				if (tabbedMdiContainerTabItemBottomMarginNormalThicknessKey == null)
					tabbedMdiContainerTabItemBottomMarginNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "TabbedMdiContainerTabItemBottomMarginNormalThicknessKey");
				return tabbedMdiContainerTabItemBottomMarginNormalThicknessKey;
			}
		}

		/// <summary>
		/// The backing store for the <see cref="TabbedMdiContainerTabItemBottomMarginNormalThicknessKey"/> property.
		/// </summary>
		private static ResourceKey tabbedMdiContainerTabItemBottomMarginNormalThicknessKey;


    }
}
