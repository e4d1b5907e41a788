/*
 * Supplies a set of WPF resource keys, each exposed as a static read-only property that builds a
 * ComponentResourceKey on first read and stores it in a static field named like the property with
 * a lowercase first letter. Every key pairs typeof(AssetResourceKeys) with a string id spelled the
 * same as the property, so code and XAML that look a resource up by that type and id reach the
 * same dictionary entry. No property takes input or reads another, so they can be read in any
 * order, and later reads return the stored instance. The ids form families that differ only by a
 * suffix such as Disabled, Hover, Normal or Pressed.
 */
namespace QuaneniaSoftware.Windows.Themes
{
	using System.Windows;
	using System.Windows.Automation;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Media.Animation;
	using QuaneniaSoftware.Windows;

	/// <summary>
	/// Defines asset resource keys for Quanenia Software WPF Styles.
	/// </summary>
	public static partial class AssetResourceKeys {

		// Asset resource keys
		public static System.Windows.ResourceKey WorkspaceVeryDarkBackgroundNormalBrushKey {
			// The getter does the lazy construction: the field starts null, the first read fills
			// it, and every later read skips straight to the return.
			get {
				// The cast to object makes this a plain reference test against null, so no ==
				// operator declared on ResourceKey or a subclass can affect whether a new key gets
				// built.
				if ((object)AssetResourceKeys.workspaceVeryDarkBackgroundNormalBrushKey == null)
					AssetResourceKeys.workspaceVeryDarkBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceVeryDarkBackgroundNormalBrushKey");
				// Once built, the same reference comes back on each read; and because
				// ComponentResourceKey equality compares the owner type and the id, a key built
				// separately in XAML with the same pair also matches.
				return AssetResourceKeys.workspaceVeryDarkBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Same lazy pattern as the background key above; the two ids differ only in Foreground
		/// versus Background, so a slip in that word yields a key that no longer equals the
		/// intended one.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceVeryDarkForegroundNormalBrushKey {
			get {
				// If two threads reach this test together, both may build a key and the later
				// assignment is kept; both instances carry the same type and id, so they compare
				// equal.
				if ((object)AssetResourceKeys.workspaceVeryDarkForegroundNormalBrushKey == null)
					AssetResourceKeys.workspaceVeryDarkForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceVeryDarkForegroundNormalBrushKey");
				return AssetResourceKeys.workspaceVeryDarkForegroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Lookups compare the id string, not the property name: renaming this property alone keeps
		/// the key equal to one declared in XAML with ResourceId
		/// WorkspaceMediumForegroundNormalBrushKey, while editing the string does not.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceMediumForegroundNormalBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceMediumForegroundNormalBrushKey == null)
					AssetResourceKeys.workspaceMediumForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceMediumForegroundNormalBrushKey");
				return AssetResourceKeys.workspaceMediumForegroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Its identity is the pair (AssetResourceKeys,
		/// WorkspaceMediumStartBackgroundNormalBrushKey); a key with the same id string but a
		/// different owner type would not be equal to it.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceMediumStartBackgroundNormalBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceMediumStartBackgroundNormalBrushKey == null)
					AssetResourceKeys.workspaceMediumStartBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceMediumStartBackgroundNormalBrushKey");
				return AssetResourceKeys.workspaceMediumStartBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// First of four scroll bar button border keys, one per suffix Disabled, Hover, Normal and
		/// Pressed; the four differ only in that suffix, so each state gets its own distinct key.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarButtonBorderDisabledBrushKey {
			get {
				// A null field means no key has been built for this id yet; after the assignment
				// below it stays non-null, so the constructor runs once for this field in the
				// single-threaded case.
				if ((object)AssetResourceKeys.workspaceScrollBarButtonBorderDisabledBrushKey == null)
					AssetResourceKeys.workspaceScrollBarButtonBorderDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollBarButtonBorderDisabledBrushKey");
				return AssetResourceKeys.workspaceScrollBarButtonBorderDisabledBrushKey;
			}
		}

		/// <summary>
		/// Hover border; it caches into its own field, separate from the Disabled one, so reading
		/// one state's key never builds another's.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarButtonBorderHoverBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceScrollBarButtonBorderHoverBrushKey == null)
					AssetResourceKeys.workspaceScrollBarButtonBorderHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollBarButtonBorderHoverBrushKey");
				return AssetResourceKeys.workspaceScrollBarButtonBorderHoverBrushKey;
			}
		}

		/// <summary>
		/// Normal border; the returned key follows the string argument, so
		/// WorkspaceScrollBarButtonBorderNormalBrushKey in the constructor call is the value any
		/// resource must be registered under.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarButtonBorderNormalBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceScrollBarButtonBorderNormalBrushKey == null)
					AssetResourceKeys.workspaceScrollBarButtonBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollBarButtonBorderNormalBrushKey");
				return AssetResourceKeys.workspaceScrollBarButtonBorderNormalBrushKey;
			}
		}

		/// <summary>
		/// Pressed border closes this family; the four border properties share no state, so the
		/// order of their first reads does not change which key each returns.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarButtonBorderPressedBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceScrollBarButtonBorderPressedBrushKey == null)
					AssetResourceKeys.workspaceScrollBarButtonBorderPressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollBarButtonBorderPressedBrushKey");
				return AssetResourceKeys.workspaceScrollBarButtonBorderPressedBrushKey;
			}
		}

		/// <summary>
		/// The glyph background ids repeat the four-state layout of the border keys and keep the
		/// full WorkspaceScrollBarButton prefix, so none of them equals a
		/// WorkspaceScrollBarThumbGlyph id further down.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarButtonGlyphBackgroundDisabledBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceScrollBarButtonGlyphBackgroundDisabledBrushKey == null)
					AssetResourceKeys.workspaceScrollBarButtonGlyphBackgroundDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollBarButtonGlyphBackgroundDisabledBrushKey");
				return AssetResourceKeys.workspaceScrollBarButtonGlyphBackgroundDisabledBrushKey;
			}
		}

		/// <summary>
		/// Hover glyph background; after the first read the same reference is returned, so
		/// comparing two results by reference gives true.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarButtonGlyphBackgroundHoverBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceScrollBarButtonGlyphBackgroundHoverBrushKey == null)
					AssetResourceKeys.workspaceScrollBarButtonGlyphBackgroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollBarButtonGlyphBackgroundHoverBrushKey");
				return AssetResourceKeys.workspaceScrollBarButtonGlyphBackgroundHoverBrushKey;
			}
		}

		/// <summary>
		/// Normal glyph background, built only when this property itself is read, never as a side
		/// effect of reading a sibling key.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarButtonGlyphBackgroundNormalBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceScrollBarButtonGlyphBackgroundNormalBrushKey == null)
					AssetResourceKeys.workspaceScrollBarButtonGlyphBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollBarButtonGlyphBackgroundNormalBrushKey");
				return AssetResourceKeys.workspaceScrollBarButtonGlyphBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Pressed glyph background; the stored value is a ComponentResourceKey, but the property
		/// exposes it as the base ResourceKey, so callers need a cast to reach its
		/// TypeInTargetAssembly or ResourceId.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarButtonGlyphBackgroundPressedBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceScrollBarButtonGlyphBackgroundPressedBrushKey == null)
					AssetResourceKeys.workspaceScrollBarButtonGlyphBackgroundPressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollBarButtonGlyphBackgroundPressedBrushKey");
				return AssetResourceKeys.workspaceScrollBarButtonGlyphBackgroundPressedBrushKey;
			}
		}

		/// <summary>
		/// Highlight is the third four-state family for the scroll bar button; with border, glyph
		/// background, horizontal background, inner border and vertical background, the button has
		/// six families of four ids, 24 keys in total.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarButtonHighlightDisabledBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceScrollBarButtonHighlightDisabledBrushKey == null)
					AssetResourceKeys.workspaceScrollBarButtonHighlightDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollBarButtonHighlightDisabledBrushKey");
				return AssetResourceKeys.workspaceScrollBarButtonHighlightDisabledBrushKey;
			}
		}

		/// <summary>
		/// Hover highlight; like every getter here it has no setter, so the only way this field
		/// receives a value is the lazy assignment inside the getter.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarButtonHighlightHoverBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceScrollBarButtonHighlightHoverBrushKey == null)
					AssetResourceKeys.workspaceScrollBarButtonHighlightHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollBarButtonHighlightHoverBrushKey");
				return AssetResourceKeys.workspaceScrollBarButtonHighlightHoverBrushKey;
			}
		}

		/// <summary>
		/// Normal highlight; the id string is literal, so a search for
		/// WorkspaceScrollBarButtonHighlightNormalBrushKey finds both this property and any XAML
		/// that names the same ResourceId.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarButtonHighlightNormalBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceScrollBarButtonHighlightNormalBrushKey == null)
					AssetResourceKeys.workspaceScrollBarButtonHighlightNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollBarButtonHighlightNormalBrushKey");
				return AssetResourceKeys.workspaceScrollBarButtonHighlightNormalBrushKey;
			}
		}

		/// <summary>
		/// Pressed highlight; built with the same owner type as its siblings, so all four highlight
		/// keys differ from one another only by their id strings.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarButtonHighlightPressedBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceScrollBarButtonHighlightPressedBrushKey == null)
					AssetResourceKeys.workspaceScrollBarButtonHighlightPressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollBarButtonHighlightPressedBrushKey");
				return AssetResourceKeys.workspaceScrollBarButtonHighlightPressedBrushKey;
			}
		}

		/// <summary>
		/// Orientation is part of the id: this horizontal button background and the vertical one
		/// below are different keys even for the same state, so Disabled here never equals Disabled
		/// there.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarButtonHorizontalBackgroundDisabledBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceScrollBarButtonHorizontalBackgroundDisabledBrushKey == null)
					AssetResourceKeys.workspaceScrollBarButtonHorizontalBackgroundDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollBarButtonHorizontalBackgroundDisabledBrushKey");
				return AssetResourceKeys.workspaceScrollBarButtonHorizontalBackgroundDisabledBrushKey;
			}
		}

		/// <summary>
		/// Hover horizontal button background; its own field holds the cache, so resetting or
		/// rebuilding another key leaves this one untouched.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarButtonHorizontalBackgroundHoverBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceScrollBarButtonHorizontalBackgroundHoverBrushKey == null)
					AssetResourceKeys.workspaceScrollBarButtonHorizontalBackgroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollBarButtonHorizontalBackgroundHoverBrushKey");
				return AssetResourceKeys.workspaceScrollBarButtonHorizontalBackgroundHoverBrushKey;
			}
		}

		/// <summary>
		/// Normal horizontal button background, following the same null check and construction as
		/// the other three states of this family.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarButtonHorizontalBackgroundNormalBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceScrollBarButtonHorizontalBackgroundNormalBrushKey == null)
					AssetResourceKeys.workspaceScrollBarButtonHorizontalBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollBarButtonHorizontalBackgroundNormalBrushKey");
				return AssetResourceKeys.workspaceScrollBarButtonHorizontalBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Pressed horizontal button background, the last of the four horizontal states; its
		/// vertical twin sits in the family that follows the inner border keys.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarButtonHorizontalBackgroundPressedBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceScrollBarButtonHorizontalBackgroundPressedBrushKey == null)
					AssetResourceKeys.workspaceScrollBarButtonHorizontalBackgroundPressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollBarButtonHorizontalBackgroundPressedBrushKey");
				return AssetResourceKeys.workspaceScrollBarButtonHorizontalBackgroundPressedBrushKey;
			}
		}

		/// <summary>
		/// Inner border is a separate family from the plain border keys above: the ids differ by
		/// the word Inner, so WorkspaceScrollBarButtonInnerBorderDisabledBrushKey and
		/// WorkspaceScrollBarButtonBorderDisabledBrushKey are unequal.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarButtonInnerBorderDisabledBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceScrollBarButtonInnerBorderDisabledBrushKey == null)
					AssetResourceKeys.workspaceScrollBarButtonInnerBorderDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollBarButtonInnerBorderDisabledBrushKey");
				return AssetResourceKeys.workspaceScrollBarButtonInnerBorderDisabledBrushKey;
			}
		}

		/// <summary>
		/// Hover inner border; the getter returns the field it just checked or assigned, so it
		/// never returns null.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarButtonInnerBorderHoverBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceScrollBarButtonInnerBorderHoverBrushKey == null)
					AssetResourceKeys.workspaceScrollBarButtonInnerBorderHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollBarButtonInnerBorderHoverBrushKey");
				return AssetResourceKeys.workspaceScrollBarButtonInnerBorderHoverBrushKey;
			}
		}

		/// <summary>
		/// Normal inner border, constructed on first read with AssetResourceKeys as the owner type
		/// and the property's own name as the id.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarButtonInnerBorderNormalBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceScrollBarButtonInnerBorderNormalBrushKey == null)
					AssetResourceKeys.workspaceScrollBarButtonInnerBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollBarButtonInnerBorderNormalBrushKey");
				return AssetResourceKeys.workspaceScrollBarButtonInnerBorderNormalBrushKey;
			}
		}

		/// <summary>
		/// Pressed inner border completes the four inner border states, each with an independent
		/// field and getter.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarButtonInnerBorderPressedBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceScrollBarButtonInnerBorderPressedBrushKey == null)
					AssetResourceKeys.workspaceScrollBarButtonInnerBorderPressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollBarButtonInnerBorderPressedBrushKey");
				return AssetResourceKeys.workspaceScrollBarButtonInnerBorderPressedBrushKey;
			}
		}

		/// <summary>
		/// Vertical button background for the Disabled state; it mirrors the horizontal family,
		/// with Vertical in place of Horizontal in the id.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarButtonVerticalBackgroundDisabledBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceScrollBarButtonVerticalBackgroundDisabledBrushKey == null)
					AssetResourceKeys.workspaceScrollBarButtonVerticalBackgroundDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollBarButtonVerticalBackgroundDisabledBrushKey");
				return AssetResourceKeys.workspaceScrollBarButtonVerticalBackgroundDisabledBrushKey;
			}
		}

		/// <summary>
		/// Hover vertical button background; reading it creates only this key, so unused vertical
		/// keys are never allocated.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarButtonVerticalBackgroundHoverBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceScrollBarButtonVerticalBackgroundHoverBrushKey == null)
					AssetResourceKeys.workspaceScrollBarButtonVerticalBackgroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollBarButtonVerticalBackgroundHoverBrushKey");
				return AssetResourceKeys.workspaceScrollBarButtonVerticalBackgroundHoverBrushKey;
			}
		}

		/// <summary>
		/// Normal vertical button background; same pattern, with the cache field named after the
		/// property with its first letter lowercased.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarButtonVerticalBackgroundNormalBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceScrollBarButtonVerticalBackgroundNormalBrushKey == null)
					AssetResourceKeys.workspaceScrollBarButtonVerticalBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollBarButtonVerticalBackgroundNormalBrushKey");
				return AssetResourceKeys.workspaceScrollBarButtonVerticalBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Pressed vertical button background, the last of the 24 scroll bar button keys.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarButtonVerticalBackgroundPressedBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceScrollBarButtonVerticalBackgroundPressedBrushKey == null)
					AssetResourceKeys.workspaceScrollBarButtonVerticalBackgroundPressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollBarButtonVerticalBackgroundPressedBrushKey");
				return AssetResourceKeys.workspaceScrollBarButtonVerticalBackgroundPressedBrushKey;
			}
		}

		/// <summary>
		/// The scroll bar track background families have only Disabled, Normal and Pressed ids,
		/// with no Hover id, unlike the button families above.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarHorizontalBackgroundDisabledBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceScrollBarHorizontalBackgroundDisabledBrushKey == null)
					AssetResourceKeys.workspaceScrollBarHorizontalBackgroundDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollBarHorizontalBackgroundDisabledBrushKey");
				// Returns the cached Disabled horizontal track key; with no Hover counterpart
				// here, a lookup built with a Hover id for this track matches none of these three
				// keys.
				return AssetResourceKeys.workspaceScrollBarHorizontalBackgroundDisabledBrushKey;
			}
		}

		/// <summary>
		/// Normal horizontal track background, lazily built like its Disabled and Pressed siblings.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarHorizontalBackgroundNormalBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceScrollBarHorizontalBackgroundNormalBrushKey == null)
					AssetResourceKeys.workspaceScrollBarHorizontalBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollBarHorizontalBackgroundNormalBrushKey");
				return AssetResourceKeys.workspaceScrollBarHorizontalBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Pressed horizontal track background, the third and last id in the horizontal track
		/// family.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarHorizontalBackgroundPressedBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceScrollBarHorizontalBackgroundPressedBrushKey == null)
					AssetResourceKeys.workspaceScrollBarHorizontalBackgroundPressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollBarHorizontalBackgroundPressedBrushKey");
				return AssetResourceKeys.workspaceScrollBarHorizontalBackgroundPressedBrushKey;
			}
		}

		/// <summary>
		/// Thumb glyph background comes in Hover, Normal and Pressed only, with no Disabled id, and
		/// the thumb glyph highlight below has just a Normal id.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarThumbGlyphBackgroundHoverBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceScrollBarThumbGlyphBackgroundHoverBrushKey == null)
					AssetResourceKeys.workspaceScrollBarThumbGlyphBackgroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollBarThumbGlyphBackgroundHoverBrushKey");
				return AssetResourceKeys.workspaceScrollBarThumbGlyphBackgroundHoverBrushKey;
			}
		}

		/// <summary>
		/// Normal thumb glyph background; its id has ThumbGlyph rather than ButtonGlyph, which
		/// keeps it distinct from the button glyph background keys.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarThumbGlyphBackgroundNormalBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceScrollBarThumbGlyphBackgroundNormalBrushKey == null)
					AssetResourceKeys.workspaceScrollBarThumbGlyphBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollBarThumbGlyphBackgroundNormalBrushKey");
				return AssetResourceKeys.workspaceScrollBarThumbGlyphBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Pressed thumb glyph background, the last of the three thumb glyph background states.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarThumbGlyphBackgroundPressedBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceScrollBarThumbGlyphBackgroundPressedBrushKey == null)
					AssetResourceKeys.workspaceScrollBarThumbGlyphBackgroundPressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollBarThumbGlyphBackgroundPressedBrushKey");
				return AssetResourceKeys.workspaceScrollBarThumbGlyphBackgroundPressedBrushKey;
			}
		}

		/// <summary>
		/// The only thumb highlight key, Normal state, built on first read like all the others.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarThumbGlyphHighlightNormalBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceScrollBarThumbGlyphHighlightNormalBrushKey == null)
					AssetResourceKeys.workspaceScrollBarThumbGlyphHighlightNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollBarThumbGlyphHighlightNormalBrushKey");
				return AssetResourceKeys.workspaceScrollBarThumbGlyphHighlightNormalBrushKey;
			}
		}

		/// <summary>
		/// Vertical track background for Disabled, mirroring the horizontal track family with the
		/// same three states.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarVerticalBackgroundDisabledBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceScrollBarVerticalBackgroundDisabledBrushKey == null)
					AssetResourceKeys.workspaceScrollBarVerticalBackgroundDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollBarVerticalBackgroundDisabledBrushKey");
				return AssetResourceKeys.workspaceScrollBarVerticalBackgroundDisabledBrushKey;
			}
		}

		/// <summary>
		/// Normal vertical track background; its id differs from the horizontal one only in the
		/// orientation word.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarVerticalBackgroundNormalBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceScrollBarVerticalBackgroundNormalBrushKey == null)
					AssetResourceKeys.workspaceScrollBarVerticalBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollBarVerticalBackgroundNormalBrushKey");
				return AssetResourceKeys.workspaceScrollBarVerticalBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Pressed vertical track background, closing the three-state vertical track family.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarVerticalBackgroundPressedBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceScrollBarVerticalBackgroundPressedBrushKey == null)
					AssetResourceKeys.workspaceScrollBarVerticalBackgroundPressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollBarVerticalBackgroundPressedBrushKey");
				return AssetResourceKeys.workspaceScrollBarVerticalBackgroundPressedBrushKey;
			}
		}

		/// <summary>
		/// Single Normal key for the ScrollViewer spacer; like every key here it is owned by
		/// AssetResourceKeys, so a lookup must use that same type to match.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollViewerSpacerBackgroundNormalBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceScrollViewerSpacerBackgroundNormalBrushKey == null)
					AssetResourceKeys.workspaceScrollViewerSpacerBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceScrollViewerSpacerBackgroundNormalBrushKey");
				return AssetResourceKeys.workspaceScrollViewerSpacerBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// The six tool bar tray keys cover horizontal, round and vertical trays, each with a
		/// background and a border id, and all carry only the Normal suffix.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceToolBarTrayHorizontalBackgroundNormalBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceToolBarTrayHorizontalBackgroundNormalBrushKey == null)
					AssetResourceKeys.workspaceToolBarTrayHorizontalBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceToolBarTrayHorizontalBackgroundNormalBrushKey");
				return AssetResourceKeys.workspaceToolBarTrayHorizontalBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Horizontal tray border, paired with the horizontal tray background above; the two ids
		/// differ only in Border versus Background.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceToolBarTrayHorizontalBorderNormalBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceToolBarTrayHorizontalBorderNormalBrushKey == null)
					AssetResourceKeys.workspaceToolBarTrayHorizontalBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceToolBarTrayHorizontalBorderNormalBrushKey");
				return AssetResourceKeys.workspaceToolBarTrayHorizontalBorderNormalBrushKey;
			}
		}

		/// <summary>
		/// Round tray background, a third tray shape alongside horizontal and vertical, with the
		/// same lazy construction.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceToolBarTrayRoundBackgroundNormalBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceToolBarTrayRoundBackgroundNormalBrushKey == null)
					AssetResourceKeys.workspaceToolBarTrayRoundBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceToolBarTrayRoundBackgroundNormalBrushKey");
				return AssetResourceKeys.workspaceToolBarTrayRoundBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Round tray border, matching the round tray background by prefix and differing only in
		/// the Border word.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceToolBarTrayRoundBorderNormalBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceToolBarTrayRoundBorderNormalBrushKey == null)
					AssetResourceKeys.workspaceToolBarTrayRoundBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceToolBarTrayRoundBorderNormalBrushKey");
				return AssetResourceKeys.workspaceToolBarTrayRoundBorderNormalBrushKey;
			}
		}

		/// <summary>
		/// Vertical tray background; same two-key pattern as the horizontal and round trays.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceToolBarTrayVerticalBackgroundNormalBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceToolBarTrayVerticalBackgroundNormalBrushKey == null)
					AssetResourceKeys.workspaceToolBarTrayVerticalBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceToolBarTrayVerticalBackgroundNormalBrushKey");
				return AssetResourceKeys.workspaceToolBarTrayVerticalBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Vertical tray border, the last key in the class; each of the six tray keys caches in its
		/// own field.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceToolBarTrayVerticalBorderNormalBrushKey {
			get {
				if ((object)AssetResourceKeys.workspaceToolBarTrayVerticalBorderNormalBrushKey == null)
					AssetResourceKeys.workspaceToolBarTrayVerticalBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceToolBarTrayVerticalBorderNormalBrushKey");
				return AssetResourceKeys.workspaceToolBarTrayVerticalBorderNormalBrushKey;
			}
		}
	}
}
