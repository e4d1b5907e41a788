using System;
using System.IO;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Shell.Launcher
{
    // Written new (declared in no part): the reading of what a project file tells about its project, for the launcher's
    // lists of projects (the recent projects among them).

    /// <summary>Helpers of the launcher.</summary>
    public static class LauncherUtilities
    {
        /// <summary>
        /// Reads the information of the project in a file. A file on a network share is not read here, because that may
        /// take long: <paramref name="shouldLoadInBackground"/> tells the caller to read it in the background instead.
        /// </summary>
        /// <returns>Whether the file exists and was read; <paramref name="projectInformation"/> is null for a file that
        /// holds no project information (a single-file project, a project without it, or a file that can't be
        /// parsed).</returns>
        public static bool LoadProjectInformation(ICompositionHost host, string filePath, out ProjectInformation projectInformation, out bool shouldLoadInBackground)
        {
            projectInformation = null;
            shouldLoadInBackground = IsNetworkPath(filePath);
            return !shouldLoadInBackground && LoadProjectInformationInBackground(host, filePath, out projectInformation);
        }

        /// <summary>Reads the information of the project in a file, wherever the file is.</summary>
        /// <returns>Whether the file exists.</returns>
        public static bool LoadProjectInformationInBackground(ICompositionHost host, string filePath, out ProjectInformation projectInformation)
        {
            projectInformation = null;
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                return false;
            }
            if (filePath.EndsWith(SourceModel.Envoys.Project.GetProjectFileExtension(host), StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    using (var stream = File.OpenRead(filePath))
                    {
                        var projectFile = new SourceFile(host, null);
                        using (projectFile.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
                        {
                            new SourceFileParser(host, stream, Path.GetFileName(filePath), false).ParseSourceFile(projectFile, out _);
                        }
                        projectInformation = projectFile.Definitions.OfType<ProjectInformation>().FirstOrDefault();
                    }
                }
                catch (Exception e) when (e.ShouldExceptionBeCaught())
                {
                    // The file is still listed; opening it tells the user what is wrong with it.
                }
            }
            return true;
        }

        private static bool IsNetworkPath(string filePath)
        {
            return filePath != null && (filePath.StartsWith(@"\\", StringComparison.Ordinal) || filePath.StartsWith("//", StringComparison.Ordinal));
        }
    }
}
