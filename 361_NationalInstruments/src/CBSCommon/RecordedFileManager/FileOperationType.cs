/*
 * Kinds of file events, including recording, export and completion, that get reported.
 */
namespace NationalInstruments.CBSCommon.RecordedFileManager
{
  public enum FileOperationType
  {
    FileCreated,
    FileAdded,
    FileDeleted,
    FileRemovedFromProject,
    FileRenamed,
    FileIsMissing,
    FileRecovered,
    RecordingStarted,
    ExportingStarted,
    OperationCompleted,
    FileCaptured
  }
}
