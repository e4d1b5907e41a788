using System;
using System.Linq;
using System.Xml.Serialization;
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core.Resources;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Defines a shared FontFamily and FontSize
	/// </summary>
	public class SMFont : IEquatable<SMFont>, ICloneable
	{
		#region Fields
		/// <summary>
		/// The three fields never change after construction, so SetFamily, SetStyle, SetSize and
		/// SetWpfFontSize always return a new instance.
		/// </summary>
		private readonly string _family;
		private readonly SMFontStyles _style;
		private readonly float _size;
		/// <summary>
		/// Cached the first time IdeFont resolves; it stays null while no IdeFont resource is
		/// found, so the lookup is repeated on each access until then.
		/// </summary>
		private static string _wpfDefaultFontFamily;
		#endregion

		/// <summary>
		/// Default family name
		/// </summary>
		public static readonly string SystemFamily = "0";
		/// <summary>
		/// Default font size
		/// </summary>
		public static readonly float SystemSize = -1.0f;
		/// <summary>
		/// Multiply a SMFont font size (in points) by this factor to convert it to a font size in WPF DIPs.
		/// </summary>
		public static readonly float PointsToDeviceIndependentFactor = 96.0f/72f;
		/// <summary>
		/// Multiply a WPF font size in DIPs by this factor to convert it to a font size in points.
		/// </summary>
		public static readonly float DeviceIndependentToPointsFactor = 72.0f/96f;

		/// <summary>
		/// Holds only a successful lookup; a null result is retried on the next access.
		/// </summary>
		private static FontFamily _ideFont = null;
		/// <summary>
		/// NaN means "not looked up yet". It stays NaN if the IdeFontSize resource is missing, so
		/// the lookup repeats on later calls.
		/// </summary>
		private static float _wpfDefaultFontSize = float.NaN;

		#region Constructors
		/// <summary>
		/// Constructor with parameters
		/// </summary>
		/// <param name="family">Font family Name</param>
		/// <param name="style">Font style, Regular, Bold, etc.</param>
		/// <param name="size">Text size</param>
		public SMFont(string family, SMFontStyles style, float size)
		{
			_family = family;
			_style = style;
			_size = size;
		}
		#endregion

		/// <summary>
		/// Returns the current font family.
		/// </summary>
		public string Family
		{
			get { return _family; }
		}

		/// <summary>
		/// Returns the current font style.
		/// </summary>
		public SMFontStyles Style
		{
			get { return _style; }
		}

		/// <summary>
		/// Returns the current font size.
		/// </summary>
		public float Size
		{
			get { return _size; }
		}

		/// <summary>
		/// Returns a new SMFont with the specified family and all other properites the same as this SMFont.
		/// </summary>
		/// <param name="newFamily">The new font family.</param>
		/// <returns>The new font definition.</returns>
		public SMFont SetFamily(string newFamily)
		{
			return new SMFont(newFamily, _style, _size);
		}

		/// <summary>
		/// Returns a new SMFont with the specified style and all other properites the same as this SMFont.
		/// </summary>
		/// <param name="newStyle">The new font style.</param>
		/// <returns>The new font definition.</returns>
		public SMFont SetStyle(SMFontStyles newStyle)
		{
			return new SMFont(_family, newStyle, _size);
		}

		/// <summary>
		/// Returns a new SMFont with the specified size and all other properites the same as this SMFont.
		/// </summary>
		/// <param name="newSize">The new font size.</param>
		/// <returns>The new font definition.</returns>
		public SMFont SetSize(float newSize)
		{
			return new SMFont(_family, _style, newSize);
		}

		/// <summary>
		/// Determines whether the specified object is equal to this font
		/// </summary>
		/// <param name="obj">Object to compare</param>
		/// <returns>True if the objects are equal</returns>
		public override bool Equals(object obj)
		{
			SMFont font = obj as SMFont;
			return font != null && Equals(font);
		}

		///<summary>
		///Returns the hashing for class
		///</summary>
		///<returns>An instance identifier</returns>
		public override int GetHashCode()
		{
			// Uses the same three fields that Equals compares, so equal fonts always produce equal
			// hash codes.
			return _family.GetHashCode() +
				_style.GetHashCode() +
				_size.GetHashCode();
		}

		///<summary>
		///Returns a string representation of SM Font instance
		///</summary>
		///<returns>The string representation</returns>	
		public override string ToString()
		{
			return _family + " " + _style + ": " + _size;
		}

		#region IEquatable<SMFont> Members
		/// <summary>
		/// Compares this SMFont to another.
		/// </summary>
		/// <param name="other">The other instance to compare</param>
		/// <returns>returns true if the fonts are same.</returns>
		public bool Equals(SMFont other)
		{
			// The cast to object avoids calling the overloaded == and recursing. Sizes must match
			// exactly as floats, so 12f and 12.0001f are different fonts.
			return (object)other != null && other._family == _family && other._style == _style && other._size == _size;
		}
		#endregion

		#region Overloaded Operators
		/// <summary>
		/// Compares the left font instance to the right font instance
		/// </summary>
		/// <param name="left">The left instance of the fonts being compared</param>
		/// <param name="right">The right instance of the fonts being compared</param>
		/// <returns>True if the fonts are the same</returns>
		public static bool operator ==(SMFont left, SMFont right)
		{
			// Two null references compare equal; one null reference is never equal to a font.
			return (object)left != null ? left.Equals(right) : (object)right == null;
		}

		/// <summary>
		///  Compares the left font instance to the right font instance
		/// </summary>
		/// <param name="left">The left instance for the font being compared</param>
		/// <param name="right">The right instance for the font beign compared</param>
		/// <returns>True if the fonts don't have same properties</returns>
		public static bool operator !=(SMFont left, SMFont right)
		{
			return !(left == right);
		}
		#endregion

		///<inheritdoc/>
		public virtual object Clone()
		{
			return new SMFont(_family, _style, _size);
		}

		#region Non-Public Members

		/// <summary>
		/// System Default Font Family Name.
		/// </summary>
		private static string DefaultIdeFont
		{
			get
			{
				// Takes the first entry of the comma-separated resource list. If the first entry
				// is empty, for example when the list starts with a comma, the result is Segoe UI.
				string defaultIdeFont = LocalizedResources.IdeFontFamily.Split(',').First();
				if (string.IsNullOrEmpty(defaultIdeFont))
				{
					defaultIdeFont = LocalizationHelpers.NotLocalized("Segoe UI");
				}
				return defaultIdeFont;
			}
		}

		// This property is called on most paints and when many instances are used it can use up 200ms of time. 
		// So moved the evluation and caching to a constructor
		/// <summary>
		/// Converts the font from a <see cref="Control"/> element to a SDF font
		/// </summary>
		/// <param name="control">Control to convert font to SDF font</param>
		public SMFont(Control control) : this(GetSMFontFamily(control), GetSMFontStyle(control), GetSMFontSize(control))
		{
			Verifier.VerifyArgumentIsNotNull(control, "control");
		}

		#endregion

		private static string GetSMFontFamily(Control control)
		{
			FontFamily wpfFontFamily = control.FontFamily;
			if (wpfFontFamily != null)
			{
				// Joins every localized name in the family's map, so the result can hold several
				// comma-separated names.
				return string.Join(",", wpfFontFamily.FamilyNames.Values);
			}
			return LocalizationHelpers.NotLocalized("Verdana");
		}

		private static SMFontStyles GetSMFontStyle(Control control)
		{
			var smFontStyle = SMFontStyles.Normal;
			// Only exact Italic and exact Bold are mapped. Oblique, SemiBold, ExtraBold and
			// similar values become Normal.
			if (control.FontStyle == FontStyles.Italic)
			{
				smFontStyle |= SMFontStyles.Italic;
			}
			if (control.FontWeight == FontWeights.Bold)
			{
				smFontStyle |= SMFontStyles.Bold;
			}
			return smFontStyle;
		}

		private static float GetSMFontSize(Control control)
		{
			// Converts from DIPs to points. Example: 16 DIP * 0.75 = 12 pt.
			return (float)(control.FontSize * DeviceIndependentToPointsFactor);
		}

		/// <summary>
		/// WPF IDE FontFamily
		/// </summary>
		public static FontFamily IdeFont
		{
			get
			{
				// Without a running Application this returns null and caches nothing.
				if (_ideFont == null && Application.Current != null)
				{
					_ideFont = Application.Current.TryFindResource(LocalizationHelpers.NotLocalized("IdeFont")) as FontFamily;
				}
				return _ideFont;
			}
		}
		/// <summary>
		/// Gets the WPF default font family name.
		/// Note that this will always return a value, even if the application's resources do not
		/// define the necessary FontFamily resource.
		/// </summary>
		public static string WpfDefaultFontFamily
		{
			get
			{
				string wpfDefaultFontFamily = _wpfDefaultFontFamily;
				// The family name is cached only once IdeFont is found.
				if (wpfDefaultFontFamily == null && IdeFont != null)
				{
					_wpfDefaultFontFamily = GetFirstFontFamilyName(IdeFont);
					wpfDefaultFontFamily = _wpfDefaultFontFamily;
				}
				// If we aren't able to manually locate the FontFamily resource for whatever reason, this will just return the culture-insensitive string.
				if (string.IsNullOrEmpty(wpfDefaultFontFamily))
				{
					// The fallback is not stored, so a later call can still pick up IdeFont once
					// it becomes available.
					wpfDefaultFontFamily = DefaultIdeFont;
				}

				return wpfDefaultFontFamily;
			}
		}
		/// <summary>
		/// Gets the WPF default font size.
		/// Note that this will always return a value, even if the application's resources do not
		/// define the necessary FontSize resource.
		/// </summary>
		public static float WpfDefaultFontSize
		{
			get
			{
				float wpfDefaultFontSize = _wpfDefaultFontSize;
				if (float.IsNaN(wpfDefaultFontSize) && Application.Current != null)
				{
					object ideFontSizeObject = Application.Current.TryFindResource(LocalizationHelpers.NotLocalized("IdeFontSize"));
					if (ideFontSizeObject != null)
					{
						// The IdeFontSize resource must be a boxed double; any other type throws
						// InvalidCastException from this cast.
						_wpfDefaultFontSize = (float)(double)ideFontSizeObject;
					}

					wpfDefaultFontSize = _wpfDefaultFontSize;
				}
				// If we aren't able to manually locate the FontSize resource for whatever reason, this falls back to a sensible value to provide a font size.
				if (float.IsNaN(wpfDefaultFontSize))
				{
					// Default value for the LabVIEW IDE as of LV 8.6.
					wpfDefaultFontSize = 12f;
				}

				return wpfDefaultFontSize;
			}
		}
		/// <summary>
		/// Font size in WPF font size units
		/// </summary>
		public double AsWpfFontSize 
		{
			get
			{
				// SystemSize (-1) is a sentinel for the system message font size. Otherwise the
				// value is points converted to DIPs and rounded to 2 places: 9 pt -> 12, 10 pt ->
				// 13.33.
				if( (double)_size == (double)SystemSize )
				{
					return SystemFonts.MessageFontSize;
				}
				else
				{
					return Math.Round( (_size * SMFont.PointsToDeviceIndependentFactor), 2 );
				}
			}
		}

		/// <summary>
		/// Returns a new instance with the specified Wpf font size.
		/// Note that you provide a DIP for size as well as return one.
		/// </summary>
		/// <param name="newSize">New WPF Font Size for the font in device independent pixels.</param>
		public SMFont SetWpfFontSize(float newSize)
		{
			// Input is in DIPs and stored as points. Example: 16 DIP -> 12 pt.
			return new SMFont(_family, _style, newSize * DeviceIndependentToPointsFactor);
		}

		/// <summary>
		/// Stores the font family element
		/// </summary>
		public FontFamily AsWpfFontFamily
		{
			get
			{
				
				// The "0" sentinel selects the system message font family. Any other value builds
				// a new FontFamily on every call.
				if( _family == SystemFamily )
				{
					return SystemFonts.MessageFontFamily;
				}
				else
				{
					return new FontFamily( _family );
				}
			}
		}

		///<summary>
		///Stores the Font Style element for text properties
		///</summary>
		public FontStyle AsWpfFontStyle 
		{
			get
			{
				return Style.AsWpfFontStyle();
			}
		}

		///<summary>
		///Stores the Font Weight element for text properties
		///</summary>
		public FontWeight AsWpfFontWeight 
		{
			get
			{
				return Style.AsWpfFontWeight();
			}
		}

		/// <summary>
		/// Read-only property to get the first font name in this family name.
		/// </summary>
		/// <remarks>
		/// i.e. "Tahoma, Arial, sans-serif" has a FirstFontFamilyName of "Tahoma"
		/// </remarks>
		public string FirstFontFamilyName
		{
			get
			{
				// Falls back to the resource default font when no usable name can be found.
				string firstFontFamilyName = GetFirstFontFamilyName(AsWpfFontFamily);
				return (!string.IsNullOrEmpty(firstFontFamilyName)) ? firstFontFamilyName : DefaultIdeFont;
			}
		}
		/// <summary>
		/// Get the decorations for drawing the text.
		/// Note that since text decoration may be a combination of decorations, this is a collection.
		/// </summary>
		/// <returns>TextDecorationCollection or null, if there are no text decorations</returns>
		public TextDecorationCollection AsWpfTextDecorations
		{
			get
			{
				// Masking keeps only the underline and strikethrough bits, so bold and italic
				// never affect the result.
				switch (Style & (SMFontStyles.Underline | SMFontStyles.Strikethrough))
				{
					case SMFontStyles.Normal:
						return null;
					case SMFontStyles.Underline:
						return TextDecorations.Underline;
					case SMFontStyles.Strikethrough:
						return TextDecorations.Strikethrough;
					case (SMFontStyles.Underline | SMFontStyles.Strikethrough):
						// When both bits are set, a new collection is built that combines the
						// first decoration of each built-in set.
						return new System.Windows.TextDecorationCollection(new TextDecoration[] { TextDecorations.Underline.First(), TextDecorations.Strikethrough.First() });
				}
				return null;
			}
		}

		/// <summary>
		/// Read-only property to get the typeface for this font.
		/// </summary>
		public Typeface AsWpfTypeface
		{
			// Stretch is always Normal, because SMFontStyles carries no stretch information.
			get { return new Typeface(AsWpfFontFamily, AsWpfFontStyle, AsWpfFontWeight, FontStretches.Normal); }
		}

        /// <summary>
        /// Attempts to find the "most correct" first font family name to use from a WPF font family.
        /// </summary>
        /// <param name="fontFamily">The FontFamily from which to get the first font family name.</param>
        /// <returns>The best candidate for use as the first font family name.</returns>
        private static string GetFirstFontFamilyName(FontFamily fontFamily)
        {
            // Stays empty when the family has neither a Source nor any FamilyMaps; callers supply
            // their own fallback.
            string firstFontFamilyName = string.Empty;
            // Source takes precedence over FamilyMaps, and only its first comma-separated name is
            // used.
            if (!string.IsNullOrEmpty(fontFamily.Source))
            {
                // The WPF documentation for FontFamily.Source says, "Gets a single family name which is the
                // name of the intended font, even if that font is not available on the user's computer."
                // When a FontFamily has Source set, the first font family name should be based on that.
                firstFontFamilyName = fontFamily.Source.Split(',').First();
            }
            else if (fontFamily.FamilyMaps.Any())
            {
                //Get all of the culture infos we have the map for.
			    var cultures = (from m in fontFamily.FamilyMaps select m.Language == null ? null : m.Language.GetSpecificCulture()).Where(c => c != null).ToList();
                // Gets a XAML Language tag that specifies the culture and regional context appropriate for this font family.
                firstFontFamilyName = (string)LocalizationHelpers.FindClosestMatchingContainerForResource(fontFamily.FamilyMaps, (m, c) =>
                {
                    string matchingName = null;
                    // A negative index means none of the mapped cultures is close enough to the
                    // requested culture.
                    var bestIndex = LocalizationHelpers.FindClosestMatchingCulture(cultures, c);
                    var culture = (bestIndex < 0) ? null : cultures[bestIndex];
                    if (culture != null)
                    {
                        // Returns the Target of the first map whose specific culture equals the
                        // chosen culture.
                        matchingName = fontFamily.FamilyMaps.First(fm => fm.Language != null && fm.Language.GetSpecificCulture().Equals(culture)).Target;
                    }
                    return matchingName;
                }, System.Globalization.CultureInfo.CurrentUICulture);
                // If we didn't find a match, grab any font family name we can. We need to do something to
                // handle WPF's assumption that global fonts (ones that do not have a FontFamilyMap) could be
                // rendered correctly in all cultures. Unfortunately, that is not actually the case for every
                // possible font on every possible culture (see CAR 632493, "SMFont returns the wrong first
                // font family name for some cultures").
                if (string.IsNullOrEmpty(firstFontFamilyName))
                {
                    // The DeviceFonts.Engine class has the same sort of handling to find a font that can
                    // be used for many languages using global fonts to find matches.
                    var globalMap = fontFamily.FamilyMaps.FirstOrDefault(m => m.Language == null);
                    firstFontFamilyName = (globalMap != null) ? globalMap.Target : string.Empty;
                }
            }
            return firstFontFamilyName;
        }
	}
}
