/*
 * Stores a build queue job id in XML as two child elements: one holds the current build id and the
 * other the root build id. BuildIdHelper fills each element on write and reads it back on read.
 * Deserialize finds the children by element name, so it accepts the output of Serialize.
 */
using NationalInstruments.ComponentEditor.SourceModel;
using System.Xml.Linq;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Serializer / Deserializer for BuildqueueJobId objects
    /// </summary>
    internal static class BuildQueueJobIdHelper
    {
        private const string CurrentBuildIdTag = "CurrentBuildId";
        private const string RootBuildIdTag = "RootBuildId";

        /// <summary>
        /// Appends to jobElement without clearing it. Calling it twice on the same element leaves
        /// duplicates, and Deserialize then reads only the first of each pair.
        /// </summary>
        internal static void Serialize(BuildQueueJobId buildQueueJobId, XElement jobElement)
        {
            XElement currentBuildIdElement = new XElement(CurrentBuildIdTag);
            BuildIdHelper.Serialize(buildQueueJobId.CurrentBuildId, currentBuildIdElement);

            XElement rootBuildIdElement = new XElement(RootBuildIdTag);
            BuildIdHelper.Serialize(buildQueueJobId.RootBuildId, rootBuildIdElement);

            jobElement.Add(currentBuildIdElement);
            jobElement.Add(rootBuildIdElement);
        }

        internal static BuildQueueJobId Deserialize(XElement jobElement)
        {
            // Element returns the first child with the tag name, so the order of the two children
            // in the XML does not matter.
            BuildId currentBuildId = BuildIdHelper.Deserialize(jobElement.Element(CurrentBuildIdTag));
            BuildId rootBuildId = BuildIdHelper.Deserialize(jobElement.Element(RootBuildIdTag));

            BuildQueueJobId jobId = new BuildQueueJobId(currentBuildId, rootBuildId);

            return jobId;
        }
    }
}
