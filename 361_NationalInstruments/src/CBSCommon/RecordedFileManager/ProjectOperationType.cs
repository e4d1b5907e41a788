/*
 * Project-level events; closing the project is the only kind listed.
 */
namespace NationalInstruments.CBSCommon.RecordedFileManager
{
  public enum ProjectOperationType
  {
    ProjectClosed
  }
}
