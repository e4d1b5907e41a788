/*
 * Supplies a fixed set of WPF resource keys, one static read-only property per key, each built on
 * first read as a ComponentResourceKey owned by AssetResourceKeys with a string id equal to the
 * property's own name. Every getter follows the same steps: it tests its own static backing field
 * for null by reference, creates and stores the key only when the field is empty, then returns the
 * stored instance. No call order is needed and no getter depends on another, since each field is
 * the only state its getter touches. Because ComponentResourceKey compares by owner type and id, a
 * resource defined under one of these keys and a lookup made with the same key, or with an equal
 * one, find the same entry.
 */
namespace QuaneniaSoftware.Windows.Themes {
	using System.Windows;

	public static partial class AssetResourceKeys {

        #region Scroll Bar

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey ScrollBarButtonGlyphUseAlternateGeometryBooleanKey {
            // The first read allocates the key and stores it in the static field. Each later read
            // skips construction and returns that same object, so code that compares the key by
            // reference or by Equals sees one consistent value for as long as the static field
            // lives.
            get {
                // The cast to object makes this a plain reference test against null, so no
                // equality operator defined on the key types takes part. The field counts as empty
                // only until the first assignment below.
                if ((object)scrollBarButtonGlyphUseAlternateGeometryBooleanKey == null)
                    scrollBarButtonGlyphUseAlternateGeometryBooleanKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonGlyphUseAlternateGeometryBooleanKey");
                // The stored instance is returned directly. This getter never resets the field, so
                // once the branch above has run the result is never null.
                return scrollBarButtonGlyphUseAlternateGeometryBooleanKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey ScrollBarButtonHighlightDisabledBrushKey {
            // The id "ScrollBarButtonHighlightDisabledBrushKey" is the literal property name. A
            // dictionary that defines this resource must use the same owner type and exactly the
            // same id, compared case-sensitively, or the lookup finds nothing.
            get {
                // The getter takes no lock, so two threads reading it for the first time at once
                // can each build a key, and the later store replaces the earlier one. Both objects
                // still compare equal, because ComponentResourceKey equality uses only the owner
                // type and the id.
                if ((object)scrollBarButtonHighlightDisabledBrushKey == null)
                    scrollBarButtonHighlightDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonHighlightDisabledBrushKey");
                return scrollBarButtonHighlightDisabledBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey ScrollBarButtonHighlightHoverBrushKey {
            // This id differs from the disabled variant above only in its text, so the two are
            // separate dictionary entries, and defining one never supplies the other.
            get {
                if ((object)scrollBarButtonHighlightHoverBrushKey == null)
                    scrollBarButtonHighlightHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonHighlightHoverBrushKey");
                // Every read after the first returns this same cached object, whichever thread
                // makes the read.
                return scrollBarButtonHighlightHoverBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey ScrollBarButtonHighlightNormalBrushKey {
            // The owner type typeof(AssetResourceKeys) ties this key to the assembly that contains
            // AssetResourceKeys. WPF searches that assembly's theme dictionaries when it resolves
            // a component key.
            get {
                if ((object)scrollBarButtonHighlightNormalBrushKey == null)
                    scrollBarButtonHighlightNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonHighlightNormalBrushKey");
                return scrollBarButtonHighlightNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey ScrollBarButtonHighlightPressedBrushKey {
            // Worked case: reading this property twice returns one object. A separately built new
            // ComponentResourceKey(typeof(AssetResourceKeys),
            // "ScrollBarButtonHighlightPressedBrushKey") is a different object, but it Equals this
            // one and has the same hash code, so a dictionary lookup hits the same entry.
            get {
                if ((object)scrollBarButtonHighlightPressedBrushKey == null)
                    scrollBarButtonHighlightPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonHighlightPressedBrushKey");
                return scrollBarButtonHighlightPressedBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey ScrollBarButtonHorizontalBackgroundDisabledBrushKey {
            // The button's horizontal background has four ids, Disabled, Hover, Normal and
            // Pressed. Each getter caches only its own key, so reading one of them never creates
            // the others.
            get {
                // The null test and the assignment are separate steps, so until this first read
                // completes the field holds no key.
                if ((object)scrollBarButtonHorizontalBackgroundDisabledBrushKey == null)
                    scrollBarButtonHorizontalBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonHorizontalBackgroundDisabledBrushKey");
                return scrollBarButtonHorizontalBackgroundDisabledBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey ScrollBarButtonHorizontalBackgroundHoverBrushKey {
            // The "BrushKey" ending is only part of the id string. The key itself places no
            // constraint on type, so a lookup returns whatever object a dictionary stores under
            // this id.
            get {
                if ((object)scrollBarButtonHorizontalBackgroundHoverBrushKey == null)
                    scrollBarButtonHorizontalBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonHorizontalBackgroundHoverBrushKey");
                return scrollBarButtonHorizontalBackgroundHoverBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey ScrollBarButtonHorizontalBackgroundNormalBrushKey {
            // No key object exists until some code reads this property, so a key that is never
            // requested costs only its empty static field.
            get {
                if ((object)scrollBarButtonHorizontalBackgroundNormalBrushKey == null)
                    scrollBarButtonHorizontalBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonHorizontalBackgroundNormalBrushKey");
                return scrollBarButtonHorizontalBackgroundNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey ScrollBarButtonHorizontalBackgroundPressedBrushKey {
            // Construction happens only inside the null branch. After the first store, later reads
            // build no string or object and just return the field.
            get {
                if ((object)scrollBarButtonHorizontalBackgroundPressedBrushKey == null)
                    scrollBarButtonHorizontalBackgroundPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonHorizontalBackgroundPressedBrushKey");
                return scrollBarButtonHorizontalBackgroundPressedBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey ScrollBarButtonInnerBorderDisabledBrushKey {
            // The button's inner-border keys repeat the Disabled, Hover, Normal and Pressed set of
            // the background keys under a different id prefix. Because the ids are distinct, a
            // dictionary can give each part its own resource.
            get {
                if ((object)scrollBarButtonInnerBorderDisabledBrushKey == null)
                    scrollBarButtonInnerBorderDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonInnerBorderDisabledBrushKey");
                return scrollBarButtonInnerBorderDisabledBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey ScrollBarButtonInnerBorderHoverBrushKey {
            // Renaming this property does not change the key, because the id string is written out
            // separately. The property name and the id must be edited together if the two are to
            // stay identical.
            get {
                if ((object)scrollBarButtonInnerBorderHoverBrushKey == null)
                    scrollBarButtonInnerBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonInnerBorderHoverBrushKey");
                return scrollBarButtonInnerBorderHoverBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey ScrollBarButtonInnerBorderNormalBrushKey {
            // A XAML static reference to this property reaches the same getter, so markup and C#
            // callers both get this one cached instance.
            get {
                if ((object)scrollBarButtonInnerBorderNormalBrushKey == null)
                    scrollBarButtonInnerBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonInnerBorderNormalBrushKey");
                return scrollBarButtonInnerBorderNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey ScrollBarButtonInnerBorderPressedBrushKey {
            // The constructor receives a fixed type and a fixed string literal, so the key that is
            // created depends on nothing supplied at run time.
            get {
                if ((object)scrollBarButtonInnerBorderPressedBrushKey == null)
                    scrollBarButtonInnerBorderPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonInnerBorderPressedBrushKey");
                // After the first read, this return is the whole cost of the getter.
                return scrollBarButtonInnerBorderPressedBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey ScrollBarButtonVerticalBackgroundDisabledBrushKey {
            // The button's vertical background keys mirror the four horizontal background keys,
            // with Vertical in place of Horizontal. The ids differ, so a theme has to define both
            // sets for both orientations to resolve.
            get {
                if ((object)scrollBarButtonVerticalBackgroundDisabledBrushKey == null)
                    scrollBarButtonVerticalBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonVerticalBackgroundDisabledBrushKey");
                return scrollBarButtonVerticalBackgroundDisabledBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey ScrollBarButtonVerticalBackgroundHoverBrushKey {
            // This key is independent of the horizontal hover key; the two match only if their id
            // strings are equal, and these are not.
            get {
                if ((object)scrollBarButtonVerticalBackgroundHoverBrushKey == null)
                    scrollBarButtonVerticalBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonVerticalBackgroundHoverBrushKey");
                return scrollBarButtonVerticalBackgroundHoverBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey ScrollBarButtonVerticalBackgroundNormalBrushKey {
            // Like every getter in this class, this one keeps the id identical to the property
            // name, which lets markup that names the id directly reach the same resource.
            get {
                if ((object)scrollBarButtonVerticalBackgroundNormalBrushKey == null)
                    scrollBarButtonVerticalBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonVerticalBackgroundNormalBrushKey");
                return scrollBarButtonVerticalBackgroundNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey ScrollBarButtonVerticalBackgroundPressedBrushKey {
            // The last of the button's vertical background set. Its field is filled on first read
            // and returned unchanged afterwards.
            get {
                if ((object)scrollBarButtonVerticalBackgroundPressedBrushKey == null)
                    scrollBarButtonVerticalBackgroundPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonVerticalBackgroundPressedBrushKey");
                return scrollBarButtonVerticalBackgroundPressedBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey ScrollBarHorizontalBackgroundDisabledBrushKey {
            // The scroll bar's own horizontal background keys come in three ids: Disabled, Normal
            // and Pressed.
            get {
                if ((object)scrollBarHorizontalBackgroundDisabledBrushKey == null)
                    scrollBarHorizontalBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarHorizontalBackgroundDisabledBrushKey");
                return scrollBarHorizontalBackgroundDisabledBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey ScrollBarHorizontalBackgroundNormalBrushKey {
            // The id starts with "ScrollBarHorizontal" rather than "ScrollBarButtonHorizontal", so
            // it cannot collide with the button keys above.
            get {
                if ((object)scrollBarHorizontalBackgroundNormalBrushKey == null)
                    scrollBarHorizontalBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarHorizontalBackgroundNormalBrushKey");
                return scrollBarHorizontalBackgroundNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey ScrollBarHorizontalBackgroundPressedBrushKey {
            // Pressed is the third of the three horizontal background ids; it is created lazily
            // and cached like the rest.
            get {
                if ((object)scrollBarHorizontalBackgroundPressedBrushKey == null)
                    scrollBarHorizontalBackgroundPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarHorizontalBackgroundPressedBrushKey");
                return scrollBarHorizontalBackgroundPressedBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey ScrollBarHorizontalPaddingNormalThicknessKey {
            // This key pairs with ScrollBarVerticalPaddingNormalThicknessKey further down. Each
            // orientation has a single padding key, with no state variants.
            get {
                if ((object)scrollBarHorizontalPaddingNormalThicknessKey == null)
                    scrollBarHorizontalPaddingNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarHorizontalPaddingNormalThicknessKey");
                return scrollBarHorizontalPaddingNormalThicknessKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey ScrollBarIsTransparencyModeEnabledBooleanKey {
            // The id ends in BooleanKey, but a lookup returns whatever the dictionary stores. Code
            // that reads the value as a bool has to handle a missing or differently typed value
            // itself.
            get {
                // Once assigned, the field is never written again by this getter.
                if ((object)scrollBarIsTransparencyModeEnabledBooleanKey == null)
                    scrollBarIsTransparencyModeEnabledBooleanKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarIsTransparencyModeEnabledBooleanKey");
                return scrollBarIsTransparencyModeEnabledBooleanKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey ScrollBarThumbGlyphBackgroundHoverBrushKey {
            // The thumb glyph background has three ids, Hover, Normal and Pressed, and each has
            // its own field and key.
            get {
                if ((object)scrollBarThumbGlyphBackgroundHoverBrushKey == null)
                    scrollBarThumbGlyphBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarThumbGlyphBackgroundHoverBrushKey");
                return scrollBarThumbGlyphBackgroundHoverBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey ScrollBarThumbGlyphBackgroundNormalBrushKey {
            // Creating this key does not create the hover or pressed keys beside it; each is built
            // on its own first read.
            get {
                if ((object)scrollBarThumbGlyphBackgroundNormalBrushKey == null)
                    scrollBarThumbGlyphBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarThumbGlyphBackgroundNormalBrushKey");
                return scrollBarThumbGlyphBackgroundNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey ScrollBarThumbGlyphBackgroundPressedBrushKey {
            // After the first read this getter returns the cached object without allocating.
            get {
                if ((object)scrollBarThumbGlyphBackgroundPressedBrushKey == null)
                    scrollBarThumbGlyphBackgroundPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarThumbGlyphBackgroundPressedBrushKey");
                return scrollBarThumbGlyphBackgroundPressedBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey ScrollBarThumbGlyphHighlightNormalBrushKey {
            // The thumb glyph highlight has only a Normal id in this class.
            get {
                if ((object)scrollBarThumbGlyphHighlightNormalBrushKey == null)
                    scrollBarThumbGlyphHighlightNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarThumbGlyphHighlightNormalBrushKey");
                return scrollBarThumbGlyphHighlightNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey ScrollBarThumbGlyphUseAlternateGeometryBooleanKey {
            // This follows the same pattern as the button glyph's alternate-geometry key, but it
            // has its own id, so a dictionary can set each value independently.
            get {
                if ((object)scrollBarThumbGlyphUseAlternateGeometryBooleanKey == null)
                    scrollBarThumbGlyphUseAlternateGeometryBooleanKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarThumbGlyphUseAlternateGeometryBooleanKey");
                return scrollBarThumbGlyphUseAlternateGeometryBooleanKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey ScrollBarVerticalBackgroundDisabledBrushKey {
            // The scroll bar's vertical background keys mirror the three horizontal ones,
            // Disabled, Normal and Pressed, under "ScrollBarVertical" ids.
            get {
                if ((object)scrollBarVerticalBackgroundDisabledBrushKey == null)
                    scrollBarVerticalBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarVerticalBackgroundDisabledBrushKey");
                return scrollBarVerticalBackgroundDisabledBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey ScrollBarVerticalBackgroundNormalBrushKey {
            // The id differs from ScrollBarHorizontalBackgroundNormalBrushKey only in the
            // orientation word, so it is still a separate key.
            get {
                if ((object)scrollBarVerticalBackgroundNormalBrushKey == null)
                    scrollBarVerticalBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarVerticalBackgroundNormalBrushKey");
                return scrollBarVerticalBackgroundNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey ScrollBarVerticalBackgroundPressedBrushKey {
            // As with every getter here, a concurrent first read may create a second equal key,
            // and lookups treat the two as the same.
            get {
                if ((object)scrollBarVerticalBackgroundPressedBrushKey == null)
                    scrollBarVerticalBackgroundPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarVerticalBackgroundPressedBrushKey");
                return scrollBarVerticalBackgroundPressedBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey ScrollBarVerticalPaddingNormalThicknessKey {
            // This is the vertical counterpart of the horizontal padding key: one key, Normal
            // only.
            get {
                if ((object)scrollBarVerticalPaddingNormalThicknessKey == null)
                    scrollBarVerticalPaddingNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarVerticalPaddingNormalThicknessKey");
                return scrollBarVerticalPaddingNormalThicknessKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey ScrollViewerSpacerBackgroundNormalBrushKey {
            // This key sits among the scroll bar keys but uses a ScrollViewer prefix. Its owner
            // type is still AssetResourceKeys, like all the others.
            get {
                if ((object)scrollViewerSpacerBackgroundNormalBrushKey == null)
                    scrollViewerSpacerBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollViewerSpacerBackgroundNormalBrushKey");
                // The cached instance is handed back on every call after the first.
                return scrollViewerSpacerBackgroundNormalBrushKey;
            }
        }

        #endregion

        #region Separator

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey SeparatorBackgroundNormalBrushKey {
            // The separator keys are two, background and highlight, and each has only a Normal id.
            get {
                if ((object)separatorBackgroundNormalBrushKey == null)
                    separatorBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SeparatorBackgroundNormalBrushKey");
                // Returns the stored key; nothing else in this getter has state.
                return separatorBackgroundNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey SeparatorHighlightNormalBrushKey {
            // This is independent of the separator background key; reading either property leaves
            // the other's field untouched.
            get {
                if ((object)separatorHighlightNormalBrushKey == null)
                    separatorHighlightNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SeparatorHighlightNormalBrushKey");
                return separatorHighlightNormalBrushKey;
            }
        }

        #endregion

        #region Slider

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey SliderBackgroundNormalBrushKey {
            // The slider keys use the same owner type as the scroll bar keys, so all of them share
            // one key space and are told apart only by id.
            get {
                if ((object)sliderBackgroundNormalBrushKey == null)
                    sliderBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderBackgroundNormalBrushKey");
                return sliderBackgroundNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey SliderBorderNormalThicknessKey {
            // A thickness-style id for the slider border. Only a Normal id is present, so the same
            // resource would serve every state that looks up this key.
            get {
                if ((object)sliderBorderNormalThicknessKey == null)
                    sliderBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderBorderNormalThicknessKey");
                return sliderBorderNormalThicknessKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey SliderElementChromeBorderStyleKey {
            // The id ends in StyleKey; a dictionary may store a Style under it, and the key is
            // looked up exactly like the brush keys.
            get {
                if ((object)sliderElementChromeBorderStyleKey == null)
                    sliderElementChromeBorderStyleKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderElementChromeBorderStyleKey");
                return sliderElementChromeBorderStyleKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey SliderForegroundNormalBrushKey {
            // The slider foreground key is built on demand and reused, like every key in this
            // class.
            get {
                if ((object)sliderForegroundNormalBrushKey == null)
                    sliderForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderForegroundNormalBrushKey");
                return sliderForegroundNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey SliderSelectionBackgroundNormalBrushKey {
            // Selection background and selection border are separate ids, so a theme sets them
            // independently.
            get {
                if ((object)sliderSelectionBackgroundNormalBrushKey == null)
                    sliderSelectionBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderSelectionBackgroundNormalBrushKey");
                return sliderSelectionBackgroundNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey SliderSelectionBorderNormalBrushKey {
            // This key is equal to any ComponentResourceKey with the same owner type and this id,
            // wherever that other key was built.
            get {
                if ((object)sliderSelectionBorderNormalBrushKey == null)
                    sliderSelectionBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderSelectionBorderNormalBrushKey");
                return sliderSelectionBorderNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalBackgroundDisabledBrushKey {
            // The horizontal thumb background adds a Focused id to the Disabled, Hover, Normal and
            // Pressed set, giving five keys for this part.
            get {
                if ((object)sliderThumbHorizontalBackgroundDisabledBrushKey == null)
                    sliderThumbHorizontalBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalBackgroundDisabledBrushKey");
                return sliderThumbHorizontalBackgroundDisabledBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalBackgroundFocusedBrushKey {
            // Focused appears only in the slider thumb keys. No scroll bar key in this class
            // carries a Focused id.
            get {
                if ((object)sliderThumbHorizontalBackgroundFocusedBrushKey == null)
                    sliderThumbHorizontalBackgroundFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalBackgroundFocusedBrushKey");
                return sliderThumbHorizontalBackgroundFocusedBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalBackgroundHoverBrushKey {
            // The hover background key for the horizontal thumb is created lazily, separate from
            // its four siblings.
            get {
                if ((object)sliderThumbHorizontalBackgroundHoverBrushKey == null)
                    sliderThumbHorizontalBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalBackgroundHoverBrushKey");
                return sliderThumbHorizontalBackgroundHoverBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalBackgroundNormalBrushKey {
            // The Normal member of the five background keys, cached on first read.
            get {
                if ((object)sliderThumbHorizontalBackgroundNormalBrushKey == null)
                    sliderThumbHorizontalBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalBackgroundNormalBrushKey");
                return sliderThumbHorizontalBackgroundNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalBackgroundPressedBrushKey {
            // The Pressed member of the set, returned as the same object on every later read.
            get {
                if ((object)sliderThumbHorizontalBackgroundPressedBrushKey == null)
                    sliderThumbHorizontalBackgroundPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalBackgroundPressedBrushKey");
                return sliderThumbHorizontalBackgroundPressedBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalBorderDisabledBrushKey {
            // The horizontal thumb border repeats the same five states, Disabled, Focused, Hover,
            // Normal and Pressed, under a Border id.
            get {
                if ((object)sliderThumbHorizontalBorderDisabledBrushKey == null)
                    sliderThumbHorizontalBorderDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalBorderDisabledBrushKey");
                return sliderThumbHorizontalBorderDisabledBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalBorderFocusedBrushKey {
            // This is a distinct key from SliderThumbHorizontalBackgroundFocusedBrushKey, even
            // though both name the focused state.
            get {
                if ((object)sliderThumbHorizontalBorderFocusedBrushKey == null)
                    sliderThumbHorizontalBorderFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalBorderFocusedBrushKey");
                return sliderThumbHorizontalBorderFocusedBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalBorderHoverBrushKey {
            // The ids are compared as exact strings, so "BorderHover" and "BackgroundHover" never
            // match each other.
            get {
                if ((object)sliderThumbHorizontalBorderHoverBrushKey == null)
                    sliderThumbHorizontalBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalBorderHoverBrushKey");
                return sliderThumbHorizontalBorderHoverBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalBorderNormalBrushKey {
            // Built once and then returned unchanged, like the rest of the border set.
            get {
                if ((object)sliderThumbHorizontalBorderNormalBrushKey == null)
                    sliderThumbHorizontalBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalBorderNormalBrushKey");
                return sliderThumbHorizontalBorderNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalBorderPressedBrushKey {
            // The last border key for the horizontal thumb. Reading it leaves the other border
            // keys unbuilt if they have not been read yet.
            get {
                if ((object)sliderThumbHorizontalBorderPressedBrushKey == null)
                    sliderThumbHorizontalBorderPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalBorderPressedBrushKey");
                return sliderThumbHorizontalBorderPressedBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalHighlightDisabledBrushKey {
            // The horizontal thumb highlight is a third five-state set, following the same
            // Disabled, Focused, Hover, Normal and Pressed order.
            get {
                if ((object)sliderThumbHorizontalHighlightDisabledBrushKey == null)
                    sliderThumbHorizontalHighlightDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalHighlightDisabledBrushKey");
                return sliderThumbHorizontalHighlightDisabledBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalHighlightFocusedBrushKey {
            // The focused highlight key differs from the border and background focused keys only
            // in its id text.
            get {
                if ((object)sliderThumbHorizontalHighlightFocusedBrushKey == null)
                    sliderThumbHorizontalHighlightFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalHighlightFocusedBrushKey");
                return sliderThumbHorizontalHighlightFocusedBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalHighlightHoverBrushKey {
            // This key is allocated on first access and cached for every later call.
            get {
                if ((object)sliderThumbHorizontalHighlightHoverBrushKey == null)
                    sliderThumbHorizontalHighlightHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalHighlightHoverBrushKey");
                return sliderThumbHorizontalHighlightHoverBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalHighlightNormalBrushKey {
            // Reading this key does not affect the ScrollBarButtonHighlightNormalBrushKey or
            // ScrollBarThumbGlyphHighlightNormalBrushKey fields, which have their own ids.
            get {
                if ((object)sliderThumbHorizontalHighlightNormalBrushKey == null)
                    sliderThumbHorizontalHighlightNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalHighlightNormalBrushKey");
                return sliderThumbHorizontalHighlightNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalHighlightPressedBrushKey {
            // The Pressed member of the highlight set, created and stored the same way as the
            // others.
            get {
                if ((object)sliderThumbHorizontalHighlightPressedBrushKey == null)
                    sliderThumbHorizontalHighlightPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalHighlightPressedBrushKey");
                return sliderThumbHorizontalHighlightPressedBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalInnerBorderDisabledBrushKey {
            // The horizontal thumb inner border is the fourth five-state set, which gives twenty
            // horizontal thumb keys in all: background, border, highlight and inner border.
            get {
                if ((object)sliderThumbHorizontalInnerBorderDisabledBrushKey == null)
                    sliderThumbHorizontalInnerBorderDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalInnerBorderDisabledBrushKey");
                return sliderThumbHorizontalInnerBorderDisabledBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalInnerBorderFocusedBrushKey {
            // This key is independent of the outer border's focused key, because "InnerBorder" and
            // "Border" produce different ids.
            get {
                if ((object)sliderThumbHorizontalInnerBorderFocusedBrushKey == null)
                    sliderThumbHorizontalInnerBorderFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalInnerBorderFocusedBrushKey");
                return sliderThumbHorizontalInnerBorderFocusedBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalInnerBorderHoverBrushKey {
            // Hover inner-border key: a lazily built key with the literal property name as its id.
            get {
                if ((object)sliderThumbHorizontalInnerBorderHoverBrushKey == null)
                    sliderThumbHorizontalInnerBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalInnerBorderHoverBrushKey");
                return sliderThumbHorizontalInnerBorderHoverBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalInnerBorderNormalBrushKey {
            // The Normal inner-border key, returned from its field after the first read.
            get {
                if ((object)sliderThumbHorizontalInnerBorderNormalBrushKey == null)
                    sliderThumbHorizontalInnerBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalInnerBorderNormalBrushKey");
                return sliderThumbHorizontalInnerBorderNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalInnerBorderPressedBrushKey {
            // The Pressed inner-border key, the last of the horizontal thumb set.
            get {
                if ((object)sliderThumbHorizontalInnerBorderPressedBrushKey == null)
                    sliderThumbHorizontalInnerBorderPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalInnerBorderPressedBrushKey");
                return sliderThumbHorizontalInnerBorderPressedBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey SliderThumbVerticalBackgroundDisabledBrushKey {
            // The vertical thumb here has only the background set of five states, Disabled,
            // Focused, Hover, Normal and Pressed.
            get {
                if ((object)sliderThumbVerticalBackgroundDisabledBrushKey == null)
                    sliderThumbVerticalBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalBackgroundDisabledBrushKey");
                return sliderThumbVerticalBackgroundDisabledBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey SliderThumbVerticalBackgroundFocusedBrushKey {
            // Distinct from the horizontal focused background key; the orientation word is part of
            // the id.
            get {
                if ((object)sliderThumbVerticalBackgroundFocusedBrushKey == null)
                    sliderThumbVerticalBackgroundFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalBackgroundFocusedBrushKey");
                return sliderThumbVerticalBackgroundFocusedBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey SliderThumbVerticalBackgroundHoverBrushKey {
            // Each vertical thumb key is built only when its own property is read.
            get {
                if ((object)sliderThumbVerticalBackgroundHoverBrushKey == null)
                    sliderThumbVerticalBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalBackgroundHoverBrushKey");
                return sliderThumbVerticalBackgroundHoverBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey SliderThumbVerticalBackgroundNormalBrushKey {
            // The vertical thumb's Normal background key, created once and cached.
            get {
                if ((object)sliderThumbVerticalBackgroundNormalBrushKey == null)
                    sliderThumbVerticalBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalBackgroundNormalBrushKey");
                return sliderThumbVerticalBackgroundNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="ResourceKey" /> for a corresponding resource.
        /// </summary>
        public static ResourceKey SliderThumbVerticalBackgroundPressedBrushKey {
            // The last key in this class. It is created and cached exactly like every other getter
            // above.
            get {
                if ((object)sliderThumbVerticalBackgroundPressedBrushKey == null)
                    sliderThumbVerticalBackgroundPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalBackgroundPressedBrushKey");
                // Returns the cached key; every later call gets this same object.
                return sliderThumbVerticalBackgroundPressedBrushKey;
            }
        }

        #endregion
    }
}
