/*
 * Upgrades a project as it loads by moving its legacy "Data" folder to the folder name given by
 * TdmsFileManagement.DataFolderName. The factory is exported for the project mutation framework
 * and returns a new mutation on each call. The mutation reports one step and works synchronously.
 * It returns a completed task whose value says whether any folder was moved, and it never asks to
 * abort the load.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.SourceModel;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Factory for creating the data folder name mutation.
    /// </summary>
    [NationalInstruments.SourceModel.Persistence.ExportProjectMutationFactory("http://www.ni.com/Data", "4.5.0f1")]
    public class DataFolderNameMutationFactory : IProjectMutationFactory
    {
        /// <summary>
        /// Creates a new data folder mutation
        /// </summary>
        public IProjectMutation CreateMutation(NationalInstruments.SourceModel.Envoys.Project project, IParsableVersionInformation parsedVersionInformation)
        {
            // Returns a new instance on each call. The mutation holds no state, so the project and
            // version arguments are not used.
            return new DataFolderNameMutation();
        }
    }

    internal sealed class DataFolderNameMutation : IProjectMutation
    {
        /// <summary>
        /// Legacy folder name, resolved relative to the project's root directory.
        /// </summary>
        public static readonly string OldDataFolderName = "Data";

        /// <summary>
        /// The date this mutation was added
        /// </summary>
        public DateTime DateAdded
        {
            get
            {
                return new DateTime(2016, 8, 19);
            }
        }

        /// <summary>
        /// Reports the number of steps for this mutation during execute asynchronous
        /// </summary>
        public uint NumberOfMutationSteps
        {
            get
            {
                return 1;
            }
        }

        public Task<bool> MutateAsync(NationalInstruments.SourceModel.Envoys.Project project, IProgress<IShowProgress> progress)
        {
            string oldDataFolder = LongPath.Combine(project.RootDirectoryPath, OldDataFolderName);
            if (LongPathDirectory.Exists(oldDataFolder))
            {
                string newFoldername = LongPath.Combine(project.RootDirectoryPath, TdmsFileManagement.DataFolderName);
                // Any folder that already has the target name is moved aside first by appending
                // "_1". For example, an existing Root/X becomes Root/X_1, and then Root/Data
                // becomes Root/X.
                if (LongPathDirectory.Exists(newFoldername))
                {
                    LongPathDirectory.Move(newFoldername, newFoldername + "_1");
                }
                LongPathDirectory.Move(oldDataFolder, newFoldername);

                // True tells the caller the project changed on disk.
                return AsyncHelpers.TrueCompletedTask;
            }
            // No legacy folder exists, so nothing is moved and false is returned.
            return AsyncHelpers.FalseCompletedTask;
        }

        public bool ShouldMutationAbortLoad(NationalInstruments.SourceModel.Envoys.Project project, out string customErrorMessage)
        {
            // The message is empty because this mutation never aborts the load.
            customErrorMessage = string.Empty;
            return false;
        }
    }
}
