/*
 * Tracks recorded files as a path-to-creation-time map alongside base folders, with add and remove
 * methods for each.
 */
using System.Collections.Generic;

namespace NationalInstruments.CBSCommon.RecordedFileManager
{
  public interface IRecordedLocationManager
  {
    IDictionary<string, System.DateTime> FilePathsAndCreationTime { get; }
    IEnumerable<string> BaseFolderPaths { get; }

    void AddBaseFolder(string folder);
    void RemoveBaseFolder(string folder);
    void AddFile(string path, System.DateTime fileCreationTime);
    void RemoveFile(string path);
  }
}
