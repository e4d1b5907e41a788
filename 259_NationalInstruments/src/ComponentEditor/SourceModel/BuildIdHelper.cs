using System.Xml.Linq;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Provides helpers for <see cref="BuildId"/> objects.
    /// </summary>
    internal static class BuildIdHelper
    {
        /// <summary>
        /// Newer files use this element name. Deserialize also accepts an older one.
        /// </summary>
        private const string JobTypeIdentifierTag = "ComponentSubtypeIdentifier";
        private const string BuildIdTag = "BuildId";

        internal static void Serialize(BuildId buildId, XElement buildIdElement)
        {
            buildIdElement.Add(new XElement(JobTypeIdentifierTag, buildId.JobTypeIdentifier));
            buildIdElement.Add(new XElement(BuildIdTag, buildId.Id));
        }

        /// <summary>
        /// If neither the current nor the older job-type element exists, or the BuildId element is
        /// missing, reading Value throws a NullReferenceException.
        /// </summary>
        internal static BuildId Deserialize(XElement buildIdElement)
        {
            // Falls back to the older element name if the current one is missing.
            return new BuildId(
                buildIdElement.Element(JobTypeIdentifierTag)?.Value ??
                buildIdElement.Element("DistributionTypeIdentifier").Value,
                buildIdElement.Element(BuildIdTag).Value);
        }
    }
}
