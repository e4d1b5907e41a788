using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Themes
{
	/// <summary>
	/// Represents a <see cref="ThemeCatalogBase"/> implementation that applies <see cref="TintedResourceDictionary"/> instances to tint the source theme's brushes.
	/// </summary>
	public class TintedThemeCatalog : ThemeCatalogBase
	{

		/// <summary>
		/// Held as a one-element array so it can be assigned directly as a reference's Themes; null
		/// when no custom theme was given.
		/// </summary>
		private string[] customTheme;
		/// <summary>
		/// Starts as a mutable list; the custom-theme constructors replace it with a read-only
		/// wrapper, so Themes can be edited only on catalogs built without a custom theme.
		/// </summary>
		private IList<string> themes = new List<string>();
		/// <summary>
		/// Every catalog starts with NoTint; the tint-colour constructors add the default set after
		/// it.
		/// </summary>
		private TintGroupCollection tintGroups = new TintGroupCollection { TintGroup.NoTint };

		/// <summary>
		/// Initializes a new instance of the <see cref="TintedThemeCatalog"/> class.
		/// </summary>
		/// <remarks>The <see cref="TintedThemeCatalog"/> instance will cover any system theme because <see cref="CustomTheme"/> and <see cref="Themes"/> are not set during this constructor.</remarks> 
		public TintedThemeCatalog() : base() { }

		/// <summary>
		/// Initializes a new instance of the <see cref="TintedThemeCatalog"/> class.
		/// </summary>
		/// <remarks>The <see cref="TintedThemeCatalog"/> instance will cover any system theme because <see cref="CustomTheme"/> and <see cref="Themes"/> are not set during this constructor.</remarks> 
		public TintedThemeCatalog(System.Windows.Media.Color tintColor)
		{
			// SourceCatalog stays null, so this tints every registered system catalog.
			tintGroups.AddRange(TintGroupSets.Default, tintColor);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TintedThemeCatalog"/> class.
		/// </summary>
		/// <param name="sourceCatalog">The source <see cref="ThemeCatalogBase"/> for which to apply tinting.</param>
		/// <exception cref="ArgumentNullException"><paramref name="sourceCatalog"/> is <see langword="null"/> (<see langword="Nothing"/> in Visual Basic).</exception>
		/// <remarks>The <see cref="TintedThemeCatalog"/> instance will reference the full breadth of themes from the <paramref name="sourceCatalog"/>.</remarks> 
		public TintedThemeCatalog(ThemeCatalogBase sourceCatalog) : base()
		{
			if (sourceCatalog == null) throw new ArgumentNullException(nameof(sourceCatalog));
			SourceCatalog = sourceCatalog;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TintedThemeCatalog"/> class.
		/// </summary>
		/// <param name="sourceCatalog">The source <see cref="ThemeCatalogBase"/> for which to apply tinting.</param>
		/// <param name="tintColor">The color with which to apply a <see cref="TintGroup"/>.</param>
		/// <exception cref="ArgumentNullException"><paramref name="sourceCatalog"/> is <see langword="null"/> (<see langword="Nothing"/> in Visual Basic).</exception>
		/// <remarks>The <see cref="TintedThemeCatalog"/> instance will reference the full breadth of themes from the <paramref name="sourceCatalog"/>.</remarks> 
		public TintedThemeCatalog(ThemeCatalogBase sourceCatalog, System.Windows.Media.Color tintColor)
		{
			if (sourceCatalog == null) throw new ArgumentNullException(nameof(sourceCatalog));
			SourceCatalog = sourceCatalog;
			tintGroups.AddRange(TintGroupSets.Default, tintColor);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TintedThemeCatalog"/> class.
		/// </summary>
		/// <param name="customTheme">The custom theme name, such as "AeroLight" or "OfficeBlue"</param>
		/// <exception cref="ArgumentNullException"><paramref name="customTheme"/> is <see langword="null"/> (<see langword="Nothing"/> in Visual Basic) or is empty.</exception>
		public TintedThemeCatalog(string customTheme) : base()
		{
			if (String.IsNullOrEmpty(customTheme)) throw new ArgumentNullException(nameof(customTheme));
			this.customTheme = new string[] { customTheme };
			// Wraps the still-empty list, so Themes stays empty and read-only, and enumeration
			// falls back to the current system theme.
			themes = new ReadOnlyCollection<string>(themes);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TintedThemeCatalog"/> class.
		/// </summary>
		/// <param name="customTheme">The custom theme name, such as "AeroLight" or "OfficeBlue"</param>
		/// <param name="tintColor">The color with which to apply a <see cref="TintGroup"/>.</param>
		/// <exception cref="ArgumentNullException"><paramref name="customTheme"/> is <see langword="null"/> (<see langword="Nothing"/> in Visual Basic) or is empty.</exception>
		public TintedThemeCatalog(string customTheme, System.Windows.Media.Color tintColor)
		{
			if (String.IsNullOrEmpty(customTheme)) throw new ArgumentNullException(nameof(customTheme));
			this.customTheme = new string[] { customTheme };
			themes = new ReadOnlyCollection<string>(themes);
			tintGroups.AddRange(TintGroupSets.Default, tintColor);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TintedThemeCatalog"/> class.
		/// </summary>
		/// <param name="customTheme">The custom theme name, such as "AeroLight" or "OfficeBlue"</param>
		/// <param name="theme">A specific theme that is covered, such as "Generic.xaml".</param>
		/// <exception cref="ArgumentNullException">
		/// 	<para><paramref name="customTheme"/> is <see langword="null"/> (<see langword="Nothing"/> in Visual Basic) or is empty.</para>
		/// 	<para>- or -</para>
		/// 	<para><paramref name="theme"/> is <see langword="null"/> (<see langword="Nothing"/> in Visual Basic) or is empty.</para>
		/// </exception>
		public TintedThemeCatalog(string customTheme, string theme) : base()
		{
			if (String.IsNullOrEmpty(customTheme)) throw new ArgumentNullException(nameof(customTheme));
			if (String.IsNullOrEmpty(theme)) throw new ArgumentNullException(nameof(theme));
			this.customTheme = new string[] { customTheme };
			// The theme must be added before the list is wrapped, because the read-only wrapper
			// rejects Add.
			themes.Add(theme);
			themes = new ReadOnlyCollection<string>(themes);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TintedThemeCatalog"/> class.
		/// </summary>
		/// <param name="customTheme">The custom theme name, such as "AeroLight" or "OfficeBlue"</param>
		/// <param name="theme">A specific theme that is covered, such as "Generic.xaml".</param>
		/// <param name="tintColor">The color with which to apply a <see cref="TintGroup"/>.</param>
		/// <exception cref="ArgumentNullException">
		/// 	<para><paramref name="customTheme"/> is <see langword="null"/> (<see langword="Nothing"/> in Visual Basic) or is empty.</para>
		/// 	<para>- or -</para>
		/// 	<para><paramref name="theme"/> is <see langword="null"/> (<see langword="Nothing"/> in Visual Basic) or is empty.</para>
		/// </exception>
		public TintedThemeCatalog(string customTheme, string theme, System.Windows.Media.Color tintColor)
		{
			if (System.String.IsNullOrEmpty(customTheme)) throw new System.ArgumentNullException(nameof(customTheme));
			if (System.String.IsNullOrEmpty(theme)) throw new System.ArgumentNullException(nameof(theme));
			this.customTheme = new string[] { customTheme };
			themes.Add(theme);
			themes = new System.Collections.ObjectModel.ReadOnlyCollection<string>(themes);
			tintGroups.AddRange(TintGroupSets.Default, tintColor);
		}

		/// <summary>
		/// An iterator, so the null check and the whole query run only when the result is
		/// enumerated. Each enumeration builds fresh references from the current Themes and
		/// TintGroups.
		/// </summary>
		private IEnumerable<ThemedResourceDictionaryReference> GetTintedResourceDictionaryReferences(ThemeCatalogBase catalog)
		{
			if (catalog == null) throw new ArgumentNullException(nameof(catalog));
			var themeList = this.themes;
			// With a custom theme but no explicit themes, the source is asked only for the current
			// system theme.
			if ((themeList.Count == 0) && (!String.IsNullOrEmpty(this.CustomTheme)))
				themeList = new string[] { ThemeManager.SystemTheme };
			foreach (var reference in catalog.GetDictionaryReferencesForTheme(themeList))
			{
				// The colours travel in the tint groups, so the reference colour is Transparent.
				// No extra NoTint is requested because this catalog's groups already start with
				// one.
				var tintedReference = new TintedResourceDictionaryReference(
					reference,
					System.Windows.Media.Colors.Transparent,
					this.TintGroups,
					false
				);
				// Replaces the source's theme tags so the tinted dictionaries are offered under
				// the custom theme name. They are made non-exclusive.
				if (this.customTheme != null)
				{
					tintedReference.AreThemesExclusive = false;
					tintedReference.Themes = this.customTheme;
				}
				yield return tintedReference;
			}
		}

		/// <summary>
		/// Flattens the references of each catalog in order, with no removal of duplicates.
		/// </summary>
		private IEnumerable<ThemedResourceDictionaryReference> GetTintedResourceDictionaryReferences(IEnumerable<ThemeCatalogBase> catalogs)
		{
			if (catalogs == null) throw new System.ArgumentNullException(nameof(catalogs));
			foreach (var catalog in catalogs)
				foreach (var reference in this.GetTintedResourceDictionaryReferences(catalog))
					yield return reference;
		}

		/// <summary>
		/// Gets the custom theme name, such as "AeroLight" or "OfficeBlue".
		/// </summary>
		/// <value>The custom theme name.</value>
		/// <remarks>
		/// 	<para>If the value is <see langword="null"/> (<see langword="Nothing"/> in Visual Basic) or empty, then all system themes from the <see cref="SourceCatalog"/> are tinted.</para>
		/// 	<para>If the value is not <see langword="null"/> (<see langword="Nothing"/> in Visual Basic) and is non-empty, then only the specific theme is tinted.</para>
		/// </remarks>  
		public string CustomTheme
		{
			get
			{
				// Returns null when no custom theme was given; never an empty string, because the
				// constructors reject one.
				return (this.customTheme != null ? this.customTheme[0] : (string)null);
			}
		}

		/// <summary>
		/// Gets the <see cref="ThemedResourceDictionaryReference"/> instances.
		/// </summary>
		/// <value>The <see cref="ThemedResourceDictionaryReference"/> instances.</value>
		public override IEnumerable<ThemedResourceDictionaryReference> DictionaryReferences
		{
			get
			{
				// A source catalog, when set, is the only catalog tinted.
				if (this.SourceCatalog != null)
					return this.GetTintedResourceDictionaryReferences(this.SourceCatalog);
				// Both the filter and the iterator are lazy, so the registered catalogs are read
				// when the result is enumerated, not when this property is read.
				return this.GetTintedResourceDictionaryReferences(
					ThemeManager.RegisteredCatalogs.Where<ThemeCatalogBase>(c => c is SystemThemeCatalogBase)
				);
			}
		}

		/// <summary>
		/// Gets the source <see cref="ThemeCatalogBase"/> for which tinting is applied.
		/// </summary>
		/// <value>The source <see cref="ThemeCatalogBase"/> for which tinting is applied.</value>
		/// <remarks>
		///		<para>If the <see cref="SourceCatalog"/> is not specified, then all system theme catalogs are tinted.</para>
		/// </remarks>  
		public ThemeCatalogBase SourceCatalog { get; private set; }

		/// <summary>
		/// Gets a list of themes that this catalog handles.
		/// </summary>
		/// <value>A list of themes that this catalog handles.</value>
		public IList<string> Themes
		{
			get
			{
				// Read-only for catalogs built with a custom theme; editing it on others changes
				// what later enumerations request.
				return this.themes;
			}
		}

		/// <summary>
		/// Gets the collection of <see cref="TintGroup"/> instances to apply when this <see cref="TintedThemeCatalog"/> instance yields <see cref="TintedResourceDictionary"/> instances for a given theme.
		/// </summary>
		/// <value>The collection of <see cref="TintGroup"/> instances.</value>
		public TintGroupCollection TintGroups
		{
			get
			{
				return this.tintGroups;
			}
		}

	}
}
