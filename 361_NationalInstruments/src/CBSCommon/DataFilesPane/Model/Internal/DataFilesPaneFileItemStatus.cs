/*
 * Activity state of a listed file: idle, recording or exporting.
 */
namespace NationalInstruments.CBSCommon.DataFilesPane.Model.Internal
{
  public enum DataFilesPaneFileItemStatus
  {
    Idle,

    Recording,

    Exporting
  }
}
