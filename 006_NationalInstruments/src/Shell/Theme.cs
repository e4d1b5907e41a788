/*
 * Builds a WPF resource dictionary for an optionally named theme by merging packaged XAML
 * dictionaries. It also makes sure the running application's resources define the IdeFont and
 * DiagramFont families that styles look up. The result is null when no resource URI could be
 * built.
 */
using System.Windows.Media;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Shell
{
	/// <summary>
	/// Utility class for Theme and Color-related material
	/// </summary>
	public static class Theme
	{
		/// <summary>
		/// Return the theme resources
		/// </summary>
		public static ResourceDictionary GetThemeResources(string themeName)
		{
			ResourceDictionary result = null;
			var files = new string[]
			{
				"DockableWindows.xaml"
			};
			// A blank name gives no prefix, so "Dark" loads Dark_DockableWindows.xaml.
			var themePrefix = string.IsNullOrWhiteSpace(themeName) ? string.Empty : themeName + "_";

			foreach(var file in files)
			{
				var uri = ResourceHelpers.MakeResourceUri(null, "pack://application:,,,/NationalInstruments.LabVIEW.SolviVio;component/Themes/" + themePrefix + file);
				// A null URI skips the file, and the result is only created once a URI exists.
				if(uri != null)
				{
					if(result == null)
						result = new ResourceDictionary();
					var resource = new ResourceDictionary() { Source = uri };
					result.MergedDictionaries.Add(resource);
				}
			}

			// Register the font family aliases as global resources so that styles can find them
			if(Application.Current != null && Application.Current.TryFindResource("IdeFont") == null)
			{
				// Only set when the key doesn't already resolve, so an existing definition is
				// kept.
				var idefontfamily = new FontFamily(SMFont.WpfDefaultFontFamily);
				Application.Current.Resources["IdeFont"] = idefontfamily;
			}

			// Skipped without a running application.
			if(Application.Current != null && Application.Current.TryFindResource("DiagramFont") == null)
			{
				var diagfontfamily = new FontFamily(StockDiagramGeometries.DiagramFontFamilyName);
				Application.Current.Resources["DiagramFont"] = diagfontfamily;
			}

			return result;
		}
	}
}
