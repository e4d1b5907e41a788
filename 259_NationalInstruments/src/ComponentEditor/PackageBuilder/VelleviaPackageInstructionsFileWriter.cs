/*
 * Serializes VelleviaPackageInstructions to XML. The root "instructions" element contains empty
 * targetAttributes and shortcuts elements, and a customExecutes element with one child per action.
 * WriteFileInDirectoryAsync creates a file named "instructions" in the given directory through the
 * activity manager and passes it to WriteStream. WriteStream can also be called directly with any
 * writable stream.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
  /// <summary>
  /// Writes <see cref="VelleviaPackageInstructions"/> to an XML file.
  /// </summary>
  internal class VelleviaPackageInstructionsFileWriter
  {
    /// <summary>
    /// Read only while writing; CustomExecutes returns an array copied under the instructions'
    /// lock, so actions added during a write are not included.
    /// </summary>
    private readonly VelleviaPackageInstructions _instructions;

    public VelleviaPackageInstructionsFileWriter(VelleviaPackageInstructions instructions)
    {
      _instructions = instructions;
    }

    public Task WriteFileInDirectoryAsync(string directory, IScheduledActivityManager activityManager)
    {
      // The string is the activity's label, and the activity manager decides whether the file
      // write runs in the background.
      return activityManager.RunBackgroundActivityIfNecessaryAsync("Write VELLEVIA instructions file", () =>
      {
        using (var stream = LongPathFile.Create(LongPath.Combine(directory, "instructions")))
        {
          WriteStream(stream);
        }
      });
    }

    public void WriteStream(Stream stream)
    {
      // Disposing the XmlWriter closes any open elements and flushes them to the stream; with
      // default settings it leaves the caller's stream open.
      using (var xmlWriter = CreateXmlWriter(stream))
      {
        xmlWriter.WriteStartElement("instructions");
        WriteTargetAttributes(xmlWriter);
        WriteShortcuts(xmlWriter);
        WriteCustomExecutes(xmlWriter);
        xmlWriter.WriteEndElement();
      }
    }

    private XmlWriter CreateXmlWriter(Stream stream)
    {
      // The output is indented with two spaces and uses the platform newline; Encoding.UTF8 writes
      // a byte order mark.
      var writerSettings = new XmlWriterSettings
      {
        Encoding = Encoding.UTF8,
        IndentChars = "  ",
        Indent = true,
        NewLineChars = Environment.NewLine
      };

      return XmlWriter.Create(stream, writerSettings);
    }

    private void WriteTargetAttributes(XmlWriter xmlWriter)
    {
      // This element is always written empty.
      xmlWriter.WriteStartElement("targetAttributes");
      xmlWriter.WriteEndElement();
    }

    private void WriteShortcuts(XmlWriter xmlWriter)
    {
      xmlWriter.WriteStartElement("shortcuts");
      // This element is also always written empty.
      xmlWriter.WriteEndElement();
    }

    private void WriteCustomExecutes(XmlWriter xmlWriter)
    {
      xmlWriter.WriteStartElement("customExecutes");
      // One customExecute element is written per action, in the order the actions were added.
      foreach (var customExecute in _instructions.CustomExecutes)
      {
        xmlWriter.WriteStartElement("customExecute");
        // The root location is written in its pseudo-path form via GetPseudoPathString.
        xmlWriter.WriteAttributeString("root", customExecute.RootLocation.GetPseudoPathString());
        xmlWriter.WriteAttributeString("exeName", customExecute.ExecutablePath);
        // The arguments attribute is omitted when Arguments is null or empty, while every other
        // attribute is always written.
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
      // Not sure what the original casing of these is supposed to be. No one should be manually parsing
      // instructions XML anyway, since it's documented as undocumented.
      return action.Step.ToString().ToLowerInvariant();
    }

    private string GetScheduleString(VelleviaCustomExecuteAction action)
    {
      // Not sure what the original casing of these is supposed to be. No one should be manually parsing
      // instructions XML anyway, since it's documented as undocumented.
      return action.Schedule.ToString().ToLowerInvariant();
    }

    private string GetYesNoString(bool yesNo)
    {
      // Booleans are written as "y" or "n", not "true" or "false".
      return yesNo ? "y" : "n";
    }
  }
}
