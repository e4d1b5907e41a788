/*
 * Supplies WPF resource keys, one static read-only property per key, each tied to a string id
 * whose text matches its property name. Every getter follows the same lazy pattern. It checks its
 * own private static backing field. On the first read it builds a ComponentResourceKey from
 * typeof(AssetResourceKeys) and the id, stores it, and returns that stored key on later reads. A
 * key pairs a type with an id, so a lookup matches only a resource declared with the same type and
 * the exact same id string; the id text in each getter is therefore the link to the markup that
 * defines the asset. No call order is needed, because any property can be read first and none
 * depends on another.
 */
namespace QuaneniaSoftware.Windows.Themes {

	/// <summary>
	/// Defines keys used to access assets within resource libraries in this assembly.
	/// </summary>
	public static partial class AssetResourceKeys {
		
		/// <summary>
		/// Backing fields for the lazily created keys. Each starts out null and is written only by
		/// its own getter below, so a null value only means that property has not been read yet.
		/// </summary>
		static System.Windows.ResourceKey windowTitleBarButtonAlternateForegroundInactiveNormalBrushKey;
		static System.Windows.ResourceKey windowTitleBarButtonAlternateHighlightActiveHoverBrushKey;
		static System.Windows.ResourceKey windowTitleBarButtonAlternateHighlightActivePressedBrushKey;
		static System.Windows.ResourceKey windowTitleBarButtonAlternateInnerBorderActiveDisabledBrushKey;
		static System.Windows.ResourceKey windowTitleBarButtonAlternateInnerBorderActiveHoverBrushKey;
		static System.Windows.ResourceKey windowTitleBarButtonAlternateInnerBorderActiveNormalBrushKey;
		static System.Windows.ResourceKey windowTitleBarButtonAlternateInnerBorderActivePressedBrushKey;
		static System.Windows.ResourceKey windowTitleBarButtonAlternateInnerBorderInactiveDisabledBrushKey;
		static System.Windows.ResourceKey windowTitleBarButtonAlternateInnerBorderInactiveNormalBrushKey;
		/// <summary>
		/// This id ends in ThicknessKey rather than BrushKey, yet the field holds the same kind of
		/// key; the kind of value stored under a key is set only by the resource that declares it.
		/// </summary>
		static System.Windows.ResourceKey windowTitleBarButtonAlternateMarginNormalThicknessKey;
		static System.Windows.ResourceKey windowTitleBarButtonBackgroundActiveDisabledBrushKey;
		static System.Windows.ResourceKey windowTitleBarButtonBackgroundActiveHoverBrushKey;
		static System.Windows.ResourceKey windowTitleBarButtonBackgroundActiveNormalBrushKey;
		static System.Windows.ResourceKey windowTitleBarButtonBackgroundActivePressedBrushKey;
		static System.Windows.ResourceKey windowTitleBarButtonBackgroundInactiveDisabledBrushKey;
		static System.Windows.ResourceKey windowTitleBarButtonBackgroundInactiveNormalBrushKey;
		static System.Windows.ResourceKey windowTitleBarButtonBorderActiveDisabledBrushKey;
		static System.Windows.ResourceKey windowTitleBarButtonBorderActiveHoverBrushKey;
		static System.Windows.ResourceKey windowTitleBarButtonBorderActiveNormalBrushKey;
		static System.Windows.ResourceKey windowTitleBarButtonBorderActivePressedBrushKey;
		static System.Windows.ResourceKey windowTitleBarButtonBorderInactiveDisabledBrushKey;
		static System.Windows.ResourceKey windowTitleBarButtonBorderInactiveNormalBrushKey;
		/// <summary>
		/// A field whose id has a state word (Normal) but no Active or Inactive word, so it has no
		/// per-window-state counterpart in this list.
		/// </summary>
		static System.Windows.ResourceKey windowTitleBarButtonBorderNormalCornerRadiusKey;
		static System.Windows.ResourceKey windowTitleBarButtonBorderNormalThicknessKey;
		static System.Windows.ResourceKey windowTitleBarButtonElementChromeBorderStyleKey;
		static System.Windows.ResourceKey windowTitleBarButtonForegroundActiveDisabledBrushKey;
		static System.Windows.ResourceKey windowTitleBarButtonForegroundActiveHoverBrushKey;
		static System.Windows.ResourceKey windowTitleBarButtonForegroundActiveNormalBrushKey;
		static System.Windows.ResourceKey windowTitleBarButtonForegroundActivePressedBrushKey;
		static System.Windows.ResourceKey windowTitleBarButtonForegroundInactiveDisabledBrushKey;
		static System.Windows.ResourceKey windowTitleBarButtonForegroundInactiveNormalBrushKey;
		static System.Windows.ResourceKey windowTitleBarButtonHighlightActiveHoverBrushKey;
		static System.Windows.ResourceKey windowTitleBarButtonHighlightActivePressedBrushKey;
		static System.Windows.ResourceKey windowTitleBarButtonInnerBorderActiveDisabledBrushKey;
		static System.Windows.ResourceKey windowTitleBarButtonInnerBorderActiveHoverBrushKey;
		static System.Windows.ResourceKey windowTitleBarButtonInnerBorderActiveNormalBrushKey;
		static System.Windows.ResourceKey windowTitleBarButtonInnerBorderActivePressedBrushKey;
		static System.Windows.ResourceKey windowTitleBarButtonInnerBorderInactiveDisabledBrushKey;
		static System.Windows.ResourceKey windowTitleBarButtonInnerBorderInactiveNormalBrushKey;
		static System.Windows.ResourceKey windowTitleBarButtonInnerBorderNormalThicknessKey;
		static System.Windows.ResourceKey windowTitleBarButtonPaddingNormalThicknessKey;
		/// <summary>
		/// From here the fields belong to ids without the Button word, followed by the Workspace
		/// ids.
		/// </summary>
		static System.Windows.ResourceKey windowTitleBarFontWeightKey;
		static System.Windows.ResourceKey windowTitleBarForegroundActiveBrushKey;
		static System.Windows.ResourceKey windowTitleBarForegroundInactiveBrushKey;
		static System.Windows.ResourceKey windowTitleBarForegroundShadowActiveBrushKey;
		static System.Windows.ResourceKey windowTitleBarInnerBorderActiveBrushKey;
		static System.Windows.ResourceKey windowTitleBarInnerBorderInactiveBrushKey;
		static System.Windows.ResourceKey windowTitleBarToolBarTrayBackgroundActiveBrushKey;
		static System.Windows.ResourceKey windowTitleBarToolBarTrayBackgroundInactiveBrushKey;
		static System.Windows.ResourceKey windowTitleBarToolBarTrayBorderActiveBrushKey;
		static System.Windows.ResourceKey windowTitleBarToolBarTrayBorderInactiveBrushKey;
		static System.Windows.ResourceKey windowTitleBarToolBarTrayHighlightActiveBrushKey;
		static System.Windows.ResourceKey windowTitleBarToolBarTrayHighlightInactiveBrushKey;
		static System.Windows.ResourceKey windowTitleBarUseSystemFontBooleanKey;
		/// <summary>
		/// The Workspace keys share the owning type used by the title bar keys, so the two groups
		/// are told apart only by their id strings.
		/// </summary>
		static System.Windows.ResourceKey workspaceDarkBackgroundNormalBrushKey;
		static System.Windows.ResourceKey workspaceDarkEndBackgroundNormalBrushKey;
		static System.Windows.ResourceKey workspaceDarkStartBackgroundNormalBrushKey;
		static System.Windows.ResourceKey workspaceLightBackgroundNormalBrushKey;
		static System.Windows.ResourceKey workspaceLightEndBackgroundNormalBrushKey;
		static System.Windows.ResourceKey workspaceLightStartBackgroundNormalBrushKey;
		static System.Windows.ResourceKey workspaceMediumBackgroundNormalBrushKey;
		static System.Windows.ResourceKey workspaceMediumEndBackgroundNormalBrushKey;

        /// <summary>
        /// Key for the only alternate foreground id in this list. The plain foreground group has
        /// six state combinations, but the alternate set has only this inactive, normal one.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonAlternateForegroundInactiveNormalBrushKey {
            get {
                // The null test makes creation lazy: the first read finds the field null and
                // builds the key, and a second read finds it set and goes straight to the return.
                // No lock guards this, so two first reads at the same moment may each build a key.
                // ComponentResourceKey equality compares the owning type and the id, so either
                // instance matches the same resource.
                if (windowTitleBarButtonAlternateForegroundInactiveNormalBrushKey == null) windowTitleBarButtonAlternateForegroundInactiveNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateForegroundInactiveNormalBrushKey");
                // Returns the cached field. It cannot be null here, because the line above has
                // assigned it if it was.
                return windowTitleBarButtonAlternateForegroundInactiveNormalBrushKey;
            }
        }

        /// <summary>
        /// One of two alternate highlight ids, both for the Active state. Hover and Pressed are the
        /// only states with a highlight key, in both the alternate and the plain groups here.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonAlternateHighlightActiveHoverBrushKey {
            get {
                if (windowTitleBarButtonAlternateHighlightActiveHoverBrushKey == null) windowTitleBarButtonAlternateHighlightActiveHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateHighlightActiveHoverBrushKey");
                return windowTitleBarButtonAlternateHighlightActiveHoverBrushKey;
            }
        }

        /// <summary>
        /// Pressed partner of the key above; the two ids differ only in the state word. Id
        /// comparison is ordinal and case sensitive, so a resource declared as
        /// WindowTitleBarButtonAlternateHighlightActivepressedBrushKey would not match this key.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonAlternateHighlightActivePressedBrushKey {
            get {
                if (windowTitleBarButtonAlternateHighlightActivePressedBrushKey == null) windowTitleBarButtonAlternateHighlightActivePressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateHighlightActivePressedBrushKey");
                return windowTitleBarButtonAlternateHighlightActivePressedBrushKey;
            }
        }

        /// <summary>
        /// Begins the alternate inner border set. Like the plain border groups, it covers four
        /// Active states and two Inactive ones, Disabled and Normal.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonAlternateInnerBorderActiveDisabledBrushKey {
            get {
                if (windowTitleBarButtonAlternateInnerBorderActiveDisabledBrushKey == null) windowTitleBarButtonAlternateInnerBorderActiveDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateInnerBorderActiveDisabledBrushKey");
                return windowTitleBarButtonAlternateInnerBorderActiveDisabledBrushKey;
            }
        }

        /// <summary>
        /// Hover member of the alternate inner border set. Reading this property only creates a key
        /// object; it neither loads a resource nor checks that one with this id exists.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonAlternateInnerBorderActiveHoverBrushKey {
            get {
                if (windowTitleBarButtonAlternateInnerBorderActiveHoverBrushKey == null) windowTitleBarButtonAlternateInnerBorderActiveHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateInnerBorderActiveHoverBrushKey");
                return windowTitleBarButtonAlternateInnerBorderActiveHoverBrushKey;
            }
        }

        /// <summary>
        /// Active, normal member. Looking this key up with FindResource throws
        /// ResourceReferenceKeyNotFoundException when no reachable dictionary defines it, while
        /// TryFindResource returns null instead.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonAlternateInnerBorderActiveNormalBrushKey {
            get {
                if (windowTitleBarButtonAlternateInnerBorderActiveNormalBrushKey == null) windowTitleBarButtonAlternateInnerBorderActiveNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateInnerBorderActiveNormalBrushKey");
                return windowTitleBarButtonAlternateInnerBorderActiveNormalBrushKey;
            }
        }

        /// <summary>
        /// Active, pressed member. As in every getter here, the first read stores the new key and
        /// later reads hand back that same stored reference.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonAlternateInnerBorderActivePressedBrushKey {
            get {
                if (windowTitleBarButtonAlternateInnerBorderActivePressedBrushKey == null) windowTitleBarButtonAlternateInnerBorderActivePressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateInnerBorderActivePressedBrushKey");
                return windowTitleBarButtonAlternateInnerBorderActivePressedBrushKey;
            }
        }

        /// <summary>
        /// Inactive, disabled member. Passing a different type than typeof(AssetResourceKeys) in
        /// this getter would yield a key unequal to one declared with this class as its type, even
        /// with an identical id.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonAlternateInnerBorderInactiveDisabledBrushKey {
            get {
                if (windowTitleBarButtonAlternateInnerBorderInactiveDisabledBrushKey == null) windowTitleBarButtonAlternateInnerBorderInactiveDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateInnerBorderInactiveDisabledBrushKey");
                return windowTitleBarButtonAlternateInnerBorderInactiveDisabledBrushKey;
            }
        }

        /// <summary>
        /// Inactive, normal member, the last of the alternate inner border set.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonAlternateInnerBorderInactiveNormalBrushKey {
            get {
                if (windowTitleBarButtonAlternateInnerBorderInactiveNormalBrushKey == null) windowTitleBarButtonAlternateInnerBorderInactiveNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateInnerBorderInactiveNormalBrushKey");
                return windowTitleBarButtonAlternateInnerBorderInactiveNormalBrushKey;
            }
        }

        /// <summary>
        /// The only alternate id ending in ThicknessKey. It is built exactly like the brush keys,
        /// since a ComponentResourceKey places no limit on the type of value stored under it.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonAlternateMarginNormalThicknessKey {
            get {
                // The id is passed as a plain string, so a misspelling here still compiles and
                // shows up only when a lookup fails to find the resource.
                if (windowTitleBarButtonAlternateMarginNormalThicknessKey == null) windowTitleBarButtonAlternateMarginNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateMarginNormalThicknessKey");
                return windowTitleBarButtonAlternateMarginNormalThicknessKey;
            }
        }

        /// <summary>
        /// Begins the plain button background set of six ids: four for the Active state and two,
        /// Disabled and Normal, for the Inactive state.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonBackgroundActiveDisabledBrushKey {
            get {
                if (windowTitleBarButtonBackgroundActiveDisabledBrushKey == null) windowTitleBarButtonBackgroundActiveDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonBackgroundActiveDisabledBrushKey");
                return windowTitleBarButtonBackgroundActiveDisabledBrushKey;
            }
        }

        /// <summary>
        /// Active hover background key. The property name and the id string are the same text here
        /// and in every getter. Renaming the property affects markup that reaches it through
        /// x:Static, while editing the string changes which resource the key matches.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonBackgroundActiveHoverBrushKey {
            get {
                if (windowTitleBarButtonBackgroundActiveHoverBrushKey == null) windowTitleBarButtonBackgroundActiveHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonBackgroundActiveHoverBrushKey");
                return windowTitleBarButtonBackgroundActiveHoverBrushKey;
            }
        }

        /// <summary>
        /// Active normal background key. Its declared type is ResourceKey, so callers can pass it
        /// to FindResource, SetResourceReference or a DynamicResource reference without a cast.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonBackgroundActiveNormalBrushKey {
            get {
                if (windowTitleBarButtonBackgroundActiveNormalBrushKey == null) windowTitleBarButtonBackgroundActiveNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonBackgroundActiveNormalBrushKey");
                return windowTitleBarButtonBackgroundActiveNormalBrushKey;
            }
        }

        /// <summary>
        /// Active pressed background key. Its backing field is written only in this getter, so the
        /// cached object is always built from exactly this id.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonBackgroundActivePressedBrushKey {
            get {
                if (windowTitleBarButtonBackgroundActivePressedBrushKey == null) windowTitleBarButtonBackgroundActivePressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonBackgroundActivePressedBrushKey");
                return windowTitleBarButtonBackgroundActivePressedBrushKey;
            }
        }

        /// <summary>
        /// Inactive disabled background key. This key and the next are the only Inactive variants
        /// in the background set.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonBackgroundInactiveDisabledBrushKey {
            get {
                if (windowTitleBarButtonBackgroundInactiveDisabledBrushKey == null) windowTitleBarButtonBackgroundInactiveDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonBackgroundInactiveDisabledBrushKey");
                return windowTitleBarButtonBackgroundInactiveDisabledBrushKey;
            }
        }

        /// <summary>
        /// Inactive normal background key, closing the background set.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonBackgroundInactiveNormalBrushKey {
            get {
                if (windowTitleBarButtonBackgroundInactiveNormalBrushKey == null) windowTitleBarButtonBackgroundInactiveNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonBackgroundInactiveNormalBrushKey");
                return windowTitleBarButtonBackgroundInactiveNormalBrushKey;
            }
        }

        /// <summary>
        /// Begins the button border set, which repeats the six state combinations of the background
        /// set under the word Border.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonBorderActiveDisabledBrushKey {
            get {
                if (windowTitleBarButtonBorderActiveDisabledBrushKey == null) windowTitleBarButtonBorderActiveDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonBorderActiveDisabledBrushKey");
                return windowTitleBarButtonBorderActiveDisabledBrushKey;
            }
        }

        /// <summary>
        /// Active hover border key. Its id differs from the background hover id only in the word
        /// Border, and that alone makes the two keys unequal.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonBorderActiveHoverBrushKey {
            get {
                if (windowTitleBarButtonBorderActiveHoverBrushKey == null) windowTitleBarButtonBorderActiveHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonBorderActiveHoverBrushKey");
                return windowTitleBarButtonBorderActiveHoverBrushKey;
            }
        }

        /// <summary>
        /// Active normal border key.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonBorderActiveNormalBrushKey {
            get {
                if (windowTitleBarButtonBorderActiveNormalBrushKey == null) windowTitleBarButtonBorderActiveNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonBorderActiveNormalBrushKey");
                return windowTitleBarButtonBorderActiveNormalBrushKey;
            }
        }

        /// <summary>
        /// Active pressed border key.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonBorderActivePressedBrushKey {
            get {
                if (windowTitleBarButtonBorderActivePressedBrushKey == null) windowTitleBarButtonBorderActivePressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonBorderActivePressedBrushKey");
                return windowTitleBarButtonBorderActivePressedBrushKey;
            }
        }

        /// <summary>
        /// Inactive disabled border key.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonBorderInactiveDisabledBrushKey {
            get {
                if (windowTitleBarButtonBorderInactiveDisabledBrushKey == null) windowTitleBarButtonBorderInactiveDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonBorderInactiveDisabledBrushKey");
                return windowTitleBarButtonBorderInactiveDisabledBrushKey;
            }
        }

        /// <summary>
        /// Inactive normal border key, the last state-specific border id before the two border
        /// shape keys that follow.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonBorderInactiveNormalBrushKey {
            get {
                if (windowTitleBarButtonBorderInactiveNormalBrushKey == null) windowTitleBarButtonBorderInactiveNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonBorderInactiveNormalBrushKey");
                return windowTitleBarButtonBorderInactiveNormalBrushKey;
            }
        }

        /// <summary>
        /// The id ends in CornerRadiusKey and carries Normal but no Active or Inactive word, so
        /// this key has no per-window-state partner in this list.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonBorderNormalCornerRadiusKey {
            get {
                if (windowTitleBarButtonBorderNormalCornerRadiusKey == null) windowTitleBarButtonBorderNormalCornerRadiusKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonBorderNormalCornerRadiusKey");
                return windowTitleBarButtonBorderNormalCornerRadiusKey;
            }
        }

        /// <summary>
        /// Border thickness key. It also has no Active or Inactive counterpart here.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonBorderNormalThicknessKey {
            get {
                if (windowTitleBarButtonBorderNormalThicknessKey == null) windowTitleBarButtonBorderNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonBorderNormalThicknessKey");
                return windowTitleBarButtonBorderNormalThicknessKey;
            }
        }

        /// <summary>
        /// The only id in this list ending in StyleKey. As with the others, what is stored under it
        /// is set by the declaring resource, not by this getter.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonElementChromeBorderStyleKey {
            get {
                // The key's Assembly property comes from typeof(AssetResourceKeys). WPF uses that
                // assembly to choose which theme dictionaries to search for the matching resource.
                if (windowTitleBarButtonElementChromeBorderStyleKey == null) windowTitleBarButtonElementChromeBorderStyleKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonElementChromeBorderStyleKey");
                return windowTitleBarButtonElementChromeBorderStyleKey;
            }
        }

        /// <summary>
        /// Begins the button foreground set, with the same six state combinations as the background
        /// and border sets.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonForegroundActiveDisabledBrushKey {
            get {
                if (windowTitleBarButtonForegroundActiveDisabledBrushKey == null) windowTitleBarButtonForegroundActiveDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonForegroundActiveDisabledBrushKey");
                return windowTitleBarButtonForegroundActiveDisabledBrushKey;
            }
        }

        /// <summary>
        /// Active hover foreground key.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonForegroundActiveHoverBrushKey {
            get {
                if (windowTitleBarButtonForegroundActiveHoverBrushKey == null) windowTitleBarButtonForegroundActiveHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonForegroundActiveHoverBrushKey");
                return windowTitleBarButtonForegroundActiveHoverBrushKey;
            }
        }

        /// <summary>
        /// Active normal foreground key.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonForegroundActiveNormalBrushKey {
            get {
                if (windowTitleBarButtonForegroundActiveNormalBrushKey == null) windowTitleBarButtonForegroundActiveNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonForegroundActiveNormalBrushKey");
                return windowTitleBarButtonForegroundActiveNormalBrushKey;
            }
        }

        /// <summary>
        /// Active pressed foreground key.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonForegroundActivePressedBrushKey {
            get {
                if (windowTitleBarButtonForegroundActivePressedBrushKey == null) windowTitleBarButtonForegroundActivePressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonForegroundActivePressedBrushKey");
                return windowTitleBarButtonForegroundActivePressedBrushKey;
            }
        }

        /// <summary>
        /// Inactive disabled foreground key.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonForegroundInactiveDisabledBrushKey {
            get {
                if (windowTitleBarButtonForegroundInactiveDisabledBrushKey == null) windowTitleBarButtonForegroundInactiveDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonForegroundInactiveDisabledBrushKey");
                return windowTitleBarButtonForegroundInactiveDisabledBrushKey;
            }
        }

        /// <summary>
        /// Inactive normal foreground key. The alternate set above has only this one combination.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonForegroundInactiveNormalBrushKey {
            get {
                if (windowTitleBarButtonForegroundInactiveNormalBrushKey == null) windowTitleBarButtonForegroundInactiveNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonForegroundInactiveNormalBrushKey");
                return windowTitleBarButtonForegroundInactiveNormalBrushKey;
            }
        }

        /// <summary>
        /// Plain highlight key for active hover. With the next key, it mirrors the two alternate
        /// highlight ids.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonHighlightActiveHoverBrushKey {
            get {
                if (windowTitleBarButtonHighlightActiveHoverBrushKey == null) windowTitleBarButtonHighlightActiveHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonHighlightActiveHoverBrushKey");
                return windowTitleBarButtonHighlightActiveHoverBrushKey;
            }
        }

        /// <summary>
        /// Plain highlight key for active pressed.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonHighlightActivePressedBrushKey {
            get {
                if (windowTitleBarButtonHighlightActivePressedBrushKey == null) windowTitleBarButtonHighlightActivePressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonHighlightActivePressedBrushKey");
                return windowTitleBarButtonHighlightActivePressedBrushKey;
            }
        }

        /// <summary>
        /// Begins the plain inner border set, with the same six combinations as the alternate inner
        /// border set.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonInnerBorderActiveDisabledBrushKey {
            get {
                if (windowTitleBarButtonInnerBorderActiveDisabledBrushKey == null) windowTitleBarButtonInnerBorderActiveDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonInnerBorderActiveDisabledBrushKey");
                return windowTitleBarButtonInnerBorderActiveDisabledBrushKey;
            }
        }

        /// <summary>
        /// Active hover inner border key. It differs from its alternate counterpart only by the
        /// missing word Alternate.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonInnerBorderActiveHoverBrushKey {
            get {
                if (windowTitleBarButtonInnerBorderActiveHoverBrushKey == null) windowTitleBarButtonInnerBorderActiveHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonInnerBorderActiveHoverBrushKey");
                return windowTitleBarButtonInnerBorderActiveHoverBrushKey;
            }
        }

        /// <summary>
        /// Active normal inner border key.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonInnerBorderActiveNormalBrushKey {
            get {
                if (windowTitleBarButtonInnerBorderActiveNormalBrushKey == null) windowTitleBarButtonInnerBorderActiveNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonInnerBorderActiveNormalBrushKey");
                return windowTitleBarButtonInnerBorderActiveNormalBrushKey;
            }
        }

        /// <summary>
        /// Active pressed inner border key.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonInnerBorderActivePressedBrushKey {
            get {
                if (windowTitleBarButtonInnerBorderActivePressedBrushKey == null) windowTitleBarButtonInnerBorderActivePressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonInnerBorderActivePressedBrushKey");
                return windowTitleBarButtonInnerBorderActivePressedBrushKey;
            }
        }

        /// <summary>
        /// Inactive disabled inner border key.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonInnerBorderInactiveDisabledBrushKey {
            get {
                if (windowTitleBarButtonInnerBorderInactiveDisabledBrushKey == null) windowTitleBarButtonInnerBorderInactiveDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonInnerBorderInactiveDisabledBrushKey");
                return windowTitleBarButtonInnerBorderInactiveDisabledBrushKey;
            }
        }

        /// <summary>
        /// Inactive normal inner border key, closing the plain inner border set.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonInnerBorderInactiveNormalBrushKey {
            get {
                if (windowTitleBarButtonInnerBorderInactiveNormalBrushKey == null) windowTitleBarButtonInnerBorderInactiveNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonInnerBorderInactiveNormalBrushKey");
                return windowTitleBarButtonInnerBorderInactiveNormalBrushKey;
            }
        }

        /// <summary>
        /// Inner border thickness key. Like the border thickness key, it has no window-state
        /// variants here.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonInnerBorderNormalThicknessKey {
            get {
                if (windowTitleBarButtonInnerBorderNormalThicknessKey == null) windowTitleBarButtonInnerBorderNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonInnerBorderNormalThicknessKey");
                return windowTitleBarButtonInnerBorderNormalThicknessKey;
            }
        }

        /// <summary>
        /// Padding thickness key, the last id containing the word Button.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarButtonPaddingNormalThicknessKey {
            get {
                if (windowTitleBarButtonPaddingNormalThicknessKey == null) windowTitleBarButtonPaddingNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonPaddingNormalThicknessKey");
                return windowTitleBarButtonPaddingNormalThicknessKey;
            }
        }

        /// <summary>
        /// First key without the Button word; its id ends in FontWeightKey.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarFontWeightKey {
            get {
                if (windowTitleBarFontWeightKey == null) windowTitleBarFontWeightKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarFontWeightKey");
                return windowTitleBarFontWeightKey;
            }
        }

        /// <summary>
        /// Active foreground key for the title bar itself. It forms an Active and Inactive pair
        /// with the next key.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarForegroundActiveBrushKey {
            get {
                if (windowTitleBarForegroundActiveBrushKey == null) windowTitleBarForegroundActiveBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarForegroundActiveBrushKey");
                return windowTitleBarForegroundActiveBrushKey;
            }
        }

        /// <summary>
        /// Inactive partner of the key above.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarForegroundInactiveBrushKey {
            get {
                if (windowTitleBarForegroundInactiveBrushKey == null) windowTitleBarForegroundInactiveBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarForegroundInactiveBrushKey");
                return windowTitleBarForegroundInactiveBrushKey;
            }
        }

        /// <summary>
        /// Shadow foreground key, which appears in this list only for the Active state.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarForegroundShadowActiveBrushKey {
            get {
                if (windowTitleBarForegroundShadowActiveBrushKey == null) windowTitleBarForegroundShadowActiveBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarForegroundShadowActiveBrushKey");
                return windowTitleBarForegroundShadowActiveBrushKey;
            }
        }

        /// <summary>
        /// Inner border key for the Active state.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarInnerBorderActiveBrushKey {
            get {
                if (windowTitleBarInnerBorderActiveBrushKey == null) windowTitleBarInnerBorderActiveBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarInnerBorderActiveBrushKey");
                return windowTitleBarInnerBorderActiveBrushKey;
            }
        }

        /// <summary>
        /// Inactive partner of the inner border key above.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarInnerBorderInactiveBrushKey {
            get {
                if (windowTitleBarInnerBorderInactiveBrushKey == null) windowTitleBarInnerBorderInactiveBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarInnerBorderInactiveBrushKey");
                return windowTitleBarInnerBorderInactiveBrushKey;
            }
        }

        /// <summary>
        /// Begins three Active and Inactive pairs for the tool bar tray: background, border and
        /// highlight.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarToolBarTrayBackgroundActiveBrushKey {
            get {
                if (windowTitleBarToolBarTrayBackgroundActiveBrushKey == null) windowTitleBarToolBarTrayBackgroundActiveBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarToolBarTrayBackgroundActiveBrushKey");
                return windowTitleBarToolBarTrayBackgroundActiveBrushKey;
            }
        }

        /// <summary>
        /// Inactive tool bar tray background key.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarToolBarTrayBackgroundInactiveBrushKey {
            get {
                if (windowTitleBarToolBarTrayBackgroundInactiveBrushKey == null) windowTitleBarToolBarTrayBackgroundInactiveBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarToolBarTrayBackgroundInactiveBrushKey");
                return windowTitleBarToolBarTrayBackgroundInactiveBrushKey;
            }
        }

        /// <summary>
        /// Active tool bar tray border key.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarToolBarTrayBorderActiveBrushKey {
            get {
                if (windowTitleBarToolBarTrayBorderActiveBrushKey == null) windowTitleBarToolBarTrayBorderActiveBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarToolBarTrayBorderActiveBrushKey");
                return windowTitleBarToolBarTrayBorderActiveBrushKey;
            }
        }

        /// <summary>
        /// Inactive tool bar tray border key.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarToolBarTrayBorderInactiveBrushKey {
            get {
                if (windowTitleBarToolBarTrayBorderInactiveBrushKey == null) windowTitleBarToolBarTrayBorderInactiveBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarToolBarTrayBorderInactiveBrushKey");
                return windowTitleBarToolBarTrayBorderInactiveBrushKey;
            }
        }

        /// <summary>
        /// Active tool bar tray highlight key.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarToolBarTrayHighlightActiveBrushKey {
            get {
                if (windowTitleBarToolBarTrayHighlightActiveBrushKey == null) windowTitleBarToolBarTrayHighlightActiveBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarToolBarTrayHighlightActiveBrushKey");
                return windowTitleBarToolBarTrayHighlightActiveBrushKey;
            }
        }

        /// <summary>
        /// Inactive tool bar tray highlight key, closing the tool bar tray pairs.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarToolBarTrayHighlightInactiveBrushKey {
            get {
                if (windowTitleBarToolBarTrayHighlightInactiveBrushKey == null) windowTitleBarToolBarTrayHighlightInactiveBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarToolBarTrayHighlightInactiveBrushKey");
                return windowTitleBarToolBarTrayHighlightInactiveBrushKey;
            }
        }

        /// <summary>
        /// The id ends in BooleanKey, yet the key is the same kind of object as the brush keys; the
        /// stored value's type comes from the declaring resource.
        /// </summary>
        public static System.Windows.ResourceKey WindowTitleBarUseSystemFontBooleanKey {
            get {
                if (windowTitleBarUseSystemFontBooleanKey == null) windowTitleBarUseSystemFontBooleanKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarUseSystemFontBooleanKey");
                return windowTitleBarUseSystemFontBooleanKey;
            }
        }

        /// <summary>
        /// Begins the Workspace keys. Dark and Light each have a plain, an End and a Start
        /// background id here, and Medium has a plain and an End id.
        /// </summary>
        public static System.Windows.ResourceKey WorkspaceDarkBackgroundNormalBrushKey {
            get {
                if (workspaceDarkBackgroundNormalBrushKey == null) workspaceDarkBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceDarkBackgroundNormalBrushKey");
                return workspaceDarkBackgroundNormalBrushKey;
            }
        }

        /// <summary>
        /// End variant of the Dark workspace background.
        /// </summary>
        public static System.Windows.ResourceKey WorkspaceDarkEndBackgroundNormalBrushKey {
            get {
                if (workspaceDarkEndBackgroundNormalBrushKey == null) workspaceDarkEndBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceDarkEndBackgroundNormalBrushKey");
                return workspaceDarkEndBackgroundNormalBrushKey;
            }
        }

        /// <summary>
        /// Start variant of the Dark workspace background.
        /// </summary>
        public static System.Windows.ResourceKey WorkspaceDarkStartBackgroundNormalBrushKey {
            get {
                if (workspaceDarkStartBackgroundNormalBrushKey == null) workspaceDarkStartBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceDarkStartBackgroundNormalBrushKey");
                return workspaceDarkStartBackgroundNormalBrushKey;
            }
        }

        /// <summary>
        /// Plain Light workspace background key.
        /// </summary>
        public static System.Windows.ResourceKey WorkspaceLightBackgroundNormalBrushKey {
            get {
                if (workspaceLightBackgroundNormalBrushKey == null) workspaceLightBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceLightBackgroundNormalBrushKey");
                return workspaceLightBackgroundNormalBrushKey;
            }
        }

        /// <summary>
        /// End variant of the Light workspace background.
        /// </summary>
        public static System.Windows.ResourceKey WorkspaceLightEndBackgroundNormalBrushKey {
            get {
                if (workspaceLightEndBackgroundNormalBrushKey == null) workspaceLightEndBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceLightEndBackgroundNormalBrushKey");
                return workspaceLightEndBackgroundNormalBrushKey;
            }
        }

        /// <summary>
        /// Start variant of the Light workspace background.
        /// </summary>
        public static System.Windows.ResourceKey WorkspaceLightStartBackgroundNormalBrushKey {
            get {
                if (workspaceLightStartBackgroundNormalBrushKey == null) workspaceLightStartBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceLightStartBackgroundNormalBrushKey");
                return workspaceLightStartBackgroundNormalBrushKey;
            }
        }

        /// <summary>
        /// Plain Medium workspace background key.
        /// </summary>
        public static System.Windows.ResourceKey WorkspaceMediumBackgroundNormalBrushKey {
            get {
                if (workspaceMediumBackgroundNormalBrushKey == null) workspaceMediumBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceMediumBackgroundNormalBrushKey");
                return workspaceMediumBackgroundNormalBrushKey;
            }
        }

        /// <summary>
        /// Last key in this list. Adding a key takes a new backing field above and a getter of the
        /// same shape, whose id string must match the resource's id exactly.
        /// </summary>
        public static System.Windows.ResourceKey WorkspaceMediumEndBackgroundNormalBrushKey {
            get {
                if (workspaceMediumEndBackgroundNormalBrushKey == null) workspaceMediumEndBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "WorkspaceMediumEndBackgroundNormalBrushKey");
                return workspaceMediumEndBackgroundNormalBrushKey;
            }
        }

	}

}
