/*
 * Keeps a conversion report as two JSONP-wrapped files, one for results and one for notes, in a
 * conversion directory. CreateOrLoad loads both files when the results file exists. Otherwise it
 * starts with empty lists. Both routes share one configured serializer through the private
 * constructor. Saving reverses the load: each object is serialized and written between a header
 * line and a footer. SaveResultsAndNotes writes both files and raises ReportSaved, while
 * SaveNotesOnly writes only the notes file and raises no event. The classes below define the JSON
 * shape.
 */
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;
using System.Web.Script.Serialization;

namespace NationalInstruments.Restricted.Conversion.ConversionReport
{
	internal class ConversionReportStorage
	{
		private readonly string _resultsPath;

		private readonly JavaScriptSerializer _serializer;

		public string NotesFilePath
		{
			get;
		}

		public static ConversionReportStorage CreateOrLoad(string conversionDirectoryPath)
		{
			string resultsPath = ConversionReportHelper.GetResultsFilePath(conversionDirectoryPath);
			string notesPath = ConversionReportHelper.GetNotesFilePath(conversionDirectoryPath);

			// Only the results file decides whether to load or create; loading then reads the
			// notes file as well.
			bool hasResultsPath = LongPathFile.Exists(resultsPath);

			return hasResultsPath ? Load(resultsPath, notesPath) : Create(resultsPath, notesPath);
		}

		private static ConversionReportStorage Load(string resultsPath, string notesPath)
		{
			// Remove the JSONP padding.
			string resultsJson = LongPathFile.ReadAllText(resultsPath);
			// Replace removes every occurrence of the start marker, not just the leading one.
			resultsJson = resultsJson.Replace(ConversionReportHelper.CopyDataStart, string.Empty);

			int lastQuot = resultsJson.LastIndexOf(ConversionReportHelper.CopyNotesEnd, StringComparison.Ordinal);

			if (lastQuot != -1)
			{
				resultsJson = resultsJson.Remove(lastQuot, 1);
				resultsJson = resultsJson.Insert(lastQuot, string.Empty);
			}

			var serializer = CreateJavaScriptSerializer();
			// Deserializes through the serializer that has the custom message converter
			// registered, the same instance later used for saving.
			var results = serializer.Deserialize<ConversionResults>(resultsJson);

			// Remove the JSONP padding.
			string notesJson = LongPathFile.ReadAllText(notesPath);
			notesJson = notesJson.Replace(ConversionReportHelper.CopyNotesStart, string.Empty);

			lastQuot = notesJson.LastIndexOf(ConversionReportHelper.CopyNotesEnd, StringComparison.Ordinal);

			if (lastQuot != -1)
			{
				notesJson = notesJson.Remove(lastQuot, 1);
				notesJson = notesJson.Insert(lastQuot, string.Empty);
			}

			var notes = serializer.Deserialize<List<NotesInfo>>(notesJson);
			return new ConversionReportStorage(serializer, results, notes, resultsPath, notesPath);
		}

		private static ConversionReportStorage Create(string resultsPath, string notesPath)
		{
			// New storage gets non-null lists, so callers can add messages and pass/fail entries
			// without null checks; Version starts at CurrentVersion.
			var emptyResults = new ConversionResults { Messages = new List<ConversionReportMessage>(), Pass_Fail = new List<PassFailEntry>() };
			return new ConversionReportStorage(CreateJavaScriptSerializer(), emptyResults, new List<NotesInfo>(), resultsPath, notesPath);
		}

		private ConversionReportStorage(JavaScriptSerializer serializer, ConversionResults results, List<NotesInfo> notes, string resultsPath, string notesPath)
		{
			_serializer = serializer;
			ConversionResults = results;
			ConversionNotes = notes;
			_resultsPath = resultsPath;
			NotesFilePath = notesPath;
		}

		public ConversionResults ConversionResults
		{
			get;
		}

		public List<NotesInfo> ConversionNotes
		{
			get;
		}

		internal void SaveResultsAndNotes()
		{
			// If the directory cannot be created, nothing is written and ReportSaved is not
			// raised.
			if (!ConversionReportHelper.TryCreateDirectoryIfNeeded(LongPath.GetDirectoryName(_resultsPath)))
			{
				return;
			}

			// Results are written before notes, and the event is raised only after both writes
			// return.
			SaveResults();
			SaveNotes();
			OnReportSave();
		}

		internal void SaveNotesOnly()
		{
			if (!ConversionReportHelper.TryCreateDirectoryIfNeeded(LongPath.GetDirectoryName(NotesFilePath)))
			{
				return;
			}

			SaveNotes();
		}

		internal event EventHandler ReportSaved;

		private void OnReportSave()
		{
			ReportSaved?.Invoke(this, EventArgs.Empty);
		}

		private void SaveNotes()
		{
			var notesJson = _serializer.Serialize(ConversionNotes);
			SaveJsonStringAsJsonp(notesJson, NotesFilePath, ConversionReportHelper.CopyNotesStart, ConversionReportHelper.CopyNotesEnd);
		}

		private void SaveResults()
		{
			var resultsJson = _serializer.Serialize(ConversionResults);
			SaveJsonStringAsJsonp(resultsJson, _resultsPath, ConversionReportHelper.CopyDataStart, ConversionReportHelper.CopyDataEnd);
		}

		private void SaveJsonStringAsJsonp(string jsonString, string filePath, string header, string footer)
		{
			// FileMode.Create truncates an existing file, so each save replaces the whole file.
			var fileStream = LongPathFile.Open(filePath, FileMode.Create);
			// The writer owns the stream and closes it on dispose, and UTF8Encoding(false) writes
			// no byte-order mark.
			using (var streamWriter = new StreamWriter(fileStream, new UTF8Encoding(false)))
			{
				streamWriter.WriteLine(header);
				streamWriter.WriteLine(jsonString);
				// The output is the header line, then the JSON on its own line, then the footer
				// with no trailing newline, the layout Load strips.
				streamWriter.Write(footer);
			}
		}

		private static JavaScriptSerializer CreateJavaScriptSerializer()
		{
			var serializer = new JavaScriptSerializer
			{
				MaxJsonLength = int.MaxValue,
			};
			// The converter is registered on the serializer used for both loading and saving.
			serializer.RegisterConverters(new[] { new ConversionReportMessageDeserializer() });
			return serializer;
		}
	}

	/// <summary>
	/// Message entry stored in the results JSON; each property maps to a JSON key of the same name.
	/// </summary>
	[SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification = "It is too expensive to specify every type for every method.")]
	internal class ConversionReportMessage
	{
		public string UniqueId { get; set; }

		public string MessageId { get; set; }

		public string SourceObjectId { get; set; }

		public ContentId NewObjectId { get; set; }

		public string SourceFilePath { get; set; }

		public QualifiedName AbsoluteQualifiedName { get; set; }

		public string SourceObjectName { get; set; }

		public string NewObjectName { get; set; }

		public string MessageDescription { get; set; }

		public string Severity { get; set; }

		public string Category { get; set; }
	}

	// This class mirrors the structure used in jquery.files.ajax.report.js.
	// If you change anything here, please change it there as well.
	internal class ConversionResults
	{
		public string Converted_Project { get; set; }

		public string Start_Time { get; set; }

		public string Arguments { get; set; }

		public IList<ConversionReportMessage> Messages { get; set; }

		public string Time_To_Convert { get; set; }

		public string Converted_VIs { get; set; }

		/// <summary>
		/// A new results object is stamped with CurrentVersion; deserialization can overwrite it
		/// with the value stored in the file.
		/// </summary>
		public string Version { get; set; } = CurrentVersion;

		public IList<PassFailEntry> Pass_Fail { get; set; }

		// Current version of generated report.
		internal const string CurrentVersion = "3.2";
	}

	/// <summary>
	/// Per-file pass/fail row; Status and Count are kept as strings in the JSON.
	/// </summary>
	public class PassFailEntry
	{
		public string File_Name { get; set; }

		public string Status { get; set; }

		public string Count { get; set; }
	}
}
