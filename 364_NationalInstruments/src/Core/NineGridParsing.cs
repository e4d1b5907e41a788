using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Resources;
using System.Xml;
using System.Xml.Serialization;
using NationalInstruments.Controls;
using NationalInstruments.Core.IO;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Class to parse / load nine grid path lists
    /// </summary>
    public static class NineGridParsing
    {
        /// <summary>
        /// The file extension of nine grid path lists.
        /// </summary>
        public const string NineGridPathExtension = ".xml";

        /// <summary>
        /// Parses the Uri.
        /// </summary>
        /// <param name="location">The location.</param>
        public static Uri ParseUri(string location)
        {
            var strs = location.Split(';');
            var newLocation = strs[0];
            // Split always yields at least one element, so this branch always runs.
            if (strs.Count() >= 1)
            {  
                // Exactly one semicolon marks an assembly-qualified resource path that must be
                // kept whole; with two or more semicolons only the first segment survives unless
                // it starts with component/.
                if (strs.Count() == 2)  // There is one semicolon
                {
                    // This is an assembly + resource path, join it back up.
                    newLocation = strs[0] + ";" + strs[1];
                }
                else if (strs[0].StartsWith("component/", StringComparison.OrdinalIgnoreCase))
                {
                    // the location if no assembly is present should be component ex. component/NationalInstruments.Transitions.dll/lvtransitions/...
                    newLocation = location;
                }
                else // we're just a uri
                {
                    newLocation = strs[0];
                }
            }
            if (!newLocation.StartsWith("pack://", StringComparison.OrdinalIgnoreCase) && newLocation.StartsWith("/", StringComparison.OrdinalIgnoreCase))
            {
                newLocation = "pack://application:,,," + newLocation;
            }

            return new Uri(newLocation, UriKind.RelativeOrAbsolute);
        }

        /// <summary>
        /// Parses the Uri and Key.
        /// </summary>
        /// <param name="location">The location.</param>
        /// <param name="key">the name.</param>
        public static Uri ParseUriAndKey(string location, out string key)
        {
            // Location somestring
            // Pack://somestring;componentsomestring;Key
            if (string.IsNullOrEmpty(location))
            {
                key = string.Empty;
                return null;
            }
            // Format is "Key;location" or "Key;Assembly;component/path"; the key, when present, is
            // always the first segment.
            var strs = location.Split(';');
            var newLocation = strs[0];
            key = string.Empty; // default to no key
            if (strs.Count() >= 2)
            {
                // Two semicolons: the first segment is the key and the last two are rejoined as
                // the assembly-qualified path.
                if (strs.Count() == 3)
                {
                    newLocation = strs[1] + ";" + strs[2];
                    key = strs[0];
                }
                else if (strs[1].StartsWith("component/", StringComparison.OrdinalIgnoreCase))
                {
                    // A second segment starting with component/ keeps the whole string as the
                    // location and leaves the key empty.
                    newLocation = location;
                }
                else
                {
                    newLocation = strs[1];
                    key = strs[0];
                }
            }

            // A single segment yields that segment as location with an empty key; an empty
            // location returns null.
            if (!string.IsNullOrEmpty(newLocation))
            {
                if (!newLocation.StartsWith("pack://", StringComparison.OrdinalIgnoreCase) && newLocation.StartsWith("/", StringComparison.OrdinalIgnoreCase))
                {
                    newLocation = "pack://application:,,," + newLocation;
                }

                return new Uri(newLocation, UriKind.RelativeOrAbsolute);
            }

            return null;
        }

        /// <summary>
        /// Loads to platform image.
        /// </summary>
        /// <param name="location">The path.</param>
        public static PlatformImage LoadToImage(Uri location)
        {
            return LoadToImage(location, null);
        }

        /// <summary>
        /// Loads to platform image.
        /// </summary>
        /// <param name="location">The location.</param>
        /// <param name="xmlImageData">If image data has already been loaded, use it to create the image</param>
        public static PlatformImage LoadToImage(Uri location, string xmlImageData)
        {
            return LoadToImage(location, null, null, xmlImageData, SMStretch.None);
        }

        /// <summary>
        /// Loads to platform image.
        /// </summary>
        /// <param name="location">The path.</param>
        /// <param name="imageSize">Size of the image.</param>
        /// <param name="maskBrush">Paint the image with the mask brush. The opacity will be
        /// maintained, but the fill/stroke are replaced.</param>
        public static PlatformImage LoadToImage(Uri location, SMSize? imageSize, PlatformBrush maskBrush)
        {
            return LoadToImage(location, imageSize, maskBrush, null, SMStretch.None);
        }

        /// <summary>
        /// Loads to platform image.
        /// </summary>
        /// <param name="location">The path.</param>
        /// <param name="imageSize">Size of the image.</param>
        /// <param name="maskBrush">Paint the image with the mask brush. The opacity will be
        /// maintained, but the fill/stroke are replaced.</param>
        /// <param name="stretch">Should the image be streched to fit the size or clipped</param>
        public static PlatformImage LoadToImage(Uri location, SMSize? imageSize, PlatformBrush maskBrush, SMStretch stretch)
        {
            return LoadToImage(location, imageSize, maskBrush, null, stretch);
        }

        private static PlatformImage LoadToImage(Uri location, SMSize? imageSize, PlatformBrush maskBrush, string imageData, SMStretch stretch)
        {
            // Returned unchanged when the nine-grid data fails to load a source.
            var returnImage = PlatformImage.NullImage;

            // Is it a nine grid path list?
            if (location != null && LongPath.GetExtension(location.ToString()).Equals(NineGridPathExtension, StringComparison.OrdinalIgnoreCase))
            {
                var gridData = new NineGridData();
                if (string.IsNullOrEmpty(imageData))
                {
                    gridData.LoadImage(location);
                }
                else
                {
                    gridData.LoadImage(location, imageData);
                }
                
                if (gridData.Source != null)
                {
                    // Null or transparent masks are ignored so the image keeps its own fill and
                    // stroke colors.
                    if (maskBrush != PlatformBrush.NullBrush &&
                        maskBrush != PlatformBrushes.Transparent)
                    {
                        gridData.MaskBrush = maskBrush;
                    }

                    // Stretch applies only when an explicit size is also given; otherwise the
                    // image is rendered at its natural size.
                    if ((imageSize != null) && stretch != SMStretch.None)
                    {
                        gridData.Stretch = (System.Windows.Media.Stretch)stretch;
                        gridData.HorizontalAlignment = HorizontalAlignment.Stretch;
                        gridData.VerticalAlignment = VerticalAlignment.Stretch;                        
                    }

                    // Without an explicit size the image's own size is used.
                    returnImage = RenderData.NineGridToImage(gridData, (SMSize)(imageSize ?? gridData.ImageSize));
                }
            }
            else // try the rest of the normal image types
            {
                if (string.IsNullOrEmpty(imageData))
                {
                    returnImage = ResourceHelpers.LoadBitmapImage(location);
                }
                else
                {
                    returnImage = ResourceHelpers.LoadBitmapImageFromString(location, imageData);
                }
            }

            return returnImage;
        }

        /// <summary>
        /// Loads to Vector Image from an embedded or relative Uri.
        /// </summary>
        /// <param name="location">The location.</param>        
        /// <returns>The first <see cref="NineGridPathList"/> in the NineGridDictionary</returns>
        public static NineGridPathList LoadVectorImage(Uri location)
        {
            var dictionary = LoadDictionary(location);
            // The cast throws when the first item is a text or image source rather than a path
            // list.
            return dictionary != null ? (NineGridPathList)dictionary.Items.FirstOrDefault() : null;
        }

        /// <summary>
        /// Parses (loads) to Nine Grid Path List.
        /// </summary>
        /// <param name="stream">The stream</param>
        /// <param name="resourceName">The resource name used for cached lookups</param>        
        /// <returns>The <see cref="NineGridPathList"/>
        /// </returns>
        public static NineGridSource ParseNineGridPathList(Stream stream, string resourceName)
        {
            return ParseNineGridSource(stream, resourceName);
        }

        /// <summary>
        /// Parses (loads) to Nine Grid Source.
        /// </summary>
        /// <param name="stream">The stream</param>
        /// <param name="resourceName">The resource name used for cached lookups</param>        
        /// <returns>The first <see cref="NineGridSource"/> in the NineGridDictionary
        /// </returns>
        public static NineGridSource ParseNineGridSource(Stream stream, string resourceName)
        {
            var dictionary = LoadDictionary(stream, resourceName);
            return dictionary != null ? dictionary.Items.FirstOrDefault() : null;
        }

        /// <summary>
        /// Loads to Vector Image from a given type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="resourcePath">The full path to the vector image, based on type.  
        /// This includes the interal resource path, until the default assembly packing path.  
        /// For example if type = typeof(Windows), and resourcePath = 
        ///         /NationalInstruments.Controls;component/themes/images/Foobar.xaml
        ///  Then the full resource path would be
        ///         NationalInstruments.Controls.Themes.Images.Foobar.xaml
        ///</param>        
        /// <returns>The first <see cref="NineGridPathList"/> in the NineGridDictionary</returns>
        public static NineGridPathList LoadVectorImage(Type type, string resourcePath)
        {            
            return (NineGridPathList)LoadNineGridSource(type, resourcePath);
        }

        /// <summary>
        /// Loads to Nine Grid Source from a given type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="resourcePath">The full path to the vector image, based on type.  
        /// This includes the interal resource path, until the default assembly packing path.  
        /// For example if type = typeof(Windows), and resourcePath = 
        ///         /NationalInstruments.Controls;component/themes/images/Foobar.xaml
        ///  Then the full resource path would be
        ///         NationalInstruments.Controls.Themes.Images.Foobar.xaml
        ///</param>        
        /// <returns>The first <see cref="NineGridPathList"/> in the NineGridDictionary</returns>
        public static NineGridSource LoadNineGridSource(Type type, string resourcePath)
        {
            var source = InternalLoadNineGridSource(type, resourcePath);
            if (source != null)
            {
                return source;
            }
            var dictionary = LoadDictionary(type, resourcePath);
            return dictionary != null ? dictionary.Items.FirstOrDefault() : null;
        }

        /// <summary>
        /// Loads to Vector Image from a given data string ( without the resource path ), and key.
        /// </summary>
        /// <param name="imageXml">The image data as a string</param>
        /// <param name="resourceName">The internal dictionary key, or resource path</param>        
        /// <returns>The first <see cref="NineGridPathList"/> in the NineGridDictionary</returns>
        public static NineGridPathList LoadVectorImage(string imageXml, string resourceName)
        {
            return (NineGridPathList)LoadNineGridSource(imageXml, resourceName);
        }

        /// <summary>
        /// Loads to Nine Grid Source from a given data string ( without the resource path ), and key.
        /// </summary>
        /// <param name="imageXml">The image data as a string</param>
        /// <param name="resourceName">The internal dictionary key, or resource path</param>        
        /// <returns>The first <see cref="NineGridPathList"/> in the NineGridDictionary</returns>
        public static NineGridSource LoadNineGridSource(string imageXml, string resourceName)
        {
            // The XML text is encoded as UTF-8 before parsing.
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(imageXml)))
            {
                return LoadNineGridSource(stream, resourceName);
            }
        }

        /// <summary>
        /// Writes the XML as a 9 grid source.
        /// </summary>
        /// <param name="textSource">The source to write to the stream.</param>
        /// <param name="stream">The stream.</param>
        public static void WriteSource(TextSource textSource, Stream stream)
        {
            InternalWriteNineGridSource(textSource, stream, DefaultTextDataSerializer);
        }

        /// <summary>
        /// Writes the 9 grid path list as XML.
        /// </summary>
        /// <param name="pathList">The path list.</param>
        /// <param name="stream">The stream.</param>
        public static void WriteNineGridPathList(NineGridPathList pathList, Stream stream)
        {
            InternalWriteNineGridSource(pathList, stream, DefaultPathDataSerializer);
        }

        private static XmlSerializer DefaultPathDataSerializer
        {
            get
            {
                return _pathDataSerializer.Value;
            }
        }

        private static XmlSerializer DefaultTextDataSerializer
        {
            get
            {
                return _textDataSerializer.Value;
            }
        }

        private static XmlSerializer DefaultNineGridDictionarySerializer
        {
            get
            {
                return _nineGridDictionarySerializer.Value;
            }
        }

        private static XmlSerializer ControlDesignSerializer
        {
            get
            {
                return _controlDesignSerializer.Value;
            }
        }

        private static XmlSerializer DefaultThemeColorDictionarySerializer
        {
            get
            {
                return _themeColorDictionarySerializer.Value;
            }
        }

        /// <summary>
        /// A cached file entry is dropped when its last-write time differs from the recorded one,
        /// so edited files reload on the next request; a path never seen before compares against
        /// the default time and is recorded.
        /// </summary>
        private static void UpdateFileCacheInfo(Uri location)
        {
            try
            {
                // Callers already hold this lock; the nested lock is reentrant on the same thread.
                lock (_lock)
                {
                    // The caches are keyed by the full URI string, and a dictionary's entries by "Key;<URI>".
                    var key = location.ToString();
                    DateTime existingFileTime;
                    _fileWriteCacheTimes.TryGetValue(key, out existingFileTime);
                    var lastWriteTime = LongPathFile.GetLastWriteTimeUtc(location.AbsolutePath);
                    if (lastWriteTime != existingFileTime)
                    {
                        _loadedDictionaries.Remove(key);
                        _loadedData.Remove(key);
                        foreach (var itemKey in _loadedData.Keys.Where(k => k.EndsWith(";" + key, StringComparison.Ordinal)).ToList())
                        {
                            _loadedData.Remove(itemKey);
                        }
                        _fileWriteCacheTimes[key] = lastWriteTime;
                    }
                }
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
            }
        }
        
        /// <summary>
        /// Loads the text source, cached by the resource name.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="resourceName">Name: used for scripted cached lookups.</param>
        public static NineGridSource ParseTextSource(Stream stream, string resourceName)
        {
            lock (_lock)
            {
                NineGridSource dict;

                // A cache hit returns the shared cached instance itself, while a fresh parse
                // returns a clone, so callers may receive either and must not mutate the result.
                if (_loadedData.TryGetValue(resourceName, out dict))
                {
                    return dict;
                }

                dict = (NineGridSource)DefaultTextDataSerializer.Deserialize(stream);
                dict.PostParseFixup();

                // An empty name parses without caching; a null name throws from the dictionary
                // lookup above.
                if (!string.IsNullOrEmpty(resourceName))
                {
                    _loadedData.Add(resourceName, dict);
                }

                return dict.Clone();
            }
        }

        // Call this method to read in the NineGridPathXml.  
        // This method will cache the parsed source by resource name.
        private static NineGridSource InternalParseSource(Stream stream, string resourceName, XmlSerializer serializer)
        {
            lock (_lock)
            {
                NineGridSource dict;

                // As in ParseTextSource, a cached hit returns the shared instance and only a fresh
                // parse returns a clone.
                if (_loadedData.TryGetValue(resourceName, out dict))
                {
                    return dict;
                }

                dict = (NineGridSource)serializer.Deserialize(stream);
                dict.PostParseFixup();

                if (!string.IsNullOrEmpty(resourceName))
                {
                    _loadedData.Add(resourceName, dict);
                }

                return dict.Clone();
            }
        }

        private static void InternalWriteNineGridSource(NineGridSource pathList, Stream stream, XmlSerializer serializer)
        {
            serializer.Serialize(stream, pathList);
        }

        private static NineGridSource InternalLoadNineGridSource(Type type, string resourcePath)
        {
            lock (_lock)
            {
                // A resource path with one semicolon is "Key;path", where the key selects an entry
                // inside an embedded dictionary.
                var subStrings = resourcePath.Split(';');
                var resourceName = ResourceHelpers.MakeEmbeddedResourceName(type, resourcePath);
                var dictionaryLocation = type.Assembly.GetName().Name + "." + resourceName;
                var dictionaryAndName = dictionaryLocation;

                if (subStrings.Count() == 2)
                {
                    // The cache key matches the "Key;dictionaryName" form that LoadDictionary uses
                    // when registering entries.
                    dictionaryAndName = subStrings[0] + ";" + dictionaryLocation;
                }

                NineGridSource cachedSource;
                if (_loadedData.TryGetValue(dictionaryAndName, out cachedSource))
                {
                    // A cached null means an earlier lookup failed, and it is returned without
                    // retrying.
                    return cachedSource != null ? cachedSource.Clone() : null;
                }

                if (subStrings.Count() == 2)
                {
                    // Try to find it in the embedded dictionary
                    var asmDictionaryStream = type.Assembly.GetManifestResourceStream(resourceName);
                    // The keyed lookup is tried first; when the embedded resource exists, the
                    // entry comes only from the dictionary even if the key is absent.
                    if (asmDictionaryStream != null)
                    {
                        // This is a dictionary, so load the image from the dictionary
                        return LoadFromVectorDictionary(asmDictionaryStream, dictionaryLocation, subStrings[0]);
                    }
                }

                // Try to find it as an embedded resource
                var resourceStream = type.Assembly.GetManifestResourceStream(resourceName);

                if (resourceStream != null)
                {
                    // Without a key, the embedded resource is parsed directly and its first item
                    // is returned.
                    return LoadNineGridSource(resourceStream, dictionaryLocation);
                }

                // The last fallback resolves the path as a pack URI when no embedded resource
                // matches.
                return InternalLoadNineGridSource(ResourceHelpers.MakeResourceUri(type, resourcePath));
            }
        }

        /// <summary>
        /// Loads a Nine Grid Source from a Dictionary
        /// </summary>
        /// <param name="dictionaryStream">The dictionary stream</param>
        /// <param name="dictionaryName">The dictionary name</param>
        /// <param name="resourceName">The specific data within the dictionary to load</param>
        public static NineGridSource LoadFromVectorDictionary(Stream dictionaryStream, string dictionaryName, string resourceName)
        {
            lock (_lock)
            {
                // Load the dictionary, putting it in the list.
                LoadDictionary(dictionaryStream, dictionaryName);

                NineGridSource item = null;

                var combinedKey = resourceName + ";" + dictionaryName;
                // Entries are found only when LoadDictionary registered them, which requires both
                // a non-empty dictionary name and a non-empty item key.
                _loadedData.TryGetValue(combinedKey, out item);

                return item != null ? item.Clone() : item;
            }
        }

        /// <summary>
        /// Loads a Control Design from a Dictionary Data
        /// </summary>
        /// <param name="themeData">The data of the theme</param>
        /// <param name="key">The key value for the stored theme</param>
        /// <returns>The Control Design Dictionary</returns>
        public static ControlDesignDictionary LoadThemeXml(string themeData, string key)
        {
            lock (_lock)
            {
                ControlDesignDictionary cachedTheme;
                // A cached theme is returned as the shared instance, not a clone.
                if (!string.IsNullOrEmpty(key) && _loadedThemes.TryGetValue(key, out cachedTheme))
                {
                    return cachedTheme;
                }

                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(themeData)))
                {
                    return LoadTheme(stream, key);
                }
            }
        }

        /// <summary>
        /// Loads the designer theme.
        /// </summary>
        /// <param name="fileName">The location.</param>
        public static ControlDesignDictionary LoadTheme(string fileName)
        {
            lock (_lock)
            {
                ControlDesignDictionary cachedTheme;
                if (_loadedThemes.TryGetValue(fileName, out cachedTheme))
                {
                    return cachedTheme;
                }

                using (var stream = LongPathFile.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    return LoadTheme(stream, fileName);
                }
            }
        }

        /// <summary>
        /// Loads the theme colors from the specified location.
        /// </summary>
        /// <param name="location">The location.</param>
        public static ColorTableDictionary LoadThemeColors(Uri location)
        {
            lock (_lock)
            {
                ColorTableDictionary cachedDictionary;
                var dictionaryKey = location.ToString();
                if (_loadedColorDictionaries.TryGetValue(dictionaryKey, out cachedDictionary))
                {
                    return cachedDictionary;
                }

                // File URIs are read from disk; all others are resolved as application resources.
                if (location.IsFile)
                {
                    using (var stream = LongPathFile.OpenRead(location.AbsolutePath))
                    {
                        return LoadThemeColors(stream, dictionaryKey);
                    }
                }

                var resourceInfo = Application.GetResourceStream(location);

                return resourceInfo != null
                    ? LoadThemeColors(resourceInfo.Stream, dictionaryKey)
                    : null;
            }
        }

        /// <summary>
        /// Loads the theme colors from the specified stream.
        /// </summary>
        /// <param name="dictionaryStream">The dictionary stream.</param>
        /// <param name="dictionaryName">>The dictionary name.</param>
        public static ColorTableDictionary LoadThemeColors(Stream dictionaryStream, string dictionaryName)
        {
            lock (_lock)
            {
                try
                {
                    if (!string.IsNullOrEmpty(dictionaryName))
                    {
                        ColorTableDictionary cachedDictionary;
                        if (_loadedColorDictionaries.TryGetValue(dictionaryName, out cachedDictionary))
                        {
                            return cachedDictionary;
                        }
                    }

                    var dictionary =
                        (ColorTableDictionary)
                            DefaultThemeColorDictionarySerializer.Deserialize(dictionaryStream);

                    // A null or empty name skips caching, so every such call parses again.
                    if (dictionary != null && !string.IsNullOrEmpty(dictionaryName))
                    {
                        _loadedColorDictionaries.Add(dictionaryName, dictionary);
                    }

                    return dictionary;
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    // Gracefully fail if we can't load the colors here.
                }

                return null;
            }
        }

        /// <summary>
        /// Adds the theme colors to resource dictionary.
        /// </summary>
        /// <param name="colors">The colors.</param>
        /// <param name="dictionary">The resource dictionary to add the colors to.</param>
        public static void AddThemeColorsToResourceDictionary(ColorTableList colors, ResourceDictionary dictionary)
        {
            foreach (var brush in colors.ThemePalette.Brushes)
            {
                // Add throws on a key already present in the resource dictionary.
                dictionary.Add(brush.Key, brush.Value);
            }
        }

        /// <summary>
        /// Load Color Table from location. Returns null if the ColorTable
        /// is not defined at the specified relative location.
        /// </summary>
        /// <param name="location">The location.</param>
        public static ColorTable LoadColorTableFromLocation(Uri location)
        {
            var colorTable = new ColorTable();
            var themeColors = LoadThemeColors(location);
            var colorList = themeColors != null ? themeColors.ColorThemes.FirstOrDefault() : null;
            if (colorList != null)
            {
                foreach (var brush in colorList.ThemePalette.Brushes)
                {
                    colorTable.SetBrush(brush.Key, brush.Value);
                }
                // A theme that defines no brushes returns null, the same as a missing theme.
                if (colorTable.Brushes.Any())
                {
                    return colorTable;
                }
            }
            return null;
        }

        /// <summary>
        /// Loads control design from path.
        /// </summary>
        /// <param name="path">The path.</param>
        public static ControlDesign LoadControlDesignFromFile(string path)
        {
            ControlDesign controlDesign = null;
            if (!string.IsNullOrEmpty(path))
            {
                // A path that is not a well-formed URI returns null without being loaded.
                if (Uri.IsWellFormedUriString(path, UriKind.RelativeOrAbsolute))
                {
                    controlDesign = ControlDesign.LoadControlDesignFromUri(ParseUri(path));
                }
                return controlDesign;
            }
            return null;
        }

        /// <summary>
        /// Loads the theme from the stream.  
        /// </summary>
        /// <param name="dictionaryStream">The dictionary stream.</param>
        /// <param name="dictionaryName">Name: used for scripted cached lookups.</param>
        public static ControlDesignDictionary LoadTheme(Stream dictionaryStream, string dictionaryName)
        {
            lock (_lock)
            {
                ControlDesignDictionary dictionary = null;

                if (!string.IsNullOrEmpty(dictionaryName) && _loadedThemes.TryGetValue(dictionaryName, out dictionary))
                {
                    return dictionary;
                }

                try
                {
                    if (dictionaryStream != null)
                    {
                        dictionary = (ControlDesignDictionary)ControlDesignSerializer.Deserialize(dictionaryStream);

                        if (dictionary != null)
                        {
                            foreach (var designDictionary in dictionary.Items)
                            {
                                foreach (var source in designDictionary.Items)
                                {
                                    // Each source gets both palettes after fixup, so its colors
                                    // can resolve against its own dictionary first and then
                                    // against the theme.
                                    source.PostParseFixup();
                                    // now add the local colors here.
                                    source.LocalPalette = designDictionary.LocalPalette;
                                    source.ThemePalette = dictionary.ThemePalette;
                                }
                            }

                            // A failed parse is not cached, so a later call with the same name
                            // tries again.
                            if (!string.IsNullOrEmpty(dictionaryName))
                            {
                                _loadedThemes.Add(dictionaryName, dictionary);
                            }
                        }
                    }
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    dictionary = null;
                }
                return dictionary;
            }
        }

        /// <summary>
        /// Loads the dictionary of nine grid sources from a stream
        /// </summary>
        /// <param name="dictionaryStream">The dictionary stream.</param>
        /// <param name="dictionaryName">the name of the dictionary stream, usually the location filename.</param>
        public static NineGridDictionary LoadDictionary(Stream dictionaryStream, string dictionaryName)
        {
            lock (_lock)
            {
                NineGridDictionary dictionary = null;
                // A null name throws here; the result is cached even when it is null, so a failed
                // parse is never retried under the same name.
                if (_loadedDictionaries.TryGetValue(dictionaryName, out dictionary))
                {
                    // If the dictionary is already loaded no reason to go through
                    // deserializing the string again.  Just get out!
                    return dictionary;
                }

                try
                {
                    if (dictionaryStream != null)
                    {
                        try
                        {
                            // A stream that is not a dictionary makes the serializer throw, and
                            // the stream is rewound so it can be parsed again as a single path
                            // list.
                            dictionary = (NineGridDictionary)DefaultNineGridDictionarySerializer.Deserialize(dictionaryStream);
                        }
                        catch (InvalidOperationException)
                        {
                            // try and see if it's a single path list instead.
                            dictionaryStream.Seek(0, SeekOrigin.Begin);
                        }
                        
                        // A lone path list is wrapped in a new dictionary and is not cached by
                        // itself, because an empty resource name is passed.
                        if (dictionary == null)
                        {
                            var dataSource = InternalParseSource(dictionaryStream, string.Empty, DefaultPathDataSerializer);
                            if (dataSource != null)
                            {
                                dictionary = new NineGridDictionary();
                                dictionary.Items.Add(dataSource);
                            }
                        }

                        if (dictionary != null)
                        {
                            foreach (var nineGridSource in dictionary.Items)
                            {
                                nineGridSource.PostParseFixup();
                                
                                if (!string.IsNullOrEmpty(dictionaryName) && !string.IsNullOrEmpty(nineGridSource.Key))
                                {
                                    // The combined key "ItemKey;dictionaryName" is how
                                    // LoadFromVectorDictionary and the keyed embedded lookup find
                                    // single entries; Add throws on a duplicate, which is caught
                                    // and turns the whole dictionary load into null.
                                    var combinedKey = nineGridSource.Key + ";" + dictionaryName;
                                    _loadedData.Add(combinedKey, nineGridSource);
                                }
                                // now add the local colors here.
                                nineGridSource.LocalPalette = dictionary.LocalPalette;
                            }
                        }
                    }
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    dictionary = null;
                }
                if (!string.IsNullOrEmpty(dictionaryName))
                {
                    // The dictionary is always cached under its name, even when null, so a failure
                    // is cached too.
                    _loadedDictionaries.Add(dictionaryName, dictionary);
                }

                return dictionary;
            }
        }

        /// <summary>
        /// Save the nine grid source.
        /// </summary>
        /// <param name="dictionary">The dictionary to save</param>
        /// <param name="xmlWriter">The xml writer to serialize to</param>
        public static void SaveDictionary(this NineGridDictionary dictionary,
            XmlWriter xmlWriter)
        {
            DefaultNineGridDictionarySerializer.Serialize(xmlWriter, dictionary);
        }

        /// <summary>
        /// Loads the theme dictionary of nine grid sources from a stream
        /// </summary>
        /// <param name="dictionaryStream">The dictionary stream.</param>
        /// <param name="dictionaryName">the name of the dictionary stream, usually the location filename.</param>
        public static ControlDesignDictionary LoadThemeDictionary(Stream dictionaryStream, string dictionaryName)
        {
            lock (_lock)
            {
                ControlDesignDictionary dictionary;
                // A null name throws; as with LoadDictionary, a null result is cached and never
                // retried.
                if (_loadedThemes.TryGetValue(dictionaryName, out dictionary))
                {
                    // If the dictionary is already loaded no reason to go through
                    // deserializing the string again.  Just get out!
                    return dictionary;
                }

                try
                {
                    if (dictionaryStream != null)
                    {
                        dictionary = (ControlDesignDictionary)ControlDesignSerializer.Deserialize(dictionaryStream);

                        if (dictionary != null)
                        {
                            foreach (var designDictionary in dictionary.Items)
                            {
                                foreach (var pathList in designDictionary.Items)
                                {
                                    pathList.PostParseFixup();
                                }
                            }
                        }
                    }
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    dictionary = null;
                }

                if (!string.IsNullOrEmpty(dictionaryName))
                {
                    _loadedThemes.Add(dictionaryName, dictionary);
                }

                return dictionary;
            }
        }

        /// <summary>
        /// Loads from embedded resources the dictionary provided.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="dictionaryName">Name of the dictionary (this should be a path - NOT a file name - imagine this path as NationalInstruments.Controls.Themes... unless it starts with a /).  
        /// Non-path resources are not loaded and will result in a null NineGridDictionary return value</param>
        public static NineGridDictionary LoadDictionary(Type type, string dictionaryName)
        {
            var assemblyResource = dictionaryName;
            if (assemblyResource.StartsWith("/", StringComparison.OrdinalIgnoreCase))
            {
                assemblyResource = assemblyResource.Substring(1);
            }

            // The resource name is built from the type's namespace, so "/themes/a.xml" with
            // namespace N becomes "N.themes.a.xml"; it is case-sensitive.
            assemblyResource = type.Namespace + "." + assemblyResource.Replace('/', '.');

            var resourceStream = type.Assembly.GetManifestResourceStream(assemblyResource);

            if (resourceStream != null)
            {
                var dictionary = LoadDictionary(resourceStream, assemblyResource);

                // A clone is returned so callers cannot change the cached dictionary.
                return dictionary != null ? dictionary.Clone() : null;
            }

            // When no embedded resource matches, the name is retried as a pack URI.
            return LoadDictionary(ResourceHelpers.MakeResourceUri(type, dictionaryName));
        }

        /// <summary>
        /// Loads the dictionary of nine grid sources from a string.
        /// </summary>
        /// <param name="xmlData">The xmlData.</param>
        /// <param name="locationName">the name of the dictionary stream, usually the location filename.</param>
        public static NineGridDictionary LoadDictionary(string xmlData, string locationName)
        {
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(xmlData)))
            {
                return LoadDictionary(stream, locationName);
            }
        }

        /// <summary>
        /// Loads the dictionary of nine grid sources from relative location.
        /// </summary>
        /// <param name="location">The location.</param>
        /// <returns>Dictionary of NineGridSources or null if fail or not dictionary.</returns>
        public static NineGridDictionary LoadDictionary(Uri location)
        {
            if (location == null)
            {
                return null;
            }

            lock (_lock)
            {
                try
                {
                    if (location.IsFile)
                    {
                        // Checked before the cache lookup, so a file changed on disk evicts its
                        // stale entry first.
                        UpdateFileCacheInfo(location);
                    }

                    NineGridDictionary cachedDictionary;
                    if (_loadedDictionaries.TryGetValue(location.ToString(), out cachedDictionary))
                    {
                        // A cached null marks a location that failed earlier, and it is returned
                        // without retrying.
                        return cachedDictionary != null ? cachedDictionary.Clone() : null;
                    }

                    if (location.IsFile)
                    {
                        using (var stream = LongPathFile.OpenRead(location.AbsolutePath))
                        {
                            var dictionary = LoadDictionary(stream, location.ToString());

                            return dictionary != null ? dictionary.Clone() : null;
                        }
                    }

                    var resourceInfo = Application.GetResourceStream(location);
                    if (resourceInfo != null)
                    {
                        var dictionary = LoadDictionary(resourceInfo.Stream, location.ToString());

                        return dictionary != null ? dictionary.Clone() : null;
                    }

                    // mark it as not found
                    _loadedDictionaries[location.ToString()] = null;
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    // mark it as not found
                    _loadedDictionaries[location.ToString()] = null;
                }
                return null;
            }
        }

        /// <summary>
        /// Loads the theme dictionary of nine grid sources from relative location.
        /// </summary>
        /// <param name="location">The location.</param>
        /// <returns>Dictionary of NineGridSources or null if fail or not dictionary.</returns>
        public static ControlDesignDictionary LoadThemeDictionary(Uri location)
        {
            lock (_lock)
            {
                try
                {
                    // Theme entries are not removed here, because the freshness check evicts only
                    // dictionaries and data.
                    if (location.IsFile)
                    {
                        UpdateFileCacheInfo(location);
                    }

                    ControlDesignDictionary cachedDictionary;
                    if (_loadedThemes.TryGetValue(location.ToString(), out cachedDictionary))
                    {
                        return cachedDictionary != null ? cachedDictionary.Clone() : null;
                    }

                    if (location.IsFile)
                    {
                        using (var stream = LongPathFile.OpenRead(location.AbsolutePath))
                        {
                            var dictionary = LoadThemeDictionary(stream, location.ToString());

                            return dictionary != null ? dictionary.Clone() : null;
                        }
                    }

                    var resourceInfo = Application.GetResourceStream(location);
                    if (resourceInfo != null)
                    {
                        var dictionary = LoadThemeDictionary(resourceInfo.Stream, location.ToString());

                        return dictionary != null ? dictionary.Clone() : null;
                    }

                    // mark it as not found
                    _loadedThemes[location.ToString()] = null;
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    // mark it as not found
                    _loadedThemes[location.ToString()] = null;
                }
                return null;
            }
        }

        /// <summary>
        /// Loads the nine grid source from the input data stream.
        /// </summary>
        /// <param name="imageStream">The image data stream</param>
        /// <param name="resourceName">the name of the data, usually the filename.</param>
        public static NineGridSource LoadNineGridSource(Stream imageStream, string resourceName)
        {
            try
            {
                if (imageStream != null)
                {
                    var pathList = ParseNineGridSource(imageStream, resourceName);
                    if (pathList != null)
                    {
                        return pathList;
                    }
                }
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                //ignore
            }

            return null;
        }

        private static NineGridSource InternalLoadNineGridSource(Uri location)
        {
            lock (_lock)
            {
                if (location == null)
                {
                    return null;
                }

                try
                {
                    if (location.IsFile)
                    {
                        UpdateFileCacheInfo(location);
                    }

                    NineGridSource cachedDictionary;
                    if (_loadedData.TryGetValue(location.ToString(), out cachedDictionary))
                    {
                        return cachedDictionary != null ? cachedDictionary.Clone() : null;
                    }

                    // Only the nine-grid extension is handled here; other paths return null so the
                    // caller can try another loader.
                    if (location.AbsolutePath.EndsWith(LocalizationHelpers.NotLocalized(NineGridPathExtension), StringComparison.OrdinalIgnoreCase))
                    {
                        if (location.IsFile)
                        {
                            using (var stream = LongPathFile.OpenRead(location.AbsolutePath))
                            {
                                // File loads are parsed without a cache name, so the freshness
                                // check is what keeps them current.
                                return LoadNineGridSource(stream, string.Empty);
                            }
                        }

                        var resourceInfo = Application.GetResourceStream(location);
                        if (resourceInfo != null)
                        {
                            // A resource served as PNG despite its extension is skipped so the
                            // bitmap loader can handle it.
                            if (resourceInfo.ContentType == LocalizationHelpers.NotLocalized("image/png"))
                            {
                                // Not a nine grid path list, give it a chance to load from 
                                // the BitmapImageLoader.
                                return null;
                            }

                            // We should be dealing with an embedded dictionary.  The location + dictionary name.
                            return LoadNineGridSource(resourceInfo.Stream, location.ToString());
                        }
                    }
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    // Failures are cached as null, so the same location is not tried again until
                    // the file's write time changes.
                    _loadedData[location.ToString()] = null;
                }
                return null;
            }
        }

        /// <summary>
        /// The call and its argument are removed from non-DEBUG builds.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        private static void SetDebugId(NineGridSource pathList, string debugId)
        {
            pathList.DebugId = debugId;
        }

        /// <summary>
        /// One lock guards all the caches below; every cache read and write happens while it is
        /// held.
        /// </summary>
        private static readonly object _lock = new object();

        private static readonly Dictionary<string, ColorTableDictionary> _loadedColorDictionaries =
            new Dictionary<string, ColorTableDictionary>();

        private static readonly Dictionary<string, ControlDesignDictionary> _loadedThemes =
            new Dictionary<string, ControlDesignDictionary>();

        private static readonly Dictionary<string, NineGridDictionary> _loadedDictionaries =
            new Dictionary<string, NineGridDictionary>();

        /// <summary>
        /// Holds single sources under a resource name, a location, or "ItemKey;dictionaryName"; a
        /// null value records a failed load.
        /// </summary>
        private static readonly Dictionary<string, NineGridSource> _loadedData =
            new Dictionary<string, NineGridSource>();

        private static readonly Dictionary<string, DateTime> _fileWriteCacheTimes =
            new Dictionary<string, DateTime>();

        private static readonly Lazy<XmlSerializer> _pathDataSerializer = new Lazy<XmlSerializer>(
            () => new XmlSerializer(typeof(NineGridPathList)));

        private static readonly Lazy<XmlSerializer> _textDataSerializer = new Lazy<XmlSerializer>(
            () => new XmlSerializer(typeof(TextData)));

        private static readonly Lazy<XmlSerializer> _nineGridDictionarySerializer = new Lazy<XmlSerializer>(
            () => new XmlSerializer(typeof(NineGridDictionary)));

        private static readonly Lazy<XmlSerializer> _controlDesignSerializer = new Lazy<XmlSerializer>(
            () => new XmlSerializer(typeof(ControlDesignDictionary)));

        private static readonly Lazy<XmlSerializer> _themeColorDictionarySerializer = new Lazy<XmlSerializer>(
            () => new XmlSerializer(typeof(ColorTableDictionary)));
    }
}
