/*
 * Reads an XML description of featured content from an assembly resource and turns its entries
 * into FeaturedContentEntry objects. Their titles, descriptions and targets come from two resource
 * tables in a given assembly. CreateFromAssemblyResource loads the XML, and the constructor reads
 * the names of the localized and non-localized resource types from the root element.
 * GetFeaturedContentEntries then picks one named Stream element, or all of them when the show-all
 * feature toggle is on, and lazily builds entries from its FeaturedContentEntry children. Each
 * resource attribute holds a prefix and a key, and the prefix decides which of the two tables
 * resolves the key.
 */
using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Shell.Launcher.Model;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows;
using System.Xml.Linq;

namespace NationalInstruments.LabVIEW.Application.Launcher
{
    /// <summary>
    /// Utility class to ease the loading of featured content resources.
    /// </summary>
    internal sealed class FeaturedContentResourceLoader
    {
        private readonly XDocument _document;
        private readonly Assembly _resourceAssembly;
        /// <summary>
        /// Base names for the two ResourceManagers. They are read once from the root element, and
        /// new managers are built from them each time a stream's entries are enumerated.
        /// </summary>
        private readonly string _localizedResourceTypeName;
        private readonly string _nonLocalizedResourceTypeName;

#region XML Constants
        private const string StreamElementName = "Stream";
        private const string FeaturedContentEntryElementName = "FeaturedContentEntry";
        private const string NameAttributeName = "Name";
        private const string NonLocalizedResourceTypeNameAttributeName = "NonLocalizedResourceTypeName";
        private const string LocalizedResourceTypeNameAttributeName = "LocalizedResourceTypeName";
        /// <summary>
        /// Resource attributes have the form prefix, dot, key. The part before the first dot must
        /// be exactly one of the two prefixes below.
        /// </summary>
        private const string ResourceTypeDelimiter = ".";
        private const string NonLocalizedResourcePrefix = "NL";
        private const string LocalizedResourcePrefix = "L";
        private const string TitleResourceAttributeName = "TitleResource";
        private const string DescriptionResourceAttributeName = "DescriptionResource";
        private const string UrlResourceAttributeName = "UrlResource";
        private const string LauncherPageIdResourceAttributeName = "LauncherPageIdResource";
        private const string LauncherSubpageIdResourceAttributeName = "LauncherSubpageIdResource";
        private const string LauncherContentIdResourceAttributeName = "LauncherContentIdResource";
#endregion XML Constants

        /// <summary>
        /// Constructs a new featured content resource loader.
        /// </summary>
        /// <param name="document">XML document for the stream of featured content.</param>
        /// <param name="resourceAssembly">Assembly that contains the localized and non-localized resource objects.</param>
        private FeaturedContentResourceLoader(XDocument document, Assembly resourceAssembly)
        {
            _document = document;
            _resourceAssembly = resourceAssembly;

            // Both attributes are required on the root element. If either is absent, Attribute
            // returns null and reading Value throws, so construction fails.
            _localizedResourceTypeName = _document.Root
                .Attribute(XName.Get(LocalizedResourceTypeNameAttributeName))!.Value;
            _nonLocalizedResourceTypeName = _document.Root
                .Attribute(XName.Get(NonLocalizedResourceTypeNameAttributeName))!.Value;
        }

        /// <summary>
        /// Creates a featured content resource loader from an assembly resource URI.
        /// </summary>
        /// <param name="resourceUri">URI to the assembly resource containing the featured content XML file.</param>
        /// <param name="resourceAssembly">Assembly that contains the localized and non-localized resource objects.</param>
        public static FeaturedContentResourceLoader CreateFromAssemblyResource(Uri resourceUri,
            Assembly resourceAssembly)
        {
            // XDocument.Load reads the whole stream before returning, so disposing the stream at
            // the end of the using block still leaves the loader with a complete in-memory
            // document.
            using (var resourceStream = System.Windows.Application.GetResourceStream(resourceUri)!.Stream)
            {
                return new FeaturedContentResourceLoader(XDocument.Load(resourceStream), resourceAssembly);
            }
        }

        /// <summary>
        /// Returns the featured content entries for the given stream by name.
        /// </summary>
        /// <param name="streamName">Name of the stream.</param>
        public IEnumerable<FeaturedContentEntry> GetFeaturedContentEntries(string streamName)
        {
            var streamElements = _document.Root.Elements(XName.Get(StreamElementName));
            //FeatureToggle to show all content in each FeaturedContentEntry
            if (LabVIEWCoreFeatureToggles.IsShowAllFeaturedLauncherContentEnabled)
            {
                // With the toggle on, streamName is ignored and entries from every Stream element
                // are merged. Only the first entry seen with a given title is kept, because
                // HashSet.Add returns false for a repeat. The result is sorted by title, and the
                // set is filled while the sequence is enumerated.
                var titles = new HashSet<string>();
                bool AddAndCheckUniqueness(FeaturedContentEntry entry)
                {
                    return titles.Add(entry.Title);
                }
                return streamElements.SelectMany(GetFeaturedContentEntriesCore).Where(AddAndCheckUniqueness)
                    .OrderBy(entry => entry.Title);
            }

            // Matching is an exact, case-sensitive comparison on the Name attribute, and the first
            // match wins. Each Stream element visited before the match must carry a Name
            // attribute, or the search throws.
            var specifiedStreamElement =
                streamElements.FirstOrDefault(element => element.Attribute(XName.Get(NameAttributeName))!.Value == streamName);

            if( specifiedStreamElement != null )
            {
                return GetFeaturedContentEntriesCore(specifiedStreamElement);
            }

            // An unknown stream name gives an empty sequence rather than an error.
            return Enumerable.Empty<FeaturedContentEntry>();
        }

        /// <summary>
        /// Being an iterator, this runs only when its result is enumerated. The resource managers
        /// are created at that point, once per call, and strings are resolved in the UI culture
        /// current at that moment.
        /// </summary>
        private IEnumerable<FeaturedContentEntry> GetFeaturedContentEntriesCore(XElement streamElement)
        {
            var localizedResourceManager = new ResourceManager(_localizedResourceTypeName, _resourceAssembly);
            var nonLocalizedResourceManager = new ResourceManager(_nonLocalizedResourceTypeName, _resourceAssembly);

            foreach (var featuredContentEntryElement in streamElement.Elements(XName.Get(FeaturedContentEntryElementName)))
            {
                FeaturedContentEntry? featuredContentEntry = null;

                // The entry kind is chosen in order. A UrlResource makes a web entry. Otherwise a
                // LauncherPageIdResource is required, and LauncherContentIdResource takes priority
                // over LauncherSubpageIdResource. An element that matches none of these leaves the
                // entry null, and it is skipped.
                try
                {
                    var title = GetResourceValueFromResourceAttribute(featuredContentEntryElement,
                        TitleResourceAttributeName, localizedResourceManager, nonLocalizedResourceManager);

                    var description = GetResourceValueFromResourceAttribute(featuredContentEntryElement,
                        DescriptionResourceAttributeName, localizedResourceManager, nonLocalizedResourceManager);

                    var urlResource = GetResourceValueFromResourceAttribute(featuredContentEntryElement,
                        UrlResourceAttributeName, localizedResourceManager, nonLocalizedResourceManager);

                    if (urlResource != null)
                    {
                        // The last argument is the raw TitleResource attribute text, a
                        // prefix-and-key string, not the resolved title. Title and description may
                        // be null if their attributes are absent.
                        featuredContentEntry = new WebFeaturedContentEntry(title!, description!, new Uri(urlResource),
                            featuredContentEntryElement.Attribute(XName.Get(TitleResourceAttributeName))!.Value);
                    }
                    else
                    {
                        var pageIdResource = GetResourceValueFromResourceAttribute(featuredContentEntryElement,
                            LauncherPageIdResourceAttributeName, localizedResourceManager, nonLocalizedResourceManager);

                        if (pageIdResource != null)
                        {
                            var contentIdResource = GetResourceValueFromResourceAttribute(featuredContentEntryElement,
                                LauncherContentIdResourceAttributeName, localizedResourceManager,
                                nonLocalizedResourceManager);

                            if (contentIdResource != null)
                            {
                                // new Guid throws FormatException on text that is not a GUID, and
                                // the catch below then logs it and drops this entry.
                                featuredContentEntry = new LauncherFeaturedContentEntry(title!, description!,
                                    new Guid(pageIdResource), new Guid(contentIdResource), featuredContentEntryElement
                                        .Attribute(XName.Get(TitleResourceAttributeName))!.Value);
                            }
                            else
                            {
                                var subpageIdResource = GetResourceValueFromResourceAttribute(
                                    featuredContentEntryElement, LauncherSubpageIdResourceAttributeName,
                                    localizedResourceManager, nonLocalizedResourceManager);

                                if (subpageIdResource != null)
                                {
                                    featuredContentEntry = new LauncherSubpageEntry(title!, description!,
                                        new Guid(pageIdResource), new Guid(subpageIdResource), featuredContentEntryElement
                                            .Attribute(XName.Get(TitleResourceAttributeName))!.Value);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    // A failing entry is logged and left null, so the loop moves on and the
                    // remaining entries of the stream are still produced.
                    Log.ReportErrorInternal(0, ex,
                        LocalizationHelpers.NotLocalized("Failed to create featured content entry."));
                }

                // The yield sits outside the try because C# does not allow yield return inside a
                // try block that has a catch clause.
                if (featuredContentEntry != null)
                {
                    yield return featuredContentEntry;
                }
            }
        }

        private string? GetResourceValueFromResourceAttribute(XElement element, string attributeName,
            ResourceManager localizedResourceManager, ResourceManager nonLocalizedResourceManager)
        {
            // A missing attribute gives null, which the caller treats as the field not being
            // present.
            var resourceAttribute = element.Attribute(XName.Get(attributeName))?.Value;
            string? value = null;

            if (resourceAttribute != null)
            {
                // Split with a count of 2 splits only on the first dot, so "NL.A.B" gives prefix
                // "NL" and key "A.B". An attribute with no dot yields one element, so reading
                // index 1 throws IndexOutOfRangeException.
                var resourceStrings = resourceAttribute.Split(ResourceTypeDelimiter.ToCharArray(), 2);
                var resourceManagerPrefix = resourceStrings[0];
                var resourceStringKey = resourceStrings[1];

                if (resourceManagerPrefix.Equals(NonLocalizedResourcePrefix))
                {
                    // GetString returns null when the key is not in the table. For the caller's
                    // choice of entry kind, an unknown key therefore behaves like an absent
                    // attribute.
                    value = nonLocalizedResourceManager.GetString(resourceStringKey, CultureInfo.CurrentUICulture);
                }
                else if (resourceManagerPrefix.Equals(LocalizedResourcePrefix))
                {
                    value = localizedResourceManager.GetString(resourceStringKey, CultureInfo.CurrentUICulture);
                }
                else
                {
                    // Any other prefix, including a lowercase one, throws here, and the exception
                    // reaches the catch in GetFeaturedContentEntriesCore just as a bad GUID does.
                    throw new FormatException("Could not determine which resource manager to use.");
                }
            }

            return value;
        }
    }
}
