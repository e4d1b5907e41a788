/*
 * Turns a file path into one of three file-item types by its extension, or reports whether an
 * extension is supported.
 */
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.CBSCommon.DataFilesPane.Model;
using System;
using System.Globalization;

namespace NationalInstruments.CBSCommon.DataFilesPane.Model.Internal
{
  internal class DataFilesPaneFileItemFactory
  {
    public static DataFilesPaneFileItem CreateFileItem(string fullFileName, DateTime fileCreationTime)
    {
      // The extension is lowercased with the current culture before matching, so "Run.TDMS" gives
      // ".tdms" and a TdmsFileItem.
      switch (LongPath.GetExtension(fullFileName).ToLower(CultureInfo.CurrentCulture))
      {
        case TdmsFileItem.Extension:
          return new TdmsFileItem(fullFileName, fileCreationTime);
        case PngFileItem.Extension:
          return new PngFileItem(fullFileName, fileCreationTime);
        case CsvFileItem.Extension:
          return new CsvFileItem(fullFileName, fileCreationTime);
        default:
          // Any other extension yields null rather than an item.
          return null;
      }
    }

    public static Boolean HasSupportedFileExtension(string fullFileName)
    {
      var extension = LongPath.GetExtension(fullFileName).ToLower(CultureInfo.CurrentCulture);
      // Accepts the same three extensions as CreateFileItem, so true here means CreateFileItem
      // returns an item for that path.
      return extension switch { TdmsFileItem.Extension or PngFileItem.Extension or CsvFileItem.Extension => true, _ => false, };
    }
  }
}
