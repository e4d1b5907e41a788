/*
 * Repopulates content from a map of file paths to creation times.
 */
using System.Collections.Generic;

namespace NationalInstruments.Restricted.CBSCommon.DataFilesPane.Services
{
  internal interface IRestoreContent
  {
    void RestoreFiles(IDictionary<string, System.DateTime> files);
  }
}
