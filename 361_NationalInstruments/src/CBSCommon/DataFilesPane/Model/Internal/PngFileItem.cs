/*
 * Describes PNG image files in the Data Files pane, supplying their extension and the icon shown
 * for them.
 */
using System;
using NationalInstruments.Restricted.CBSCommon.DataFilesPane.Model;

namespace NationalInstruments.CBSCommon.DataFilesPane.Model.Internal
{
  internal class PngFileItem : DataFilesPaneFileItem
  {
    /// <summary>
    /// Kept lowercase because the factory lowercases a path's extension before comparing it with
    /// this constant.
    /// </summary>
    internal const string Extension = ".png";

    public override string ExtensionName { get; } = Extension;

    public override string FileIcon { get; } = "/NationalInstruments.ConfigurationUI;component/DataFilesPane/Images/Png_32x32.png";

    public PngFileItem(string fullFileName, DateTime fileCreationTime)
      : base(fullFileName, fileCreationTime)
    {
    }
  }
}
