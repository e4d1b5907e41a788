/*
 * Callbacks a pane service receives for each file operation, each naming the file by its full
 * path; renaming also passes the new name and adding passes the creation time.
 */
namespace NationalInstruments.Restricted.CBSCommon.DataFilesPane.Services
{
  internal interface IReceivesNotificationsOnFileOperations
  {
    void FileHasBeenCreated(string fullFileName);

    void FileHasBeenAdded(string fullFileName, System.DateTime fileCreationTime);

    void FileHasBeenCompleted(string fullFileName);

    void FileHasBeenRemovedFromProject(string fullFileName);

    void FileHasBeenDeleted(string fullFileName);

    void FileHasBeenRenamed(string fullFileName, string newFileName);

    void FileHasBeenRecovered(string fullFileName);

    void FileIsMissing(string fullFileName);

    void Clear();
  }
}
