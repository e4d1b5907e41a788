/*
 * Keys by which the data files list can be sorted.
 */
namespace NationalInstruments.CBSCommon.DataFilesPane.ViewModel
{
  public enum SortCriterion
  {
    ByName,
    ByDate,
    ByExtension
  }
}
