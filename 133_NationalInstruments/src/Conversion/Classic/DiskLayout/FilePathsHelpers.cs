/*
 * Computes where converted projects and files will be written under a user-chosen output folder.
 * The abstract base holds the path arithmetic: CalculatePathAtNewRoot re-roots a source directory
 * below the output folder, either relative to a shared common root or, without one, by turning the
 * drive root into a folder name. FullHierarchyFilePathsHelper first finds the common root of every
 * package and entry source path and then mirrors the folder structure beneath it, while
 * FlatHierarchyFilePathsHelper places everything directly in the output folder. Both walk
 * top-level items, then packages that will be converted, then their entries, and use a set so an
 * entry shared by several packages is assigned a path only once, by the first package that reaches
 * it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Conversion.Classic.DiskLayout
{
    /// <summary>
    /// Helper methods to create Next gen file paths.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Helper suffix is used to make our intent clear.")]
    [Obsolete("Use ProjectTreeDiskLayoutConverter instead.")]
    [ExcludeFromCodeCoverage]
    public abstract class DiskLayoutFilePathsHelper
    {
        /// <summary>
        /// Length above which a computed entry output path is reported as too long; such a path is
        /// logged but still returned.
        /// </summary>
        public const int MaxPathLength = 260;

        /// <summary>
        /// Update CurrentGenProjectPath and CurrentGenFileSystemItemPath with a new path under the given output folder
        /// </summary>
        /// <param name="topLevelConversionItems">The top level conversion items as desired by the user</param>
        /// <param name="userSpecifiedOutputFolder">The user specified output project folder</param>
        public abstract void UpdateOutputPaths(ICollection<ITopLevelItemDiskLayout> topLevelConversionItems, LVPath userSpecifiedOutputFolder);

        /// <summary>
        /// Calculates the combined filepath when a common root is given
        /// </summary>
        /// <param name="package">the package being converted</param>
        /// <param name="commonRoot">the lowest common root</param>
        /// <param name="outputFolder">The user specified output folder</param>
        /// <returns>the combined path</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "File.Exists can throw any exception")]
        protected LVPath CalculatePathAtNewRoot(IPackageDiskLayout package, LVPath commonRoot, LVPath outputFolder)
        {
            // A PathTooLongException leaves the result null with nothing logged, so callers must
            // handle a null path; any other exception propagates.
            LVPath newPath = null;
            try
            {
                // Uses the directory of the package's current project file as the source directory
                // and the package's next-gen file name as the leaf.
                newPath = CalculatePathAtNewRoot(LVPathHelper.GetDirectoryName(package.CurrentGenProjectPath), commonRoot, package.NextGenFileName,
                                                 outputFolder);
            }
            catch (PathTooLongException)
            {
                //An empty project name can throw this 
            }
            return newPath;
        }

        /// <summary>
        /// Calculates the combined filepath when a common root is given
        /// </summary>
        /// <param name="entry">the conversion entry</param>
        /// <param name="commonRoot">the lowest common root</param>
        /// <param name="outputFolder">The user specified output folder</param>
        /// <returns>the combined path</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "File.Exists can throw any exception")]
        protected LVPath CalculatePathAtNewRoot(IConversionEntryDiskLayout entry, LVPath commonRoot, LVPath outputFolder)
        {
            // Unlike the package overload, each rejection here is recorded in the entry's error
            // log before null is returned.
            string nextGenFileName = entry.NextGenFileName;
            LVPath newPath;

            try
            {
                // An in-memory file has no directory of its own on disk, so its originating
                // directory is used in place of the directory of the file path.
                LVPath inMemoryFileDirectory = (entry.CurrentGenFilePath as InMemoryFilePath)?.OriginatingDirectory;
                LVPath fileDirectory = inMemoryFileDirectory ?? LVPathHelper.GetDirectoryName(entry.CurrentGenFilePath);
                newPath = CalculatePathAtNewRoot(fileDirectory, commonRoot, nextGenFileName, outputFolder);
            }
            catch (PathTooLongException)
            {
                // A path too long even to split into its directory ends the calculation with null.
                entry.ErrorLog.LogMessage(ConversionMessageFactory.FileOutputPathTooLong());
                return null;
            }

            // An over-length result is only logged here; it is not discarded and still goes
            // through the check below.
            if (LVPathHelper.Length(newPath) > MaxPathLength)
            {
                entry.ErrorLog.LogMessage(ConversionMessageFactory.FileOutputPathTooLong());
            }

            // fail safe to see if the LVPath starts with outputFolder.
            if (!LVPathHelper.StartsWith(newPath, outputFolder, StringComparison.CurrentCultureIgnoreCase))
            {
                // A result that does not start with the output folder, compared ignoring case, is
                // logged as a save error and replaced by null.
                entry.ErrorLog.LogMessage(ConversionMessageFactory.ErrorSavingFile());
                return null;
            }

            return newPath;
        }

        /// <summary>
        /// Calculates the combined filepath when a common root is given
        /// </summary>
        /// <param name="originalDirectory">the original file's containing folder</param>
        /// <param name="commonRoot">the lowest common root</param>
        /// <param name="newFileName">the next gen file name</param>
        /// <param name="outputFolder">The user specified output folder</param>
        /// <returns>the combined path</returns>
        protected LVPath CalculatePathAtNewRoot(LVPath originalDirectory, LVPath commonRoot, string newFileName,
                                                      LVPath outputFolder)
        {
            // With no source directory the file lands directly in the output folder.
            if (LVPathHelper.IsNullOrEmpty(originalDirectory))
            {
                return LVPathHelper.Combine(outputFolder, newFileName);
            }

            LVPath startingPath;
            // With no common root the whole source path is kept, with its root turned into a plain
            // folder name: if the root of C:\src\lib comes back as C:\, it loses its colon and
            // backslashes to give C, the part after the root gives src\lib, and the result is
            // outputFolder\C\src\lib\newFileName.
            if (LVPathHelper.IsNullOrEmpty(commonRoot))
            {
                var originalDirectoryRoot = LVPathHelper.GetPathRoot(originalDirectory);
                var filePathRootSanitized = LVPathHelper.TrimEnd(
                    LVPathHelper.TrimStart(LVPathHelper.Replace(originalDirectoryRoot, ":", string.Empty), '\\'), '\\');
                // Taking the substring after the root's length drops the root itself, and the
                // leading backslash is trimmed so Combine treats the rest as relative.
                var directoryRelativeToCommonRoot = LVPathHelper.TrimStart(
                    LVPathHelper.Substring(originalDirectory, LVPathHelper.Length(originalDirectoryRoot)), '\\');

                startingPath = LVPathHelper.Combine(filePathRootSanitized, directoryRelativeToCommonRoot);
            }
            else
            {
                startingPath = !LVPathHelper.IsNullOrEmpty(originalDirectory) &&
                               LVPathHelper.Length(originalDirectory) > LVPathHelper.Length(commonRoot)
                                   ? LVPathHelper.TrimStart(
                                       LVPathHelper.Substring(originalDirectory, LVPathHelper.Length(commonRoot)), '\\')
                                   : new RelativePath(String.Empty);
            }

            // The new file name replaces the original one; only the directory part is carried
            // over.
            return LVPathHelper.Combine(outputFolder,
                                             LVPathHelper.Combine(startingPath, newFileName));
        }
    }

    /// <summary>
    /// Helper methods to create Next gen paths using the auto flat design.
    /// For example: undisputedTruth.vi will be undisputedTruth.gviaxntf.5.0.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Helper suffix is used to make our intent clear.")]
    [Obsolete("Use ProjectTreeDiskLayoutConverter instead.")]
    [ExcludeFromCodeCoverage]
    public class FullHierarchyFilePathsHelper : DiskLayoutFilePathsHelper
    {
        /// <summary>
        /// Only packages marked WillBeConverted take part, both in the common root calculation and
        /// in the assignments below.
        /// </summary>
        public override void UpdateOutputPaths(ICollection<ITopLevelItemDiskLayout> topLevelConversionItems, LVPath userSpecifiedOutputFolder)
        {
            var conversionPackages = topLevelConversionItems.SelectMany(f => f.PackageDiskLayouts).Where(f => f.WillBeConverted).ToList();
            // Empty project paths are left out of the common root calculation; entry file paths
            // are added without that filter.
            var allNewPossiblePaths = conversionPackages.Select(f => f.CurrentGenProjectPath).Where(p => !LVPathHelper.IsNullOrEmpty(p)).ToList();

            allNewPossiblePaths.AddRange(conversionPackages.SelectMany(x => x.EntryDiskLayouts).Select(e => e.CurrentGenFilePath).ToList());

            // The common root of all these paths decides how much of each source path is dropped;
            // if it comes back empty, CalculatePathAtNewRoot keeps full paths under a drive-named
            // folder.
            var commonRoot = allNewPossiblePaths.CalculateCommonRoot();

            HashSet<IConversionEntryDiskLayout> convertedFilesToUpdate = new HashSet<IConversionEntryDiskLayout>();
            // Set CurrentGenFileSystemItemPath to commonRoot + CurrentGenProjectPath - commonRoot
            foreach (var conversionItem in topLevelConversionItems)
            {
                foreach (var package in conversionItem.PackageDiskLayouts)
                {
                    if (package.WillBeConverted)
                    {
                        // Each converted package gets its project path before its entries are
                        // processed.
                        UpdatePackageStoragePath(package, commonRoot, userSpecifiedOutputFolder);

                        foreach (var entry in package.EntryDiskLayouts)
                        {
                            // An entry reached again through another package keeps the path from
                            // its first visit; a null result from CalculatePathAtNewRoot is still
                            // stored and still marks the entry as done.
                            if (!convertedFilesToUpdate.Contains(entry))
                            {
                                entry.NextGenFilePath = CalculatePathAtNewRoot(entry, commonRoot, userSpecifiedOutputFolder);
                                convertedFilesToUpdate.Add(entry);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Convenience overload that turns the folder string into an LVPath and delegates to the
        /// LVPath overload.
        /// </summary>
        public void UpdateOutputPaths(ICollection<ITopLevelItemDiskLayout> topLevelConversionItems, string userSpecifiedOutputFolder)
        {
            UpdateOutputPaths(topLevelConversionItems, LVPathHelper.CreateLVPath(userSpecifiedOutputFolder));
        }

        /// <summary>
        /// Picks the directory a package is re-rooted from, in this order: the directory of its
        /// project file, the parent top-level item's SourceDirectory, then the common root of its
        /// entries' file paths. If the calculated project path is null or empty it falls back to
        /// the output folder plus the package's next-gen file name.
        /// </summary>
        private void UpdatePackageStoragePath(IPackageDiskLayout package, LVPath commonRoot, LVPath userSpecifiedOutputFolder)
        {
            LVPath originalDirectory;
            if (!LVPathHelper.IsNullOrEmpty(package.CurrentGenProjectPath))
            {
                try
                {
                    originalDirectory = LVPathHelper.GetDirectoryName(package.CurrentGenProjectPath);
                }
                catch (PathTooLongException) // An empty project name can cause this exception
                {
                    // A project path too long to split returns early, so NextGenProjectPath keeps
                    // whatever value it already had and the fallback below is not applied.
                    return;
                }
            }
            else if (package.ParentTopLevelItemDiskLayout.SourceDirectory != null)
            {
                originalDirectory = package.ParentTopLevelItemDiskLayout.SourceDirectory;
            }
            else
            {
                originalDirectory = package.EntryDiskLayouts.Select(f => f.CurrentGenFilePath).CalculateCommonRoot();
            }

            package.NextGenProjectPath = CalculatePathAtNewRoot(originalDirectory, commonRoot, package.NextGenFileName,
                                                                userSpecifiedOutputFolder);
            package.NextGenProjectPath = !LVPathHelper.IsNullOrEmpty(package.NextGenProjectPath)
                                             ? package.NextGenProjectPath
                                             : LVPathHelper.Combine(userSpecifiedOutputFolder, package.NextGenFileName);
        }
    }

    /// <summary>
    /// Helper methods to create Next gen paths using the a flat hierarchy.
    /// That is all converted files will be at the root output folder.
    /// For example: undisputedTruth.vi will be undisputedTruth.TheOtherSide.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Helper suffix is used to make our intent clear.")]
    [Obsolete("Use ProjectTreeDiskLayoutConverter instead.")]
    [ExcludeFromCodeCoverage]
    public class FlatHierarchyFilePathsHelper : DiskLayoutFilePathsHelper
    {
        /// <summary>
        /// Every converted package and every entry is placed directly in the output folder under
        /// its next-gen file name, with no part of the source directories kept.
        /// </summary>
        public override void UpdateOutputPaths(ICollection<ITopLevelItemDiskLayout> topLevelConversionItems, LVPath userSpecifiedOutputFolder)
        {
            HashSet<IConversionEntryDiskLayout> convertedFilesToUpdate = new HashSet<IConversionEntryDiskLayout>();

            foreach (var conversionItem in topLevelConversionItems)
            {
                foreach (var package in conversionItem.PackageDiskLayouts)
                {
                    if (package.WillBeConverted)
                    {
                        package.NextGenProjectPath = LVPathHelper.Combine(userSpecifiedOutputFolder, package.NextGenFileName);

                        foreach (var entry in package.EntryDiskLayouts)
                        {
                            // The set keeps the first assignment for an entry shared between
                            // packages; in this layout every assignment for the same entry gives
                            // the same path anyway.
                            if (!convertedFilesToUpdate.Contains(entry))
                            {
                                entry.NextGenFilePath = LVPathHelper.Combine(userSpecifiedOutputFolder, entry.NextGenFileName);
                                convertedFilesToUpdate.Add(entry);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same string-to-LVPath convenience as in FullHierarchyFilePathsHelper.
        /// </summary>
        public void UpdateOutputPaths(ICollection<ITopLevelItemDiskLayout> topLevelConversionItems, string userSpecifiedOutputFolder)
        {
            UpdateOutputPaths(topLevelConversionItems, LVPathHelper.CreateLVPath(userSpecifiedOutputFolder));
        }
    }
}
