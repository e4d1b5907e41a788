/*
 * Supplies a set of static, lazily created WPF resource keys, each a ComponentResourceKey whose
 * TypeInTargetAssembly is AssetResourceKeys and whose ResourceId is the string that nameof yields
 * from its own property name. Every getter follows the same path: it checks its own static field,
 * builds the key on the first read when that field is null, stores it, and returns the stored
 * instance on that read and on every later one. ComponentResourceKey compares by type and id, so a
 * key returned here matches a resource entry declared with the same type and id even when the two
 * instances differ. No getter reads another, so they can be read in any order.
 */
namespace QuaneniaSoftware.Windows.Themes {
    using System.Windows;
    
    
    /// <summary>
    /// Contains resource key references that are defined in the theme's assets.
    /// </summary>
    public static partial class AssetResourceKeys
	{
        
        /// <summary>
		/// Gets the AssetResourceKeys.BulletBackgroundNormalBrushKey resource key.
		/// </summary>
		public static ResourceKey BulletBackgroundNormalBrushKey
		{
			// On the first read the field is null, so a key is built with ResourceId
			// "BulletBackgroundNormalBrushKey". Later reads skip construction and hand back that
			// same stored instance.
			get
			{
				if (bulletBackgroundNormalBrushKey == null)
				{
					bulletBackgroundNormalBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletBackgroundNormalBrushKey)
					);
				}

				return bulletBackgroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletBackgroundPressedBrushKey resource key.
		/// </summary>
		public static ResourceKey BulletBackgroundPressedBrushKey
		{
			// nameof is evaluated at compile time, so renaming this property also changes the
			// ResourceId away from "BulletBackgroundPressedBrushKey". Resources stored under the
			// old id would then stop matching.
			get
			{
				if (bulletBackgroundPressedBrushKey == null)
				{
					bulletBackgroundPressedBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletBackgroundPressedBrushKey)
					);
				}

				return bulletBackgroundPressedBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletBorderDisabledBrushKey resource key.
		/// </summary>
		public static ResourceKey BulletBorderDisabledBrushKey
		{
			// The key's identity is the pair (typeof(AssetResourceKeys),
			// "BulletBorderDisabledBrushKey"). Two separately built keys with that pair compare
			// equal under ComponentResourceKey equality.
			get
			{
				if (bulletBorderDisabledBrushKey == null)
				{
					bulletBorderDisabledBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletBorderDisabledBrushKey)
					);
				}

				return bulletBorderDisabledBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletBorderHoverBrushKey resource key.
		/// </summary>
		public static ResourceKey BulletBorderHoverBrushKey
		{
			// The property is typed as ResourceKey, so callers see only the base type, even though
			// the stored object is a ComponentResourceKey built from this class and
			// "BulletBorderHoverBrushKey".
			get
			{
				if (bulletBorderHoverBrushKey == null)
				{
					bulletBorderHoverBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletBorderHoverBrushKey)
					);
				}

				return bulletBorderHoverBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletBorderNormalBrushKey resource key.
		/// </summary>
		public static ResourceKey BulletBorderNormalBrushKey
		{
			// Null is the only signal for a key that is not yet built. Once the assignment below
			// has run, this getter's check fails on every later read and construction is skipped.
			get
			{
				if (bulletBorderNormalBrushKey == null)
				{
					bulletBorderNormalBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletBorderNormalBrushKey)
					);
				}

				return bulletBorderNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletBorderPressedBrushKey resource key.
		/// </summary>
		public static ResourceKey BulletBorderPressedBrushKey
		{
			get
			{
				// The ResourceId here is "BulletBorderPressedBrushKey", which differs from the
				// Hover and Normal ids only in its state word, so each state gets its own distinct
				// key.
				if (bulletBorderPressedBrushKey == null)
				{
					bulletBorderPressedBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletBorderPressedBrushKey)
					);
				}

				return bulletBorderPressedBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletBulletChromeBorderStyleKey resource key.
		/// </summary>
		public static ResourceKey BulletBulletChromeBorderStyleKey
		{
			// The id "BulletBulletChromeBorderStyleKey" keeps the doubled word exactly as the
			// property name has it, because nameof copies the name character for character.
			get
			{
				if (bulletBulletChromeBorderStyleKey == null)
				{
					bulletBulletChromeBorderStyleKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletBulletChromeBorderStyleKey)
					);
				}

				return bulletBulletChromeBorderStyleKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletGlyphBackgroundIndeterminateDisabledBrushKey resource key.
		/// </summary>
		public static ResourceKey BulletGlyphBackgroundIndeterminateDisabledBrushKey
		{
			// Reading this getter before any matching resource exists still succeeds, because
			// building a ComponentResourceKey only stores the type and id and does not look
			// anything up.
			get
			{
				if (bulletGlyphBackgroundIndeterminateDisabledBrushKey == null)
				{
					bulletGlyphBackgroundIndeterminateDisabledBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletGlyphBackgroundIndeterminateDisabledBrushKey)
					);
				}

				return bulletGlyphBackgroundIndeterminateDisabledBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletGlyphBackgroundIndeterminateHoverBrushKey resource key.
		/// </summary>
		public static ResourceKey BulletGlyphBackgroundIndeterminateHoverBrushKey
		{
			// The type argument ties this key to the assembly that contains AssetResourceKeys,
			// since ComponentResourceKey reports TypeInTargetAssembly.Assembly as its Assembly.
			get
			{
				if (bulletGlyphBackgroundIndeterminateHoverBrushKey == null)
				{
					bulletGlyphBackgroundIndeterminateHoverBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletGlyphBackgroundIndeterminateHoverBrushKey)
					);
				}

				return bulletGlyphBackgroundIndeterminateHoverBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletGlyphBackgroundIndeterminateNormalBrushKey resource key.
		/// </summary>
		public static ResourceKey BulletGlyphBackgroundIndeterminateNormalBrushKey
		{
			get
			{
				// With id "BulletGlyphBackgroundIndeterminateNormalBrushKey", this is one of four
				// keys in its group that differ only in the Disabled, Hover, Normal or Pressed
				// word.
				if (bulletGlyphBackgroundIndeterminateNormalBrushKey == null)
				{
					bulletGlyphBackgroundIndeterminateNormalBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletGlyphBackgroundIndeterminateNormalBrushKey)
					);
				}

				return bulletGlyphBackgroundIndeterminateNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletGlyphBackgroundIndeterminatePressedBrushKey resource key.
		/// </summary>
		public static ResourceKey BulletGlyphBackgroundIndeterminatePressedBrushKey
		{
			// The first call pays for one allocation and later calls pay only for a null check and
			// a field read, so callers can read the property repeatedly without building new keys.
			get
			{
				if (bulletGlyphBackgroundIndeterminatePressedBrushKey == null)
				{
					bulletGlyphBackgroundIndeterminatePressedBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletGlyphBackgroundIndeterminatePressedBrushKey)
					);
				}

				return bulletGlyphBackgroundIndeterminatePressedBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletGlyphBorderIndeterminateDisabledBrushKey resource key.
		/// </summary>
		public static ResourceKey BulletGlyphBorderIndeterminateDisabledBrushKey
		{
			// The stored key carries ResourceId "BulletGlyphBorderIndeterminateDisabledBrushKey".
			// Equality ignores instance identity, so a key recreated elsewhere with the same pair
			// finds the same resource.
			get
			{
				if (bulletGlyphBorderIndeterminateDisabledBrushKey == null)
				{
					bulletGlyphBorderIndeterminateDisabledBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletGlyphBorderIndeterminateDisabledBrushKey)
					);
				}

				return bulletGlyphBorderIndeterminateDisabledBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletGlyphBorderIndeterminateHoverBrushKey resource key.
		/// </summary>
		public static ResourceKey BulletGlyphBorderIndeterminateHoverBrushKey
		{
			// This getter builds and returns "BulletGlyphBorderIndeterminateHoverBrushKey" and
			// never writes any field but its own, so reading it leaves every other key unchanged.
			get
			{
				if (bulletGlyphBorderIndeterminateHoverBrushKey == null)
				{
					bulletGlyphBorderIndeterminateHoverBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletGlyphBorderIndeterminateHoverBrushKey)
					);
				}

				return bulletGlyphBorderIndeterminateHoverBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletGlyphBorderIndeterminateNormalBrushKey resource key.
		/// </summary>
		public static ResourceKey BulletGlyphBorderIndeterminateNormalBrushKey
		{
			get
			{
				// A copy-paste change to the nameof argument here would make this property return
				// another key's id while keeping its own field, so the two names on these lines
				// must match.
				if (bulletGlyphBorderIndeterminateNormalBrushKey == null)
				{
					bulletGlyphBorderIndeterminateNormalBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletGlyphBorderIndeterminateNormalBrushKey)
					);
				}

				return bulletGlyphBorderIndeterminateNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletGlyphBorderIndeterminatePressedBrushKey resource key.
		/// </summary>
		public static ResourceKey BulletGlyphBorderIndeterminatePressedBrushKey
		{
			// The ResourceId is "BulletGlyphBorderIndeterminatePressedBrushKey". Because the field
			// keeps its first value, every reader gets the same instance.
			get
			{
				if (bulletGlyphBorderIndeterminatePressedBrushKey == null)
				{
					bulletGlyphBorderIndeterminatePressedBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletGlyphBorderIndeterminatePressedBrushKey)
					);
				}

				return bulletGlyphBorderIndeterminatePressedBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletGlyphUseAlternateGeometryBooleanKey resource key.
		/// </summary>
		public static ResourceKey BulletGlyphUseAlternateGeometryBooleanKey
		{
			// The key type is the same for every property in this class whatever value it names.
			// "BulletGlyphUseAlternateGeometryBooleanKey" is just an id and puts no type on the
			// stored value.
			get
			{
				if (bulletGlyphUseAlternateGeometryBooleanKey == null)
				{
					bulletGlyphUseAlternateGeometryBooleanKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletGlyphUseAlternateGeometryBooleanKey)
					);
				}

				return bulletGlyphUseAlternateGeometryBooleanKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletInnerBackgroundDisabledBrushKey resource key.
		/// </summary>
		public static ResourceKey BulletInnerBackgroundDisabledBrushKey
		{
			// Same lazy pattern. On the first read the null check passes and the key
			// ("BulletInnerBackgroundDisabledBrushKey", AssetResourceKeys) is built and cached.
			get
			{
				if (bulletInnerBackgroundDisabledBrushKey == null)
				{
					bulletInnerBackgroundDisabledBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletInnerBackgroundDisabledBrushKey)
					);
				}

				return bulletInnerBackgroundDisabledBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletInnerBackgroundHoverBrushKey resource key.
		/// </summary>
		public static ResourceKey BulletInnerBackgroundHoverBrushKey
		{
			// Each property needs its own field. Sharing one field between two getters would let
			// the first one read decide the key that both return.
			get
			{
				if (bulletInnerBackgroundHoverBrushKey == null)
				{
					bulletInnerBackgroundHoverBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletInnerBackgroundHoverBrushKey)
					);
				}

				return bulletInnerBackgroundHoverBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletInnerBackgroundNormalBrushKey resource key.
		/// </summary>
		public static ResourceKey BulletInnerBackgroundNormalBrushKey
		{
			get
			{
				// nameof gives "BulletInnerBackgroundNormalBrushKey" with no namespace or class
				// prefix, so the class prefix never appears in the id.
				if (bulletInnerBackgroundNormalBrushKey == null)
				{
					bulletInnerBackgroundNormalBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletInnerBackgroundNormalBrushKey)
					);
				}

				return bulletInnerBackgroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletInnerBackgroundPressedBrushKey resource key.
		/// </summary>
		public static ResourceKey BulletInnerBackgroundPressedBrushKey
		{
			// The returned key equals a ComponentResourceKey declared with TypeInTargetAssembly
			// AssetResourceKeys and ResourceId "BulletInnerBackgroundPressedBrushKey".
			get
			{
				if (bulletInnerBackgroundPressedBrushKey == null)
				{
					bulletInnerBackgroundPressedBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletInnerBackgroundPressedBrushKey)
					);
				}

				return bulletInnerBackgroundPressedBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletInnerBorderDisabledBrushKey resource key.
		/// </summary>
		public static ResourceKey BulletInnerBorderDisabledBrushKey
		{
			// The first read stores the key, and every later read skips the body of the null
			// check, so the object identity stays fixed after that first read.
			get
			{
				if (bulletInnerBorderDisabledBrushKey == null)
				{
					bulletInnerBorderDisabledBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletInnerBorderDisabledBrushKey)
					);
				}

				return bulletInnerBorderDisabledBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletInnerBorderHoverBrushKey resource key.
		/// </summary>
		public static ResourceKey BulletInnerBorderHoverBrushKey
		{
			// Id "BulletInnerBorderHoverBrushKey" pairs with the Disabled, Normal and Pressed ids
			// around it. A missing state would have no key here to look up.
			get
			{
				if (bulletInnerBorderHoverBrushKey == null)
				{
					bulletInnerBorderHoverBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletInnerBorderHoverBrushKey)
					);
				}

				return bulletInnerBorderHoverBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletInnerBorderNormalBrushKey resource key.
		/// </summary>
		public static ResourceKey BulletInnerBorderNormalBrushKey
		{
			get
			{
				// The check compares against null, not against a default key, so there is no
				// sentinel value to keep in step with the constructor arguments.
				if (bulletInnerBorderNormalBrushKey == null)
				{
					bulletInnerBorderNormalBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletInnerBorderNormalBrushKey)
					);
				}

				return bulletInnerBorderNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletInnerBorderPressedBrushKey resource key.
		/// </summary>
		public static ResourceKey BulletInnerBorderPressedBrushKey
		{
			// The ResourceId is "BulletInnerBorderPressedBrushKey". Changing
			// typeof(AssetResourceKeys) to another type would give a key that no longer equals one
			// declared against this class.
			get
			{
				if (bulletInnerBorderPressedBrushKey == null)
				{
					bulletInnerBorderPressedBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletInnerBorderPressedBrushKey)
					);
				}

				return bulletInnerBorderPressedBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletIsAnimationEnabledBooleanKey resource key.
		/// </summary>
		public static ResourceKey BulletIsAnimationEnabledBooleanKey
		{
			// The key "BulletIsAnimationEnabledBooleanKey" is built like every brush key here.
			// What kind of value sits under it is decided only by the resource entry.
			get
			{
				if (bulletIsAnimationEnabledBooleanKey == null)
				{
					bulletIsAnimationEnabledBooleanKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletIsAnimationEnabledBooleanKey)
					);
				}

				return bulletIsAnimationEnabledBooleanKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletRoundGlyphBackgroundCheckedDisabledBrushKey resource key.
		/// </summary>
		public static ResourceKey BulletRoundGlyphBackgroundCheckedDisabledBrushKey
		{
			// On the first read the field is null, so the key with id
			// "BulletRoundGlyphBackgroundCheckedDisabledBrushKey" is built and stored, and it is
			// returned as is from then on.
			get
			{
				if (bulletRoundGlyphBackgroundCheckedDisabledBrushKey == null)
				{
					bulletRoundGlyphBackgroundCheckedDisabledBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletRoundGlyphBackgroundCheckedDisabledBrushKey)
					);
				}

				return bulletRoundGlyphBackgroundCheckedDisabledBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletRoundGlyphBackgroundCheckedHoverBrushKey resource key.
		/// </summary>
		public static ResourceKey BulletRoundGlyphBackgroundCheckedHoverBrushKey
		{
			// Both constructor arguments are known at compile time, so every instance built here,
			// on any read, would compare equal to the one that is cached.
			get
			{
				if (bulletRoundGlyphBackgroundCheckedHoverBrushKey == null)
				{
					bulletRoundGlyphBackgroundCheckedHoverBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletRoundGlyphBackgroundCheckedHoverBrushKey)
					);
				}

				return bulletRoundGlyphBackgroundCheckedHoverBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletRoundGlyphBackgroundCheckedNormalBrushKey resource key.
		/// </summary>
		public static ResourceKey BulletRoundGlyphBackgroundCheckedNormalBrushKey
		{
			get
			{
				// Id "BulletRoundGlyphBackgroundCheckedNormalBrushKey". The round-glyph group has
				// four background keys and, below, only Disabled and Normal border keys.
				if (bulletRoundGlyphBackgroundCheckedNormalBrushKey == null)
				{
					bulletRoundGlyphBackgroundCheckedNormalBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletRoundGlyphBackgroundCheckedNormalBrushKey)
					);
				}

				return bulletRoundGlyphBackgroundCheckedNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletRoundGlyphBackgroundCheckedPressedBrushKey resource key.
		/// </summary>
		public static ResourceKey BulletRoundGlyphBackgroundCheckedPressedBrushKey
		{
			// Returns the cached "BulletRoundGlyphBackgroundCheckedPressedBrushKey" key.
			// Construction can run only while the field is still null.
			get
			{
				if (bulletRoundGlyphBackgroundCheckedPressedBrushKey == null)
				{
					bulletRoundGlyphBackgroundCheckedPressedBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletRoundGlyphBackgroundCheckedPressedBrushKey)
					);
				}

				return bulletRoundGlyphBackgroundCheckedPressedBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletRoundGlyphBorderCheckedDisabledBrushKey resource key.
		/// </summary>
		public static ResourceKey BulletRoundGlyphBorderCheckedDisabledBrushKey
		{
			// ResourceId "BulletRoundGlyphBorderCheckedDisabledBrushKey". Reading this property
			// does not touch the Square variants that share the rest of the name.
			get
			{
				if (bulletRoundGlyphBorderCheckedDisabledBrushKey == null)
				{
					bulletRoundGlyphBorderCheckedDisabledBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletRoundGlyphBorderCheckedDisabledBrushKey)
					);
				}

				return bulletRoundGlyphBorderCheckedDisabledBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletRoundGlyphBorderCheckedNormalBrushKey resource key.
		/// </summary>
		public static ResourceKey BulletRoundGlyphBorderCheckedNormalBrushKey
		{
			// The cached key ("BulletRoundGlyphBorderCheckedNormalBrushKey", AssetResourceKeys) is
			// the whole of this getter's output. It has no parameters and no other inputs.
			get
			{
				if (bulletRoundGlyphBorderCheckedNormalBrushKey == null)
				{
					bulletRoundGlyphBorderCheckedNormalBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletRoundGlyphBorderCheckedNormalBrushKey)
					);
				}

				return bulletRoundGlyphBorderCheckedNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletSquareGlyphBackgroundCheckedDisabledBrushKey resource key.
		/// </summary>
		public static ResourceKey BulletSquareGlyphBackgroundCheckedDisabledBrushKey
		{
			// The square-glyph keys mirror the round-glyph ones word for word except for Square.
			// For example, "BulletSquareGlyphBackgroundCheckedDisabledBrushKey" is a separate id
			// from its Round counterpart.
			get
			{
				if (bulletSquareGlyphBackgroundCheckedDisabledBrushKey == null)
				{
					bulletSquareGlyphBackgroundCheckedDisabledBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletSquareGlyphBackgroundCheckedDisabledBrushKey)
					);
				}

				return bulletSquareGlyphBackgroundCheckedDisabledBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletSquareGlyphBackgroundCheckedHoverBrushKey resource key.
		/// </summary>
		public static ResourceKey BulletSquareGlyphBackgroundCheckedHoverBrushKey
		{
			// On the first read the key "BulletSquareGlyphBackgroundCheckedHoverBrushKey" is
			// created and cached. Each later read returns that same object.
			get
			{
				if (bulletSquareGlyphBackgroundCheckedHoverBrushKey == null)
				{
					bulletSquareGlyphBackgroundCheckedHoverBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletSquareGlyphBackgroundCheckedHoverBrushKey)
					);
				}

				return bulletSquareGlyphBackgroundCheckedHoverBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletSquareGlyphBackgroundCheckedNormalBrushKey resource key.
		/// </summary>
		public static ResourceKey BulletSquareGlyphBackgroundCheckedNormalBrushKey
		{
			get
			{
				// The field's null state comes before the first read, and the assignment inside
				// moves it to a stored key, so this branch is the only place where the key object
				// comes into being.
				if (bulletSquareGlyphBackgroundCheckedNormalBrushKey == null)
				{
					bulletSquareGlyphBackgroundCheckedNormalBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletSquareGlyphBackgroundCheckedNormalBrushKey)
					);
				}

				return bulletSquareGlyphBackgroundCheckedNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletSquareGlyphBackgroundCheckedPressedBrushKey resource key.
		/// </summary>
		public static ResourceKey BulletSquareGlyphBackgroundCheckedPressedBrushKey
		{
			// Id "BulletSquareGlyphBackgroundCheckedPressedBrushKey". The name handed to nameof
			// must be this property's own name, or the key and the property would disagree.
			get
			{
				if (bulletSquareGlyphBackgroundCheckedPressedBrushKey == null)
				{
					bulletSquareGlyphBackgroundCheckedPressedBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletSquareGlyphBackgroundCheckedPressedBrushKey)
					);
				}

				return bulletSquareGlyphBackgroundCheckedPressedBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletSquareGlyphBorderCheckedDisabledBrushKey resource key.
		/// </summary>
		public static ResourceKey BulletSquareGlyphBorderCheckedDisabledBrushKey
		{
			// The ResourceId is "BulletSquareGlyphBorderCheckedDisabledBrushKey". Like its Round
			// twin, this border group has only Disabled and Normal keys.
			get
			{
				if (bulletSquareGlyphBorderCheckedDisabledBrushKey == null)
				{
					bulletSquareGlyphBorderCheckedDisabledBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletSquareGlyphBorderCheckedDisabledBrushKey)
					);
				}

				return bulletSquareGlyphBorderCheckedDisabledBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.BulletSquareGlyphBorderCheckedNormalBrushKey resource key.
		/// </summary>
		public static ResourceKey BulletSquareGlyphBorderCheckedNormalBrushKey
		{
			// Returns the stored key for "BulletSquareGlyphBorderCheckedNormalBrushKey", the last
			// key in the shown code with the Bullet prefix.
			get
			{
				if (bulletSquareGlyphBorderCheckedNormalBrushKey == null)
				{
					bulletSquareGlyphBorderCheckedNormalBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(BulletSquareGlyphBorderCheckedNormalBrushKey)
					);
				}

				return bulletSquareGlyphBorderCheckedNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ButtonBackgroundDefaultedBrushKey resource key.
		/// </summary>
		public static ResourceKey ButtonBackgroundDefaultedBrushKey
		{
			// The Button keys use the same lazy scheme. Here the id is
			// "ButtonBackgroundDefaultedBrushKey", and it is built on the first read only.
			get
			{
				if (buttonBackgroundDefaultedBrushKey == null)
				{
					buttonBackgroundDefaultedBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ButtonBackgroundDefaultedBrushKey)
					);
				}

				return buttonBackgroundDefaultedBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ButtonBackgroundDisabledBrushKey resource key.
		/// </summary>
		public static ResourceKey ButtonBackgroundDisabledBrushKey
		{
			// ResourceId "ButtonBackgroundDisabledBrushKey". Equality by type and id lets a style
			// look up this key and get the resource stored under an equal key.
			get
			{
				if (buttonBackgroundDisabledBrushKey == null)
				{
					buttonBackgroundDisabledBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ButtonBackgroundDisabledBrushKey)
					);
				}

				return buttonBackgroundDisabledBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ButtonBackgroundHoverBrushKey resource key.
		/// </summary>
		public static ResourceKey ButtonBackgroundHoverBrushKey
		{
			// The getter creates at most one key per null field, here
			// ("ButtonBackgroundHoverBrushKey", AssetResourceKeys), and then returns it unchanged.
			get
			{
				if (buttonBackgroundHoverBrushKey == null)
				{
					buttonBackgroundHoverBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ButtonBackgroundHoverBrushKey)
					);
				}

				return buttonBackgroundHoverBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ButtonBackgroundNormalBrushKey resource key.
		/// </summary>
		public static ResourceKey ButtonBackgroundNormalBrushKey
		{
			get
			{
				// nameof makes the id "ButtonBackgroundNormalBrushKey". A string literal would
				// compile the same but would not follow the property through a rename.
				if (buttonBackgroundNormalBrushKey == null)
				{
					buttonBackgroundNormalBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ButtonBackgroundNormalBrushKey)
					);
				}

				return buttonBackgroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ButtonBackgroundPressedBrushKey resource key.
		/// </summary>
		public static ResourceKey ButtonBackgroundPressedBrushKey
		{
			// This key's id, "ButtonBackgroundPressedBrushKey", completes the five background
			// states that the Button group lists, Defaulted through Pressed.
			get
			{
				if (buttonBackgroundPressedBrushKey == null)
				{
					buttonBackgroundPressedBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ButtonBackgroundPressedBrushKey)
					);
				}

				return buttonBackgroundPressedBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ButtonBorderDefaultedBrushKey resource key.
		/// </summary>
		public static ResourceKey ButtonBorderDefaultedBrushKey
		{
			// The first read stores the ComponentResourceKey for "ButtonBorderDefaultedBrushKey",
			// and later reads return that stored reference without building another.
			get
			{
				if (buttonBorderDefaultedBrushKey == null)
				{
					buttonBorderDefaultedBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ButtonBorderDefaultedBrushKey)
					);
				}

				return buttonBorderDefaultedBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ButtonBorderDisabledBrushKey resource key.
		/// </summary>
		public static ResourceKey ButtonBorderDisabledBrushKey
		{
			// ResourceId "ButtonBorderDisabledBrushKey". The class type is the other half of the
			// key, so the same id under another type would be a different key.
			get
			{
				if (buttonBorderDisabledBrushKey == null)
				{
					buttonBorderDisabledBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ButtonBorderDisabledBrushKey)
					);
				}

				return buttonBorderDisabledBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ButtonBorderHoverBrushKey resource key.
		/// </summary>
		public static ResourceKey ButtonBorderHoverBrushKey
		{
			// The key for "ButtonBorderHoverBrushKey" is built on the first read only, and no
			// setter exists, so callers cannot replace it.
			get
			{
				if (buttonBorderHoverBrushKey == null)
				{
					buttonBorderHoverBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ButtonBorderHoverBrushKey)
					);
				}

				return buttonBorderHoverBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ButtonBorderNormalBrushKey resource key.
		/// </summary>
		public static ResourceKey ButtonBorderNormalBrushKey
		{
			get
			{
				// Id "ButtonBorderNormalBrushKey". The keys declared right after it add
				// CornerRadius and Thickness variants of the same border name.
				if (buttonBorderNormalBrushKey == null)
				{
					buttonBorderNormalBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ButtonBorderNormalBrushKey)
					);
				}

				return buttonBorderNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ButtonBorderNormalCornerRadiusKey resource key.
		/// </summary>
		public static ResourceKey ButtonBorderNormalCornerRadiusKey
		{
			// "ButtonBorderNormalCornerRadiusKey" names a key, not a value. The getter builds and
			// caches the key in exactly the same way whatever type the resource under it has.
			get
			{
				if (buttonBorderNormalCornerRadiusKey == null)
				{
					buttonBorderNormalCornerRadiusKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ButtonBorderNormalCornerRadiusKey)
					);
				}

				return buttonBorderNormalCornerRadiusKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ButtonBorderNormalThicknessKey resource key.
		/// </summary>
		public static ResourceKey ButtonBorderNormalThicknessKey
		{
			get
			{
				// ResourceId "ButtonBorderNormalThicknessKey". As with the corner radius key, any
				// typing of the stored value is left to the resource entry, not to this key.
				if (buttonBorderNormalThicknessKey == null)
				{
					buttonBorderNormalThicknessKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ButtonBorderNormalThicknessKey)
					);
				}

				return buttonBorderNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ButtonBorderPressedBrushKey resource key.
		/// </summary>
		public static ResourceKey ButtonBorderPressedBrushKey
		{
			// Cached ComponentResourceKey with id "ButtonBorderPressedBrushKey". Every read after
			// the first returns the stored reference without building anything.
			get
			{
				if (buttonBorderPressedBrushKey == null)
				{
					buttonBorderPressedBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ButtonBorderPressedBrushKey)
					);
				}

				return buttonBorderPressedBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ButtonDarkBackgroundNormalBrushKey resource key.
		/// </summary>
		public static ResourceKey ButtonDarkBackgroundNormalBrushKey
		{
			// "ButtonDarkBackgroundNormalBrushKey" and "ButtonLightBackgroundNormalBrushKey" below
			// are distinct ids. They differ only by Dark or Light, so the two keys never compare
			// equal.
			get
			{
				if (buttonDarkBackgroundNormalBrushKey == null)
				{
					buttonDarkBackgroundNormalBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ButtonDarkBackgroundNormalBrushKey)
					);
				}

				return buttonDarkBackgroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ButtonElementChromeBorderStyleKey resource key.
		/// </summary>
		public static ResourceKey ButtonElementChromeBorderStyleKey
		{
			// The first read builds the key for "ButtonElementChromeBorderStyleKey", and the
			// stored instance serves every later read of this property.
			get
			{
				if (buttonElementChromeBorderStyleKey == null)
				{
					buttonElementChromeBorderStyleKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ButtonElementChromeBorderStyleKey)
					);
				}

				return buttonElementChromeBorderStyleKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ButtonForegroundDefaultedBrushKey resource key.
		/// </summary>
		public static ResourceKey ButtonForegroundDefaultedBrushKey
		{
			// ResourceId "ButtonForegroundDefaultedBrushKey". Foreground has Defaulted, Hover and
			// Pressed keys here, with no Normal or Disabled key in this group.
			get
			{
				if (buttonForegroundDefaultedBrushKey == null)
				{
					buttonForegroundDefaultedBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ButtonForegroundDefaultedBrushKey)
					);
				}

				return buttonForegroundDefaultedBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ButtonForegroundHoverBrushKey resource key.
		/// </summary>
		public static ResourceKey ButtonForegroundHoverBrushKey
		{
			// Null check, then build, then return: on the first read all three steps run, and on
			// the second only the check and the return run for "ButtonForegroundHoverBrushKey".
			get
			{
				if (buttonForegroundHoverBrushKey == null)
				{
					buttonForegroundHoverBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ButtonForegroundHoverBrushKey)
					);
				}

				return buttonForegroundHoverBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ButtonForegroundPressedBrushKey resource key.
		/// </summary>
		public static ResourceKey ButtonForegroundPressedBrushKey
		{
			get
			{
				// Id "ButtonForegroundPressedBrushKey". Because the type and id are fixed, the key
				// equals the same resource reference across every read.
				if (buttonForegroundPressedBrushKey == null)
				{
					buttonForegroundPressedBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ButtonForegroundPressedBrushKey)
					);
				}

				return buttonForegroundPressedBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ButtonHighlightDefaultedBrushKey resource key.
		/// </summary>
		public static ResourceKey ButtonHighlightDefaultedBrushKey
		{
			// The Highlight group has five keys, from "ButtonHighlightDefaultedBrushKey" through
			// Pressed, each with its own field and its own first-read construction.
			get
			{
				if (buttonHighlightDefaultedBrushKey == null)
				{
					buttonHighlightDefaultedBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ButtonHighlightDefaultedBrushKey)
					);
				}

				return buttonHighlightDefaultedBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ButtonHighlightDisabledBrushKey resource key.
		/// </summary>
		public static ResourceKey ButtonHighlightDisabledBrushKey
		{
			// ResourceId "ButtonHighlightDisabledBrushKey". Returning the cached instance keeps
			// reference identity stable across reads.
			get
			{
				if (buttonHighlightDisabledBrushKey == null)
				{
					buttonHighlightDisabledBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ButtonHighlightDisabledBrushKey)
					);
				}

				return buttonHighlightDisabledBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ButtonHighlightHoverBrushKey resource key.
		/// </summary>
		public static ResourceKey ButtonHighlightHoverBrushKey
		{
			// On the first read this stores the key ("ButtonHighlightHoverBrushKey",
			// AssetResourceKeys), and after that it returns that stored object each time.
			get
			{
				if (buttonHighlightHoverBrushKey == null)
				{
					buttonHighlightHoverBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ButtonHighlightHoverBrushKey)
					);
				}

				return buttonHighlightHoverBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ButtonHighlightNormalBrushKey resource key.
		/// </summary>
		public static ResourceKey ButtonHighlightNormalBrushKey
		{
			get
			{
				// Id "ButtonHighlightNormalBrushKey". If the nameof argument named another
				// property, this getter would return that property's id under this name.
				if (buttonHighlightNormalBrushKey == null)
				{
					buttonHighlightNormalBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ButtonHighlightNormalBrushKey)
					);
				}

				return buttonHighlightNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ButtonHighlightPressedBrushKey resource key.
		/// </summary>
		public static ResourceKey ButtonHighlightPressedBrushKey
		{
			// Same scheme for "ButtonHighlightPressedBrushKey". Reading the key does not load or
			// create the resource it points to.
			get
			{
				if (buttonHighlightPressedBrushKey == null)
				{
					buttonHighlightPressedBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ButtonHighlightPressedBrushKey)
					);
				}

				return buttonHighlightPressedBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ButtonInnerBorderDefaultedBrushKey resource key.
		/// </summary>
		public static ResourceKey ButtonInnerBorderDefaultedBrushKey
		{
			get
			{
				// The id "ButtonInnerBorderDefaultedBrushKey" starts the InnerBorder group, which
				// holds five brush keys and one thickness key.
				if (buttonInnerBorderDefaultedBrushKey == null)
				{
					buttonInnerBorderDefaultedBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ButtonInnerBorderDefaultedBrushKey)
					);
				}

				return buttonInnerBorderDefaultedBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ButtonInnerBorderDisabledBrushKey resource key.
		/// </summary>
		public static ResourceKey ButtonInnerBorderDisabledBrushKey
		{
			// The first read builds "ButtonInnerBorderDisabledBrushKey", and the stored key is
			// returned unchanged on every read that follows.
			get
			{
				if (buttonInnerBorderDisabledBrushKey == null)
				{
					buttonInnerBorderDisabledBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ButtonInnerBorderDisabledBrushKey)
					);
				}

				return buttonInnerBorderDisabledBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ButtonInnerBorderHoverBrushKey resource key.
		/// </summary>
		public static ResourceKey ButtonInnerBorderHoverBrushKey
		{
			// ResourceId "ButtonInnerBorderHoverBrushKey". A key declared in XAML with the same
			// type and id compares equal to this one and so finds the same entry.
			get
			{
				if (buttonInnerBorderHoverBrushKey == null)
				{
					buttonInnerBorderHoverBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ButtonInnerBorderHoverBrushKey)
					);
				}

				return buttonInnerBorderHoverBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ButtonInnerBorderNormalBrushKey resource key.
		/// </summary>
		public static ResourceKey ButtonInnerBorderNormalBrushKey
		{
			get
			{
				// Id "ButtonInnerBorderNormalBrushKey", which shares its first words with the
				// thickness key that follows but is a different id.
				if (buttonInnerBorderNormalBrushKey == null)
				{
					buttonInnerBorderNormalBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ButtonInnerBorderNormalBrushKey)
					);
				}

				return buttonInnerBorderNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ButtonInnerBorderNormalThicknessKey resource key.
		/// </summary>
		public static ResourceKey ButtonInnerBorderNormalThicknessKey
		{
			// "ButtonInnerBorderNormalThicknessKey" is a key for a thickness resource by name
			// only. Nothing in this getter checks the type of the resource's value.
			get
			{
				if (buttonInnerBorderNormalThicknessKey == null)
				{
					buttonInnerBorderNormalThicknessKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ButtonInnerBorderNormalThicknessKey)
					);
				}

				return buttonInnerBorderNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ButtonInnerBorderPressedBrushKey resource key.
		/// </summary>
		public static ResourceKey ButtonInnerBorderPressedBrushKey
		{
			get
			{
				// The key for "ButtonInnerBorderPressedBrushKey" is created once, when the field
				// is still null, and that stored instance is returned afterwards.
				if (buttonInnerBorderPressedBrushKey == null)
				{
					buttonInnerBorderPressedBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ButtonInnerBorderPressedBrushKey)
					);
				}

				return buttonInnerBorderPressedBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ButtonIsAnimationEnabledBooleanKey resource key.
		/// </summary>
		public static ResourceKey ButtonIsAnimationEnabledBooleanKey
		{
			// Id "ButtonIsAnimationEnabledBooleanKey" differs from
			// "BulletIsAnimationEnabledBooleanKey" above, so the two keys never compare equal.
			get
			{
				if (buttonIsAnimationEnabledBooleanKey == null)
				{
					buttonIsAnimationEnabledBooleanKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ButtonIsAnimationEnabledBooleanKey)
					);
				}

				return buttonIsAnimationEnabledBooleanKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ButtonLightBackgroundNormalBrushKey resource key.
		/// </summary>
		public static ResourceKey ButtonLightBackgroundNormalBrushKey
		{
			get
			{
				// ResourceId "ButtonLightBackgroundNormalBrushKey". It is the Light counterpart of
				// the Dark background key and has its own separate field.
				if (buttonLightBackgroundNormalBrushKey == null)
				{
					buttonLightBackgroundNormalBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ButtonLightBackgroundNormalBrushKey)
					);
				}

				return buttonLightBackgroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ButtonPaddingNormalThicknessKey resource key.
		/// </summary>
		public static ResourceKey ButtonPaddingNormalThicknessKey
		{
			// The first read builds "ButtonPaddingNormalThicknessKey", and every later read
			// returns the stored key. The getter's output depends only on the field's state.
			get
			{
				if (buttonPaddingNormalThicknessKey == null)
				{
					buttonPaddingNormalThicknessKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ButtonPaddingNormalThicknessKey)
					);
				}

				return buttonPaddingNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ChartAxisBaselineForegroundNormalBrushKey resource key.
		/// </summary>
		public static ResourceKey ChartAxisBaselineForegroundNormalBrushKey
		{
			get
			{
				// The Chart keys use the same lazy scheme. Id
				// "ChartAxisBaselineForegroundNormalBrushKey" is built and cached on the first
				// read.
				if (chartAxisBaselineForegroundNormalBrushKey == null)
				{
					chartAxisBaselineForegroundNormalBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ChartAxisBaselineForegroundNormalBrushKey)
					);
				}

				return chartAxisBaselineForegroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ChartAxisTickMajorForegroundNormalBrushKey resource key.
		/// </summary>
		public static ResourceKey ChartAxisTickMajorForegroundNormalBrushKey
		{
			// ResourceId "ChartAxisTickMajorForegroundNormalBrushKey". The Major and Minor ids
			// differ in one word, which keeps the two keys separate.
			get
			{
				if (chartAxisTickMajorForegroundNormalBrushKey == null)
				{
					chartAxisTickMajorForegroundNormalBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ChartAxisTickMajorForegroundNormalBrushKey)
					);
				}

				return chartAxisTickMajorForegroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ChartAxisTickMinorForegroundNormalBrushKey resource key.
		/// </summary>
		public static ResourceKey ChartAxisTickMinorForegroundNormalBrushKey
		{
			// On the first read the key ("ChartAxisTickMinorForegroundNormalBrushKey",
			// AssetResourceKeys) is built and stored, and every later read returns that same
			// instance.
			get
			{
				if (chartAxisTickMinorForegroundNormalBrushKey == null)
				{
					chartAxisTickMinorForegroundNormalBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ChartAxisTickMinorForegroundNormalBrushKey)
					);
				}

				return chartAxisTickMinorForegroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Gets the AssetResourceKeys.ChartBackgroundNormalBrushKey resource key.
		/// </summary>
		public static ResourceKey ChartBackgroundNormalBrushKey
		{
			// The last getter in the class follows the same pattern as every other: it builds
			// "ChartBackgroundNormalBrushKey" once while its field is null and then returns the
			// stored key.
			get
			{
				if (chartBackgroundNormalBrushKey == null)
				{
					chartBackgroundNormalBrushKey = new ComponentResourceKey(
						typeof(AssetResourceKeys),
						nameof(ChartBackgroundNormalBrushKey)
					);
				}

				// The return always comes after the null branch, so on the first read this line
				// already sees the key that was just stored rather than null.
				return chartBackgroundNormalBrushKey;
			}
		}
    }
}
