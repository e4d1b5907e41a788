/*
 * Hands out the WPF resource keys under which toolbar styling values are stored and looked up.
 * Every property here follows the same lazy pattern: its getter checks a static field, builds a
 * ComponentResourceKey on first use from the AssetResourceKeys type and a string id equal to the
 * property name, caches it, and returns the cached key on later calls. No getter depends on
 * another, so they can be read in any order. Because ComponentResourceKey equality compares the
 * owning type and the id, XAML that names the same type and id reaches the same dictionary entry
 * as code that reads these properties.
 */
namespace QuaneniaSoftware.Windows.Themes {
	#pragma warning disable 1591

	public static partial class AssetResourceKeys {
		/// <summary>
		/// Keys the corner radius of a toolbar button's normal border. The first read creates the
		/// key and stores it in the static field; later reads reuse that same instance.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarButtonBorderNormalCornerRadiusKey {
			get {
				// A null field means no earlier call has built the key. After the assignment below
				// the field is never set back to null here, so the branch runs only until the
				// first key exists.
				if ((AssetResourceKeys.toolBarButtonBorderNormalCornerRadiusKey == null))
					AssetResourceKeys.toolBarButtonBorderNormalCornerRadiusKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonBorderNormalCornerRadiusKey");
				// Every call returns a non-null key: either the one just built or the one cached
				// by an earlier call.
				return AssetResourceKeys.toolBarButtonBorderNormalCornerRadiusKey;
			}
		}

		/// <summary>
		/// Keys the border thickness of a normal toolbar button. The id string is the exact text a
		/// resource dictionary must use, so renaming the property alone leaves lookups working, but
		/// changing the string breaks them.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarButtonBorderNormalThicknessKey {
			get {
				if ((AssetResourceKeys.toolBarButtonBorderNormalThicknessKey == null))
					AssetResourceKeys.toolBarButtonBorderNormalThicknessKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonBorderNormalThicknessKey");
				return AssetResourceKeys.toolBarButtonBorderNormalThicknessKey;
			}
		}

		/// <summary>
		/// Keys the border brush used while a toolbar button is opened. If two threads read it at
		/// once, each may build its own key, but the two compare equal because type and id match.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarButtonBorderOpenedBrushKey {
			get {
				if ((AssetResourceKeys.toolBarButtonBorderOpenedBrushKey == null))
					AssetResourceKeys.toolBarButtonBorderOpenedBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonBorderOpenedBrushKey");
				return AssetResourceKeys.toolBarButtonBorderOpenedBrushKey;
			}
		}

		/// <summary>
		/// Keys the border brush of a pressed toolbar button. The declared type is ResourceKey, so
		/// callers see only the base class even though a ComponentResourceKey is stored.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarButtonBorderPressedBrushKey {
			get {
				if ((AssetResourceKeys.toolBarButtonBorderPressedBrushKey == null))
					AssetResourceKeys.toolBarButtonBorderPressedBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonBorderPressedBrushKey");
				return AssetResourceKeys.toolBarButtonBorderPressedBrushKey;
			}
		}

		/// <summary>
		/// Keys the foreground brush of a disabled toolbar button. Passing
		/// typeof(AssetResourceKeys) ties the key to this class's assembly, and WPF searches that
		/// assembly's theme resources for it.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarButtonForegroundDisabledBrushKey {
			get {
				if ((AssetResourceKeys.toolBarButtonForegroundDisabledBrushKey == null))
					AssetResourceKeys.toolBarButtonForegroundDisabledBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonForegroundDisabledBrushKey");
				return AssetResourceKeys.toolBarButtonForegroundDisabledBrushKey;
			}
		}

		/// <summary>
		/// Keys the normal foreground brush of a toolbar button. For example, a second read finds
		/// the field set and skips straight to the return, handing back the first instance.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarButtonForegroundNormalBrushKey {
			get {
				if ((AssetResourceKeys.toolBarButtonForegroundNormalBrushKey == null))
					AssetResourceKeys.toolBarButtonForegroundNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonForegroundNormalBrushKey");
				return AssetResourceKeys.toolBarButtonForegroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Keys the normal background brush of a toolbar button group. The word Brush exists only
		/// in the id text; the getter never checks what kind of value the dictionary stores under
		/// it.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarButtonGroupBackgroundNormalBrushKey {
			get {
				if ((AssetResourceKeys.toolBarButtonGroupBackgroundNormalBrushKey == null))
					AssetResourceKeys.toolBarButtonGroupBackgroundNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonGroupBackgroundNormalBrushKey");
				return AssetResourceKeys.toolBarButtonGroupBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Keys the normal border brush of a toolbar button group. Building the key costs one
		/// allocation on the first read only; the cached value serves every read after that.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarButtonGroupBorderNormalBrushKey {
			get {
				if ((AssetResourceKeys.toolBarButtonGroupBorderNormalBrushKey == null))
					AssetResourceKeys.toolBarButtonGroupBorderNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonGroupBorderNormalBrushKey");
				return AssetResourceKeys.toolBarButtonGroupBorderNormalBrushKey;
			}
		}

		/// <summary>
		/// Keys the inner border brush of a checked toolbar button under hover. The id differs from
		/// the checked-normal key below by one word, and that difference alone keeps the two
		/// entries apart.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarButtonInnerBorderCheckedHoverBrushKey {
			get {
				if ((AssetResourceKeys.toolBarButtonInnerBorderCheckedHoverBrushKey == null))
					AssetResourceKeys.toolBarButtonInnerBorderCheckedHoverBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonInnerBorderCheckedHoverBrushKey");
				return AssetResourceKeys.toolBarButtonInnerBorderCheckedHoverBrushKey;
			}
		}

		/// <summary>
		/// Keys the inner border brush of a checked toolbar button in its normal state. Equality
		/// uses the type plus this exact string, so a mismatch of case or spelling in XAML finds no
		/// resource.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarButtonInnerBorderCheckedNormalBrushKey {
			get {
				if ((AssetResourceKeys.toolBarButtonInnerBorderCheckedNormalBrushKey == null))
					AssetResourceKeys.toolBarButtonInnerBorderCheckedNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonInnerBorderCheckedNormalBrushKey");
				return AssetResourceKeys.toolBarButtonInnerBorderCheckedNormalBrushKey;
			}
		}

		/// <summary>
		/// Keys the inner border brush of a disabled toolbar button. The new key is stored before
		/// it is returned, so the next call sees a non-null field and makes nothing new.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarButtonInnerBorderDisabledBrushKey {
			get {
				if ((AssetResourceKeys.toolBarButtonInnerBorderDisabledBrushKey == null))
					AssetResourceKeys.toolBarButtonInnerBorderDisabledBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonInnerBorderDisabledBrushKey");
				return AssetResourceKeys.toolBarButtonInnerBorderDisabledBrushKey;
			}
		}

		/// <summary>
		/// Keys the inner border brush of a hovered toolbar button. XAML can reach it by
		/// referencing this static property or by writing a ComponentResourceKey with the same type
		/// and id.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarButtonInnerBorderHoverBrushKey {
			get {
				if ((AssetResourceKeys.toolBarButtonInnerBorderHoverBrushKey == null))
					AssetResourceKeys.toolBarButtonInnerBorderHoverBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonInnerBorderHoverBrushKey");
				return AssetResourceKeys.toolBarButtonInnerBorderHoverBrushKey;
			}
		}

		/// <summary>
		/// Keys the normal inner border brush of a toolbar button. The key holds only the type and
		/// id; the brush itself lives in whatever dictionary registers that pair.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarButtonInnerBorderNormalBrushKey {
			get {
				if ((AssetResourceKeys.toolBarButtonInnerBorderNormalBrushKey == null))
					AssetResourceKeys.toolBarButtonInnerBorderNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonInnerBorderNormalBrushKey");
				return AssetResourceKeys.toolBarButtonInnerBorderNormalBrushKey;
			}
		}

		/// <summary>
		/// Keys the inner border brush of an opened toolbar button. Until a dictionary defines an
		/// entry for this key, a lookup by it has nothing to return.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarButtonInnerBorderOpenedBrushKey {
			get {
				if ((AssetResourceKeys.toolBarButtonInnerBorderOpenedBrushKey == null))
					AssetResourceKeys.toolBarButtonInnerBorderOpenedBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonInnerBorderOpenedBrushKey");
				return AssetResourceKeys.toolBarButtonInnerBorderOpenedBrushKey;
			}
		}

		/// <summary>
		/// Keys the inner border brush of a pressed toolbar button. Reading the property has no
		/// effect on styling by itself; only lookups that use the key do.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarButtonInnerBorderPressedBrushKey {
			get {
				if ((AssetResourceKeys.toolBarButtonInnerBorderPressedBrushKey == null))
					AssetResourceKeys.toolBarButtonInnerBorderPressedBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonInnerBorderPressedBrushKey");
				return AssetResourceKeys.toolBarButtonInnerBorderPressedBrushKey;
			}
		}

		/// <summary>
		/// Keys the background brush of a large checked toolbar button under hover. The getter
		/// never reads or writes any other property's field, so reading one key never creates
		/// another.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarButtonLargeBackgroundCheckedHoverBrushKey {
			get {
				if ((AssetResourceKeys.toolBarButtonLargeBackgroundCheckedHoverBrushKey == null))
					AssetResourceKeys.toolBarButtonLargeBackgroundCheckedHoverBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonLargeBackgroundCheckedHoverBrushKey");
				return AssetResourceKeys.toolBarButtonLargeBackgroundCheckedHoverBrushKey;
			}
		}

		/// <summary>
		/// Keys the background brush of a large checked toolbar button in its normal state. The
		/// checked hover and checked normal ids differ, so each maps to its own entry.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarButtonLargeBackgroundCheckedNormalBrushKey {
			get {
				if ((AssetResourceKeys.toolBarButtonLargeBackgroundCheckedNormalBrushKey == null))
					AssetResourceKeys.toolBarButtonLargeBackgroundCheckedNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonLargeBackgroundCheckedNormalBrushKey");
				return AssetResourceKeys.toolBarButtonLargeBackgroundCheckedNormalBrushKey;
			}
		}

		/// <summary>
		/// Keys the background brush of a disabled large toolbar button. Before the first read the
		/// field is null; after it, the field holds the key for as long as the class is loaded.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarButtonLargeBackgroundDisabledBrushKey {
			get {
				if ((AssetResourceKeys.toolBarButtonLargeBackgroundDisabledBrushKey == null))
					AssetResourceKeys.toolBarButtonLargeBackgroundDisabledBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonLargeBackgroundDisabledBrushKey");
				return AssetResourceKeys.toolBarButtonLargeBackgroundDisabledBrushKey;
			}
		}

		/// <summary>
		/// Keys the background brush of a hovered large toolbar button. A lookup made with a
		/// separately created key of the same type and id still matches, because equality does not
		/// depend on the instance.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarButtonLargeBackgroundHoverBrushKey {
			get {
				if ((AssetResourceKeys.toolBarButtonLargeBackgroundHoverBrushKey == null))
					AssetResourceKeys.toolBarButtonLargeBackgroundHoverBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonLargeBackgroundHoverBrushKey");
				return AssetResourceKeys.toolBarButtonLargeBackgroundHoverBrushKey;
			}
		}

		/// <summary>
		/// Keys the normal background brush of a large toolbar button. Caching keeps the instance
		/// identity stable, so code that compares with reference equality also matches on every
		/// read.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarButtonLargeBackgroundNormalBrushKey {
			get {
				if ((AssetResourceKeys.toolBarButtonLargeBackgroundNormalBrushKey == null))
					AssetResourceKeys.toolBarButtonLargeBackgroundNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonLargeBackgroundNormalBrushKey");
				return AssetResourceKeys.toolBarButtonLargeBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Keys the background brush of an opened large toolbar button. The id string repeats the
		/// property name exactly, the same rule every other getter here keeps.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarButtonLargeBackgroundOpenedBrushKey {
			get {
				if ((AssetResourceKeys.toolBarButtonLargeBackgroundOpenedBrushKey == null))
					AssetResourceKeys.toolBarButtonLargeBackgroundOpenedBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonLargeBackgroundOpenedBrushKey");
				return AssetResourceKeys.toolBarButtonLargeBackgroundOpenedBrushKey;
			}
		}

		/// <summary>
		/// Keys the background brush of a pressed large toolbar button. Because the getter only
		/// builds and returns a key, it cannot fail when no resource is defined; a missing entry
		/// shows up only at lookup.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarButtonLargeBackgroundPressedBrushKey {
			get {
				if ((AssetResourceKeys.toolBarButtonLargeBackgroundPressedBrushKey == null))
					AssetResourceKeys.toolBarButtonLargeBackgroundPressedBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonLargeBackgroundPressedBrushKey");
				return AssetResourceKeys.toolBarButtonLargeBackgroundPressedBrushKey;
			}
		}

		/// <summary>
		/// Keys the background brush of a disabled round toolbar button. The round, large and plain
		/// groups use separate ids, so each can be restyled without touching the others.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarButtonRoundBackgroundDisabledBrushKey {
			get {
				if ((AssetResourceKeys.toolBarButtonRoundBackgroundDisabledBrushKey == null))
					AssetResourceKeys.toolBarButtonRoundBackgroundDisabledBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonRoundBackgroundDisabledBrushKey");
				return AssetResourceKeys.toolBarButtonRoundBackgroundDisabledBrushKey;
			}
		}

		/// <summary>
		/// Keys the background brush of a hovered round toolbar button. As with each getter, the
		/// first read pays for building the key and later reads only return the field.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarButtonRoundBackgroundHoverBrushKey {
			get {
				if ((AssetResourceKeys.toolBarButtonRoundBackgroundHoverBrushKey == null))
					AssetResourceKeys.toolBarButtonRoundBackgroundHoverBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonRoundBackgroundHoverBrushKey");
				return AssetResourceKeys.toolBarButtonRoundBackgroundHoverBrushKey;
			}
		}

		/// <summary>
		/// Keys the normal background brush of a round toolbar button. The static field is the only
		/// state involved, and only this getter writes it.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarButtonRoundBackgroundNormalBrushKey {
			get {
				if ((AssetResourceKeys.toolBarButtonRoundBackgroundNormalBrushKey == null))
					AssetResourceKeys.toolBarButtonRoundBackgroundNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonRoundBackgroundNormalBrushKey");
				return AssetResourceKeys.toolBarButtonRoundBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Keys the background brush of a pressed round toolbar button. A resource dictionary entry
		/// with x:Key set to this key supplies the brush for any lookup that uses it.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarButtonRoundBackgroundPressedBrushKey {
			get {
				if ((AssetResourceKeys.toolBarButtonRoundBackgroundPressedBrushKey == null))
					AssetResourceKeys.toolBarButtonRoundBackgroundPressedBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonRoundBackgroundPressedBrushKey");
				return AssetResourceKeys.toolBarButtonRoundBackgroundPressedBrushKey;
			}
		}

		/// <summary>
		/// Keys the normal background brush of a toolbar drop-down. The owner type is
		/// AssetResourceKeys, not a control type, so every key here shares one assembly scope.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarDropDownBackgroundNormalBrushKey {
			get {
				if ((AssetResourceKeys.toolBarDropDownBackgroundNormalBrushKey == null))
					AssetResourceKeys.toolBarDropDownBackgroundNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarDropDownBackgroundNormalBrushKey");
				return AssetResourceKeys.toolBarDropDownBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Keys the normal border brush of a toolbar drop-down. Two reads on one thread always
		/// return the same object, since the second finds the field already set.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarDropDownBorderNormalBrushKey {
			get {
				if ((AssetResourceKeys.toolBarDropDownBorderNormalBrushKey == null))
					AssetResourceKeys.toolBarDropDownBorderNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarDropDownBorderNormalBrushKey");
				return AssetResourceKeys.toolBarDropDownBorderNormalBrushKey;
			}
		}

		/// <summary>
		/// Keys the corner radius of a toolbar drop-down's normal border. The id names a radius
		/// rather than a brush, yet the getter builds it the same way, because a
		/// ComponentResourceKey does not depend on the value type.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarDropDownBorderNormalCornerRadiusKey {
			get {
				if ((AssetResourceKeys.toolBarDropDownBorderNormalCornerRadiusKey == null))
					AssetResourceKeys.toolBarDropDownBorderNormalCornerRadiusKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarDropDownBorderNormalCornerRadiusKey");
				return AssetResourceKeys.toolBarDropDownBorderNormalCornerRadiusKey;
			}
		}

		/// <summary>
		/// Keys the normal background brush of the glyph in a toolbar drop-down. Its id sits apart
		/// from the other drop-down ids, so the glyph can be styled on its own.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarDropDownGlyphBackgroundNormalBrushKey {
			get {
				if ((AssetResourceKeys.toolBarDropDownGlyphBackgroundNormalBrushKey == null))
					AssetResourceKeys.toolBarDropDownGlyphBackgroundNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarDropDownGlyphBackgroundNormalBrushKey");
				return AssetResourceKeys.toolBarDropDownGlyphBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Keys the background brush of a disabled toolbar edit box. Changing the type passed to
		/// the key would move its lookup to a different assembly and make existing entries
		/// unreachable.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarEditBackgroundDisabledBrushKey {
			get {
				if ((AssetResourceKeys.toolBarEditBackgroundDisabledBrushKey == null))
					AssetResourceKeys.toolBarEditBackgroundDisabledBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarEditBackgroundDisabledBrushKey");
				return AssetResourceKeys.toolBarEditBackgroundDisabledBrushKey;
			}
		}

		/// <summary>
		/// Keys the background brush of a hovered toolbar edit box. The field is typed to hold the
		/// key once created; the getter never clears or replaces a stored key.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarEditBackgroundHoverBrushKey {
			get {
				if ((AssetResourceKeys.toolBarEditBackgroundHoverBrushKey == null))
					AssetResourceKeys.toolBarEditBackgroundHoverBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarEditBackgroundHoverBrushKey");
				return AssetResourceKeys.toolBarEditBackgroundHoverBrushKey;
			}
		}

		/// <summary>
		/// Keys the normal background brush of a toolbar edit box. The first call, for instance,
		/// finds null, stores a key with this id, and returns it; any later call returns that same
		/// key.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarEditBackgroundNormalBrushKey {
			get {
				if ((AssetResourceKeys.toolBarEditBackgroundNormalBrushKey == null))
					AssetResourceKeys.toolBarEditBackgroundNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarEditBackgroundNormalBrushKey");
				return AssetResourceKeys.toolBarEditBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Keys the border brush of a disabled toolbar edit box. Disabled, hover and normal borders
		/// each get their own id, so the dictionary must define all three separately.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarEditBorderDisabledBrushKey {
			get {
				if ((AssetResourceKeys.toolBarEditBorderDisabledBrushKey == null))
					AssetResourceKeys.toolBarEditBorderDisabledBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarEditBorderDisabledBrushKey");
				return AssetResourceKeys.toolBarEditBorderDisabledBrushKey;
			}
		}

		/// <summary>
		/// Keys the border brush of a hovered toolbar edit box. The key object is created on
		/// demand, so classes that never read it never allocate one.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarEditBorderHoverBrushKey {
			get {
				if ((AssetResourceKeys.toolBarEditBorderHoverBrushKey == null))
					AssetResourceKeys.toolBarEditBorderHoverBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarEditBorderHoverBrushKey");
				return AssetResourceKeys.toolBarEditBorderHoverBrushKey;
			}
		}

		/// <summary>
		/// Keys the normal border brush of a toolbar edit box. The equality rule means XAML and
		/// code built in separate places still meet at one dictionary entry.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarEditBorderNormalBrushKey {
			get {
				if ((AssetResourceKeys.toolBarEditBorderNormalBrushKey == null))
					AssetResourceKeys.toolBarEditBorderNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarEditBorderNormalBrushKey");
				return AssetResourceKeys.toolBarEditBorderNormalBrushKey;
			}
		}

		/// <summary>
		/// Keys the corner radius of a toolbar edit box's normal border. Like the other radius and
		/// thickness ids, it is built by the same code as the brush ids.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarEditBorderNormalCornerRadiusKey {
			get {
				if ((AssetResourceKeys.toolBarEditBorderNormalCornerRadiusKey == null))
					AssetResourceKeys.toolBarEditBorderNormalCornerRadiusKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarEditBorderNormalCornerRadiusKey");
				return AssetResourceKeys.toolBarEditBorderNormalCornerRadiusKey;
			}
		}

		/// <summary>
		/// Keys the border thickness of a normal toolbar edit box. The property is read-only;
		/// callers cannot swap in another key, only read the cached one.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarEditBorderNormalThicknessKey {
			get {
				if ((AssetResourceKeys.toolBarEditBorderNormalThicknessKey == null))
					AssetResourceKeys.toolBarEditBorderNormalThicknessKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarEditBorderNormalThicknessKey");
				return AssetResourceKeys.toolBarEditBorderNormalThicknessKey;
			}
		}

		/// <summary>
		/// Keys the border brush of the hovered drop-down button inside a toolbar edit box. The id
		/// contains both Edit and DropDownButton, which keeps it distinct from the plain drop-down
		/// keys.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarEditDropDownButtonBorderHoverBrushKey {
			get {
				if ((AssetResourceKeys.toolBarEditDropDownButtonBorderHoverBrushKey == null))
					AssetResourceKeys.toolBarEditDropDownButtonBorderHoverBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarEditDropDownButtonBorderHoverBrushKey");
				return AssetResourceKeys.toolBarEditDropDownButtonBorderHoverBrushKey;
			}
		}

		/// <summary>
		/// Keys the border brush of the pressed drop-down button inside a toolbar edit box. Only
		/// its hover and pressed states get ids here; no other state of that button has a key of
		/// its own.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarEditDropDownButtonBorderPressedBrushKey {
			get {
				if ((AssetResourceKeys.toolBarEditDropDownButtonBorderPressedBrushKey == null))
					AssetResourceKeys.toolBarEditDropDownButtonBorderPressedBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarEditDropDownButtonBorderPressedBrushKey");
				return AssetResourceKeys.toolBarEditDropDownButtonBorderPressedBrushKey;
			}
		}

		/// <summary>
		/// Keys the normal foreground brush of a toolbar edit box. The returned key is the same
		/// object on each read once created, so it can be stored and compared freely.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarEditForegroundNormalBrushKey {
			get {
				if ((AssetResourceKeys.toolBarEditForegroundNormalBrushKey == null))
					AssetResourceKeys.toolBarEditForegroundNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarEditForegroundNormalBrushKey");
				return AssetResourceKeys.toolBarEditForegroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Keys the background brush of a hovered toolbar gallery. Creating the key touches no
		/// resources; it only pairs the owner type with this id.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarGalleryBackgroundHoverBrushKey {
			get {
				if ((AssetResourceKeys.toolBarGalleryBackgroundHoverBrushKey == null))
					AssetResourceKeys.toolBarGalleryBackgroundHoverBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarGalleryBackgroundHoverBrushKey");
				return AssetResourceKeys.toolBarGalleryBackgroundHoverBrushKey;
			}
		}

		/// <summary>
		/// Keys the normal background brush of a toolbar gallery. The check-then-assign step runs
		/// with no lock, so concurrent first reads may build separate but equal keys.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarGalleryBackgroundNormalBrushKey {
			get {
				if ((AssetResourceKeys.toolBarGalleryBackgroundNormalBrushKey == null))
					AssetResourceKeys.toolBarGalleryBackgroundNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarGalleryBackgroundNormalBrushKey");
				return AssetResourceKeys.toolBarGalleryBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Keys the border brush of a hovered toolbar gallery. Renaming the id string here without
		/// renaming the dictionary entry leaves lookups with nothing to match.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarGalleryBorderHoverBrushKey {
			get {
				if ((AssetResourceKeys.toolBarGalleryBorderHoverBrushKey == null))
					AssetResourceKeys.toolBarGalleryBorderHoverBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarGalleryBorderHoverBrushKey");
				return AssetResourceKeys.toolBarGalleryBorderHoverBrushKey;
			}
		}

		/// <summary>
		/// Keys the normal border brush of a toolbar gallery. Like each getter, it returns the
		/// field itself rather than the local result of the constructor.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarGalleryBorderNormalBrushKey {
			get {
				if ((AssetResourceKeys.toolBarGalleryBorderNormalBrushKey == null))
					AssetResourceKeys.toolBarGalleryBorderNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarGalleryBorderNormalBrushKey");
				return AssetResourceKeys.toolBarGalleryBorderNormalBrushKey;
			}
		}

		/// <summary>
		/// Keys the background brush of a disabled gallery button in a toolbar. The gallery button
		/// ids cover only the disabled and normal states.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarGalleryButtonBackgroundDisabledBrushKey {
			get {
				if ((AssetResourceKeys.toolBarGalleryButtonBackgroundDisabledBrushKey == null))
					AssetResourceKeys.toolBarGalleryButtonBackgroundDisabledBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarGalleryButtonBackgroundDisabledBrushKey");
				return AssetResourceKeys.toolBarGalleryButtonBackgroundDisabledBrushKey;
			}
		}

		/// <summary>
		/// Keys the normal background brush of a gallery button in a toolbar. Its value is fixed
		/// after the first read, so it is safe to cache in callers as well.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarGalleryButtonBackgroundNormalBrushKey {
			get {
				if ((AssetResourceKeys.toolBarGalleryButtonBackgroundNormalBrushKey == null))
					AssetResourceKeys.toolBarGalleryButtonBackgroundNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarGalleryButtonBackgroundNormalBrushKey");
				return AssetResourceKeys.toolBarGalleryButtonBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Keys the border brush of a disabled gallery button in a toolbar. Two keys match only
		/// when both the type and the id match; a shared id under another type would not.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarGalleryButtonBorderDisabledBrushKey {
			get {
				if ((AssetResourceKeys.toolBarGalleryButtonBorderDisabledBrushKey == null))
					AssetResourceKeys.toolBarGalleryButtonBorderDisabledBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarGalleryButtonBorderDisabledBrushKey");
				return AssetResourceKeys.toolBarGalleryButtonBorderDisabledBrushKey;
			}
		}

		/// <summary>
		/// Keys the normal border brush of a gallery button in a toolbar. The key is built from two
		/// inputs only, so its creation depends on no other state.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarGalleryButtonBorderNormalBrushKey {
			get {
				if ((AssetResourceKeys.toolBarGalleryButtonBorderNormalBrushKey == null))
					AssetResourceKeys.toolBarGalleryButtonBorderNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarGalleryButtonBorderNormalBrushKey");
				return AssetResourceKeys.toolBarGalleryButtonBorderNormalBrushKey;
			}
		}

		/// <summary>
		/// Keys the inner border brush of a disabled gallery button in a toolbar. Inner and outer
		/// borders have separate ids, so a dictionary must define both to style both.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarGalleryButtonInnerBorderDisabledBrushKey {
			get {
				if ((AssetResourceKeys.toolBarGalleryButtonInnerBorderDisabledBrushKey == null))
					AssetResourceKeys.toolBarGalleryButtonInnerBorderDisabledBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarGalleryButtonInnerBorderDisabledBrushKey");
				return AssetResourceKeys.toolBarGalleryButtonInnerBorderDisabledBrushKey;
			}
		}

		/// <summary>
		/// Keys the normal inner border brush of a gallery button in a toolbar. Once this returns,
		/// every later read gets the same key without another allocation.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarGalleryButtonInnerBorderNormalBrushKey {
			get {
				if ((AssetResourceKeys.toolBarGalleryButtonInnerBorderNormalBrushKey == null))
					AssetResourceKeys.toolBarGalleryButtonInnerBorderNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarGalleryButtonInnerBorderNormalBrushKey");
				return AssetResourceKeys.toolBarGalleryButtonInnerBorderNormalBrushKey;
			}
		}

		/// <summary>
		/// Keys the normal foreground brush of a toolbar gripper. The gripper has a foreground id
		/// and a separate highlight id, so the two can be styled independently.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarGripperForegroundNormalBrushKey {
			get {
				if ((AssetResourceKeys.toolBarGripperForegroundNormalBrushKey == null))
					AssetResourceKeys.toolBarGripperForegroundNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarGripperForegroundNormalBrushKey");
				return AssetResourceKeys.toolBarGripperForegroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Keys the normal highlight brush of a toolbar gripper. A lookup by this key finds
		/// whatever value a dictionary in the owning assembly stores under the same type and id.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarGripperHighlightNormalBrushKey {
			get {
				if ((AssetResourceKeys.toolBarGripperHighlightNormalBrushKey == null))
					AssetResourceKeys.toolBarGripperHighlightNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarGripperHighlightNormalBrushKey");
				return AssetResourceKeys.toolBarGripperHighlightNormalBrushKey;
			}
		}

		/// <summary>
		/// Keys the normal background brush of a horizontal toolbar. The horizontal and vertical
		/// variants below use separate ids, so each orientation has its own entries.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarHorizontalBackgroundNormalBrushKey {
			get {
				if ((AssetResourceKeys.toolBarHorizontalBackgroundNormalBrushKey == null))
					AssetResourceKeys.toolBarHorizontalBackgroundNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarHorizontalBackgroundNormalBrushKey");
				return AssetResourceKeys.toolBarHorizontalBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Keys the normal border brush of a horizontal toolbar. The getter reads the field twice,
		/// once to test and once to return, with the assignment between them.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarHorizontalBorderNormalBrushKey {
			get {
				if ((AssetResourceKeys.toolBarHorizontalBorderNormalBrushKey == null))
					AssetResourceKeys.toolBarHorizontalBorderNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarHorizontalBorderNormalBrushKey");
				return AssetResourceKeys.toolBarHorizontalBorderNormalBrushKey;
			}
		}

		/// <summary>
		/// Keys the normal margin thickness of a horizontal toolbar. The id marks it as a
		/// thickness; the getter still builds it exactly as it builds a brush key.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarHorizontalMarginNormalThicknessKey {
			get {
				if ((AssetResourceKeys.toolBarHorizontalMarginNormalThicknessKey == null))
					AssetResourceKeys.toolBarHorizontalMarginNormalThicknessKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarHorizontalMarginNormalThicknessKey");
				return AssetResourceKeys.toolBarHorizontalMarginNormalThicknessKey;
			}
		}

		/// <summary>
		/// Keys the normal padding thickness of a horizontal toolbar. Margin and padding ids differ
		/// by one word, which keeps their dictionary entries separate.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarHorizontalPaddingNormalThicknessKey {
			get {
				if ((AssetResourceKeys.toolBarHorizontalPaddingNormalThicknessKey == null))
					AssetResourceKeys.toolBarHorizontalPaddingNormalThicknessKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarHorizontalPaddingNormalThicknessKey");
				return AssetResourceKeys.toolBarHorizontalPaddingNormalThicknessKey;
			}
		}

		/// <summary>
		/// Keys the normal foreground brush of a toolbar menu. Reading the key has no side effect
		/// beyond the first-time assignment of its field.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarMenuForegroundNormalBrushKey {
			get {
				if ((AssetResourceKeys.toolBarMenuForegroundNormalBrushKey == null))
					AssetResourceKeys.toolBarMenuForegroundNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarMenuForegroundNormalBrushKey");
				return AssetResourceKeys.toolBarMenuForegroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Keys the normal foreground brush of a toolbar overflow button. The overflow button has
		/// one foreground id shared across orientations, with separate background ids below.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarOverflowButtonForegroundNormalBrushKey {
			get {
				if ((AssetResourceKeys.toolBarOverflowButtonForegroundNormalBrushKey == null))
					AssetResourceKeys.toolBarOverflowButtonForegroundNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarOverflowButtonForegroundNormalBrushKey");
				return AssetResourceKeys.toolBarOverflowButtonForegroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Keys the normal background brush of a horizontal toolbar's overflow button. The id
		/// embeds Horizontal so its entry can differ from the vertical one.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarOverflowButtonHorizontalBackgroundNormalBrushKey {
			get {
				if ((AssetResourceKeys.toolBarOverflowButtonHorizontalBackgroundNormalBrushKey == null))
					AssetResourceKeys.toolBarOverflowButtonHorizontalBackgroundNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarOverflowButtonHorizontalBackgroundNormalBrushKey");
				return AssetResourceKeys.toolBarOverflowButtonHorizontalBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Keys the normal background brush of a vertical toolbar's overflow button. Its cached key
		/// is independent of the horizontal one; reading either never creates the other.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarOverflowButtonVerticalBackgroundNormalBrushKey {
			get {
				if ((AssetResourceKeys.toolBarOverflowButtonVerticalBackgroundNormalBrushKey == null))
					AssetResourceKeys.toolBarOverflowButtonVerticalBackgroundNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarOverflowButtonVerticalBackgroundNormalBrushKey");
				return AssetResourceKeys.toolBarOverflowButtonVerticalBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Keys the normal background brush of a toolbar separator. Only a normal state gets an id,
		/// so no state change can swap this key for another.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarSeparatorBackgroundNormalBrushKey {
			get {
				if ((AssetResourceKeys.toolBarSeparatorBackgroundNormalBrushKey == null))
					AssetResourceKeys.toolBarSeparatorBackgroundNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarSeparatorBackgroundNormalBrushKey");
				return AssetResourceKeys.toolBarSeparatorBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Keys the normal background brush of a toolbar tray. The key is built once per loaded
		/// class; reloading the class would start again from a null field.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarTrayBackgroundNormalBrushKey {
			get {
				if ((AssetResourceKeys.toolBarTrayBackgroundNormalBrushKey == null))
					AssetResourceKeys.toolBarTrayBackgroundNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarTrayBackgroundNormalBrushKey");
				return AssetResourceKeys.toolBarTrayBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Keys the normal background brush of a vertical toolbar. It pairs with the horizontal
		/// background key, and the two ids must stay distinct for each orientation to keep its own
		/// brush.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarVerticalBackgroundNormalBrushKey {
			get {
				if ((AssetResourceKeys.toolBarVerticalBackgroundNormalBrushKey == null))
					AssetResourceKeys.toolBarVerticalBackgroundNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarVerticalBackgroundNormalBrushKey");
				return AssetResourceKeys.toolBarVerticalBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Keys the normal border brush of a vertical toolbar. Like its horizontal counterpart, the
		/// key holds only type and id, not the brush it maps to.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarVerticalBorderNormalBrushKey {
			get {
				if ((AssetResourceKeys.toolBarVerticalBorderNormalBrushKey == null))
					AssetResourceKeys.toolBarVerticalBorderNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarVerticalBorderNormalBrushKey");
				return AssetResourceKeys.toolBarVerticalBorderNormalBrushKey;
			}
		}

		/// <summary>
		/// Keys the normal margin thickness of a vertical toolbar. A dictionary that defines only
		/// the horizontal margin leaves lookups by this key with nothing to find.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarVerticalMarginNormalThicknessKey {
			get {
				if ((AssetResourceKeys.toolBarVerticalMarginNormalThicknessKey == null))
					AssetResourceKeys.toolBarVerticalMarginNormalThicknessKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarVerticalMarginNormalThicknessKey");
				return AssetResourceKeys.toolBarVerticalMarginNormalThicknessKey;
			}
		}

		/// <summary>
		/// Keys the normal padding thickness of a vertical toolbar. As with every getter above, the
		/// first read builds and caches the key, and each later read returns the cached instance.
		/// </summary>
		public static global::System.Windows.ResourceKey ToolBarVerticalPaddingNormalThicknessKey {
			get {
				if ((AssetResourceKeys.toolBarVerticalPaddingNormalThicknessKey == null))
					AssetResourceKeys.toolBarVerticalPaddingNormalThicknessKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarVerticalPaddingNormalThicknessKey");
				return AssetResourceKeys.toolBarVerticalPaddingNormalThicknessKey;
			}
		}
	}
}
