using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.SourceModel
{
   /// <summary>
   /// Project mutation that moves gtype definitions from sub folders of gtypes folders into the gtypes folder.
   /// </summary>
   internal sealed class GTypeItemFolderMutation : IProjectMutation
   {
      /// <summary>
      /// The number of steps to complete when saving a project.
      /// </summary>
      private const uint ProjectSaveStepsCount = 1;

      #region Fields

      /// <summary>
      /// Backing field that stores references to any gtypes that should be mutated.
      /// </summary>
      private readonly List<Envoy> _typesToMutate;

      /// <summary>
      /// The current step that we're currently executing, this should be aligned with whatever will be displayed as progress
      /// to the user.
      /// </summary>
      private uint _currentMutationStep;

      #endregion

      #region Construction

      public GTypeItemFolderMutation(Project project)
      {
         // The candidate list is fixed at construction. NumberOfMutationSteps and MutateAsync both
         // use this snapshot, so types added to the project afterwards are not seen.
         _typesToMutate = GetAllTopLevelGTypeReferencesThatRequireMutation(project);
      }

      #endregion

      #region Properties and Events

      /// <summary>
      /// The date when the mutation was added to this assembly.
      /// </summary>
      public DateTime DateAdded { get; } = new DateTime(2017, 3, 30);

      #endregion

      #region IProjectMutation Members

      /// <summary>
      /// Returns the number of steps that this mutation will take to complete.
      /// </summary>
      public uint NumberOfMutationSteps
      {
         // This must agree with the progress increments in MutateAsync. It counts one per type
         // plus one for saving: three types give 4 steps, and no types give 0.
         get
         {
            if (!HasDataToMutate)
            {
               return 0;
            }

            // There is an additional step to save the project.
            return (uint)(_typesToMutate.Count + ProjectSaveStepsCount);
         }
      }
      
      public async Task<bool> MutateAsync(Project project, IProgress<IShowProgress> progress)
      {
         // When there is nothing to move, no progress is reported. This matches the zero steps
         // returned by NumberOfMutationSteps.
         if (!HasDataToMutate)
         {
            return false;
         }

         var progressInfo = ProgressInformation.Create();
         bool mutated = false;

         foreach (var gtypeReference in _typesToMutate)
         {
            progressInfo.SetCurrentStepDescription(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.GTypeItemFolderMutation_MovingGType, gtypeReference.Name));
            progress.Report(progressInfo);

            //Make each type definition mutation unique.
            using (var transaction = project.TransactionManager.BeginTransaction("Move gtypes into valid item folders." ,TransactionPurpose.Other))
            {
               // Once mutated is true it stays true. A later failed move cannot clear it, because
               // the helper returns the value passed in when the move throws.
               mutated |= MoveGTypeToValidItemFolder(project, gtypeReference, mutated, progress, progressInfo);

               // Each type gets its own transaction, so a failed move does not undo earlier moves.
               // The transaction is committed even when the move failed and nothing changed.
               transaction.CommitAndDiscardUnsafely();
            }
            
            // The step advances even after a failed move, so the progress total stays reachable.
            progressInfo.SetCurrentProgressAmount(++_currentMutationStep);
            progress.Report(progressInfo);
         }

         progressInfo.SetCurrentStepDescription(LocalizedStrings.GTypeItemFolderMutation_SavingProject);
         progress.Report(progressInfo);

         // Saving happens only if at least one file actually moved. Otherwise the project is left
         // as loaded.
         if (mutated)
         {
            // Save the project.
            await project.SaveAsync();
         }

         // The save step is counted even when saving was skipped, to finish the progress total.
         progressInfo.SetCurrentProgressAmount(++_currentMutationStep);
         progress.Report(progressInfo);

         return mutated;
      }

      /// <summary>
      /// Determines if this mutation should abort loading the current project.
      /// </summary>
      /// <param name="project">The project being updated.</param>
      /// <param name="customErrorMessage">An optional custom error message to include
      /// in the transaction exception that is thrown to abort loading the project.</param>
      public bool ShouldMutationAbortLoad(Project project, out string customErrorMessage)
      {
         customErrorMessage = string.Empty;
         // This mutation never aborts loading. Move failures are reported as messages instead.
         return false;
      }

      #endregion
      
      #region Private Members

      /// <summary>
      /// Returns true if this mutation has data to mutate, or false if the mutation should be skipped.
      /// </summary>
      private bool HasDataToMutate => _typesToMutate.Any();

      /// <summary>
      /// Gets whether or not exceptions that occur during mutation should be shown to the user. This is controlled via
      /// the preference "ShowLoadExceptions".
      /// </summary>
      private static bool ShowMutationExceptions
      {
         get
         {
            var defaultValue = false;
            // When the preference is missing it defaults to off, so users see only the short error
            // text.
            return NationalInstruments.Core.PreferencesHelper.Instance.GetPreference("ShowLoadExceptions", defaultValue);
         }
      }

      /// <summary>
      /// Moves the specified gtype to the correct item folder if it is not there already.
      /// </summary>
      /// <param name="project">The current project</param>
      /// <param name="gtypeReference">The gtype to potentially move</param>
      /// <param name="mutated">Whether this item has been mutated yet or not</param>
      /// <param name="progress">The progress object</param>
      /// <param name="progressInfo">The progress information</param>
      private static bool MoveGTypeToValidItemFolder(Project project, Envoy gtypeReference, bool mutated, IProgress<IShowProgress> progress, ProgressInformation progressInfo)
      {
         IReferencedFileService referencedFileService;
         string originalStoragePath;
         string newStoragePath;

         // The paths are computed again here rather than taken from construction, so the
         // destination reflects the project as it is now.
         GetInfoForMutatingGType(project, gtypeReference, out referencedFileService, out originalStoragePath, out newStoragePath);
         
         try
         {
            // The storage path is updated only after the file moved. If the move throws, the
            // reference keeps its old path.
            MoveFileAvoidingDirectoryNameCollision(project.StorageManager, originalStoragePath, newStoragePath);

            referencedFileService.StoragePath = newStoragePath;

            mutated = true;

            progressInfo.AddInformationMessage(gtypeReference.Name.Last, string.Format(CultureInfo.CurrentCulture, LocalizedStrings.GTypeItemFolderMutation_MovedGType, newStoragePath));
            progress.Report(progressInfo);
         }
         catch (System.IO.IOException ex)
         {
            ReportMoveFailedErrorMessage(progress, progressInfo, gtypeReference.Name.Last, ex, newStoragePath);
         }
         catch (UnauthorizedAccessException ex)
         {
            ReportMoveFailedErrorMessage(progress, progressInfo, gtypeReference.Name.Last, ex, newStoragePath);
         }
         return mutated;
      }
      
      /// <summary>
      /// Moves a file to a specified location avoiding directory name collisions.
      /// </summary>
      /// <param name="storageManager">The storage manager</param>
      /// <param name="originalStoragePath">The original path of the gtype</param>
      /// <param name="newStoragePath">The path to move the gtype to</param>
      private static void MoveFileAvoidingDirectoryNameCollision(IStorageManager storageManager, string originalStoragePath, string newStoragePath)
      {
         // Both paths are made full before the move because the storage manager moves full paths.
         var originalFullPath = storageManager.MakeFullStoragePath(originalStoragePath);
         var newFullPath = storageManager.MakeFullStoragePath(newStoragePath);

         // The temporary name is the original file with its extension changed, in the same folder.
         // If a leftover file already exists at that name, the first move can fail.
         var temporaryStoragePathWithoutExtension = LongPath.ChangeExtension(originalFullPath, ".gtypeswap");
         var temporaryFullStoragePath = storageManager.MakeFullStoragePath(temporaryStoragePathWithoutExtension);

         // Move to a temporary path first to avoid directory name collisions.
         storageManager.Move(originalFullPath, temporaryFullStoragePath);

         // We need to ensure that the destination directory exists. Doesn't matter if the directory already exists.
         var newFullPathParent = storageManager.GetDirectory(newFullPath);
         // If the second move throws, the file is left at the temporary name while its reference
         // still has the original path.
         storageManager.CreateDirectory(newFullPathParent);

         storageManager.Move(temporaryFullStoragePath, newFullPath);
      }

      /// <summary>
      /// Gets all the top-level gtype references through the entire project. These should be references that are not nested in another
      /// gtype, but are instead directly owned by the project.
      /// </summary>
      private static List<Envoy> GetAllTopLevelGTypeReferencesThatRequireMutation(Project project)
      {
         // Linked references to the same item are reduced to one, so each file is moved once.
         return project.
            GetDescendantsBreadthFirst(elem => elem.SearchPredicate(EnvoySearchFlags.None)).
            OfType<Envoy>().
            DistinctLinkedReferences().
            Where(sfr => sfr.ModelDefinitionType == (BindingKeyword)"NationalInstruments.MocCommon.Modeling.TypeDefinition").
            Where(gtypeReference => IsGTypeMutationNeeded(project, gtypeReference)).
            ToList();
      }

      /// <summary>
      /// Returns a bool indicating whether or not the specified gtype needs to be mutated to be placed into the gtypes folder
      /// </summary>
      private static bool IsGTypeMutationNeeded(Project project, Envoy gtypeReference)
      {
         string originalStoragePath;
         string newStoragePath;
         IReferencedFileService referencedFileService;

         GetInfoForMutatingGType(project, gtypeReference, out referencedFileService, out originalStoragePath, out newStoragePath);
         // No move is needed when the coerced path equals the current path. The comparison is an
         // exact string match, so paths differing only in case count as different.
         return originalStoragePath != newStoragePath;
      }
      
      /// <summary>
      /// Helper method that gets information needed for mutating a gtype.
      /// </summary>
      private static void GetInfoForMutatingGType(Project project, Envoy gtypeReference, out IReferencedFileService referencedFileService, out string originalStoragePath, out string newStoragePath)
      {
         referencedFileService = gtypeReference.GetReferencedFileService();
         originalStoragePath = referencedFileService.StoragePath;
         newStoragePath = project.CoerceStoragePathIfNecessary(gtypeReference, originalStoragePath);
      }

      private static void ReportMoveFailedErrorMessage(IProgress<IShowProgress> progress, ProgressInformation progressInfo, string source, Exception exception, string destinationPath)
      {
         progressInfo.AddErrorMessage(
            source,
            GetFormattedErrorMessage(exception, ShowMutationExceptions, LocalizedStrings.GTypeItemFolderMutation_ErrorMovingGType, destinationPath));
         progress.Report(progressInfo);
      }

      /// <summary>
      /// Formats an error message, appending the exception details when requested.
      /// </summary>
      private static string GetFormattedErrorMessage(Exception exception, bool showExceptionDetails, string errorFormatString, params object[] formatArgs)
      {
         string message = string.Format(CultureInfo.CurrentCulture, errorFormatString, formatArgs);
         if (showExceptionDetails && exception != null)
         {
            var builder = new StringBuilder();
            // The two extra blank lines separate the user message from the exception text.
            builder.AppendLine(message).AppendLine().AppendLine();
            builder.Append(exception);
            message = builder.ToString();
         }
         return message;
      }

      #endregion
   }
}
