/*
 * Completion arguments for an item rename, carrying only the error, canceled flag and user state.
 */
using System;
using System.ComponentModel;

namespace NationalInstruments.Web.StorageServices.Project
{
  public class RenameItemCompletedEventArgs : AsyncCompletedEventArgs
  {
    public RenameItemCompletedEventArgs(Exception error, bool canceled, Object userState)
      : base(error, canceled, userState) { }
  }
}
