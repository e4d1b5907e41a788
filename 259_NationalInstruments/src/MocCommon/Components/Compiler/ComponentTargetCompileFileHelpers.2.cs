using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// <para>
    /// Static helper used by the MocCommon component compile handler implementation during the
    /// TargetCompile phase of a component build.
    /// </para>
    /// <para>
    /// This helper is meant to contain commonly needed TargeCompile file operations; other helpers
    /// may handle more specialized categories of operations if needed.
    /// </para>
    /// </summary>
    /// <remarks>
    /// Neither this class nor any of its members are meant for use by external developers.
    /// </remarks>
    public static class ComponentTargetCompileFileHelpers
    {
        /// <summary>
        /// The build output folder path for the top-level component being built, which will contain only the
        /// "main bits" of that top level component being built.
        /// </summary>
        /// <remarks>If present, indicates that this is a top-level component build as opposed to a dependent component
        /// build.</remarks>
        public const string TemporaryBuildOutputFolderForTopLevelComponentCompilerSymbolName = "NI.Compiler.ComponentCompileHandler.TemporaryBuildOutputFolderPathForTopLevelComponent";

        /// <summary>
        /// The final build output folder path for the top-level component being built, which will contain the
        /// "main bits" of the top-level component AND all child components (as subfolders).
        /// </summary>
        public const string PermanentBuildOutputFolderPathForTopLevelComponentCompilerSymbolName = "NI.Compiler.ComponentCompileHandler.PermanentBuildOutputFolderPathForTopLevelComponent";

        /// <summary>
        /// This method asynchronously copies a file from a source file to a destination file.
        /// </summary>
        /// <returns> A task that copies a file from a source file to a destination file. </returns>
        /// <exception cref="System.Exception"> The file being copied could not be read from disk. </exception>
        /// <exception cref="System.Exception"> The file being copied could not be written to disk. </exception>
        public async static Task CopyFileAsync(string sourceFileName, string destinationFileName)
        {
            // The source is opened with FileShare.Read so other readers may copy the same support
            // file concurrently; LongPathFile.Create truncates any existing destination file.
            using (var sourceStream = LongPathFile.Open(sourceFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (var destinationStream = LongPathFile.Create(destinationFileName))
            {
                // Both streams stay open until the asynchronous copy finishes, because the await
                // sits inside the using blocks; read or write failures surface through the
                // returned task.
                await sourceStream.CopyToAsync(destinationStream);
            }
        }

        /// <summary>
        /// Given a qualified name for a component, and the DFIR associated with that component, gets the appropriate build output paths for this component build.
        /// 
        /// For top-level components, the permanent path is the component output directory and the temporary path is a
        /// newly created folder beside it.
        /// 
        /// For child components, the paths are subfolders named after the child component under the top-level
        /// component's permanent and temporary build folders.
        /// </summary>
        /// <param name="specAndQName">A tuple of the component's qualified name and the associated component build spec.</param>
        /// <param name="targetDfir">The DFIR associated with the component. Cannot be null.</param>
        /// <returns>An OutputPathsForComponentBuild struct with the build paths associated with the components</returns>
        public static OutputPathsForComponentBuild GetOutputPathsForComponentBuild(SpecAndQName specAndQName, DfirRoot targetDfir)
        {
            string topLevelPermanentBuildFolderPath;
            string topLevelTemporaryBuildFolderPath;
            string temporaryBuildFolderPath;
            string permanentBuildFolderPath;
            // Top-level status is decided from compiler symbols alone, so a child spec must carry
            // both top-level folder symbols or the lookups in the else branch fail.
            if (IsTopLevelComponentBuild(specAndQName))
            {
                // The permanent build folder of a top-level component is the component output directory.
                permanentBuildFolderPath = ((BuildableComponentRoot)targetDfir.GetComponentRoot()).ComponentOutputDirectory;
                // For a top-level build the component's own folders and the top-level folders are
                // the same paths, which is the invariant the OutputPathsForComponentBuild summary
                // describes.
                topLevelPermanentBuildFolderPath = permanentBuildFolderPath;
                try
                {
                    // The temporary folder is created beside the permanent folder, not inside it,
                    // so the permanent folder's contents are never mixed with in-progress output.
                    topLevelTemporaryBuildFolderPath = CreateTemporaryBuildFolder(topLevelPermanentBuildFolderPath);
                }
                catch (Exception ex) when (ex is UnauthorizedAccessException || ex is System.IO.IOException)
                {
                    // The user-visible error is set on the DFIR before throwing, so the message
                    // survives even if a caller handles the exception; only access and I/O
                    // failures are translated this way.
                    targetDfir.SetComponentTargetCompileError(ComponentModelOfComputationUserMessage.TargetCompileFailedToWriteToOutputPath);
                    // The message is formed from the exception type name plus the parent path, for
                    // example "System.UnauthorizedAccessException when attempting to create
                    // directory under C:\out\App".
                    throw new ComponentTargetCompileFailedException($"{ex.GetType()}{string.Format(" when attempting to create directory under {0}", topLevelPermanentBuildFolderPath)}", ex);
                }
                temporaryBuildFolderPath = topLevelTemporaryBuildFolderPath;
            }
            else
            {
                // Child builds read the top-level folders from the compiler symbols that mark them
                // as children; the indexer is used directly, so the symbols are expected to be
                // present.
                topLevelPermanentBuildFolderPath = specAndQName.BuildSpec.CompilerSymbols[PermanentBuildOutputFolderPathForTopLevelComponentCompilerSymbolName].Value;
                // A child's permanent folder is a subfolder named after the child, for example
                // C:\out\App plus "Lib" gives C:\out\App\Lib.
                permanentBuildFolderPath = GetOutputFolderPathForChildComponent(topLevelPermanentBuildFolderPath, specAndQName.ComponentName);
                topLevelTemporaryBuildFolderPath = specAndQName.BuildSpec.CompilerSymbols[TemporaryBuildOutputFolderForTopLevelComponentCompilerSymbolName].Value;
                // The child's temporary folder mirrors the permanent layout under the top-level
                // temporary folder, so the later copy out of it keeps the same relative structure.
                temporaryBuildFolderPath = GetOutputFolderPathForChildComponent(topLevelTemporaryBuildFolderPath, specAndQName.ComponentName);
            }
            return new OutputPathsForComponentBuild(permanentBuildFolderPath, temporaryBuildFolderPath, topLevelPermanentBuildFolderPath, topLevelTemporaryBuildFolderPath);
        }

        /// <summary>
        /// Gets the output path for a child component relative to the currentComponentConfiguration and a particular file.
        /// </summary>
        /// <param name="componentConfiguration">The component configuration for the component being built.  Cannot be null.</param>
        /// <param name="buildableComponentSubtype">The component subtype that the component being built as.  Cannot be null.</param>
        /// <param name="parentComponentOutputFilePath">The output file path of the parent component. Cannot be null.</param>
        /// <returns>The output path for the child component of the file specified</returns>
        public static string GetOutputFilePathForChildComponent(ComponentConfiguration componentConfiguration, IBuildableComponentSubtype buildableComponentSubtype, string parentComponentOutputFilePath)
        {
            // The parent's folder comes from its output file path, so a path such as
            // C:\out\App\App.exe yields C:\out\App as the base for the child folder.
            string parentComponentOutputFolderPath = LongPath.GetDirectoryName(parentComponentOutputFilePath);
            string currentComponentName = componentConfiguration.ComponentDefinition.ComponentName;
            string childComponentOutputFolderPath = GetOutputFolderPathForChildComponent(parentComponentOutputFolderPath, currentComponentName);
            // Only the file name of the subtype's top-level output path is kept; its folder is
            // replaced by the child folder, for example C:\out\App\Lib\Lib.dll.
            string outputFileName = LongPath.GetFileName(buildableComponentSubtype.GetOutputTopLevelFilePath(componentConfiguration));
            return LongPath.Combine(childComponentOutputFolderPath, outputFileName);
        }

        private static string GetOutputFolderPathForChildComponent(string parentComponentOutputFolderPath, string childComponentName)
        {
            return LongPath.Combine(parentComponentOutputFolderPath, childComponentName);
        }

        /// <summary>
        /// Returns a bool indicating whether the build spec being built is a top-level component build as opposed to a child component build.
        /// </summary>
        /// <param name="specAndQName">A tuple of the component's qualified name and the associated component build spec.</param>
        /// <remarks>Note that there's a second way to determine whether a build spec being built is a top-level component build: extract 
        /// the BuildableComponentSubtype object and ask it.  That does mean a DFIR download.
        /// </remarks>
        /// <returns>True if the spec being built is a top-level component, false if the spec being built is a child component</returns>
        public static bool IsTopLevelComponentBuild(SpecAndQName specAndQName)
        {
            // Both checks are required: a non-component spec is never top level, and the presence
            // of the temporary-folder symbol marks a spec as a child build.
            return ComponentBuildSpecHelpers.IsComponentBuild(specAndQName.BuildSpec) && !specAndQName.BuildSpec.CompilerSymbols.ContainsSymbol(TemporaryBuildOutputFolderForTopLevelComponentCompilerSymbolName);
        }

        /// <summary>
        /// Creates an instance of a class that implements IFileBuilder for all always included support files on the given
        /// component.
        /// </summary>
        /// <param name="targetDfir"> The Target DFIR for the component.  Cannot be null. </param>
        /// <remarks> A missing support file sets a target compile error on the given DFIR and is skipped. </remarks>
        /// <returns>A list of IFileBuilder for all the always included support files</returns>
        public static IEnumerable<IFileBuilder> CreateFileBuildersForSupportFiles(DfirRoot targetDfir)
        {
            List<IFileBuilder> sourceFileBuilders = new List<IFileBuilder>();

            ComponentRoot componentRoot = targetDfir.GetComponentRoot();

            foreach (SupportFile supportFile in componentRoot.SupportFiles)
            {
                // Only files marked AlwaysIncludedInBuild get a builder; all other support files
                // are skipped without any error.
                if (supportFile.AlwaysIncludedState == AlwaysIncludedState.AlwaysIncludedInBuild)
                {
                    string outputRelativeFilePath = supportFile.GetRelativePathToComponent();
                    try
                    {
                        // The same relative path is used for the source under the component source
                        // directory and for the output, so support files keep their layout in the
                        // build folder.
                        sourceFileBuilders.Add(new FileCopyFileBuilder(LongPath.Combine(componentRoot.ComponentSourceDirectory, outputRelativeFilePath), outputRelativeFilePath));
                    }
                    catch (System.IO.FileNotFoundException)
                    {
                        // A missing file records one compile error and the loop continues, so the
                        // returned list may be shorter than the set of always-included files, or
                        // empty.
                        targetDfir.SetComponentTargetCompileError(ComponentModelOfComputationUserMessage.MissingSupportFile);
                    }
                }
            }
            return sourceFileBuilders;
        }

        private static string CreateTemporaryBuildFolder(string buildFolderPath)
        {
            string temporaryBuildFolderPath;
            // The random folder is placed in the parent of the build folder, so the build folder
            // path must have a parent directory.
            var parentFolderPath = LongPath.GetDirectoryName(buildFolderPath);
            do
            {
                // Random names are drawn until one is unused; a folder created by someone else
                // between the existence check and creation is not detected.
                temporaryBuildFolderPath = LongPath.Combine(parentFolderPath, LongPath.GetRandomFileName());
            }
            while (LongPathDirectory.Exists(temporaryBuildFolderPath));
            // CreateDirectory can throw UnauthorizedAccessException or IOException, which
            // GetOutputPathsForComponentBuild turns into a compile error.
            LongPathDirectory.CreateDirectory(temporaryBuildFolderPath);
            return temporaryBuildFolderPath;
        }
    }
}
