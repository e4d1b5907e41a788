/*
 * Supplies WPF theme resource keys for drop-down, edit, expander, explorer-bar expander and
 * grid-splitter visuals. Each key is a ComponentResourceKey built from the AssetResourceKeys type
 * and a string id. Every property follows the same lazy pattern: the getter checks its static
 * backing field, builds and stores the key on the first read, and returns the stored instance on
 * every later read. ComponentResourceKey equality compares both the type and the id, so a key from
 * here matches any key built elsewhere from the same pair. That match is how a resource definition
 * and a lookup find each other. No call order is needed: reading any property at any time yields a
 * usable key.
 */
namespace QuaneniaSoftware.Windows.Themes {
    using System.Windows;
    
    
    /// <summary>
    /// Provides support for static references to the theme resources.
    /// </summary>
    public static partial class AssetResourceKeys {
        
        /// <summary>
        /// Gets the "DropDownInnerBorderHoverBrushKey" resource key.
        /// </summary>
        public static ResourceKey DropDownInnerBorderHoverBrushKey {
            // Lazy getter. The first read finds the backing field null, builds the key and caches
            // it. Every later read returns that same object, so two reads of this property compare
            // equal even by reference.
            get {
                // A null field is the only marker for "not yet built"; once a key is stored, no
                // code in these getters clears or replaces it.
                if ((dropDownInnerBorderHoverBrushKey == null)) {
                    // Worked example: this key holds the type AssetResourceKeys and the id
                    // "DropDownInnerBorderHoverBrushKey". A dictionary entry keyed with the same
                    // type and the same string compares equal to it, and equal keys hash alike, so
                    // the lookup succeeds even when the two key objects are different instances.
                    dropDownInnerBorderHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "DropDownInnerBorderHoverBrushKey");
                }
                // Never null at this point: either the field was already set on an earlier read,
                // or the assignment just above stored a newly built key.
                return dropDownInnerBorderHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "DropDownInnerBorderNormalBrushKey" resource key.
        /// </summary>
        public static ResourceKey DropDownInnerBorderNormalBrushKey {
            // Same pattern as the hover key above. The ids differ only in "Normal" versus "Hover",
            // and that one word is enough for ComponentResourceKey to treat the two keys as
            // distinct.
            get {
                if ((dropDownInnerBorderNormalBrushKey == null)) {
                    // The id is plain text compared at run time, so a typo here still compiles. A
                    // lookup would then fail to find the resource defined under the intended id,
                    // with no error raised by this class.
                    dropDownInnerBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "DropDownInnerBorderNormalBrushKey");
                }
                return dropDownInnerBorderNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "DropDownInnerBorderPressedBrushKey" resource key.
        /// </summary>
        public static ResourceKey DropDownInnerBorderPressedBrushKey {
            // Completes the Hover, Normal and Pressed set of inner-border keys. Each state has its
            // own id, so the three keys never compare equal to one another.
            get {
                if ((dropDownInnerBorderPressedBrushKey == null)) {
                    // Passing typeof(AssetResourceKeys) ties the key to the assembly that declares
                    // this class, because ComponentResourceKey reports its type's assembly as its
                    // own.
                    dropDownInnerBorderPressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "DropDownInnerBorderPressedBrushKey");
                }
                return dropDownInnerBorderPressedBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "DropDownMarginNormalThicknessKey" resource key.
        /// </summary>
        public static ResourceKey DropDownMarginNormalThicknessKey {
            // The key records no value type. "Thickness" in the id is only text, so nothing here
            // stops a resource of another type from being stored under this key; a consumer
            // expecting a Thickness would meet the mismatch only at lookup.
            get {
                if ((dropDownMarginNormalThicknessKey == null)) {
                    // Equals a key built anywhere as new
                    // ComponentResourceKey(typeof(AssetResourceKeys),
                    // "DropDownMarginNormalThicknessKey"). It does not equal a key built with a
                    // different type, even if the string matches exactly.
                    dropDownMarginNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "DropDownMarginNormalThicknessKey");
                }
                return dropDownMarginNormalThicknessKey;
            }
        }
        
        /// <summary>
        /// Gets the "EditBackgroundDisabledBrushKey" resource key.
        /// </summary>
        public static ResourceKey EditBackgroundDisabledBrushKey {
            // Each key has its own field and property. Reading one never builds or touches any
            // other key in this class, so unused keys cost nothing.
            get {
                if ((editBackgroundDisabledBrushKey == null)) {
                    // Trace: on the first read the field is null, so a key with id
                    // "EditBackgroundDisabledBrushKey" is built, stored and returned. On the
                    // second read the field is non-null, so the stored instance is returned
                    // without building anything.
                    editBackgroundDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "EditBackgroundDisabledBrushKey");
                }
                return editBackgroundDisabledBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "EditBackgroundFocusedBrushKey" resource key.
        /// </summary>
        public static ResourceKey EditBackgroundFocusedBrushKey {
            // The id strings are compared with ordinary string equality, which is case-sensitive.
            // "EditBackgroundFocusedBrushKey" and "editBackgroundFocusedBrushKey" would give two
            // different keys.
            get {
                if ((editBackgroundFocusedBrushKey == null)) {
                    // The trailing "Key" is part of the id, so any definition meant to match must
                    // include it as well.
                    editBackgroundFocusedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "EditBackgroundFocusedBrushKey");
                }
                return editBackgroundFocusedBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "EditBackgroundHoverBrushKey" resource key.
        /// </summary>
        public static ResourceKey EditBackgroundHoverBrushKey {
            // Renaming this property changes nothing at run time, because lookups depend only on
            // the string passed to the constructor. Changing that string, however, breaks every
            // definition keyed with the old id.
            get {
                if ((editBackgroundHoverBrushKey == null)) {
                    // The string is a literal rather than derived from the property name, so the
                    // two stay in step only by hand.
                    editBackgroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "EditBackgroundHoverBrushKey");
                }
                return editBackgroundHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "EditBackgroundNormalBrushKey" resource key.
        /// </summary>
        public static ResourceKey EditBackgroundNormalBrushKey {
            // The property is typed as ResourceKey, so callers see only the base type. To read the
            // id or the owning type back, a caller would have to cast the result to
            // ComponentResourceKey.
            get {
                if ((editBackgroundNormalBrushKey == null)) {
                    // Built from the same owner type as every other key here; only the id
                    // "EditBackgroundNormalBrushKey" tells it apart.
                    editBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "EditBackgroundNormalBrushKey");
                }
                return editBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "EditBorderDisabledBrushKey" resource key.
        /// </summary>
        public static ResourceKey EditBorderDisabledBrushKey {
            // Disabled, Focused, Hover and Normal form a set for the edit border, mirroring the
            // background set above. Each state is a separate lazily built key.
            get {
                if ((editBorderDisabledBrushKey == null)) {
                    // No two properties here may pass the same id. If they did, their keys would
                    // compare equal and resolve to the same resource.
                    editBorderDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "EditBorderDisabledBrushKey");
                }
                return editBorderDisabledBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "EditBorderFocusedBrushKey" resource key.
        /// </summary>
        public static ResourceKey EditBorderFocusedBrushKey {
            // Static, so the cached key is shared by every caller in the application rather than
            // created once per control.
            get {
                if ((editBorderFocusedBrushKey == null)) {
                    editBorderFocusedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "EditBorderFocusedBrushKey");
                }
                return editBorderFocusedBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "EditBorderHoverBrushKey" resource key.
        /// </summary>
        public static ResourceKey EditBorderHoverBrushKey {
            // There is no setter, so outside code cannot swap the cached key. The getter's
            // assignment is the only place shown that writes this field.
            get {
                if ((editBorderHoverBrushKey == null)) {
                    editBorderHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "EditBorderHoverBrushKey");
                }
                return editBorderHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "EditBorderNormalBrushKey" resource key.
        /// </summary>
        public static ResourceKey EditBorderNormalBrushKey {
            // The Normal state key for the edit border. Its id differs from the other border
            // states only in the state word.
            get {
                if ((editBorderNormalBrushKey == null)) {
                    // Worked example: the id here is "EditBorderNormalBrushKey", while the next
                    // property uses "EditBorderNormalCornerRadiusKey". The shared prefix does not
                    // matter, because the whole string must match.
                    editBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "EditBorderNormalBrushKey");
                }
                return editBorderNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "EditBorderNormalCornerRadiusKey" resource key.
        /// </summary>
        public static ResourceKey EditBorderNormalCornerRadiusKey {
            // "CornerRadius" in the id describes the intended value only by name. The key itself
            // accepts any resource stored under it.
            get {
                if ((editBorderNormalCornerRadiusKey == null)) {
                    editBorderNormalCornerRadiusKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "EditBorderNormalCornerRadiusKey");
                }
                return editBorderNormalCornerRadiusKey;
            }
        }
        
        /// <summary>
        /// Gets the "EditBorderNormalThicknessKey" resource key.
        /// </summary>
        public static ResourceKey EditBorderNormalThicknessKey {
            // Thickness key for the edit border. Like every key here, it is created lazily and is
            // independent of the brush and corner-radius keys next to it.
            get {
                if ((editBorderNormalThicknessKey == null)) {
                    editBorderNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "EditBorderNormalThicknessKey");
                }
                return editBorderNormalThicknessKey;
            }
        }
        
        /// <summary>
        /// Gets the "EditBoxEditPaddingNormalThicknessKey" resource key.
        /// </summary>
        public static ResourceKey EditBoxEditPaddingNormalThicknessKey {
            // Names with two "Edit" segments are used exactly as written. The id must match
            // character for character, including the repeated word.
            get {
                if ((editBoxEditPaddingNormalThicknessKey == null)) {
                    editBoxEditPaddingNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "EditBoxEditPaddingNormalThicknessKey");
                }
                return editBoxEditPaddingNormalThicknessKey;
            }
        }
        
        /// <summary>
        /// Gets the "EditCaretBackgroundNormalBrushKey" resource key.
        /// </summary>
        public static ResourceKey EditCaretBackgroundNormalBrushKey {
            // The caret key follows the same lazy get, check, build, store and return sequence,
            // with no extra logic.
            get {
                if ((editCaretBackgroundNormalBrushKey == null)) {
                    // The double parentheses around the null test, used throughout this class,
                    // have no effect on evaluation.
                    editCaretBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "EditCaretBackgroundNormalBrushKey");
                }
                return editCaretBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "EditElementChromeBorderStyleKey" resource key.
        /// </summary>
        public static ResourceKey EditElementChromeBorderStyleKey {
            // The id ends in "StyleKey", but the key carries no Style type. Whatever resource is
            // defined under this id is returned on lookup.
            get {
                if ((editElementChromeBorderStyleKey == null)) {
                    // Equality needs both parts, the AssetResourceKeys type and this exact id. A
                    // Style stored under only the string "EditElementChromeBorderStyleKey" would
                    // not match this key.
                    editElementChromeBorderStyleKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "EditElementChromeBorderStyleKey");
                }
                return editElementChromeBorderStyleKey;
            }
        }
        
        /// <summary>
        /// Gets the "EditIndicatorMarginBackgroundNormalBrushKey" resource key.
        /// </summary>
        public static ResourceKey EditIndicatorMarginBackgroundNormalBrushKey {
            // Margin-related edit keys follow. Each has its own backing field, so reading one
            // leaves the others null until they are read.
            get {
                if ((editIndicatorMarginBackgroundNormalBrushKey == null)) {
                    editIndicatorMarginBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "EditIndicatorMarginBackgroundNormalBrushKey");
                }
                return editIndicatorMarginBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "EditIsAnimationEnabledBooleanKey" resource key.
        /// </summary>
        public static ResourceKey EditIsAnimationEnabledBooleanKey {
            // "Boolean" in the id is text only. The key lets any value be stored under it, and a
            // consumer reading it as a bool depends on the definition providing one.
            get {
                if ((editIsAnimationEnabledBooleanKey == null)) {
                    // Example: reading this property twice returns the same object both times. A
                    // separately built key with the same type and id
                    // "EditIsAnimationEnabledBooleanKey" also compares equal to it.
                    editIsAnimationEnabledBooleanKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "EditIsAnimationEnabledBooleanKey");
                }
                return editIsAnimationEnabledBooleanKey;
            }
        }
        
        /// <summary>
        /// Gets the "EditLineNumberMarginForegroundNormalBrushKey" resource key.
        /// </summary>
        public static ResourceKey EditLineNumberMarginForegroundNormalBrushKey {
            // Line-number margin foreground key. Like the other keys here, it is built on first
            // read and reused afterwards.
            get {
                if ((editLineNumberMarginForegroundNormalBrushKey == null)) {
                    editLineNumberMarginForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "EditLineNumberMarginForegroundNormalBrushKey");
                }
                return editLineNumberMarginForegroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "EditPaddingNormalThicknessKey" resource key.
        /// </summary>
        public static ResourceKey EditPaddingNormalThicknessKey {
            // Padding key for the edit area. It differs from
            // "EditBoxEditPaddingNormalThicknessKey" above, because ids compare as whole strings.
            get {
                if ((editPaddingNormalThicknessKey == null)) {
                    editPaddingNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "EditPaddingNormalThicknessKey");
                }
                return editPaddingNormalThicknessKey;
            }
        }
        
        /// <summary>
        /// Gets the "EditRulerMarginBackgroundNormalBrushKey" resource key.
        /// </summary>
        public static ResourceKey EditRulerMarginBackgroundNormalBrushKey {
            // The ruler margin has three keys: Background, Border and Foreground. Each is a
            // distinct id with its own cache field.
            get {
                if ((editRulerMarginBackgroundNormalBrushKey == null)) {
                    editRulerMarginBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "EditRulerMarginBackgroundNormalBrushKey");
                }
                return editRulerMarginBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "EditRulerMarginBorderNormalBrushKey" resource key.
        /// </summary>
        public static ResourceKey EditRulerMarginBorderNormalBrushKey {
            // Border brush key of the ruler-margin set. It has no dependency on the background or
            // foreground keys around it.
            get {
                if ((editRulerMarginBorderNormalBrushKey == null)) {
                    editRulerMarginBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "EditRulerMarginBorderNormalBrushKey");
                }
                return editRulerMarginBorderNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "EditRulerMarginForegroundNormalBrushKey" resource key.
        /// </summary>
        public static ResourceKey EditRulerMarginForegroundNormalBrushKey {
            // Foreground key of the ruler-margin set, following the same single-check lazy
            // creation.
            get {
                if ((editRulerMarginForegroundNormalBrushKey == null)) {
                    editRulerMarginForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "EditRulerMarginForegroundNormalBrushKey");
                }
                return editRulerMarginForegroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "EditSelectionBackgroundFocusedBrushKey" resource key.
        /// </summary>
        public static ResourceKey EditSelectionBackgroundFocusedBrushKey {
            // Selection keys come in Focused and Normal variants. Only the state word in the id
            // separates them, so both words must be kept exact.
            get {
                if ((editSelectionBackgroundFocusedBrushKey == null)) {
                    editSelectionBackgroundFocusedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "EditSelectionBackgroundFocusedBrushKey");
                }
                return editSelectionBackgroundFocusedBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "EditSelectionForegroundFocusedBrushKey" resource key.
        /// </summary>
        public static ResourceKey EditSelectionForegroundFocusedBrushKey {
            // The foreground counterpart of the focused selection background. It is a separate key
            // even though the two likely work together.
            get {
                if ((editSelectionForegroundFocusedBrushKey == null)) {
                    editSelectionForegroundFocusedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "EditSelectionForegroundFocusedBrushKey");
                }
                return editSelectionForegroundFocusedBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "EditSelectionSemiTransparentBackgroundFocusedBrushKey" resource key.
        /// </summary>
        public static ResourceKey EditSelectionSemiTransparentBackgroundFocusedBrushKey {
            // The semi-transparent selection keys form a 2 x 2 set: Background or Border, each
            // with Focused or Normal. That gives four ids and four independent keys.
            get {
                if ((editSelectionSemiTransparentBackgroundFocusedBrushKey == null)) {
                    editSelectionSemiTransparentBackgroundFocusedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "EditSelectionSemiTransparentBackgroundFocusedBrushKey");
                }
                return editSelectionSemiTransparentBackgroundFocusedBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "EditSelectionSemiTransparentBackgroundNormalBrushKey" resource key.
        /// </summary>
        public static ResourceKey EditSelectionSemiTransparentBackgroundNormalBrushKey {
            // Normal-state background of the semi-transparent selection set.
            get {
                if ((editSelectionSemiTransparentBackgroundNormalBrushKey == null)) {
                    editSelectionSemiTransparentBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "EditSelectionSemiTransparentBackgroundNormalBrushKey");
                }
                return editSelectionSemiTransparentBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "EditSelectionSemiTransparentBorderFocusedBrushKey" resource key.
        /// </summary>
        public static ResourceKey EditSelectionSemiTransparentBorderFocusedBrushKey {
            // Focused-state border of the semi-transparent selection set. Its string differs from
            // the matching background key only in "Border" versus "Background".
            get {
                if ((editSelectionSemiTransparentBorderFocusedBrushKey == null)) {
                    editSelectionSemiTransparentBorderFocusedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "EditSelectionSemiTransparentBorderFocusedBrushKey");
                }
                return editSelectionSemiTransparentBorderFocusedBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "EditSelectionSemiTransparentBorderNormalBrushKey" resource key.
        /// </summary>
        public static ResourceKey EditSelectionSemiTransparentBorderNormalBrushKey {
            // Last of the four semi-transparent selection keys. It is lazily built like the rest.
            get {
                if ((editSelectionSemiTransparentBorderNormalBrushKey == null)) {
                    editSelectionSemiTransparentBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "EditSelectionSemiTransparentBorderNormalBrushKey");
                }
                return editSelectionSemiTransparentBorderNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "EditWhitespaceForegroundNormalBrushKey" resource key.
        /// </summary>
        public static ResourceKey EditWhitespaceForegroundNormalBrushKey {
            // Whitespace foreground key. Its first read builds the key and stores it in its own
            // field.
            get {
                if ((editWhitespaceForegroundNormalBrushKey == null)) {
                    editWhitespaceForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "EditWhitespaceForegroundNormalBrushKey");
                }
                return editWhitespaceForegroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "EditWordWrapGlyphMarginForegroundNormalBrushKey" resource key.
        /// </summary>
        public static ResourceKey EditWordWrapGlyphMarginForegroundNormalBrushKey {
            // Word-wrap glyph margin foreground key, ending the Edit group. The properties run in
            // alphabetical order by id, and that order has no effect on behavior.
            get {
                if ((editWordWrapGlyphMarginForegroundNormalBrushKey == null)) {
                    editWordWrapGlyphMarginForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "EditWordWrapGlyphMarginForegroundNormalBrushKey");
                }
                return editWordWrapGlyphMarginForegroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExpanderBackgroundNormalBrushKey" resource key.
        /// </summary>
        public static ResourceKey ExpanderBackgroundNormalBrushKey {
            // The Expander keys start here. They use the same owner type, so only the id strings
            // separate them from the Edit keys above.
            get {
                if ((expanderBackgroundNormalBrushKey == null)) {
                    expanderBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderBackgroundNormalBrushKey");
                }
                return expanderBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExpanderBorderNormalThicknessKey" resource key.
        /// </summary>
        public static ResourceKey ExpanderBorderNormalThicknessKey {
            // Thickness key for the expander border. The id text suggests the value type but does
            // not enforce it.
            get {
                if ((expanderBorderNormalThicknessKey == null)) {
                    expanderBorderNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderBorderNormalThicknessKey");
                }
                return expanderBorderNormalThicknessKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExpanderGlyphBackgroundHoverBrushKey" resource key.
        /// </summary>
        public static ResourceKey ExpanderGlyphBackgroundHoverBrushKey {
            // The expander glyph keys form a grid: five parts (Background, Border, Foreground,
            // Highlight, InnerBorder) times three states (Hover, Normal, Pressed), giving fifteen
            // properties.
            get {
                if ((expanderGlyphBackgroundHoverBrushKey == null)) {
                    expanderGlyphBackgroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderGlyphBackgroundHoverBrushKey");
                }
                return expanderGlyphBackgroundHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExpanderGlyphBackgroundNormalBrushKey" resource key.
        /// </summary>
        public static ResourceKey ExpanderGlyphBackgroundNormalBrushKey {
            // Normal-state glyph background. Each state is cached on its own, so reading Hover
            // does not create Normal.
            get {
                if ((expanderGlyphBackgroundNormalBrushKey == null)) {
                    expanderGlyphBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderGlyphBackgroundNormalBrushKey");
                }
                return expanderGlyphBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExpanderGlyphBackgroundPressedBrushKey" resource key.
        /// </summary>
        public static ResourceKey ExpanderGlyphBackgroundPressedBrushKey {
            // Pressed-state glyph background, completing the background row of the glyph grid.
            get {
                if ((expanderGlyphBackgroundPressedBrushKey == null)) {
                    expanderGlyphBackgroundPressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderGlyphBackgroundPressedBrushKey");
                }
                return expanderGlyphBackgroundPressedBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExpanderGlyphBorderHoverBrushKey" resource key.
        /// </summary>
        public static ResourceKey ExpanderGlyphBorderHoverBrushKey {
            // Start of the glyph border row. Its three states follow the same alphabetical Hover,
            // Normal, Pressed order as the background row.
            get {
                if ((expanderGlyphBorderHoverBrushKey == null)) {
                    expanderGlyphBorderHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderGlyphBorderHoverBrushKey");
                }
                return expanderGlyphBorderHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExpanderGlyphBorderNormalBrushKey" resource key.
        /// </summary>
        public static ResourceKey ExpanderGlyphBorderNormalBrushKey {
            // Normal-state glyph border key.
            get {
                if ((expanderGlyphBorderNormalBrushKey == null)) {
                    expanderGlyphBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderGlyphBorderNormalBrushKey");
                }
                return expanderGlyphBorderNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExpanderGlyphBorderPressedBrushKey" resource key.
        /// </summary>
        public static ResourceKey ExpanderGlyphBorderPressedBrushKey {
            // Pressed-state glyph border key. Its id must stay distinct from the background key of
            // the same state.
            get {
                if ((expanderGlyphBorderPressedBrushKey == null)) {
                    expanderGlyphBorderPressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderGlyphBorderPressedBrushKey");
                }
                return expanderGlyphBorderPressedBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExpanderGlyphForegroundHoverBrushKey" resource key.
        /// </summary>
        public static ResourceKey ExpanderGlyphForegroundHoverBrushKey {
            // Start of the glyph foreground row.
            get {
                if ((expanderGlyphForegroundHoverBrushKey == null)) {
                    expanderGlyphForegroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderGlyphForegroundHoverBrushKey");
                }
                return expanderGlyphForegroundHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExpanderGlyphForegroundNormalBrushKey" resource key.
        /// </summary>
        public static ResourceKey ExpanderGlyphForegroundNormalBrushKey {
            // Normal-state glyph foreground key.
            get {
                if ((expanderGlyphForegroundNormalBrushKey == null)) {
                    expanderGlyphForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderGlyphForegroundNormalBrushKey");
                }
                return expanderGlyphForegroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExpanderGlyphForegroundPressedBrushKey" resource key.
        /// </summary>
        public static ResourceKey ExpanderGlyphForegroundPressedBrushKey {
            // Pressed-state glyph foreground key.
            get {
                if ((expanderGlyphForegroundPressedBrushKey == null)) {
                    expanderGlyphForegroundPressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderGlyphForegroundPressedBrushKey");
                }
                return expanderGlyphForegroundPressedBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExpanderGlyphHighlightHoverBrushKey" resource key.
        /// </summary>
        public static ResourceKey ExpanderGlyphHighlightHoverBrushKey {
            // Start of the glyph highlight row. It uses the same lazy construction as every other
            // key here.
            get {
                if ((expanderGlyphHighlightHoverBrushKey == null)) {
                    expanderGlyphHighlightHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderGlyphHighlightHoverBrushKey");
                }
                return expanderGlyphHighlightHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExpanderGlyphHighlightNormalBrushKey" resource key.
        /// </summary>
        public static ResourceKey ExpanderGlyphHighlightNormalBrushKey {
            // Normal-state glyph highlight key.
            get {
                if ((expanderGlyphHighlightNormalBrushKey == null)) {
                    expanderGlyphHighlightNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderGlyphHighlightNormalBrushKey");
                }
                return expanderGlyphHighlightNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExpanderGlyphHighlightPressedBrushKey" resource key.
        /// </summary>
        public static ResourceKey ExpanderGlyphHighlightPressedBrushKey {
            // Pressed-state glyph highlight key.
            get {
                if ((expanderGlyphHighlightPressedBrushKey == null)) {
                    expanderGlyphHighlightPressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderGlyphHighlightPressedBrushKey");
                }
                return expanderGlyphHighlightPressedBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExpanderGlyphInnerBorderHoverBrushKey" resource key.
        /// </summary>
        public static ResourceKey ExpanderGlyphInnerBorderHoverBrushKey {
            // Start of the glyph inner-border row, the last of the five glyph parts.
            get {
                if ((expanderGlyphInnerBorderHoverBrushKey == null)) {
                    expanderGlyphInnerBorderHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderGlyphInnerBorderHoverBrushKey");
                }
                return expanderGlyphInnerBorderHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExpanderGlyphInnerBorderNormalBrushKey" resource key.
        /// </summary>
        public static ResourceKey ExpanderGlyphInnerBorderNormalBrushKey {
            // Normal-state glyph inner-border key.
            get {
                if ((expanderGlyphInnerBorderNormalBrushKey == null)) {
                    expanderGlyphInnerBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderGlyphInnerBorderNormalBrushKey");
                }
                return expanderGlyphInnerBorderNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExpanderGlyphInnerBorderPressedBrushKey" resource key.
        /// </summary>
        public static ResourceKey ExpanderGlyphInnerBorderPressedBrushKey {
            // Pressed-state glyph inner-border key, the fifteenth and final entry of the glyph
            // grid.
            get {
                if ((expanderGlyphInnerBorderPressedBrushKey == null)) {
                    expanderGlyphInnerBorderPressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderGlyphInnerBorderPressedBrushKey");
                }
                return expanderGlyphInnerBorderPressedBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExpanderHeaderBackgroundHoverBrushKey" resource key.
        /// </summary>
        public static ResourceKey ExpanderHeaderBackgroundHoverBrushKey {
            // The expander header keys follow. They include brush, corner-radius, thickness, style
            // and padding ids under the "ExpanderHeader" prefix.
            get {
                if ((expanderHeaderBackgroundHoverBrushKey == null)) {
                    expanderHeaderBackgroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderHeaderBackgroundHoverBrushKey");
                }
                return expanderHeaderBackgroundHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExpanderHeaderBackgroundNormalBrushKey" resource key.
        /// </summary>
        public static ResourceKey ExpanderHeaderBackgroundNormalBrushKey {
            // Normal-state header background. It is distinct from
            // "ExpanderBackgroundNormalBrushKey" because the header segment is part of the
            // compared string.
            get {
                if ((expanderHeaderBackgroundNormalBrushKey == null)) {
                    expanderHeaderBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderHeaderBackgroundNormalBrushKey");
                }
                return expanderHeaderBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExpanderHeaderBorderHoverBrushKey" resource key.
        /// </summary>
        public static ResourceKey ExpanderHeaderBorderHoverBrushKey {
            // Hover-state header border key.
            get {
                if ((expanderHeaderBorderHoverBrushKey == null)) {
                    expanderHeaderBorderHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderHeaderBorderHoverBrushKey");
                }
                return expanderHeaderBorderHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExpanderHeaderBorderNormalBrushKey" resource key.
        /// </summary>
        public static ResourceKey ExpanderHeaderBorderNormalBrushKey {
            // Normal-state header border key. The CornerRadius and Thickness keys that follow
            // share this prefix but are separate ids.
            get {
                if ((expanderHeaderBorderNormalBrushKey == null)) {
                    expanderHeaderBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderHeaderBorderNormalBrushKey");
                }
                return expanderHeaderBorderNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExpanderHeaderBorderNormalCornerRadiusKey" resource key.
        /// </summary>
        public static ResourceKey ExpanderHeaderBorderNormalCornerRadiusKey {
            // Corner-radius key for the header border. The key accepts any value, and the name
            // only describes intent.
            get {
                if ((expanderHeaderBorderNormalCornerRadiusKey == null)) {
                    expanderHeaderBorderNormalCornerRadiusKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderHeaderBorderNormalCornerRadiusKey");
                }
                return expanderHeaderBorderNormalCornerRadiusKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExpanderHeaderBorderNormalThicknessKey" resource key.
        /// </summary>
        public static ResourceKey ExpanderHeaderBorderNormalThicknessKey {
            // Thickness key for the header border.
            get {
                if ((expanderHeaderBorderNormalThicknessKey == null)) {
                    expanderHeaderBorderNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderHeaderBorderNormalThicknessKey");
                }
                return expanderHeaderBorderNormalThicknessKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExpanderHeaderElementChromeBorderStyleKey" resource key.
        /// </summary>
        public static ResourceKey ExpanderHeaderElementChromeBorderStyleKey {
            // Style key for the header chrome border, the counterpart of
            // "EditElementChromeBorderStyleKey" for expander headers.
            get {
                if ((expanderHeaderElementChromeBorderStyleKey == null)) {
                    expanderHeaderElementChromeBorderStyleKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderHeaderElementChromeBorderStyleKey");
                }
                return expanderHeaderElementChromeBorderStyleKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExpanderHeaderForegroundNormalBrushKey" resource key.
        /// </summary>
        public static ResourceKey ExpanderHeaderForegroundNormalBrushKey {
            // Normal-state header foreground key.
            get {
                if ((expanderHeaderForegroundNormalBrushKey == null)) {
                    expanderHeaderForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderHeaderForegroundNormalBrushKey");
                }
                return expanderHeaderForegroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExpanderHeaderInnerBorderHoverBrushKey" resource key.
        /// </summary>
        public static ResourceKey ExpanderHeaderInnerBorderHoverBrushKey {
            // Header inner-border keys come as a Hover and Normal pair, with no Pressed variant
            // among the header keys shown here.
            get {
                if ((expanderHeaderInnerBorderHoverBrushKey == null)) {
                    expanderHeaderInnerBorderHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderHeaderInnerBorderHoverBrushKey");
                }
                return expanderHeaderInnerBorderHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExpanderHeaderInnerBorderNormalBrushKey" resource key.
        /// </summary>
        public static ResourceKey ExpanderHeaderInnerBorderNormalBrushKey {
            // Normal-state header inner-border key.
            get {
                if ((expanderHeaderInnerBorderNormalBrushKey == null)) {
                    expanderHeaderInnerBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderHeaderInnerBorderNormalBrushKey");
                }
                return expanderHeaderInnerBorderNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExpanderHeaderPaddingNormalThicknessKey" resource key.
        /// </summary>
        public static ResourceKey ExpanderHeaderPaddingNormalThicknessKey {
            // Padding key for the header. "Thickness" in the id again names the intended value
            // type without checking it.
            get {
                if ((expanderHeaderPaddingNormalThicknessKey == null)) {
                    expanderHeaderPaddingNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderHeaderPaddingNormalThicknessKey");
                }
                return expanderHeaderPaddingNormalThicknessKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExplorerBarExpanderAlternateBackgroundNormalBrushKey" resource key.
        /// </summary>
        public static ResourceKey ExplorerBarExpanderAlternateBackgroundNormalBrushKey {
            // The explorer-bar expander keys begin. "Alternate" variants sit beside the regular
            // ones, and each variant is its own id and cached key.
            get {
                if ((explorerBarExpanderAlternateBackgroundNormalBrushKey == null)) {
                    explorerBarExpanderAlternateBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExplorerBarExpanderAlternateBackgroundNormalBrushKey");
                }
                return explorerBarExpanderAlternateBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExplorerBarExpanderAlternateBorderNormalBrushKey" resource key.
        /// </summary>
        public static ResourceKey ExplorerBarExpanderAlternateBorderNormalBrushKey {
            // Alternate border key. It differs from "ExplorerBarExpanderBorderNormalBrushKey" only
            // by the word "Alternate".
            get {
                if ((explorerBarExpanderAlternateBorderNormalBrushKey == null)) {
                    explorerBarExpanderAlternateBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExplorerBarExpanderAlternateBorderNormalBrushKey");
                }
                return explorerBarExpanderAlternateBorderNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExplorerBarExpanderBackgroundNormalBrushKey" resource key.
        /// </summary>
        public static ResourceKey ExplorerBarExpanderBackgroundNormalBrushKey {
            // Regular background key for the explorer-bar expander.
            get {
                if ((explorerBarExpanderBackgroundNormalBrushKey == null)) {
                    explorerBarExpanderBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExplorerBarExpanderBackgroundNormalBrushKey");
                }
                return explorerBarExpanderBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExplorerBarExpanderBorderNormalBrushKey" resource key.
        /// </summary>
        public static ResourceKey ExplorerBarExpanderBorderNormalBrushKey {
            // Regular border key for the explorer-bar expander.
            get {
                if ((explorerBarExpanderBorderNormalBrushKey == null)) {
                    explorerBarExpanderBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExplorerBarExpanderBorderNormalBrushKey");
                }
                return explorerBarExpanderBorderNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExplorerBarExpanderHeaderAlternateBackgroundNormalBrushKey" resource key.
        /// </summary>
        public static ResourceKey ExplorerBarExpanderHeaderAlternateBackgroundNormalBrushKey {
            // Explorer-bar header keys start here: an Alternate background and foreground pair,
            // then Hover and Normal states for both.
            get {
                if ((explorerBarExpanderHeaderAlternateBackgroundNormalBrushKey == null)) {
                    explorerBarExpanderHeaderAlternateBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExplorerBarExpanderHeaderAlternateBackgroundNormalBrushKey");
                }
                return explorerBarExpanderHeaderAlternateBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExplorerBarExpanderHeaderAlternateForegroundNormalBrushKey" resource key.
        /// </summary>
        public static ResourceKey ExplorerBarExpanderHeaderAlternateForegroundNormalBrushKey {
            // Alternate header foreground key.
            get {
                if ((explorerBarExpanderHeaderAlternateForegroundNormalBrushKey == null)) {
                    explorerBarExpanderHeaderAlternateForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExplorerBarExpanderHeaderAlternateForegroundNormalBrushKey");
                }
                return explorerBarExpanderHeaderAlternateForegroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExplorerBarExpanderHeaderBackgroundHoverBrushKey" resource key.
        /// </summary>
        public static ResourceKey ExplorerBarExpanderHeaderBackgroundHoverBrushKey {
            // Hover-state explorer-bar header background.
            get {
                if ((explorerBarExpanderHeaderBackgroundHoverBrushKey == null)) {
                    explorerBarExpanderHeaderBackgroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExplorerBarExpanderHeaderBackgroundHoverBrushKey");
                }
                return explorerBarExpanderHeaderBackgroundHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExplorerBarExpanderHeaderBackgroundNormalBrushKey" resource key.
        /// </summary>
        public static ResourceKey ExplorerBarExpanderHeaderBackgroundNormalBrushKey {
            // Normal-state explorer-bar header background.
            get {
                if ((explorerBarExpanderHeaderBackgroundNormalBrushKey == null)) {
                    explorerBarExpanderHeaderBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExplorerBarExpanderHeaderBackgroundNormalBrushKey");
                }
                return explorerBarExpanderHeaderBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExplorerBarExpanderHeaderForegroundHoverBrushKey" resource key.
        /// </summary>
        public static ResourceKey ExplorerBarExpanderHeaderForegroundHoverBrushKey {
            // Hover-state explorer-bar header foreground.
            get {
                if ((explorerBarExpanderHeaderForegroundHoverBrushKey == null)) {
                    explorerBarExpanderHeaderForegroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExplorerBarExpanderHeaderForegroundHoverBrushKey");
                }
                return explorerBarExpanderHeaderForegroundHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "ExplorerBarExpanderHeaderForegroundNormalBrushKey" resource key.
        /// </summary>
        public static ResourceKey ExplorerBarExpanderHeaderForegroundNormalBrushKey {
            // Normal-state explorer-bar header foreground, the last explorer-bar key.
            get {
                if ((explorerBarExpanderHeaderForegroundNormalBrushKey == null)) {
                    explorerBarExpanderHeaderForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ExplorerBarExpanderHeaderForegroundNormalBrushKey");
                }
                return explorerBarExpanderHeaderForegroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the "GridSplitterBackgroundNormalBrushKey" resource key.
        /// </summary>
        public static ResourceKey GridSplitterBackgroundNormalBrushKey {
            // The grid-splitter background key ends the list. It follows the same pattern: build
            // on first read, then return the cached key.
            get {
                if ((gridSplitterBackgroundNormalBrushKey == null)) {
                    // Example: this key equals any ComponentResourceKey built from
                    // AssetResourceKeys and "GridSplitterBackgroundNormalBrushKey", and no key
                    // from the other properties here.
                    gridSplitterBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "GridSplitterBackgroundNormalBrushKey");
                }
                return gridSplitterBackgroundNormalBrushKey;
            }
        }
    }
}
