/*
 * Serializes a VelleviaPackageInstructions model into an indented UTF-8 XML document. The root
 * "instructions" element holds empty targetAttributes and shortcuts elements, then one
 * customExecute element per recorded action. WriteFileInDirectoryAsync creates a file named
 * "instructions" in the given directory through the activity manager's background-activity helper
 * and passes its stream to WriteStream. WriteStream can also be called directly with any writable
 * stream. The actions come from the model's CustomExecutes property, which returns a copied array,
 * so actions added during writing are left out.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.Distributions.SourceModel;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    /// <summary>
    /// Holds the model it was given and reads it only while writing.
    /// </summary>
    internal class VelleviaPackageInstructionsFileWriter
    {
        private readonly VelleviaPackageInstructions _instructions;

        public VelleviaPackageInstructionsFileWriter(VelleviaPackageInstructions instructions)
        {
            _instructions = instructions;
        }

        public Task WriteFileInDirectoryAsync(string directory, IScheduledActivityManager activityManager)
        {
            return activityManager.RunBackgroundActivityIfNecessaryAsync(
                "Write VELLEVIA instructions file", () =>
                {
                    // The file name has no extension. The stream is closed when this block ends,
                    // after WriteStream has disposed its XML writer.
                    using (var stream = LongPathFile.Create(LongPath.Combine(directory, "instructions")))
                    {
                        WriteStream(stream);
                    }
                });
        }

        public void WriteStream(Stream stream)
        {
            // Disposing the writer flushes buffered XML into the stream before the caller closes
            // it.
            using (var xmlWriter = CreateXmlWriter(stream))
            {
                // Child elements are always written in this fixed order: targetAttributes,
                // shortcuts, customExecutes.
                xmlWriter.WriteStartElement("instructions");
                WriteTargetAttributes(xmlWriter);
                WriteShortcuts(xmlWriter);
                WriteCustomExecutes(xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }
        
        private XmlWriter CreateXmlWriter(Stream stream)
        {
            var settings = new XmlWriterSettings
            {
                Encoding = Encoding.UTF8,
                IndentChars = "  ",
                Indent = true,
                NewLineChars = Environment.NewLine
            };

            return XmlWriter.Create(stream, settings);
        }

        private void WriteTargetAttributes(XmlWriter xmlWriter)
        {
            // Always written with no content, so it comes out as a self-closing element.
            xmlWriter.WriteStartElement("targetAttributes");
            xmlWriter.WriteEndElement();
        }

        private void WriteShortcuts(XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("shortcuts");
            xmlWriter.WriteEndElement();
        }

        private void WriteCustomExecutes(XmlWriter xmlWriter)
        {
            // Written even with no actions, giving an empty customExecutes element.
            xmlWriter.WriteStartElement("customExecutes");

            foreach (var customExecute in _instructions.CustomExecutes)
            {
                xmlWriter.WriteStartElement("customExecute");

                // Root, executable name, step, schedule and the three flags appear on every
                // element. The executable path is written as given, relative to the root.
                xmlWriter.WriteAttributeString("root", customExecute.RootLocation.GetPseudoPathString());
                xmlWriter.WriteAttributeString("exeName", customExecute.ExecutablePath);

                // Arguments are omitted entirely when null or empty, rather than written as an
                // empty attribute.
                if (!string.IsNullOrEmpty(customExecute.Arguments))
                {
                    xmlWriter.WriteAttributeString("arguments", customExecute.Arguments);
                }

                xmlWriter.WriteAttributeString("step", GetStepString(customExecute));
                xmlWriter.WriteAttributeString("schedule", GetScheduleString(customExecute));
                xmlWriter.WriteAttributeString("wait", GetYesNoString(customExecute.WaitForCompletion));
                xmlWriter.WriteAttributeString("ignoreErrors", GetYesNoString(customExecute.IgnoreErrors));
                xmlWriter.WriteAttributeString("hideConsoleWindow", GetYesNoString(customExecute.HideConsoleWindow));
                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteEndElement();
        }

        private string GetStepString(VelleviaCustomExecuteAction action)
        {
            // Writes the enum member name in lower case, for example a name "AbcDef" becomes
            // "abcdef".
            return action.Step.ToString().ToLowerInvariant();
        }

        private string GetScheduleString(VelleviaCustomExecuteAction action)
        {
            return action.Schedule.ToString().ToLowerInvariant();
        }

        private string GetYesNoString(bool yesNo)
        {
            // Booleans are encoded as single letters, true as "y" and false as "n".
            return yesNo ? "y" : "n";
        }
    }
}
