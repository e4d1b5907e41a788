using System;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Serializes and deserializes the build id used by build tasks and jobs.
    /// </summary>
    internal static class BuildIdHelper
    {
        #region Private Const String

        /// <summary>
        /// The element name stays as written in existing files; renaming it would break reading
        /// saved build ids.
        /// </summary>
        private const string JobTypeIdentifierTag = "ComponentSubtypeIdentifier";
        private const string BuildIdTag = "BuildId";

        #endregion Private Const String

        /// <summary>
        /// Serialize the build id.
        /// </summary>
        /// <param name="buildId">the build id to be serialized.</param>
        /// <param name="buildIdElement">the <see cref="XElement"/> in the host serialization with root tag <code>BuildId</code>.</param>
        internal static void Serialize(BuildId buildId, XElement buildIdElement)
        {
            // Save the job type identifier.
            buildIdElement.Add(new XElement(JobTypeIdentifierTag, buildId.JobTypeIdentifier));

            // Save the build id.
            buildIdElement.Add(new XElement(BuildIdTag, buildId.Id));
        }

        /// <summary>
        /// Deserialize the build id.
        /// </summary>
        /// <param name="buildIdElement">the <see cref="XElement"/> in the host serialization with root tag <code>BuildId</code>.</param>
        /// <returns>the <see cref="BuildId"/> instance.</returns>
        internal static BuildId Deserialize(XElement buildIdElement)
        {
            // Use the ComponentSubtypeIdentifier if present, otherwise fall back to the DistributionTypeIdentifier.
            string jobTypeIdentifier = buildIdElement.Element(JobTypeIdentifierTag)?.Value ??
                buildIdElement.Element("DistributionTypeIdentifier").Value;

            // A missing BuildId element, or missing both identifier elements, throws
            // NullReferenceException; JobList.Load catches that and skips the job.
            return new BuildId(
                jobTypeIdentifier,
                buildIdElement.Element(BuildIdTag).Value);
        }
    }
}
