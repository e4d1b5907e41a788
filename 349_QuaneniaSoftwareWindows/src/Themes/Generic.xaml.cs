#pragma warning disable 1591

namespace QuaneniaSoftware.Windows.Themes {
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    
    public static partial class AssetResourceKeys {
        
        /// <summary>
        /// Key for the selected, normal-state list row header background. The first read stores a
        /// new key with ID "ListRowHeaderBackgroundSelectedNormalBrushKey", and each later read
        /// returns that same stored object.
        /// </summary>
        public static System.Windows.ResourceKey ListRowHeaderBackgroundSelectedNormalBrushKey {
            get {
                // Only the first read, or a read after the field has been set back to null, enters
                // this branch. Once the field is set, every call skips straight to the return.
                if ((AssetResourceKeys.listRowHeaderBackgroundSelectedNormalBrushKey == null)) {
                    // The ID string must match, character for character, the ID the resource was
                    // registered under. A resource is found only when both the type and this
                    // string match, so a typo here still compiles but makes the lookup fail.
                    AssetResourceKeys.listRowHeaderBackgroundSelectedNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListRowHeaderBackgroundSelectedNormalBrushKey");
                }
                // The field is non-null at this point on a single thread, because the branch above
                // either found it set or just assigned it.
                return AssetResourceKeys.listRowHeaderBackgroundSelectedNormalBrushKey;
            }
        }
        
        /// <summary>
        /// The lookup for this key resolves through the theme dictionary of the assembly that
        /// contains AssetResourceKeys. That assembly is fixed by the typeof argument, not by the
        /// caller's assembly.
        /// </summary>
        public static System.Windows.ResourceKey ListRowHeaderBorderHoverBrushKey {
            get {
                if ((AssetResourceKeys.listRowHeaderBorderHoverBrushKey == null)) {
                    AssetResourceKeys.listRowHeaderBorderHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListRowHeaderBorderHoverBrushKey");
                }
                return AssetResourceKeys.listRowHeaderBorderHoverBrushKey;
            }
        }
        
        /// <summary>
        /// The property returns the abstract ResourceKey type. Callers can therefore pass it to
        /// FindResource, TryFindResource, SetResourceReference or a DynamicResource reference
        /// without knowing the concrete key class.
        /// </summary>
        public static System.Windows.ResourceKey ListRowHeaderBorderNormalBrushKey {
            get {
                if ((AssetResourceKeys.listRowHeaderBorderNormalBrushKey == null)) {
                    AssetResourceKeys.listRowHeaderBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListRowHeaderBorderNormalBrushKey");
                }
                return AssetResourceKeys.listRowHeaderBorderNormalBrushKey;
            }
        }
        
        /// <summary>
        /// The key carries no value type of its own. What a lookup returns is whatever object is
        /// stored under ID "ListRowHeaderBorderNormalThicknessKey", so any cast the caller makes
        /// must match that stored value.
        /// </summary>
        public static System.Windows.ResourceKey ListRowHeaderBorderNormalThicknessKey {
            get {
                if ((AssetResourceKeys.listRowHeaderBorderNormalThicknessKey == null)) {
                    AssetResourceKeys.listRowHeaderBorderNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListRowHeaderBorderNormalThicknessKey");
                }
                return AssetResourceKeys.listRowHeaderBorderNormalThicknessKey;
            }
        }
        
        /// <summary>
        /// ComponentResourceKey equality compares the type and the ID. A second key built elsewhere
        /// as (AssetResourceKeys, "ListRowHeaderBorderSelectedHoverBrushKey") finds the same
        /// resource as this cached instance.
        /// </summary>
        public static System.Windows.ResourceKey ListRowHeaderBorderSelectedHoverBrushKey {
            get {
                if ((AssetResourceKeys.listRowHeaderBorderSelectedHoverBrushKey == null)) {
                    AssetResourceKeys.listRowHeaderBorderSelectedHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListRowHeaderBorderSelectedHoverBrushKey");
                }
                return AssetResourceKeys.listRowHeaderBorderSelectedHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Selected-normal and selected-hover row header borders use separate IDs, so they resolve
        /// to separate resources. Giving two properties the same string would make both return the
        /// same resource.
        /// </summary>
        public static System.Windows.ResourceKey ListRowHeaderBorderSelectedNormalBrushKey {
            get {
                if ((AssetResourceKeys.listRowHeaderBorderSelectedNormalBrushKey == null)) {
                    AssetResourceKeys.listRowHeaderBorderSelectedNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListRowHeaderBorderSelectedNormalBrushKey");
                }
                return AssetResourceKeys.listRowHeaderBorderSelectedNormalBrushKey;
            }
        }
        
        /// <summary>
        /// The field backing this key is static. One instance is shared by every caller and kept
        /// for the life of the application domain once it has been created.
        /// </summary>
        public static System.Windows.ResourceKey ListToggleButtonExpansionBackgroundCheckedBrushKey {
            get {
                if ((AssetResourceKeys.listToggleButtonExpansionBackgroundCheckedBrushKey == null)) {
                    AssetResourceKeys.listToggleButtonExpansionBackgroundCheckedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListToggleButtonExpansionBackgroundCheckedBrushKey");
                }
                return AssetResourceKeys.listToggleButtonExpansionBackgroundCheckedBrushKey;
            }
        }
        
        /// <summary>
        /// If no dictionary in scope holds a resource under this key, FindResource throws
        /// ResourceReferenceKeyNotFoundException, while TryFindResource returns null. The getter
        /// itself succeeds either way.
        /// </summary>
        public static System.Windows.ResourceKey ListToggleButtonExpansionBackgroundHoverBrushKey {
            get {
                if ((AssetResourceKeys.listToggleButtonExpansionBackgroundHoverBrushKey == null)) {
                    AssetResourceKeys.listToggleButtonExpansionBackgroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListToggleButtonExpansionBackgroundHoverBrushKey");
                }
                return AssetResourceKeys.listToggleButtonExpansionBackgroundHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Example: the first read finds listToggleButtonExpansionBackgroundNormalBrushKey null,
        /// stores (AssetResourceKeys, "ListToggleButtonExpansionBackgroundNormalBrushKey") and
        /// returns it. The second read skips creation and returns the identical object.
        /// </summary>
        public static System.Windows.ResourceKey ListToggleButtonExpansionBackgroundNormalBrushKey {
            get {
                if ((AssetResourceKeys.listToggleButtonExpansionBackgroundNormalBrushKey == null)) {
                    AssetResourceKeys.listToggleButtonExpansionBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListToggleButtonExpansionBackgroundNormalBrushKey");
                }
                return AssetResourceKeys.listToggleButtonExpansionBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// The checked-state border key follows the same pattern as the other keys. Its ID repeats
        /// the property name exactly, so renaming the property without changing the string keeps
        /// older lookups working, and the reverse breaks them.
        /// </summary>
        public static System.Windows.ResourceKey ListToggleButtonExpansionBorderCheckedBrushKey {
            get {
                if ((AssetResourceKeys.listToggleButtonExpansionBorderCheckedBrushKey == null)) {
                    AssetResourceKeys.listToggleButtonExpansionBorderCheckedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListToggleButtonExpansionBorderCheckedBrushKey");
                }
                return AssetResourceKeys.listToggleButtonExpansionBorderCheckedBrushKey;
            }
        }
        
        /// <summary>
        /// The key is created on demand rather than in a static constructor. Reading other
        /// properties of the class never allocates this one.
        /// </summary>
        public static System.Windows.ResourceKey ListToggleButtonExpansionBorderHoverBrushKey {
            get {
                if ((AssetResourceKeys.listToggleButtonExpansionBorderHoverBrushKey == null)) {
                    AssetResourceKeys.listToggleButtonExpansionBorderHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListToggleButtonExpansionBorderHoverBrushKey");
                }
                return AssetResourceKeys.listToggleButtonExpansionBorderHoverBrushKey;
            }
        }
        
        /// <summary>
        /// The normal-state expansion border key is separate from the hover and checked keys above.
        /// Each visual state can therefore map to its own resource in the theme dictionary.
        /// </summary>
        public static System.Windows.ResourceKey ListToggleButtonExpansionBorderNormalBrushKey {
            get {
                if ((AssetResourceKeys.listToggleButtonExpansionBorderNormalBrushKey == null)) {
                    AssetResourceKeys.listToggleButtonExpansionBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListToggleButtonExpansionBorderNormalBrushKey");
                }
                return AssetResourceKeys.listToggleButtonExpansionBorderNormalBrushKey;
            }
        }
        
        /// <summary>
        /// A DynamicResource reference built from this key is re-resolved when the resource
        /// dictionaries it depends on change. Because keys compare by type and ID, the identity of
        /// the key instance plays no part in that.
        /// </summary>
        public static System.Windows.ResourceKey ListToggleButtonExpansionBorderNormalCornerRadiusKey {
            get {
                if ((AssetResourceKeys.listToggleButtonExpansionBorderNormalCornerRadiusKey == null)) {
                    AssetResourceKeys.listToggleButtonExpansionBorderNormalCornerRadiusKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListToggleButtonExpansionBorderNormalCornerRadiusKey");
                }
                return AssetResourceKeys.listToggleButtonExpansionBorderNormalCornerRadiusKey;
            }
        }
        
        /// <summary>
        /// The thickness key for the expansion border. As with every key here, the value found
        /// depends only on the type and ID pair, not on which property produced the key object.
        /// </summary>
        public static System.Windows.ResourceKey ListToggleButtonExpansionBorderNormalThicknessKey {
            get {
                if ((AssetResourceKeys.listToggleButtonExpansionBorderNormalThicknessKey == null)) {
                    AssetResourceKeys.listToggleButtonExpansionBorderNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListToggleButtonExpansionBorderNormalThicknessKey");
                }
                return AssetResourceKeys.listToggleButtonExpansionBorderNormalThicknessKey;
            }
        }
        
        /// <summary>
        /// Returns the cached key for the checked-state foreground. A null field triggers one
        /// allocation, and every read after that returns the stored reference without allocating
        /// again.
        /// </summary>
        public static System.Windows.ResourceKey ListToggleButtonExpansionForegroundCheckedBrushKey {
            get {
                if ((AssetResourceKeys.listToggleButtonExpansionForegroundCheckedBrushKey == null)) {
                    AssetResourceKeys.listToggleButtonExpansionForegroundCheckedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListToggleButtonExpansionForegroundCheckedBrushKey");
                }
                return AssetResourceKeys.listToggleButtonExpansionForegroundCheckedBrushKey;
            }
        }
        
        /// <summary>
        /// The hover foreground key. The hover, checked and normal foreground keys differ only in
        /// their ID strings, and that difference alone keeps their resources apart.
        /// </summary>
        public static System.Windows.ResourceKey ListToggleButtonExpansionForegroundHoverBrushKey {
            get {
                if ((AssetResourceKeys.listToggleButtonExpansionForegroundHoverBrushKey == null)) {
                    AssetResourceKeys.listToggleButtonExpansionForegroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListToggleButtonExpansionForegroundHoverBrushKey");
                }
                return AssetResourceKeys.listToggleButtonExpansionForegroundHoverBrushKey;
            }
        }
        
        /// <summary>
        /// The last of the expansion toggle keys. Its getter reads and writes only
        /// listToggleButtonExpansionForegroundNormalBrushKey, so it shares no state with the
        /// neighbouring properties.
        /// </summary>
        public static System.Windows.ResourceKey ListToggleButtonExpansionForegroundNormalBrushKey {
            get {
                if ((AssetResourceKeys.listToggleButtonExpansionForegroundNormalBrushKey == null)) {
                    AssetResourceKeys.listToggleButtonExpansionForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ListToggleButtonExpansionForegroundNormalBrushKey");
                }
                return AssetResourceKeys.listToggleButtonExpansionForegroundNormalBrushKey;
            }
        }

        /// <summary>
        /// The menu background key. The ID "MenuBackgroundNormalBrushKey" must be the same string
        /// used wherever the matching resource is declared, with AssetResourceKeys as the target
        /// type.
        /// </summary>
        public static System.Windows.ResourceKey MenuBackgroundNormalBrushKey {
            get {
                if ((AssetResourceKeys.menuBackgroundNormalBrushKey == null)) {
                    AssetResourceKeys.menuBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuBackgroundNormalBrushKey");
                }
                return AssetResourceKeys.menuBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// The menu border key. The getter returns the stored instance after at most one creation,
        /// so code comparing keys by reference sees the same object on every read.
        /// </summary>
        public static System.Windows.ResourceKey MenuBorderNormalBrushKey {
            get {
                if ((AssetResourceKeys.menuBorderNormalBrushKey == null)) {
                    AssetResourceKeys.menuBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuBorderNormalBrushKey");
                }
                return AssetResourceKeys.menuBorderNormalBrushKey;
            }
        }
        
        /// <summary>
        /// The hover background for menu edit areas. Resolution goes through AssetResourceKeys'
        /// assembly, so a dictionary in another assembly that uses the same string with a different
        /// type will not match.
        /// </summary>
        public static System.Windows.ResourceKey MenuEditBackgroundHoverBrushKey {
            get {
                if ((AssetResourceKeys.menuEditBackgroundHoverBrushKey == null)) {
                    AssetResourceKeys.menuEditBackgroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuEditBackgroundHoverBrushKey");
                }
                return AssetResourceKeys.menuEditBackgroundHoverBrushKey;
            }
        }
        
        /// <summary>
        /// The normal-state counterpart of the menu edit hover key. Each has its own field and ID,
        /// and neither getter touches the other's field.
        /// </summary>
        public static System.Windows.ResourceKey MenuEditBackgroundNormalBrushKey {
            get {
                if ((AssetResourceKeys.menuEditBackgroundNormalBrushKey == null)) {
                    AssetResourceKeys.menuEditBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuEditBackgroundNormalBrushKey");
                }
                return AssetResourceKeys.menuEditBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// The menu foreground key. Like every property in this class it is read-only, so callers
        /// can obtain the key but can never replace it through this property.
        /// </summary>
        public static System.Windows.ResourceKey MenuForegroundNormalBrushKey {
            get {
                if ((AssetResourceKeys.menuForegroundNormalBrushKey == null)) {
                    AssetResourceKeys.menuForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuForegroundNormalBrushKey");
                }
                return AssetResourceKeys.menuForegroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// The heading background key for menus. The first read builds it from the literal
        /// "MenuHeadingBackgroundNormalBrushKey", and later reads reuse it.
        /// </summary>
        public static System.Windows.ResourceKey MenuHeadingBackgroundNormalBrushKey {
            get {
                if ((AssetResourceKeys.menuHeadingBackgroundNormalBrushKey == null)) {
                    AssetResourceKeys.menuHeadingBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuHeadingBackgroundNormalBrushKey");
                }
                return AssetResourceKeys.menuHeadingBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// The disabled-state menu item background. A lookup for a state that has no resource under
        /// this exact ID fails rather than falling back to the normal-state key, since the IDs
        /// differ.
        /// </summary>
        public static System.Windows.ResourceKey MenuItemBackgroundDisabledBrushKey {
            get {
                if ((AssetResourceKeys.menuItemBackgroundDisabledBrushKey == null)) {
                    AssetResourceKeys.menuItemBackgroundDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuItemBackgroundDisabledBrushKey");
                }
                return AssetResourceKeys.menuItemBackgroundDisabledBrushKey;
            }
        }
        
        /// <summary>
        /// The highlighted-state menu item background key. Its ID differs from the disabled and
        /// normal variants, so all three resolve independently.
        /// </summary>
        public static System.Windows.ResourceKey MenuItemBackgroundHighlightedBrushKey {
            get {
                if ((AssetResourceKeys.menuItemBackgroundHighlightedBrushKey == null)) {
                    AssetResourceKeys.menuItemBackgroundHighlightedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuItemBackgroundHighlightedBrushKey");
                }
                return AssetResourceKeys.menuItemBackgroundHighlightedBrushKey;
            }
        }
        
        /// <summary>
        /// The normal-state menu item background. The getter does one null test per read and
        /// creates the key only when the test succeeds.
        /// </summary>
        public static System.Windows.ResourceKey MenuItemBackgroundNormalBrushKey {
            get {
                if ((AssetResourceKeys.menuItemBackgroundNormalBrushKey == null)) {
                    AssetResourceKeys.menuItemBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuItemBackgroundNormalBrushKey");
                }
                return AssetResourceKeys.menuItemBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// The disabled menu item border key. Passing it to SetResourceReference on an element
        /// binds a property to whatever resource currently sits under this key.
        /// </summary>
        public static System.Windows.ResourceKey MenuItemBorderDisabledBrushKey {
            get {
                if ((AssetResourceKeys.menuItemBorderDisabledBrushKey == null)) {
                    AssetResourceKeys.menuItemBorderDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuItemBorderDisabledBrushKey");
                }
                return AssetResourceKeys.menuItemBorderDisabledBrushKey;
            }
        }
        
        /// <summary>
        /// The highlighted menu item border. Changing the type argument to another class would move
        /// the lookup to that class's assembly and break the match with existing registrations.
        /// </summary>
        public static System.Windows.ResourceKey MenuItemBorderHighlightedBrushKey {
            get {
                if ((AssetResourceKeys.menuItemBorderHighlightedBrushKey == null)) {
                    AssetResourceKeys.menuItemBorderHighlightedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuItemBorderHighlightedBrushKey");
                }
                return AssetResourceKeys.menuItemBorderHighlightedBrushKey;
            }
        }
        
        /// <summary>
        /// The normal menu item border brush key. The cached key is created once and returned as
        /// the same reference from then on.
        /// </summary>
        public static System.Windows.ResourceKey MenuItemBorderNormalBrushKey {
            get {
                if ((AssetResourceKeys.menuItemBorderNormalBrushKey == null)) {
                    AssetResourceKeys.menuItemBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuItemBorderNormalBrushKey");
                }
                return AssetResourceKeys.menuItemBorderNormalBrushKey;
            }
        }
        
        /// <summary>
        /// The corner radius key for menu item borders. What comes back from a lookup is whatever
        /// value is stored under "MenuItemBorderNormalCornerRadiusKey"; the key does not enforce a
        /// type.
        /// </summary>
        public static System.Windows.ResourceKey MenuItemBorderNormalCornerRadiusKey {
            get {
                if ((AssetResourceKeys.menuItemBorderNormalCornerRadiusKey == null)) {
                    AssetResourceKeys.menuItemBorderNormalCornerRadiusKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuItemBorderNormalCornerRadiusKey");
                }
                return AssetResourceKeys.menuItemBorderNormalCornerRadiusKey;
            }
        }
        
        /// <summary>
        /// The menu item border thickness key. Because equality uses type and ID, a DynamicResource
        /// markup that builds its own ComponentResourceKey with these two values matches this
        /// property's key.
        /// </summary>
        public static System.Windows.ResourceKey MenuItemBorderNormalThicknessKey {
            get {
                if ((AssetResourceKeys.menuItemBorderNormalThicknessKey == null)) {
                    AssetResourceKeys.menuItemBorderNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuItemBorderNormalThicknessKey");
                }
                return AssetResourceKeys.menuItemBorderNormalThicknessKey;
            }
        }
        
        /// <summary>
        /// The disabled-state foreground for menu items. The field check makes the first read
        /// slightly more expensive than later reads, which only test and return.
        /// </summary>
        public static System.Windows.ResourceKey MenuItemForegroundDisabledBrushKey {
            get {
                if ((AssetResourceKeys.menuItemForegroundDisabledBrushKey == null)) {
                    AssetResourceKeys.menuItemForegroundDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuItemForegroundDisabledBrushKey");
                }
                return AssetResourceKeys.menuItemForegroundDisabledBrushKey;
            }
        }
        
        /// <summary>
        /// The highlighted-state foreground for menu items. Its ID string and property name are
        /// identical, which keeps code and dictionary entries easy to match up by searching for one
        /// name.
        /// </summary>
        public static System.Windows.ResourceKey MenuItemForegroundHighlightedBrushKey {
            get {
                if ((AssetResourceKeys.menuItemForegroundHighlightedBrushKey == null)) {
                    AssetResourceKeys.menuItemForegroundHighlightedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuItemForegroundHighlightedBrushKey");
                }
                return AssetResourceKeys.menuItemForegroundHighlightedBrushKey;
            }
        }
        
        /// <summary>
        /// The normal-state foreground for menu items. This is one of three foreground keys whose
        /// resources are chosen purely by their differing ID suffixes.
        /// </summary>
        public static System.Windows.ResourceKey MenuItemForegroundNormalBrushKey {
            get {
                if ((AssetResourceKeys.menuItemForegroundNormalBrushKey == null)) {
                    AssetResourceKeys.menuItemForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuItemForegroundNormalBrushKey");
                }
                return AssetResourceKeys.menuItemForegroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// The glyph background key for menu items. It is created lazily, and its static field
        /// keeps it alive once built.
        /// </summary>
        public static System.Windows.ResourceKey MenuItemGlyphBackgroundNormalBrushKey {
            get {
                if ((AssetResourceKeys.menuItemGlyphBackgroundNormalBrushKey == null)) {
                    AssetResourceKeys.menuItemGlyphBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuItemGlyphBackgroundNormalBrushKey");
                }
                return AssetResourceKeys.menuItemGlyphBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// The glyph border brush key. TryFindResource with this key returns null when nothing is
        /// registered under it, so callers using that method must handle the null case.
        /// </summary>
        public static System.Windows.ResourceKey MenuItemGlyphBorderNormalBrushKey {
            get {
                if ((AssetResourceKeys.menuItemGlyphBorderNormalBrushKey == null)) {
                    AssetResourceKeys.menuItemGlyphBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuItemGlyphBorderNormalBrushKey");
                }
                return AssetResourceKeys.menuItemGlyphBorderNormalBrushKey;
            }
        }
        
        /// <summary>
        /// The glyph border corner radius key. The ID "MenuItemGlyphBorderNormalCornerRadiusKey"
        /// must match exactly, including its casing, for the lookup to succeed.
        /// </summary>
        public static System.Windows.ResourceKey MenuItemGlyphBorderNormalCornerRadiusKey {
            get {
                if ((AssetResourceKeys.menuItemGlyphBorderNormalCornerRadiusKey == null)) {
                    AssetResourceKeys.menuItemGlyphBorderNormalCornerRadiusKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuItemGlyphBorderNormalCornerRadiusKey");
                }
                return AssetResourceKeys.menuItemGlyphBorderNormalCornerRadiusKey;
            }
        }
        
        /// <summary>
        /// The glyph border thickness key. Like the other keys, it is independent of every other
        /// property's field and can be read first or last.
        /// </summary>
        public static System.Windows.ResourceKey MenuItemGlyphBorderNormalThicknessKey {
            get {
                if ((AssetResourceKeys.menuItemGlyphBorderNormalThicknessKey == null)) {
                    AssetResourceKeys.menuItemGlyphBorderNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuItemGlyphBorderNormalThicknessKey");
                }
                return AssetResourceKeys.menuItemGlyphBorderNormalThicknessKey;
            }
        }
        
        /// <summary>
        /// The icon column background key. The first read allocates the key and stores it in
        /// menuItemIconColumnBackgroundNormalBrushKey, and every later read returns that stored
        /// reference.
        /// </summary>
        public static System.Windows.ResourceKey MenuItemIconColumnBackgroundNormalBrushKey {
            get {
                if ((AssetResourceKeys.menuItemIconColumnBackgroundNormalBrushKey == null)) {
                    AssetResourceKeys.menuItemIconColumnBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuItemIconColumnBackgroundNormalBrushKey");
                }
                return AssetResourceKeys.menuItemIconColumnBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// The icon column border brush key. Keys built from the same type but different IDs never
        /// compare equal, so this key cannot collide with the background key above.
        /// </summary>
        public static System.Windows.ResourceKey MenuItemIconColumnBorderNormalBrushKey {
            get {
                if ((AssetResourceKeys.menuItemIconColumnBorderNormalBrushKey == null)) {
                    AssetResourceKeys.menuItemIconColumnBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuItemIconColumnBorderNormalBrushKey");
                }
                return AssetResourceKeys.menuItemIconColumnBorderNormalBrushKey;
            }
        }
        
        /// <summary>
        /// The icon column border thickness key. The value found under it comes from the theme
        /// dictionary of AssetResourceKeys' assembly unless a closer dictionary in the lookup path
        /// defines the same key.
        /// </summary>
        public static System.Windows.ResourceKey MenuItemIconColumnBorderNormalThicknessKey {
            get {
                if ((AssetResourceKeys.menuItemIconColumnBorderNormalThicknessKey == null)) {
                    AssetResourceKeys.menuItemIconColumnBorderNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuItemIconColumnBorderNormalThicknessKey");
                }
                return AssetResourceKeys.menuItemIconColumnBorderNormalThicknessKey;
            }
        }
        
        /// <summary>
        /// The disabled-state inner border brush for menu items. It is kept apart from the outer
        /// border keys only by the "Inner" part of its ID.
        /// </summary>
        public static System.Windows.ResourceKey MenuItemInnerBorderDisabledBrushKey {
            get {
                if ((AssetResourceKeys.menuItemInnerBorderDisabledBrushKey == null)) {
                    AssetResourceKeys.menuItemInnerBorderDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuItemInnerBorderDisabledBrushKey");
                }
                return AssetResourceKeys.menuItemInnerBorderDisabledBrushKey;
            }
        }
        
        /// <summary>
        /// The highlighted inner border key. Reads before any resource is loaded still return a
        /// valid key object, because creating the key never touches the dictionaries.
        /// </summary>
        public static System.Windows.ResourceKey MenuItemInnerBorderHighlightedBrushKey {
            get {
                if ((AssetResourceKeys.menuItemInnerBorderHighlightedBrushKey == null)) {
                    AssetResourceKeys.menuItemInnerBorderHighlightedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuItemInnerBorderHighlightedBrushKey");
                }
                return AssetResourceKeys.menuItemInnerBorderHighlightedBrushKey;
            }
        }
        
        /// <summary>
        /// The normal inner border brush key for menu items. It follows the same create-once and
        /// then return-cached sequence as every getter in this class.
        /// </summary>
        public static System.Windows.ResourceKey MenuItemInnerBorderNormalBrushKey {
            get {
                if ((AssetResourceKeys.menuItemInnerBorderNormalBrushKey == null)) {
                    AssetResourceKeys.menuItemInnerBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuItemInnerBorderNormalBrushKey");
                }
                return AssetResourceKeys.menuItemInnerBorderNormalBrushKey;
            }
        }
        
        /// <summary>
        /// The inner border thickness key. Example: after the first read, listing two reads shows
        /// both returning the same object, since the field is no longer null.
        /// </summary>
        public static System.Windows.ResourceKey MenuItemInnerBorderNormalThicknessKey {
            get {
                if ((AssetResourceKeys.menuItemInnerBorderNormalThicknessKey == null)) {
                    AssetResourceKeys.menuItemInnerBorderNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuItemInnerBorderNormalThicknessKey");
                }
                return AssetResourceKeys.menuItemInnerBorderNormalThicknessKey;
            }
        }
        
        /// <summary>
        /// The popup glyph background key. Its ID starts with "MenuItemPopup", which distinguishes
        /// it from the plain glyph background key and lets the two hold different resources.
        /// </summary>
        public static System.Windows.ResourceKey MenuItemPopupGlyphBackgroundNormalBrushKey {
            get {
                if ((AssetResourceKeys.menuItemPopupGlyphBackgroundNormalBrushKey == null)) {
                    AssetResourceKeys.menuItemPopupGlyphBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuItemPopupGlyphBackgroundNormalBrushKey");
                }
                return AssetResourceKeys.menuItemPopupGlyphBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// The menu padding key. A lookup returns whatever is registered under
        /// "MenuPaddingNormalThicknessKey"; the getter performs no check on that value.
        /// </summary>
        public static System.Windows.ResourceKey MenuPaddingNormalThicknessKey {
            get {
                if ((AssetResourceKeys.menuPaddingNormalThicknessKey == null)) {
                    AssetResourceKeys.menuPaddingNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuPaddingNormalThicknessKey");
                }
                return AssetResourceKeys.menuPaddingNormalThicknessKey;
            }
        }
        
        /// <summary>
        /// The opened-state key for the menu popup anchor background. Its field is assigned at most
        /// once along the normal single-threaded path and then read on every call.
        /// </summary>
        public static System.Windows.ResourceKey MenuPopupAnchorBackgroundOpenedBrushKey {
            get {
                if ((AssetResourceKeys.menuPopupAnchorBackgroundOpenedBrushKey == null)) {
                    AssetResourceKeys.menuPopupAnchorBackgroundOpenedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuPopupAnchorBackgroundOpenedBrushKey");
                }
                return AssetResourceKeys.menuPopupAnchorBackgroundOpenedBrushKey;
            }
        }
        
        /// <summary>
        /// The menu popup background key. Callers can hold the returned reference indefinitely,
        /// since the class never replaces the cached instance.
        /// </summary>
        public static System.Windows.ResourceKey MenuPopupBackgroundNormalBrushKey {
            get {
                if ((AssetResourceKeys.menuPopupBackgroundNormalBrushKey == null)) {
                    AssetResourceKeys.menuPopupBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuPopupBackgroundNormalBrushKey");
                }
                return AssetResourceKeys.menuPopupBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// The menu popup border brush key. Its ID differs from the popup inner border key below
        /// only by "Inner", and that one word is what separates the two lookups.
        /// </summary>
        public static System.Windows.ResourceKey MenuPopupBorderNormalBrushKey {
            get {
                if ((AssetResourceKeys.menuPopupBorderNormalBrushKey == null)) {
                    AssetResourceKeys.menuPopupBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuPopupBorderNormalBrushKey");
                }
                return AssetResourceKeys.menuPopupBorderNormalBrushKey;
            }
        }
        
        /// <summary>
        /// The popup inner border key. Creating it needs only the type object and the string
        /// literal, so the getter cannot fail because of missing resources.
        /// </summary>
        public static System.Windows.ResourceKey MenuPopupInnerBorderNormalBrushKey {
            get {
                if ((AssetResourceKeys.menuPopupInnerBorderNormalBrushKey == null)) {
                    AssetResourceKeys.menuPopupInnerBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuPopupInnerBorderNormalBrushKey");
                }
                return AssetResourceKeys.menuPopupInnerBorderNormalBrushKey;
            }
        }
        
        /// <summary>
        /// The menu separator background key. It resolves through AssetResourceKeys' assembly like
        /// every other key, regardless of which assembly reads the property.
        /// </summary>
        public static System.Windows.ResourceKey MenuSeparatorBackgroundNormalBrushKey {
            get {
                if ((AssetResourceKeys.menuSeparatorBackgroundNormalBrushKey == null)) {
                    AssetResourceKeys.menuSeparatorBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuSeparatorBackgroundNormalBrushKey");
                }
                return AssetResourceKeys.menuSeparatorBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// The menu separator highlight key. Two distinct IDs let the separator's background and
        /// highlight come from separate resources.
        /// </summary>
        public static System.Windows.ResourceKey MenuSeparatorHighlightNormalBrushKey {
            get {
                if ((AssetResourceKeys.menuSeparatorHighlightNormalBrushKey == null)) {
                    AssetResourceKeys.menuSeparatorHighlightNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "MenuSeparatorHighlightNormalBrushKey");
                }
                return AssetResourceKeys.menuSeparatorHighlightNormalBrushKey;
            }
        }
        
        /// <summary>
        /// The hover background key for the navigation bar popup button. Its first read stores the
        /// key, and later reads return that stored instance unchanged.
        /// </summary>
        public static System.Windows.ResourceKey NavigationBarPopupButtonBackgroundHoverBrushKey {
            get {
                if ((AssetResourceKeys.navigationBarPopupButtonBackgroundHoverBrushKey == null)) {
                    AssetResourceKeys.navigationBarPopupButtonBackgroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "NavigationBarPopupButtonBackgroundHoverBrushKey");
                }
                return AssetResourceKeys.navigationBarPopupButtonBackgroundHoverBrushKey;
            }
        }
        
        /// <summary>
        /// The opened-state navigation bar popup button background. The hover and opened keys
        /// differ only in their state suffix, so each state needs its own registered resource.
        /// </summary>
        public static System.Windows.ResourceKey NavigationBarPopupButtonBackgroundOpenedBrushKey {
            get {
                if ((AssetResourceKeys.navigationBarPopupButtonBackgroundOpenedBrushKey == null)) {
                    AssetResourceKeys.navigationBarPopupButtonBackgroundOpenedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "NavigationBarPopupButtonBackgroundOpenedBrushKey");
                }
                return AssetResourceKeys.navigationBarPopupButtonBackgroundOpenedBrushKey;
            }
        }
        
        /// <summary>
        /// The navigation bar splitter background key. Renaming the property alone leaves lookups
        /// working, because only the string literal takes part in key equality.
        /// </summary>
        public static System.Windows.ResourceKey NavigationBarSplitterBackgroundNormalBrushKey {
            get {
                if ((AssetResourceKeys.navigationBarSplitterBackgroundNormalBrushKey == null)) {
                    AssetResourceKeys.navigationBarSplitterBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "NavigationBarSplitterBackgroundNormalBrushKey");
                }
                return AssetResourceKeys.navigationBarSplitterBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// The hover background for navigation pane headers. This key is the first of a group whose
        /// IDs vary by state (Hover, SelectedHover, SelectedNormal) and by part (Background,
        /// Border, Foreground, Highlight, InnerBorder).
        /// </summary>
        public static System.Windows.ResourceKey NavigationPaneHeaderBackgroundHoverBrushKey {
            get {
                if ((AssetResourceKeys.navigationPaneHeaderBackgroundHoverBrushKey == null)) {
                    AssetResourceKeys.navigationPaneHeaderBackgroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "NavigationPaneHeaderBackgroundHoverBrushKey");
                }
                return AssetResourceKeys.navigationPaneHeaderBackgroundHoverBrushKey;
            }
        }
        
        /// <summary>
        /// The selected-and-hovered navigation pane header background. Combined states get their
        /// own ID rather than being derived from the separate selected and hover keys.
        /// </summary>
        public static System.Windows.ResourceKey NavigationPaneHeaderBackgroundSelectedHoverBrushKey {
            get {
                if ((AssetResourceKeys.navigationPaneHeaderBackgroundSelectedHoverBrushKey == null)) {
                    AssetResourceKeys.navigationPaneHeaderBackgroundSelectedHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "NavigationPaneHeaderBackgroundSelectedHoverBrushKey");
                }
                return AssetResourceKeys.navigationPaneHeaderBackgroundSelectedHoverBrushKey;
            }
        }
        
        /// <summary>
        /// The selected, non-hovered navigation pane header background. A lookup with this key
        /// never returns the SelectedHover resource, since the two IDs are not equal.
        /// </summary>
        public static System.Windows.ResourceKey NavigationPaneHeaderBackgroundSelectedNormalBrushKey {
            get {
                if ((AssetResourceKeys.navigationPaneHeaderBackgroundSelectedNormalBrushKey == null)) {
                    AssetResourceKeys.navigationPaneHeaderBackgroundSelectedNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "NavigationPaneHeaderBackgroundSelectedNormalBrushKey");
                }
                return AssetResourceKeys.navigationPaneHeaderBackgroundSelectedNormalBrushKey;
            }
        }
        
        /// <summary>
        /// The hover border key for navigation pane headers. Its static field is independent, so
        /// reading it has no effect on the background keys above.
        /// </summary>
        public static System.Windows.ResourceKey NavigationPaneHeaderBorderHoverBrushKey {
            get {
                if ((AssetResourceKeys.navigationPaneHeaderBorderHoverBrushKey == null)) {
                    AssetResourceKeys.navigationPaneHeaderBorderHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "NavigationPaneHeaderBorderHoverBrushKey");
                }
                return AssetResourceKeys.navigationPaneHeaderBorderHoverBrushKey;
            }
        }
        
        /// <summary>
        /// The selected-hover border key for navigation pane headers. Its ID must be registered
        /// with AssetResourceKeys as the type for FindResource to locate it.
        /// </summary>
        public static System.Windows.ResourceKey NavigationPaneHeaderBorderSelectedHoverBrushKey {
            get {
                if ((AssetResourceKeys.navigationPaneHeaderBorderSelectedHoverBrushKey == null)) {
                    AssetResourceKeys.navigationPaneHeaderBorderSelectedHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "NavigationPaneHeaderBorderSelectedHoverBrushKey");
                }
                return AssetResourceKeys.navigationPaneHeaderBorderSelectedHoverBrushKey;
            }
        }
        
        /// <summary>
        /// The selected-normal border key for navigation pane headers. The getter returns the same
        /// reference on each read once the field has been set.
        /// </summary>
        public static System.Windows.ResourceKey NavigationPaneHeaderBorderSelectedNormalBrushKey {
            get {
                if ((AssetResourceKeys.navigationPaneHeaderBorderSelectedNormalBrushKey == null)) {
                    AssetResourceKeys.navigationPaneHeaderBorderSelectedNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "NavigationPaneHeaderBorderSelectedNormalBrushKey");
                }
                return AssetResourceKeys.navigationPaneHeaderBorderSelectedNormalBrushKey;
            }
        }
        
        /// <summary>
        /// The hover foreground for navigation pane headers. FindResource with this key throws when
        /// no matching resource exists, so callers that want a soft failure use TryFindResource
        /// instead.
        /// </summary>
        public static System.Windows.ResourceKey NavigationPaneHeaderForegroundHoverBrushKey {
            get {
                if ((AssetResourceKeys.navigationPaneHeaderForegroundHoverBrushKey == null)) {
                    AssetResourceKeys.navigationPaneHeaderForegroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "NavigationPaneHeaderForegroundHoverBrushKey");
                }
                return AssetResourceKeys.navigationPaneHeaderForegroundHoverBrushKey;
            }
        }
        
        /// <summary>
        /// The normal-state foreground for navigation pane headers. Its key is built only when
        /// first requested and reused after that.
        /// </summary>
        public static System.Windows.ResourceKey NavigationPaneHeaderForegroundNormalBrushKey {
            get {
                if ((AssetResourceKeys.navigationPaneHeaderForegroundNormalBrushKey == null)) {
                    AssetResourceKeys.navigationPaneHeaderForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "NavigationPaneHeaderForegroundNormalBrushKey");
                }
                return AssetResourceKeys.navigationPaneHeaderForegroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// The hover highlight key for navigation pane headers. Whatever value is stored under
        /// "NavigationPaneHeaderHighlightHoverBrushKey" is returned as is, and the key adds no
        /// conversion.
        /// </summary>
        public static System.Windows.ResourceKey NavigationPaneHeaderHighlightHoverBrushKey {
            get {
                if ((AssetResourceKeys.navigationPaneHeaderHighlightHoverBrushKey == null)) {
                    AssetResourceKeys.navigationPaneHeaderHighlightHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "NavigationPaneHeaderHighlightHoverBrushKey");
                }
                return AssetResourceKeys.navigationPaneHeaderHighlightHoverBrushKey;
            }
        }
        
        /// <summary>
        /// The selected-hover highlight key. Like its neighbours, it depends only on the
        /// AssetResourceKeys type and its own literal, not on any other property.
        /// </summary>
        public static System.Windows.ResourceKey NavigationPaneHeaderHighlightSelectedHoverBrushKey {
            get {
                if ((AssetResourceKeys.navigationPaneHeaderHighlightSelectedHoverBrushKey == null)) {
                    AssetResourceKeys.navigationPaneHeaderHighlightSelectedHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "NavigationPaneHeaderHighlightSelectedHoverBrushKey");
                }
                return AssetResourceKeys.navigationPaneHeaderHighlightSelectedHoverBrushKey;
            }
        }
        
        /// <summary>
        /// The selected-normal highlight key for navigation pane headers. A DynamicResource
        /// reference using it picks up a replaced resource under the same key without the key
        /// itself changing.
        /// </summary>
        public static System.Windows.ResourceKey NavigationPaneHeaderHighlightSelectedNormalBrushKey {
            get {
                if ((AssetResourceKeys.navigationPaneHeaderHighlightSelectedNormalBrushKey == null)) {
                    AssetResourceKeys.navigationPaneHeaderHighlightSelectedNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "NavigationPaneHeaderHighlightSelectedNormalBrushKey");
                }
                return AssetResourceKeys.navigationPaneHeaderHighlightSelectedNormalBrushKey;
            }
        }
        
        /// <summary>
        /// The hover inner border key for navigation pane headers. Its first read creates the key
        /// from "NavigationPaneHeaderInnerBorderHoverBrushKey" and stores it for all later reads.
        /// </summary>
        public static System.Windows.ResourceKey NavigationPaneHeaderInnerBorderHoverBrushKey {
            get {
                if ((AssetResourceKeys.navigationPaneHeaderInnerBorderHoverBrushKey == null)) {
                    AssetResourceKeys.navigationPaneHeaderInnerBorderHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "NavigationPaneHeaderInnerBorderHoverBrushKey");
                }
                return AssetResourceKeys.navigationPaneHeaderInnerBorderHoverBrushKey;
            }
        }
        
        /// <summary>
        /// The last key in the class, for the selected-hover inner border of navigation pane
        /// headers. It follows the same null check, single creation and cached return as every
        /// other property above.
        /// </summary>
        public static System.Windows.ResourceKey NavigationPaneHeaderInnerBorderSelectedHoverBrushKey {
            get {
                if ((AssetResourceKeys.navigationPaneHeaderInnerBorderSelectedHoverBrushKey == null)) {
                    AssetResourceKeys.navigationPaneHeaderInnerBorderSelectedHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "NavigationPaneHeaderInnerBorderSelectedHoverBrushKey");
                }
                return AssetResourceKeys.navigationPaneHeaderInnerBorderSelectedHoverBrushKey;
            }
        }
    }
}

#pragma warning restore 1591
