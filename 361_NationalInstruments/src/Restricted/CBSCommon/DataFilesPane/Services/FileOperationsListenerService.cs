/*
 * Relays the shared file service's events to a list of subscribers, mapping each operation type to
 * the matching subscriber call. The three service events are hooked through WeakEventManager, so
 * the service does not keep this listener alive. TriggerRestoreFiles fills a view model from the
 * tracked files after unsupported ones are pruned, and then asks the service to check
 * availability. The FileIsMissing events from that check come back through this class to the
 * subscribers.
 */
using NationalInstruments.CBSCommon.RecordedFileManager;
using System.Collections.Generic;
using System.Windows;

namespace NationalInstruments.Restricted.CBSCommon.DataFilesPane.Services
{
    internal class FileOperationsListenerService
    {
        private readonly FileAndProjectOperationsService _fileAndProjectOperationsService;
        private readonly IList<IReceivesNotificationsOnFileOperations> _subscribers = new List<IReceivesNotificationsOnFileOperations>();

        public FileOperationsListenerService(FileAndProjectOperationsService fileAndProjectOperationsService)
        {
            _fileAndProjectOperationsService = fileAndProjectOperationsService;
            // With a null service no events are hooked, but TriggerRestoreFiles and
            // SubscribeAndInitialize still need a non-null service.
            if (fileAndProjectOperationsService != null)
            {
                WeakEventManager<FileAndProjectOperationsService, ProjectOperationEventArgs>.AddHandler(fileAndProjectOperationsService, nameof(fileAndProjectOperationsService.ProjectOperationEvent), FileOperationsService_ProjectOperationEvent);
                WeakEventManager<FileAndProjectOperationsService, FileOperationEventArgs>.AddHandler(fileAndProjectOperationsService, nameof(fileAndProjectOperationsService.FileOperationEvent), FileOperationsService_FileOperationEvent);
                WeakEventManager<FileAndProjectOperationsService, RenamedFileOperationEventArgs>.AddHandler(fileAndProjectOperationsService, nameof(fileAndProjectOperationsService.RenamedFileOperationEvent), FileOperationsService_RenamedFileOperationEvent);
            }
        }

        /// <summary>
        /// The order matters: pruning first keeps unsupported files out of the view model, and the
        /// availability check runs last so its FileIsMissing notifications reach files already
        /// restored.
        /// </summary>
        public void TriggerRestoreFiles(IRestoreContent viewModel)
        {
            _fileAndProjectOperationsService.RemoveUnsupportedFiles();
            viewModel.RestoreFiles(_fileAndProjectOperationsService.FilePathsAndCreationTime);
            _fileAndProjectOperationsService.RequestUpdateOnFileAvailability();
        }

        public void Subscribe(IReceivesNotificationsOnFileOperations subscriber)
        {
            // Duplicates are not filtered, so a subscriber added twice is notified twice.
            _subscribers.Add(subscriber);
        }

        public void SubscribeAndInitialize(IReceivesNotificationsOnFileOperations subscriber)
        {
            Subscribe(subscriber);
            // The subscriber must also implement IRestoreContent; otherwise the cast throws
            // InvalidCastException after the subscriber was already added.
            TriggerRestoreFiles((IRestoreContent)subscriber);
        }

        public void Unsubscribe(IReceivesNotificationsOnFileOperations subscriber)
        {
            _subscribers.Remove(subscriber);
        }

        private void FileOperationsService_ProjectOperationEvent(object sender, ProjectOperationEventArgs e)
        {
            switch (e.OperationType)
            {
                // ProjectClosed is the only project operation acted on; every subscriber is
                // cleared.
                case ProjectOperationType.ProjectClosed:
                    foreach (var subscriber in _subscribers)
                    {
                        subscriber.Clear();
                    }
                    break;
            }
        }

        private void FileOperationsService_FileOperationEvent(object sender, FileOperationEventArgs e)
        {
            foreach (var subscriber in _subscribers)
            {
                // Operation types not listed here, such as FileRenamed, are ignored on this event.
                // Renames arrive through the separate renamed-file event.
                switch (e.OperationType)
                {
                    case FileOperationType.RecordingStarted:
                    case FileOperationType.ExportingStarted:
                    case FileOperationType.FileCaptured:
                        subscriber.FileHasBeenCreated(e.FileName);
                        break;
                    case FileOperationType.OperationCompleted:
                        subscriber.FileHasBeenCompleted(e.FileName);
                        break;
                    case FileOperationType.FileAdded:
                        // FileCreationTime is set only for FileAdded, the type the service raises
                        // with a creation time.
                        subscriber.FileHasBeenAdded(e.FileName, e.FileCreationTime);
                        break;
                    case FileOperationType.FileDeleted:
                        subscriber.FileHasBeenDeleted(e.FileName);
                        break;
                    case FileOperationType.FileRemovedFromProject:
                        subscriber.FileHasBeenRemovedFromProject(e.FileName);
                        break;
                    case FileOperationType.FileRecovered:
                        subscriber.FileHasBeenRecovered(e.FileName);
                        break;
                    case FileOperationType.FileIsMissing:
                        subscriber.FileIsMissing(e.FileName);
                        break;
                }
            }
        }

        private void FileOperationsService_RenamedFileOperationEvent(object sender, RenamedFileOperationEventArgs e)
        {
            switch (e.OperationType)
            {
                // Subscribers get the old name first and the new name second.
                case FileOperationType.FileRenamed:
                    foreach (var subscriber in _subscribers)
                    {
                        subscriber.FileHasBeenRenamed(e.OldFileName, e.FileName);
                    }
                    break;
            }
        }
    }
}
