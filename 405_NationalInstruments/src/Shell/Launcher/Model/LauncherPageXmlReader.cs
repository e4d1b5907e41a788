using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Shell.Launcher.Model
{
    /// <summary>
    /// Provides the implementation of <see cref="ILauncherPageXmlReader"/>.
    /// </summary>
    public class LauncherPageXmlReader : ILauncherPageXmlReader
    {
        /// <summary>
        /// Default value for ContentCategory Weight
        /// </summary>
        public const double DefaultWeight = .5;

        /// <summary>
        /// All element names are looked up in the namespace from GetNamespacedElementName;
        /// attribute names are used without a namespace.
        /// </summary>
        private const string RootElementName = "ContentDefinition";
        private const string TypeAttributeName = "Type";
        private const string VersionAttributeName = "Version";

        private const string ContentCategoryElementName = "ContentCategory";
        private const string IdentifierAttributeName = "Identifier";
        private const string WeightAttributeName = "Weight";

        private const string TitleAttributeName = "Title";
        private const string AuthorAttributeName = "Author";
        private const string DescriptionAttributeName = "Description";

        private const string ProjectReferenceElementName = "ProjectFileReference";
        private const string HyperlinkReferenceElementName = "HyperlinkReference";
        private const string StoragePathAttributeName = "StoragePath";
        private const string UrlAttributeName = "Url";
        private const string IconAttributeName = "Icon";

        private const string VideoReferenceElementName = "VideoReference";
        private const string SourceAttributeName = "Source";
        private const string AutoPlayAttributeName = "AutoPlay";
        private const string FeatureToggleAttributeName = "FeatureToggle";
        private const string CodeReadinessAttributeName = "CodeReadiness";

        private const string SpecialCaseWordsElementName = "SpecialCaseWords";
        private const string SpecialCaseWordElementName = "SpecialCaseWord";

        internal XDocument XmlDocument { get; set; }

        /// <summary>
        /// Gets a collection of projects that are top-level. 
        /// </summary>
        public IEnumerable<XElement> TopLevelProjectPacks
        {
            get
            {
                // Null when no document has loaded or the root is not a namespaced
                // ContentDefinition; the property then returns null, not an empty sequence.
                XElement rootElement = XmlDocument.Element(GetNamespacedElementName(RootElementName));
                return rootElement?.Elements(GetNamespacedElementName(ContentCategoryElementName));
            }
        }

        /// <summary>
        /// Gets the Type of the item source.
        /// </summary>
        public string Type
        {
            get
            {
                XElement rootElement = XmlDocument.Element(GetNamespacedElementName(RootElementName));
                return rootElement?.Attribute(TypeAttributeName)?.Value;
            }
        }

        /// <summary>
        /// Gets the version of the item source. 
        /// </summary>
        public string Version
        {
            get
            {
                XElement rootElement = XmlDocument.Element(GetNamespacedElementName(RootElementName));
                return rootElement?.Attribute(VersionAttributeName)?.Value;
            }
        }

        /// <summary>
        /// Gets/sets the file path of the xml file.
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// Initializes the xml reader by loading the xml from the passed in stream.
        /// </summary>
        /// <param name="projectPackXmlStream">The stream of xml.</param>
        /// <returns><see langword="true"/> if initialization is successful; otherwise, <see langword="false"/>.</returns>
        /// <remarks>Any exceptions that are thrown while trying to load xml from the stream are caught and handled by this method.</remarks>
        public bool InitializeReader(Stream projectPackXmlStream)
        {
            try
            {
                // DTDs are refused and no external resolver is used, so loading never reaches
                // outside the stream.
                XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (XmlReader reader = XmlReader.Create(projectPackXmlStream, settings))
                {
                    // XmlDocument is replaced only on a successful load; on failure the previous
                    // document stays.
                    XmlDocument = XDocument.Load(reader);
                }

                // Only IO, XML and null-argument failures become false; any other exception still
                // propagates.
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (XmlException)
            {
                return false;
            }
            catch (ArgumentNullException)
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the weight of the project pack.
        /// </summary>
        /// <param name="contentElement">The project pack.</param>
        /// <returns>The weight of the project pack.</returns>
        public double GetWeight(XElement contentElement)
        {
            // A missing element, missing attribute or unparsable value all give DefaultWeight;
            // "0.75" parses with a dot in every culture, "0,75" falls back to 0.5.
            if (contentElement?.Attribute(WeightAttributeName) != null)
            {
                if (!double.TryParse(contentElement.Attribute(WeightAttributeName).Value, NumberStyles.Number, CultureInfo.InvariantCulture, out double weight))
                {
                    return DefaultWeight;
                }

                return weight;
            }

            return DefaultWeight;
        }

        /// <summary>
        /// Gets the identifier of the project pack.
        /// </summary>
        /// <param name="projectPack">The project pack.</param>
        /// <returns>The identifier of the project pack.</returns>
        public string GetIdentifier(XElement projectPack)
        {
            if (projectPack != null)
            {
                return GetStringAttributeValue(projectPack, IdentifierAttributeName);
            }

            return null;
        }

        /// <summary>
        /// Gets the title of the project pack.
        /// </summary>
        /// <param name="projectPack">The project pack.</param>
        /// <returns>The title of the project pack.</returns>
        public string GetTitle(XElement projectPack)
        {
            if (projectPack != null)
            {
                return GetStringAttributeValue(projectPack, TitleAttributeName);
            }

            return null;
        }

        /// <summary>
        /// Gets the author of the project pack.
        /// </summary>
        /// <param name="projectPack">The project pack.</param>
        /// <returns>The author of the project pack.</returns>
        public string GetAuthor(XElement projectPack)
        {
            if (projectPack != null)
            {
                return GetStringAttributeValue(projectPack, AuthorAttributeName);
            }

            return null;
        }

        /// <summary>
        /// Gets the description of the project pack.
        /// </summary>
        /// <param name="projectPack">The project pack.</param>
        /// <returns>The description of the project pack.</returns>
        public string GetDescription(XElement projectPack)
        {
            if (projectPack != null)
            {
                return GetStringAttributeValue(projectPack, DescriptionAttributeName);
            }

            return null;
        }

        /// <summary>
        /// Gets a collection of project packs nested within the provided project pack.
        /// </summary>
        /// <param name="projectPack">The project pack to check for nested project packs.</param>
        /// <returns>A collection of project packs nested within the project pack.</returns>
        public IEnumerable<XElement> GetNestedProjectPacks(XElement projectPack)
        {
            // Only direct child categories are returned, not deeper ones.
            if (projectPack != null)
            {
                return projectPack.Elements(GetNamespacedElementName(ContentCategoryElementName));
            }

            return null;
        }

        /// <summary>
        /// Gets a collection of <see cref="ProjectReference"/> objects nested within a project pack.
        /// </summary>
        /// <param name="projectPack">The project pack to check for nested ProjectReferences.</param>
        /// <returns>A collection of <see cref="ProjectReference"/> objects nested within a project pack.</returns>
        public IEnumerable<ProjectReference> GetProjectReferences(XElement projectPack)
        {
            return GetContentReferences(projectPack).OfType<ProjectReference>();
        }

        /// <summary>
        /// Gets a collection of <see cref="HyperlinkReference"/> objects nested within a project pack.
        /// </summary>
        /// <param name="projectPack">The project pack to check for nested HyperlinkReferences.</param>
        /// <returns>A collection of <see cref="HyperlinkReference"/> objects nested within a project pack.</returns>
        public IEnumerable<HyperlinkReference> GetHyperlinkReferences(XElement projectPack)
        {
            return GetContentReferences(projectPack).OfType<HyperlinkReference>();
        }

        /// <summary>
        /// Gets <see cref="VideoInformation"/> nested within the provided project pack.
        /// </summary>
        /// <param name="projectPack">The project pack to check for nested video information.</param>
        /// <returns>The <see cref="VideoInformation"/> nested within a project pack.</returns>
        /// <remarks>The only video that is returned by this method is the first video encountered in the as declared in xml. The <see cref="GetVideoReferences(XElement)"/> method should be used to retrieve all videos.</remarks>
        public VideoInformation GetVideo(XElement projectPack)
        {
            if (projectPack != null)
            {
                XElement video = projectPack.Element(GetNamespacedElementName(VideoReferenceElementName));
                if (video != null)
                {
                    // Unlike GetVideoReferences, a video without Source throws
                    // NullReferenceException here, and the source is not combined with FilePath.
                    string source = video.Attribute(SourceAttributeName).Value;
                    // AutoPlay must be "true" or "false" in any case; other text throws
                    // FormatException.
                    bool autoPlay = video.Attribute(AutoPlayAttributeName) != null && Convert.ToBoolean(video.Attribute(AutoPlayAttributeName).Value, CultureInfo.InvariantCulture);
                    string title = video.Attribute(TitleAttributeName) != null ? video.Attribute(TitleAttributeName).Value : string.Empty;

                    return new VideoInformation(source, title, autoPlay);
                }

                return null;
            }

            return null;
        }

        /// <summary>
        /// Gets <see cref="VideoInformation"/> nested within the provided project pack.
        /// </summary>
        /// <param name="projectPack">The project pack to check for nested video information.</param>
        /// <returns>All <see cref="VideoInformation"/> that has a source and is nested within the project pack.</returns>
        public IEnumerable<VideoInformation> GetVideoReferences(XElement projectPack)
        {
            if (projectPack != null)
            {
                IEnumerable<XElement> videos = projectPack.Elements(GetNamespacedElementName(VideoReferenceElementName));
                // Videos without a Source attribute are skipped silently.
                foreach (XElement video in videos.Where(video => video.Attribute(SourceAttributeName) != null))
                {
                    // FilePath must be set first; a null FilePath makes Path.Combine throw once
                    // enumeration starts.
                    string source = Path.Combine(FilePath, video.Attribute(SourceAttributeName).Value);
                    bool autoPlay = video.Attribute(AutoPlayAttributeName) != null && Convert.ToBoolean(video.Attribute(AutoPlayAttributeName).Value, CultureInfo.InvariantCulture);
                    string title = video.Attribute(TitleAttributeName) != null ? video.Attribute(TitleAttributeName).Value : string.Empty;

                    yield return new VideoInformation(source, title, autoPlay);
                }
            }
        }

        /// <summary>
        /// Gets a collection of content references nested within the provided project pack.
        /// </summary>
        /// <param name="projectPack">The project pack to check for nested content references.</param>
        /// <returns>The <see cref="ProjectReference"/> and <see cref="HyperlinkReference"/> objects nested within a project pack.</returns>
        public IEnumerable<object> GetContentReferences(XElement projectPack)
        {
            // These methods are accesssed in a lazy fashion because we do not want the entire tree to loaded if the user is only interested in one node.
            if (projectPack != null)
            {
                // Direct children only; nested categories and videos are handled by their own
                // methods, and unknown element names fall through unused.
                IEnumerable<XElement> references = projectPack.Elements().Where(elem => elem.Name != GetNamespacedElementName(ContentCategoryElementName) && elem.Name != GetNamespacedElementName(VideoReferenceElementName));
                foreach (XElement reference in references)
                {
                    // A project reference appears only if it has a storage path, its feature
                    // toggle is on and its readiness is allowed.
                    if (reference.Name == GetNamespacedElementName(ProjectReferenceElementName))
                    {
                        if (reference.Attribute(StoragePathAttributeName) != null && !HasDisabledFeatureToggle(reference) && !HasInsufficientCodeReadiness(reference))
                        {
                            string storagePath = reference.Attribute(StoragePathAttributeName).Value;
                            double weight = GetWeight(reference);
                            string identifier = GetIdentifier(reference);

                            yield return new ProjectReference(storagePath, weight, identifier);
                        }
                    }
                    else if (reference.Name == GetNamespacedElementName(HyperlinkReferenceElementName))
                    {
                        // A hyperlink needs Url, Title and Description; a relative or malformed
                        // Url makes the Uri constructor throw during enumeration.
                        if (reference.Attribute(UrlAttributeName) != null && reference.Attribute(TitleAttributeName) != null && reference.Attribute(DescriptionAttributeName) != null)
                        {
                            yield return new HyperlinkReference(new Uri(reference.Attribute(UrlAttributeName).Value), reference.Attribute(TitleAttributeName).Value, reference.Attribute(DescriptionAttributeName).Value, GetWeight(reference), GetIdentifier(reference));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets a collection of words to not apply the title transformation defined in <see cref="LauncherStringHelper.UpperCaseToSentenceCase"/>.
        /// </summary>
        /// <param name="projectPack">The project pack to check for special case words.</param>
        /// <returns>A collection of words to not apply the title transformation defined in <see cref="LauncherStringHelper.UpperCaseToSentenceCase"/>.</returns>
        public IEnumerable<string> GetSpecialCaseWords(XElement projectPack)
        {
            // Searches all descendants, so words in nested categories are included too; a null
            // projectPack throws.
            return projectPack.Descendants(GetNamespacedElementName(SpecialCaseWordsElementName)).Descendants(GetNamespacedElementName(SpecialCaseWordElementName)).Select(word => word.Value);
        }

        private string GetStringAttributeValue(XElement element, string attributeName)
        {
            if (element != null)
            {
                XAttribute attribute = element.Attribute(attributeName);
                if (attribute != null)
                {
                    return attribute.Value;
                }
            }

            return null;
        }

        private XName GetNamespacedElementName(string localName)
        {
            // Every element lookup depends on this namespace; elements without it are never
            // matched.
            XNamespace ns = "http://www.ni.com/PlatformFramework";
            return XName.Get(localName, ns.NamespaceName);
        }

        private static bool HasDisabledFeatureToggle(XElement projectFileReference)
        {
            // Without a FeatureToggle attribute the item is always shown.
            return projectFileReference.Attribute(FeatureToggleAttributeName) != null && !PreferencesHelper.Instance.IsIncompleteFeatureEnabled(projectFileReference.Attribute(FeatureToggleAttributeName).Value);
        }

        private static bool HasInsufficientCodeReadiness(XElement projectFileReference)
        {
            var codeReadinessAttribute = projectFileReference.Attribute(CodeReadinessAttributeName);
            if (codeReadinessAttribute == null)
            {
                return false;
            }

            CodeReadiness codeReadiness;
            // Parsing is case sensitive and also accepts numeric strings.
            if (!Enum.TryParse(codeReadinessAttribute.Value, out codeReadiness))
            {
                // An invalid enum string, we should respect this item since they intended to put something here.
                // The invalid item will be reported to the user using other means.
                return false;
            }

            return !CodeReadinessSupport.AllowReadiness(codeReadiness);
        }
    }
}
