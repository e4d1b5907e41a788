using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.Shell.Launcher.Model
{
    /// <summary>
    ///  Represents functionality to read a launcher page xml file.
    /// </summary>
    public interface ILauncherPageXmlReader
    {
        /// <summary>
        /// Gets or sets the file path.
        /// </summary>
        /// <value>
        /// The file path.
        /// </value>
        string FilePath
        { get; set; }

        /// <summary>
        /// Gets the type attribute from the xml file.
        /// </summary>
        string Type
        { get; }

        /// <summary>
        /// Gets the version attribute from the xml file.
        /// </summary>
        string Version
        { get; }

        /// <summary>
        /// Gets the collection of XElements that represent topmost project packs.
        /// </summary>
        IEnumerable<XElement> TopLevelProjectPacks
        { get; }

        /// <summary>
        /// Gets the identifier from a project pack.
        /// </summary>
        /// <param name="projectPack">The project pack.</param>
        string GetIdentifier(XElement projectPack);

        /// <summary>
        /// Gets the weight from a project pack content.
        /// </summary>
        /// <param name="contentElement">Content element.</param>
        double GetWeight(XElement contentElement);

        /// <summary>
        /// Gets the title from a project pack.
        /// </summary>
        /// <param name="projectPack">The project pack.</param>
        string GetTitle(XElement projectPack);

        /// <summary>
        /// Gets the author from a project pack.
        /// </summary>
        /// <param name="projectPack">The project pack.</param>
        string GetAuthor(XElement projectPack);

        /// <summary>
        /// Gets the description from a project pack.
        /// </summary>
        /// <param name="projectPack">The project pack.</param>
        string GetDescription(XElement projectPack);

        /// <summary>
        /// Gets the video from a project pack.
        /// </summary>
        /// <param name="projectPack">The project pack.</param>
        VideoInformation GetVideo(XElement projectPack);

        /// <summary>
        /// Gets the nested project packs from a project pack.
        /// </summary>
        /// <param name="projectPack">The project pack.</param>
        IEnumerable<XElement> GetNestedProjectPacks(XElement projectPack);

        /// <summary>
        /// Gets the project references from a project pack.
        /// </summary>
        /// <param name="projectPack">The project pack.</param>
        IEnumerable<ProjectReference> GetProjectReferences(XElement projectPack);

        /// <summary>
        /// Gets the special case words from a project pack.
        /// </summary>
        /// <param name="projectPack">The project pack.</param>
        IEnumerable<string> GetSpecialCaseWords(XElement projectPack);

        /// <summary>
        /// Gets the hyperlink references from a project pack.
        /// </summary>
        /// <param name="projectPack">The project pack.</param>
        IEnumerable<HyperlinkReference> GetHyperlinkReferences(XElement projectPack);

        /// <summary>
        /// Gets the video references from a project pack.
        /// </summary>
        /// <param name="projectPack">The project pack.</param>
        IEnumerable<VideoInformation> GetVideoReferences(XElement projectPack);

        /// <summary>
        /// Gets the content references from a project pack.
        /// </summary>
        /// <param name="projectPack">The project pack.</param>
        IEnumerable<object> GetContentReferences(XElement projectPack);
    }
}
