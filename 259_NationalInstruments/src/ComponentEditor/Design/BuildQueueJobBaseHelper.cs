/*
 * Writes a BuildQueueJobBase into an XML job element, keeps some of its child elements in step
 * with later property changes, and reads such an element back into a ParsedJobElement. Output
 * paths are stored relative to the project path and joined back to it when parsed; the state is
 * stored by enum name, and booleans and times use the invariant culture.
 * HandleSerializedContentChange only rewrites elements that already exist, so SerializeJob must
 * have filled the element first.
 */
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using System;
using System.Globalization;
using System.Xml.Linq;

namespace NationalInstruments.ComponentEditor.Design
{
    public static class BuildQueueJobBaseHelper
    {
        private const string OutputPathTag = "OutputPath";
        private const string BuildNameTag = "BuildName";
        private const string StateTag = "State";
        private const string LastTotalTimeTag = "LastTotalTime";
        private const string HasChildTag = "HasChild";
        private const string QualifiedNameTag = "QualifiedName";

        public static void SerializeJob(this BuildQueueJobBase job, XElement jobElement, string projectPath)
        {
            BuildQueueJobIdHelper.Serialize(job.BuildQueueJobId, jobElement);

            // ParseJobElement reverses this by combining the stored value with the project path it
            // is given.
            var jobOutputPath = JobList.MakeRelativePath(projectPath, job.OutputPath);
            jobElement.Add(new XElement(OutputPathTag, jobOutputPath));
            jobElement.Add(new XElement(BuildNameTag, job.BuildName));
            jobElement.Add(new XElement(StateTag, Enum.GetName(typeof(JobState), job.State)));
            jobElement.Add(new XElement(LastTotalTimeTag, job.GetLastTotalTimeString()));
            jobElement.Add(new XElement(HasChildTag, job.HasChild.ToString(CultureInfo.InvariantCulture)));
            jobElement.Add(new XElement(QualifiedNameTag, job.QualifiedName.ToEncodedString()));
        }

        /// <summary>
        /// Only BuildName, State and HasChild are written back; the tag constants equal the job's
        /// property name constants, so the name from a PropertyChanged event can be passed straight
        /// in, and any other name is ignored.
        /// </summary>
        public static void HandleSerializedContentChange(this BuildQueueJobBase job, string propertyName, XElement jobElement)
        {
            if (job == null)
            {
                return;
            }

            switch (propertyName)
            {
                case BuildNameTag:
                    UpdateJobElement(jobElement, BuildNameTag, job.BuildName);
                    break;
                case StateTag:
                    UpdateJobElement(jobElement, StateTag, Enum.GetName(typeof(JobState), job.State));
                    // LastTotalTime is rewritten on a State change because its setter raises no
                    // event of its own, and MarkFinishOrCancel sets LastTotalTime before the final
                    // State.
                    UpdateJobElement(jobElement, LastTotalTimeTag, job.GetLastTotalTimeString());
                    break;
                case HasChildTag:
                    UpdateJobElement(jobElement, HasChildTag, job.HasChild.ToString(CultureInfo.InvariantCulture));
                    break;
            }
        }

        public static ParsedJobElement ParseJobElement(XElement jobElement, string projectPath)
        {
            var buildQueueJobId = BuildQueueJobIdHelper.Deserialize(jobElement);
            // Every tag read here must be present, because Element returns null for a missing one
            // and reading Value then throws; bool.Parse, Enum.Parse and TimeSpan.Parse also throw
            // on malformed text.
            var hasChild = bool.Parse(jobElement.Element(HasChildTag).Value);
            var jobOutputPath = jobElement.Element(OutputPathTag).Value;
            var outputPath = LongPath.Combine(projectPath, jobOutputPath);
            var buildName = jobElement.Element(BuildNameTag).Value;
            var state = (JobState)Enum.Parse(typeof(JobState), jobElement.Element(StateTag).Value);
            var totalTime = TimeSpan.Parse(jobElement.Element(LastTotalTimeTag).Value, CultureInfo.InvariantCulture);
            var forHandlingLegacyPath = jobElement.Element(QualifiedNameTag).Value;
            QualifiedName qualifiedName;
            // When the text is not in the encoded form, it is split on colons that are not
            // escaped, and each piece is parsed and joined in order, so "a:b" becomes
            // Join(Join(qualifiedName, a), b).
            if (!QualifiedName.TryParse(jobElement.Element(QualifiedNameTag).Value, out qualifiedName))
            {
                var qualifiedNameSplit = StringUtilities.SplitOnUnescapedCharacter(':', forHandlingLegacyPath);
                foreach (var pathPiece in qualifiedNameSplit)
                {
                    var qualifiedNamePiece = QualifiedName.Parse(pathPiece);
                    qualifiedName = QualifiedName.Join(qualifiedName, qualifiedNamePiece);
                }
            }
            return new ParsedJobElement(buildQueueJobId, hasChild, outputPath, buildName, state, totalTime, qualifiedName);
        }

        /// <summary>
        /// A missing child element is skipped, not created.
        /// </summary>
        private static void UpdateJobElement(XElement job, string name, string value)
        {
            var element = job.Element(name);
            if (element != null)
            {
                element.Value = value;
            }
        }

        private static string GetLastTotalTimeString(this BuildQueueJobBase job)
        {
            // The "hh" format holds only hours 0 to 23, so a duration of a day or more also writes
            // its days in front.
            var format = job.LastTotalTime.Days != 0 ? "d\\.hh\\:mm\\:ss" : "hh\\:mm\\:ss";
            // For 1 day, 2 hours, 3 minutes and 4 seconds this gives "1.02:03:04", and for 5
            // minutes "00:05:00"; TimeSpan.Parse in ParseJobElement reads both forms.
            return job.LastTotalTime.ToString(format, CultureInfo.InvariantCulture);
        }
    }
}
