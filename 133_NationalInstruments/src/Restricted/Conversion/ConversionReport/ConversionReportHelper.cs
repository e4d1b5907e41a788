/*
 * Gathers the shared names and helpers for conversion reports. It builds the report file paths
 * inside a directory and finds the report directory beside a project file. It also finds a
 * project's conversion report envoy and creates the output directory when needed. Its fixed file
 * names and wrapper strings, plus the localized labels it passes through from the resources, give
 * other code one source for these values.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Restricted.Conversion.ConversionReport.Resources;

namespace NationalInstruments.Restricted.Conversion.ConversionReport
{
  internal static class ConversionReportHelper
  {
    public static readonly IEnumerable<string> FilterDocuments = new string[]
    {
      ConversionReportResources.FilterEntireProject,
      ConversionReportResources.FilterCurrentDocument
    };

    /// <summary>
    /// The extension test in IsReportFile uses only this constant, so it is the only rule deciding
    /// which files count as reports.
    /// </summary>
    private const string JsonpExtension = ".jsonp";

    private const string ConversionResultFileName       = "results.jsonp";

    private const string ConversionNotesJsonpFileName   = "notes.jsonp";
    private const string ConversionResultsCsvFileName   = "results.csv";
    private const string ConversionResultsXmlFileName   = "results.xml";

    /// <summary>
    /// The start and end markers come in pairs and are exposed only through the CopyDataStart/End
    /// and CopyNotesStart/End properties below.
    /// </summary>
    private const string ConversionCopyDataStart    = "copy_data(";
    private const string ConversionCopyDataEnd      = ")";
    private const string ConversionCopyNotesStart   = "copy_notes(";
    private const string ConversionCopyNotesEnd     = ")";

    public static string GetResultsFilePath(string directoryPath)
    {
      return LongPath.Combine(directoryPath, ConversionResultFileName);
    }

    public static string GetNotesFilePath(string directoryPath)
    {
      return LongPath.Combine(directoryPath, ConversionNotesJsonpFileName);
    }

    public static string GetCsvResultsFilePath(string directoryPath)
    {
      return LongPath.Combine(directoryPath, ConversionResultsCsvFileName);
    }

    public static string GetXmlResultsFilePath(string directoryPath)
    {
      return LongPath.Combine(directoryPath, ConversionResultsXmlFileName);
    }

    /// <summary>
    /// Returns true if the given file path points to a report JSONp file, or false if given null
    /// </summary>
    public static bool IsReportFile(string path)
    {
      // The comparison ignores case, so "RESULTS.JSONP" counts as a report file. A null path gives
      // false through the null-conditional and ?? fallback rather than throwing.
      return path?.EndsWith(JsonpExtension, StringComparison.OrdinalIgnoreCase) ?? false;
    }
    
    public static string ConversionRelativePath
    {
      get
      {
        return ConversionReportResources.ConversionReportPath;
      }
    }

    public static string GetConversionReportDirectory(string projectPath)
    {
      // The report directory is a child of the project file's folder. For a project at
      // dir\app.proj the result is dir combined with ConversionRelativePath.
      return LongPath.Combine(LongPath.GetDirectoryName(projectPath), ConversionRelativePath);
    }

    public static string GetConversionReportDirectory(ConversionPackage package)
    {
      // The package's next-generation project path is turned into a string, so both overloads
      // resolve the same directory.
      return GetConversionReportDirectory(package.NextGenProjectPath.LVPathToString());
    }

    public static string CopyDataStart => ConversionCopyDataStart;
    public static string CopyDataEnd => ConversionCopyDataEnd;
    public static string CopyNotesStart => ConversionCopyNotesStart;
    public static string CopyNotesEnd => ConversionCopyNotesEnd;

    /// <summary>
    /// Localized string resources
    /// </summary>
    public static string ConversionReport => ConversionReportResources.ConversionReport;
    public static string TabHeadingSeverity => ConversionReportResources.TabHeading_Severity;
    public static string TabHeadingMessageId => ConversionReportResources.TabHeading_Id;
    public static string TabHeadingObjects => ConversionReportResources.TabHeading_Objects;
    public static string TabHeadingFile => ConversionReportResources.TabHeading_File;
    public static string TabHeadingOriginalFile => ConversionReportResources.TabHeading_OriginalFile;
    public static string TabHeadingCategory => ConversionReportResources.TabHeading_Category;
    public static string MessageLabel => ConversionReportResources.MessageLabel;
    public static string Notes => ConversionReportResources.Notes;
    public static string Status => ConversionReportResources.Status;
    public static string AddNotesLabel => ConversionReportResources.AddNotesLabel;
    /// <summary>
    /// The given category could be multiple comma separated messageTags, return an enumerable of messageTag
    /// </summary>
    public static IEnumerable<string> EnumerateCategoryNamesForDropDown(string category)
    {
      // Null or empty input gives a single placeholder label instead of an empty list. Splitting
      // does not trim, so "A,B" gives "A" and "B" but "A, B" gives "A" and " B".
      return string.IsNullOrEmpty(category) ? 
        ConversionReportResources.EmptyMessageTagLabel.ToEnumerable() : category.Split(',');
    }

    /// <summary>
    /// Returns the Conversion Report envoy for a given project.
    /// </summary>
    public static Envoy FindConversionReportEnvoy(this Project project)
    {
      if (project == null)
        return null;
      // The search is breadth-first, so when several envoys match, the one nearest the project
      // root wins. FirstOrDefault gives null when none matches.
      IEnumerable<Envoy> envoys = project.GetDescendantsBreadthFirst().OfType<Envoy>();
      return envoys.FirstOrDefault(envoy => envoy.IsDefinitionReferenceEnvoy()
                                            && envoy.ReferenceDefinition is ConversionReportDefinition);
    }

    public static bool TryCreateDirectoryIfNeeded(string directoryPath)
    {
      // Null or empty paths give false without touching the file system.
      if (string.IsNullOrEmpty(directoryPath))
        return false;

      try
      {
        // An existing directory is left as is and still counts as success.
        if (!LongPathDirectory.Exists(directoryPath))
        {
          LongPathDirectory.CreateDirectory(directoryPath);
        }
        return true;
      }
      catch (PathTooLongException)
      {
        // If PathTooLongException is thrown but the path exists, we will delete the path and its contents.
        if (LongPathDirectory.Exists(directoryPath))
        {
          // After a PathTooLongException an existing directory is deleted recursively with its
          // contents. The method then falls through to return false. Any other exception is not
          // caught and reaches the caller.
          LongPathDirectory.Delete(directoryPath, true);
        }
      }

      return false;
    }
  }
}
