/*
 * Converts a BuildId to and from XML by storing its job type identifier and its Id as two child
 * elements of an element the caller supplies.
 */
using System.Xml.Linq;
using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    internal static class BuildIdHelper
    {
        private const string JobTypeIdentifierTag = "ComponentSubtypeIdentifier";
        private const string BuildIdTag = "BuildId";

        internal static void Serialize(BuildId buildId, XElement buildIdElement)
        {
            buildIdElement.Add(new XElement(JobTypeIdentifierTag, buildId.JobTypeIdentifier));
            buildIdElement.Add(new XElement(BuildIdTag, buildId.Id));
        }

        internal static BuildId Deserialize(XElement buildIdElement)
        {
            // If the ComponentSubtypeIdentifier child is missing, the job type is read from a
            // DistributionTypeIdentifier child instead; a missing BuildId child makes Value throw.
            return new BuildId(
                buildIdElement.Element(JobTypeIdentifierTag)?.Value ?? buildIdElement.Element("DistributionTypeIdentifier").Value,
                buildIdElement.Element(BuildIdTag).Value);
        }
    }
}
