using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;

namespace NationalInstruments
{
    /// <summary>
    /// Static class used to load and work with resources.
    /// </summary>
    public static partial class ResourceHelpers
    {
        /// <summary>
        /// Element and attribute names of the text form written by GetSerializedImageString;
        /// GetImageFromSerializedImageString reads the same names, so both must change together.
        /// </summary>
        private const string CachedImageElementName = "CachedImage";
        private const string CachedImageUriAttributeName = "Uri";

        // These are the missing images we have cached. It allows us to only print out the warnings about missing the
        // images once every test session.
        private static HashSet<string> _missingImagePaths = new();
        /// <summary>
        /// Null can be added here when LoadBitmapImageCore gets no uri and no culture, so consumers
        /// of this set must allow a null entry.
        /// </summary>
        private static HashSet<string> _unsupportedImagePaths = new();

        /// <summary>
        /// The pack resource prefix.
        /// </summary>
        public const string PackResourcePrefix = "pack://application:,,,";

        /// <summary>
        /// Entries are never removed, and a failed load stores a null image under its uri, so later
        /// calls for that uri return null without retrying.
        /// </summary>
        private static readonly Dictionary<Uri, BitmapImage> _imageCache = new();

        /// <summary>
        /// Keyed by the path string exactly as passed in, so two spellings of one file get separate
        /// entries.
        /// </summary>
        private static readonly Dictionary<string, CachedFileImage> _fileImageCache = new();

        /// <summary>
        /// Number of missing images seen during this testing session.
        /// </summary>
        public static int MissingImageCount => _missingImagePaths.Count;

        /// <summary>
        /// Number of unsupported images seen during this testing session.
        /// </summary>
        public static int UnsupportedImageCount => _unsupportedImagePaths.Count;

        /// <summary>
        /// Missing image paths during this testing session.
        /// </summary>
        public static HashSet<string> MissingImagePaths => _missingImagePaths;

        /// <summary>
        /// Unsupported image paths during this testing session.
        /// </summary>
        public static HashSet<string> UnsupportedImagePaths => _unsupportedImagePaths;

        /// <summary>
        /// Touching PackUriHelper forces the pack scheme to be registered before any pack URI is
        /// built here.
        /// </summary>
        static ResourceHelpers()
        {
            // Registers using the pack scheme, which is used in creating resource URIs. If the WPF Application class
            // hasn't been created, this call is necessary to enable use of the pack scheme.
            bool packUriRegistered = UriParser.IsKnownScheme(PackUriHelper.UriSchemePack);
            // The bitwise or evaluates both operands; the assertion holds if either an application
            // exists or the scheme is known.
            Log.Assert(1619879232, Application.Current is not null | packUriRegistered,
                LocalizationHelpers.NotLocalized("Unable to register the \"pack\" Uri scheme!"));
        }

        /// <summary>
        /// Initializes the resource helpers.
        /// This will cause the static constructor to run to initialize the "pack" uri scheme if the WPF
        ///  Application class has not yet been created.
        /// 
        /// This method is intentionally left empty. It exists to make it obvious that the call to set up the
        /// static constructor has been made.  Calling this method in your code is functionally equivalent to
        /// making the first call to LoadImage.
        /// </summary>
        public static void Initialize()
        {
        }

        /// <summary>
        /// Makes a resource URI relative to an assembly.
        /// </summary>
        public static Uri MakeResourceUri(object assemblySource, string resourcePath)
        {
            // Stays null when the string is null or cannot be parsed, so callers must check the
            // result.
            Uri resourceUri;
            Uri.TryCreate(MakeResourceString(assemblySource, resourcePath), UriKind.RelativeOrAbsolute, out resourceUri);
            return resourceUri;
        }

        internal static string MakeEmbeddedResourceName(object source, string resourcePath)
        {
            // A path such as "x;component/img.png" yields "component/img.png"; with more than one
            // ';' the first segment is used.
            var split = resourcePath.Split(';');
            var embeddedResourcePath = split[0];
            if (split.Count() == 2)
            {
                //the embedded resource we are looking for is stored in the second part of the split
                embeddedResourcePath = split[1];
            }

            // A leading "/" is stripped so it does not become a leading '.' in the manifest name.
            if (embeddedResourcePath.StartsWith("/", StringComparison.OrdinalIgnoreCase))
            {
                embeddedResourcePath = embeddedResourcePath.Substring(1);
            }

            string assemblyNamespace;
            Assembly assembly = source as Assembly;
            // A type supplies its namespace, an assembly its simple name; any other object
            // supplies the namespace of its runtime type, and null gives an empty prefix.
            if (source is Type type)
            {
                assemblyNamespace = type.Namespace;
                assembly = type.Assembly;
            }
            else if (source is Assembly)
            {
                assemblyNamespace = assembly.GetName().Name;
            }
            else
            {
                assemblyNamespace = source?.GetType().Namespace;
                assembly = source?.GetType().Assembly;
            }

            // For example namespace "A.B" and path "/img/x.png" give "A.B.img.x.png".
            return assemblyNamespace + "." + embeddedResourcePath.Replace('/', '.');
        }

        /// <summary>
        /// Gets the assembly of an object.
        /// </summary>
        public static Assembly GetAssembly(object assemblySource)
        {
            Assembly assembly = assemblySource as Assembly;
            if (assembly == null)
            {
                Type type = assemblySource as Type;
                if (type == null)
                {
                    // Throws when assemblySource is null.
                    type = assemblySource.GetType();
                }
                assembly = type.Assembly;
            }

            return assembly;
        }

        /// <summary>
        /// Gets a stream to the localized version of a resource.
        /// </summary>
        public static Stream GetLocalizedStream(Assembly assembly, string resourceName, CultureInfo culture)
        {
            Stream stream = null;
            try
            {
                // Neutral cultures read straight from the main assembly; exceptions from that read
                // are not caught by the handlers below.
                if (LocalizationHelpers.IsNeutralLanguage(culture))
                {
                    // Use the neutral culture resource.
                    return assembly.GetManifestResourceStream(resourceName);
                }

                // Move down the satellite chain until we find the best matching culture that contains the resource.
                // http://msdn.microsoft.com/en-us/library/16hce7zh.aspx
                var satelliteAssembly = assembly.GetSatelliteAssembly(culture);
                // Among names ending with the resource name, the one where it starts earliest,
                // usually the longest name, is chosen.
                var matchingResource = satelliteAssembly.GetManifestResourceNames().Where(x => x.EndsWith(resourceName, StringComparison.OrdinalIgnoreCase))
                                    .OrderBy(r => r.IndexOf(resourceName, StringComparison.Ordinal))
                                    .FirstOrDefault();
                if (matchingResource != null)
                {
                    stream = satelliteAssembly.GetManifestResourceStream(matchingResource);
                }
            }
            catch (FileNotFoundException) // Sadly, this is the best way to determine that the culture was not found.
            {
                // Matching culture was not found.  Return the string from the original culture.
            }
            catch (FileLoadException)
            {
                // Culture resource assembly wasn't found.
            }

            // Null when no satellite assembly or matching resource exists; the caller owns and
            // disposes any stream returned.
            return stream;
        }

        /// <summary>
        /// Gets the stream from the assembly using the given culture.
        /// </summary>
        /// <param name="assembly">Assembly containing the resource.</param>
        /// <param name="resourceName">Name of the resource.</param>
        /// <param name="culture">Culture to try to find the resource in.</param>
        /// <returns>The stream of the resource or null if there was a problem finding the resource.</returns>
        public static Stream GetLocalizedResourceStream(this Assembly assembly, string resourceName, CultureInfo culture)
        {
            // The last delegate falls back to the neutral resource in the main assembly when no
            // culture in the chain matches.
            return (Stream)LocalizationHelpers.FindClosestMatchingContainerForResource(resourceName, (e, c) => GetLocalizedStream(assembly, resourceName, c), culture, defaultResourceStream => assembly.GetManifestResourceStream(resourceName));
        }

        /// <summary>
        /// Gets the PlatformImage resource given its URI.
        /// </summary>
        [DebuggerStepThrough]
        public static PlatformImage LoadImage(Uri uri)
        {
            return NineGridParsing.LoadToImage(uri);
        }

        /// <summary>
        /// Use this method when the string data that represent the image to load is available.
        /// 
        /// The imageData parameter will only be used if the image is an XML type image.
        /// </summary>
        [DebuggerStepThrough]
        public static PlatformImage LoadImage(Uri uri, string imageData)
        {
            return NineGridParsing.LoadToImage(uri, imageData);
        }

        /// <summary>
        /// Loads a platform image given assembly information.
        /// </summary>
        public static PlatformImage LoadImage(object assemblySource, string resourcePath)
        {
            // A null uri from MakeResourceUri is passed on unchanged.
            return LoadImage(MakeResourceUri(assemblySource, resourcePath));
        }

        /// <summary>
        /// This method returns a string that can be serialized to XAML. This string represents the image data.
        /// </summary>
        /// <param name="source">Assembly or type containing the image resource.</param>
        /// <param name="resourcePath">The resource path to the image relative to the assembly or type.</param>
        /// <param name="uri"> This uri the uri of the image.</param>
        /// <returns>A string representing the image data.</returns>
        public static string GetSerializedImageString(object source, string resourcePath, out Uri uri)
        {
            string serializedImageString = string.Empty;
            uri = MakeResourceUri(source, resourcePath);

            if (uri is not null)
            {
                string data = string.Empty;

                try
                {
                    StreamResourceInfo resourceInfo = null;

                    try
                    {
                        // Pack lookup fails with IOException for resources embedded as manifest
                        // resources rather than WPF resources.
                        resourceInfo = Application.GetResourceStream(uri);
                    }
                    catch (IOException)
                    {
                        // the resource may be an embedded resource which is not able to be found via given uri
                        var resourceName = MakeEmbeddedResourceName(source, resourcePath);
                        var assembly = source as Assembly;
                        if (assembly is null)
                        {
                            if (source is Type type)
                            {
                                assembly = type.Assembly;
                            }
                            else
                            {
                                assembly = source?.GetType().Assembly;
                            }
                        }
                        // The pack URI's path is turned into a manifest name; if that also fails,
                        // the original IOException is rethrown and swallowed below.
                        var embeddedStream = assembly?.GetManifestResourceStream(resourceName);
                        if (embeddedStream is null)
                        {
                            throw;
                        }
                        // The content type is only a marker so the PNG branch is skipped; XML is
                        // then decided by the uri extension alone.
                        resourceInfo = new StreamResourceInfo(embeddedStream, LocalizationHelpers.NotLocalized("text/xml"));
                    }

                    using var resourceStream = resourceInfo?.Stream;

                    // XML detection goes only by the ".xml" suffix on the uri, not by content.
                    if (resourceInfo is not null && resourceInfo.ContentType != LocalizationHelpers.NotLocalized("image/png") && IsValidNineGridXml(resourceInfo.Stream, uri)) // First check to see if this is an XML based image.
                    {
                        var memoryStream = new MemoryStream();
                        resourceInfo.Stream.CopyTo(memoryStream);
                        memoryStream.Seek(0, SeekOrigin.Begin);
                        // The stream is decoded as UTF-8, so XML images in other encodings will
                        // not round-trip.
                        data = Encoding.UTF8.GetString(memoryStream.ToArray());
                    }

                    // Then check to see if this is an non XML based image that we can create an image from.
                    if (string.IsNullOrEmpty(data) && resourceInfo is not null && resourceInfo.ContentType == LocalizationHelpers.NotLocalized("image/png") && resourceInfo.Stream is not null)
                    {
                        var platformImage = new PlatformImage(resourceInfo.Stream);
                        if (platformImage.Image is not null)
                        {
                            // PNG data becomes the text form of PlatformImage so it can sit in
                            // CDATA.
                            data = platformImage.WriteToString();
                        }
                    }

                    // Result is an empty string when neither branch produced data, such as a
                    // non-PNG, non-XML resource.
                    if (!string.IsNullOrEmpty(data))
                    {
                        var stringBuilder = new StringBuilder();
                        var writer = stringBuilder.CreatePersistenceWriter();
                        writer.WriteStartDocument();
                        writer.WriteStartElement(CachedImageElementName);
                        // The uri is stored so the reader can rebuild the image and use the uri as
                        // cache key.
                        writer.WriteAttributeString(CachedImageUriAttributeName, uri.ToString());
                        writer.WriteCData(data); // Write the xml out.
                        writer.WriteEndElement();
                        writer.WriteEndDocument();
                        writer.Flush();
                        writer.Close();

                        serializedImageString = stringBuilder.ToString();
                    }
                }
                catch (IOException)
                {
                    // do nothing, this can happen in the TextHighlighting design,  but it will not break it.
                }
            }

            return serializedImageString;
        }

        private static bool IsValidNineGridXml(Stream stream, Uri uri)
        {
            // We don't have ability to validate based on stream because counting on it
            // make parsing very slow. So for now keep it simple by checking on Uri.
            return uri.ToString().EndsWith(LocalizationHelpers.NotLocalized(".xml"), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// This method returns the image resource from the supplied data.
        /// </summary>
        /// <param name="serializedImage">The string created from GetSerializedImageString.</param>
        /// <returns>The image created from the data.</returns>
        public static PlatformImage GetImageFromSerializedImageString(string serializedImage)
        {
            Uri uri = null;
            return GetImageFromSerializedImageString(serializedImage, out uri);
        }

        /// <summary>
        /// This method returns the image resource from the supplied data.
        /// </summary>
        /// <param name="serializedImage">The string created from GetSerializedImageString.</param>
        /// <param name="uri">The uri of the image that was stored in this .</param>
        /// <returns>The image created from the data.</returns>
        public static PlatformImage GetImageFromSerializedImageString(string serializedImage, out Uri uri)
        {
            uri = null;
            PlatformImage platformImage = PlatformImage.NullImage;
            if (!string.IsNullOrEmpty(serializedImage))
            {
                using (var reader = XmlExtensions.CreateReader(new StringReader(serializedImage)))
                {
                    // Input without the expected element yields NullImage and a null uri.
                    if (reader.ReadToFollowing(CachedImageElementName))
                    {
                        if (Uri.TryCreate(reader.GetAttribute(CachedImageUriAttributeName), UriKind.RelativeOrAbsolute, out uri))
                        {
                            // The element content is the CDATA written by
                            // GetSerializedImageString.
                            var data = uri == null ? null : reader.ReadElementContentAsString();
                            if (!string.IsNullOrEmpty(data))
                            {
                                // The data is passed as XML image data; PNG text is handed over
                                // the same way and interpreted by the loader.
                                platformImage = LoadImage(uri, data);
                            }
                        }
                    }
                }
            }

            return platformImage;
        }

        /// <summary>
        /// Makes a resource URI string relative to the assembly.
        /// </summary>
        public static string MakeResourceStringAssemblyNamePrefix(string assemblyName)
        {
            if (string.IsNullOrEmpty(assemblyName))
            {
                return null;
            }
            return PackResourcePrefix + "/" + assemblyName;
        }

        /// <summary>
        /// Makes a resource URI string relative to the assembly.
        /// </summary>
        public static string MakeResourceString(object assemblySource, string resourcePath)
        {
            if (string.IsNullOrEmpty(resourcePath))
            {
                return null;
            }
            if (IsPackUri(resourcePath))
            {
                // It's already a URI.
                return resourcePath;
            }
            if (assemblySource is not null)
            {
                var componentUri = MakeResourceStringAssemblyNamePrefix(GetAssembly(assemblySource).FullName) + LocalizationHelpers.NotLocalized(";component/") + resourcePath;
                return componentUri;
            }
            // No assembly. Uri must already include a leading "/" but we'll also check.
            if (!resourcePath.StartsWith("/", StringComparison.OrdinalIgnoreCase))
            {
                resourcePath = "/" + resourcePath;
            }

            return PackResourcePrefix + resourcePath;
        }

        /// <summary>
        /// Returns true if the resource path has the pack:// or file:// prefix, indicating a Uri.
        /// </summary>
        public static bool IsPackUri(string resourcePath)
        {
            // Throws on null; callers check for empty first.
            return resourcePath.StartsWith("pack://", StringComparison.OrdinalIgnoreCase) ||
                   resourcePath.StartsWith("file://", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Loads a bitmap image from a resource.
        /// </summary>
        /// <returns>Null if the image cannot be loaded.</returns>
        public static BitmapImage LoadBitmapImage(object assemblySource, string resourcePath)
        {
            if (string.IsNullOrEmpty(resourcePath))
            {
                return null;
            }
            BitmapImage image = null;
            Uri resourceUri = MakeResourceUri(assemblySource, resourcePath);
            if (resourceUri is not null)
            {
                image = LoadBitmapImage(resourceUri);
            }

            return image;
        }

        /// <summary>
        /// Loads a bitmap image given its URI.
        /// </summary>
        [DebuggerStepThrough]
        public static BitmapImage LoadBitmapImage(Uri uri)
        {
            return LoadBitmapImageCore(uri, null, null, null, null);
        }

        [DebuggerStepThrough]
        internal static BitmapImage LoadBitmapImageFromString(Uri uri, string imageData)
        {
            return LoadBitmapImageCore(uri, null, null, imageData, null);
        }

        /// <summary>
        /// Loads a localized bitmap image provided the assembly, resource path, and culture.
        /// </summary>
        [DebuggerStepThrough]
        public static BitmapImage LoadLocalizedBitmapImage(object assemblySource, string resourcePath, CultureInfo culture)
        {
            return LoadBitmapImageCore(null, assemblySource, resourcePath, null, culture);
        }

        /// <summary>
        /// Without a culture the uri must be supplied; with a culture the uri is ignored and
        /// rebuilt from assembly and path.
        /// </summary>
        private static BitmapImage LoadBitmapImageCore(Uri uri, object assemblySource, string resourcePath, string xmlImageData, CultureInfo culture)
        {
            if (culture is null)
            {
                if (uri is null)
                {
                    if (GlobalTestingState.IsInTestCode)
                    {
                        _unsupportedImagePaths.Add(null);
                    }

                    return null;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(resourcePath))
                {
                    return null;
                }
                uri = MakeResourceUri(assemblySource, resourcePath);
            }

            BitmapImage image = null;

            var imageNotCached = false;
            try
            {
                // The cache is a plain dictionary with no locking, so callers are expected to stay
                // on one thread.
                if (!_imageCache.TryGetValue(uri, out image))
                {
                    imageNotCached = true;
                    if (!string.IsNullOrEmpty(xmlImageData))
                    {
                        // Falls through to a normal load when the XML does not produce a
                        // BitmapImage.
                        image = PlatformImage.CreateFromXml(xmlImageData).Image as BitmapImage;
                    }
                    if (image is null)
                    {
                        if (culture is null || LocalizationHelpers.IsNeutralLanguage(culture))
                        {
                            image = new BitmapImage(uri);
                        }
                        else
                        {
                            Assembly assembly = GetAssembly(assemblySource);
                            string resourceName = resourcePath.Replace('/', '.');
                            // The fallback loads the neutral image from the pack uri when no
                            // culture in the chain has it.
                            image = (BitmapImage)LocalizationHelpers.FindClosestMatchingContainerForResource(assembly, (e, c) => LoadLocalizedBitmapImage(assembly, resourceName, c), culture, x => new BitmapImage(uri));
                        }
                    }
                    // Freezing lets the cached image be shared across threads and prevents later
                    // edits to the shared copy.
                    image.Freeze();
                }
            }
            catch (IOException)
            {
                if (GlobalTestingState.IsInTestCode)
                {
                    // A missing image is recorded once per uri per session, since the null result
                    // is cached below.
                    _missingImagePaths.Add(uri.ToString());
                }
            }
            catch (NotSupportedException)
            {
                if (GlobalTestingState.IsInTestCode)
                {
                    _unsupportedImagePaths.Add(uri.ToString());
                }
            }

            // Set before the load, so a failed load caches null and stops later retries.
            if (imageNotCached)
            {
                _imageCache.Add(uri, image);
            }
            return image;
        }

        private static BitmapImage LoadLocalizedBitmapImage(Assembly assembly, string resourcePath, CultureInfo culture)
        {
            // Initialize the image
            BitmapImage localizedImage = null;
            // Disposing the stream is only safe because EndInit with the default cache option
            // reads the whole stream at once.
            using (Stream imageStream = GetLocalizedStream(assembly, resourcePath, culture))
            {
                if (imageStream is not null)
                {
                    localizedImage = new BitmapImage();
                    localizedImage.BeginInit();
                    localizedImage.StreamSource = imageStream;
                    localizedImage.EndInit();
                }
            }
            return localizedImage;
        }

        /// <summary>
        /// Loads a resource dictionary provided an assembly and resource name.
        /// </summary>
        public static ResourceDictionary LoadDictionary(Assembly assembly, string resourceName)
        {
            return LoadDictionary(MakeResourceUri(assembly, resourceName));
        }

        /// <summary>
        /// Loads a resource dictionary given its URI.
        /// </summary>
        public static ResourceDictionary LoadDictionary(Uri resourceUri)
        {
            if (resourceUri is null)
            {
                return null;
            }
            // Probing the stream first avoids an exception from setting Source on a missing
            // dictionary.
            var resourceInfo = GetResourceStream(resourceUri);
            resourceInfo?.Stream?.Dispose();
            if (resourceInfo is not null)
            {
                var dictionary = new ResourceDictionary() { Source = resourceUri };

                return dictionary;
            }
            return null;
        }

        /// <summary>
        /// Gets a resource stream using an assembly and resource path.
        /// </summary>
        public static StreamResourceInfo GetResourceStream(object assemblySource, string resourcePath)
        {
            return GetResourceStream(MakeResourceUri(assemblySource, resourcePath));
        }

        /// <summary>
        /// Gets a resource stream using its URI.
        /// </summary>
        public static StreamResourceInfo GetResourceStream(Uri uri)
        {
            if (uri is null)
            {
                return null;
            }
            try
            {
                // Null when no application exists.
                return Application.GetResourceStream(uri);
            }
            catch (ArgumentException)
            {
                // Resource not found, URI not recognized
            }
            catch (IOException)
            {
                // Resource not found
            }
            return null;
        }

        /// <summary>
        /// Loads a DPI cursor for an assembly of a given format.
        /// </summary>
        public static Cursor LoadDpiCursor(object assemblySource, string format)
        {
            // The system cursor width picks the file, for example format "arrow{0}.cur" with width
            // 48 gives "arrow48.cur".
            var size = NativeMethods.GetSystemMetrics(NativeMethods.SystemMetric.SM_CXCURSOR);

            var resource = GetResourceStream(assemblySource, string.Format(CultureInfo.InvariantCulture, format, size));
            if (resource is null) // Fall back to the 32x32 cursors
            {
                resource = GetResourceStream(assemblySource, string.Format(CultureInfo.InvariantCulture, format, 32));
            }
            // Throws if neither the sized nor the 32 pixel cursor exists.
            return new Cursor(resource.Stream);
        }

        /// <summary>
        /// Loads an image resource from a location on disk.
        /// </summary>
        /// <param name="path">Full disk path to the file.</param>
        /// <returns>Returns null if the file does not exist.</returns>
        public static PlatformImage LoadImageFromPath(string path)
        {
            try
            {
                if (LongPathFile.Exists(path))
                {
                    var lastWriteTime = LongPathFile.GetLastWriteTimeUtc(path);
                    // A changed write time makes the cache reload the file in place.
                    if (_fileImageCache.TryGetValue(path, out var cachedImage) && cachedImage.Timestamp == lastWriteTime)
                    {
                        return (PlatformImage)cachedImage.Image;
                    }

                    // cachedImage is a struct copy, so changes count only once written back below.
                    cachedImage.Timestamp = lastWriteTime;
                    using (FileStream sourceStream = LongPathFile.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                    using (MemoryStream tempStream = new())
                    {
                        // The file is copied to memory so the file handle is closed before the
                        // image decodes.
                        sourceStream.CopyTo(tempStream);
                        tempStream.Position = 0;

                        var platformImage = new PlatformImage(tempStream);
                        cachedImage.Image = platformImage.Image;
                        _fileImageCache[path] = cachedImage;
                        return platformImage;
                    }
                }
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                // If the exception should be caught then eat the exception (null will be returned) and keep the UI up.
                // It wont allow the user to keep going so lets hope they dont not turn on exception break points. This
                // method is meant to allow the user to fail and still show them a null image so they know the image does
                // not exist or that something went wrong with loading it, but we should not keep them from realizing
                // that a memory exception just happened.
                // ExceptionHelpers.ShouldExceptionBeCaught indicates that this is likely a runtime exception so we can
                // keep going.
            }

            return PlatformImage.NullImage;
        }

        /// <summary>
        /// Gets the pixels from an image (in premultiplied-BGRA format), using the given width and height.
        /// </summary>
        /// <param name="imageSource">The image source.</param>
        /// <param name="width">The width to get the pixels at.</param>
        /// <param name="height">The height to get the pixels at.</param>
        /// <returns>An IEnumerable of ints (in premultiplied-BGRA format).</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Unavoidable to make one method")]
        public static IEnumerable<int> GetImagePixels(ImageSource imageSource, int width, int height)
        {
            // Arranging the control sized to width and height scales the image to the requested
            // pixel size before rendering.
            System.Windows.Controls.Image host = new() { Source = imageSource, Width = width, Height = height };
            host.Arrange(new Rect(0, 0, width, height));
            RenderTargetBitmap bitmap = new(width, height, 96.0d, 96.0d, PixelFormats.Pbgra32); // 32-bit premultiplied-BGRA format
            bitmap.Render(host);
            // Pbgra32 holds 4 bytes per pixel, so one int is one pixel and a row is width*4 bytes;
            // 10x5 gives 50 ints, stride 40.
            int[] pixels = new int[width * height];
            int stride = width * 4;
            bitmap.CopyPixels(pixels, stride, 0);
            return pixels;
        }

        private struct CachedFileImage
        {
            public ImageSource Image { get; set; }

            public DateTime Timestamp { get; set; }
        }
    }

    /// <summary>
    /// Provides an implementation of the WPF "weak event" pattern using SizeChanged events on FrameworkElements.
    /// </summary>
    public class SizeChangedEventManager : WeakEventManagerBase<FrameworkElement, SizeChangedEventManager>
    {
        /// <summary>
        /// Start listening to the given source for events.
        /// </summary>
        protected override void StartListening(object source)
        {
            if (source is FrameworkElement element)
            {
                element.SizeChanged += DeliverEvent;
            }
        }

        /// <summary>
        /// Stop listening to the given source for events.
        /// </summary>
        protected override void StopListening(object source)
        {
            if (source is FrameworkElement element)
            {
                element.SizeChanged -= DeliverEvent;
            }
        }
    }
}
