/*
 * Loads and caches the design files of one control theme kept in a single folder. ThemeColors
 * loads ThemeColors.xml once, on first access, with localized names taken from the closest
 * matching culture subfolder. GetControlDesignFor loads "Element_specialization.xml" and falls
 * back to "Element.xml", caching the result for each element and specialization pair.
 * GetControlDesignXmlFor reads the same files as raw text. The gallery icon is read from the base
 * path passed in as pathToIcon, not from the theme folder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Class that handles loading and lookup of designs for controls of the same theme.
    /// </summary>
    public class DictionaryControlDesignProvider : IControlDesignProvider
    {
        /// <summary>
        /// Name of the localized strings file for the theme: "ThemeColors.xml" followed by the
        /// dictionary file extension.
        /// </summary>
        private static readonly string DefaultLocalizedThemeFileName = "ThemeColors.xml" + LocalizedStringsDictionary.FileExtension;

        private readonly string _directoryName;
        private readonly string _controlDesignName;
        /// <summary>
        /// Keyed as "LocalName_specialization"; a null value records that no file was found.
        /// </summary>
        private readonly Dictionary<string, ControlDesign> _controlDesigns = new Dictionary<string, ControlDesign>();
        private readonly Dictionary<string, string> _controlDesignsXml = new Dictionary<string, string>();
        private readonly ICompositionHost _host;
        /// <summary>
        /// Deferred so the color file is read only when ThemeColors is first used. Lazy's default
        /// mode runs TryLoadColors once and replays any exception it throws on later accesses.
        /// </summary>
        private readonly Lazy<ControlColorTable> _colors;

        /// <summary>
        /// Initializes a new instance of the <see cref="DictionaryControlDesignProvider"/> class.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="directoryName">The control design directory path.</param>
        /// <param name="controlDesignName">The control design name.</param>
        /// <param name="pathToIcon">The base path for the directories containing the icons on disk.</param>
        public DictionaryControlDesignProvider(ICompositionHost host, string directoryName, string controlDesignName, string pathToIcon)
        {
            _host = host;
            _directoryName = directoryName;
            _controlDesignName = controlDesignName;
            // This is the ControlThemes root, not the theme folder held in _directoryName.
            PathToControlDesignDirectory = pathToIcon;
            _colors = new Lazy<ControlColorTable>(TryLoadColors);
        }

        /// <inheritdoc/>
        public IControlColorTable ThemeColors
        {
            get { return _colors.Value; }
        }

        /// <summary>
        /// Gets path to directories containing .svgs and .emfs
        /// </summary>
        public string PathToControlDesignDirectory { get; private set; }

        private ControlColorTable TryLoadColors()
        {
            try
            {
                LocalizedStringsDictionary themeDictionary = null;
                // en-US path, returned by the fallback delegate below when no culture folder holds
                // the strings file.
                var defaultFilePath = LongPath.Combine(_directoryName, "en-US", DefaultLocalizedThemeFileName);
                // Tries culture folders with GetLocalizedThemeNamesPath, which yields null when
                // the file is absent, starting from the current UI culture.
                var path = (string)LocalizationHelpers.FindClosestMatchingContainerForResource(_directoryName,
                    GetLocalizedThemeNamesPath,
                    CultureInfo.CurrentUICulture,
                    _ => defaultFilePath);

                // If no strings file exists, themeDictionary stays null and the table loads
                // without localized names.
                if (LongPathFile.Exists(path))
                {
                    themeDictionary = LocalizedStringsDictionary.LoadDictionaryFromPath(path);
                }

                ControlColorTable colors = null;
                var useIDEResourceDictionary = false;
                // Ordinal, case-sensitive comparison, so only a theme named exactly "IDE" sets
                // this flag for the loader.
                if (string.Equals(_controlDesignName, "IDE", StringComparison.Ordinal))
                {
                    useIDEResourceDictionary = true;
                }

                // The color table always comes from the unlocalized ThemeColors.xml in the theme
                // folder itself.
                using (var stream = LongPathFile.OpenRead(LongPath.Combine(_directoryName, "ThemeColors.xml")))
                {
                    colors = ControlColorTable.LoadControlColorTable(stream, _host, themeDictionary, useIDEResourceDictionary);
                    // The display name is looked up under the key "ControlDesignKey", with the
                    // design name also passed to the helper.
                    colors.DisplayName = LocalizationHelpers.GetLocalizedString(themeDictionary, "ControlDesignKey", _controlDesignName);
                }

                return colors;
            }
            catch (FileNotFoundException)
            {
                // A missing ThemeColors.xml makes ThemeColors null; any other exception propagates
                // through the Lazy.
                return null;
            }
        }

        private string GetLocalizedThemeNamesPath(object directory, CultureInfo culture)
        {
            // For culture "de-DE" this checks "<dir>/de-DE/ThemeColors.xml" plus the extension.
            var themeNames = LongPath.Combine((string)directory, culture.Name, DefaultLocalizedThemeFileName);
            return LongPathFile.Exists(themeNames) ? themeNames : null;
        }

        /// <inheritdoc/>
        public ControlDesign GetControlDesignFor(System.Xml.Linq.XName elementName, string specialization)
        {
            // A null specialization is treated as empty, so null and "" share a single cache
            // entry.
            specialization ??= string.Empty;

            // For element "Button" with specialization "Round" the key is "Button_Round"; with no
            // specialization it is "Button_".
            var specializationKey = $"{elementName.LocalName}_{specialization}";
            if (!_controlDesigns.TryGetValue(specializationKey, out var designForSpecialization))
            {
                // With an empty specialization only the plain "Button.xml" is tried.
                if (!string.IsNullOrEmpty(specialization))
                {
                    try
                    {
                        designForSpecialization = ControlDesign.LoadFrom(LongPath.Combine(_directoryName, elementName.LocalName + "_" + specialization + ".xml"));
                    }
                    catch (FileNotFoundException)
                    {
                    }
                }

                // Falls back to the element's generic design when the specialized file is absent.
                if (designForSpecialization == null)
                {
                    try
                    {
                        designForSpecialization = ControlDesign.LoadFrom(LongPath.Combine(_directoryName, elementName.LocalName + ".xml"));
                    }
                    catch (FileNotFoundException)
                    {
                    }
                }

                // Misses are cached too, so a missing file is not looked for again on later calls.
                _controlDesigns.Add(specializationKey, designForSpecialization);
            }

            return designForSpecialization;
        }

        /// <inheritdoc/>
        public NineGrid GetControlDesignGalleryIcon()
        {
            try
            {
                // Reads galleryIcon_9Grid.xml from the ControlThemes root, so every theme of one
                // ContentDesignProvider reads the same file.
                using (var stream = LongPathFile.OpenRead(LongPath.Combine(PathToControlDesignDirectory, "galleryIcon_9Grid.xml")))
                {
                    // Uses the first design loaded under the "galleryIcon" name as the nine-grid
                    // source.
                    var controlDesign = ControlDesign.LoadFrom(stream, "galleryIcon");
                    return new NineGrid
                    {
                        DataSource = controlDesign.First()
                    };
                }
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                // Any exception the helper says to catch is wrapped in a user-visible error, with
                // the original kept as the inner exception.
                throw new UserVisibleException(LocalizedStrings.ControlDesignGalleryIcon_FailureMessage, ex);
            }
        }

        /// <inheritdoc/>
        public string GetControlDesignXmlFor(System.Xml.Linq.XName elementName, string specialization)
        {
            // Treats null as empty, like GetControlDesignFor.
            specialization ??= string.Empty;

            var designXml = string.Empty;

            if (!_controlDesignsXml.TryGetValue(specialization, out designXml))
            {
                if (!string.IsNullOrEmpty(specialization))
                {
                    try
                    {
                        designXml = LongPathFile.ReadAllText(LongPath.Combine(_directoryName, elementName.LocalName + "_" + specialization + ".xml"));
                    }
                    catch (FileNotFoundException)
                    {
                    }
                }

                // An empty specialized file is handled the same as a missing one, falling back to
                // "Element.xml".
                if (string.IsNullOrEmpty(designXml))
                {
                    try
                    {
                        designXml = LongPathFile.ReadAllText(LongPath.Combine(_directoryName, elementName.LocalName + ".xml"));
                    }
                    catch (FileNotFoundException)
                    {
                    }
                }
            }

            // Returns an empty string when neither file exists.
            return designXml;
        }
    }
}
