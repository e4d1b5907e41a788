using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.SourceModel;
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
    /// Utilities for moving files as part of a component build.
    /// </summary>
    public static class ComponentTargetCompileFileHelpers
    {
        /// <summary>
        /// A specific compiler symbol is used to carry the build output folder path (if any) from the top-level component to
        /// child components. It's created by compiler standalone's dll target translator and then looked up on child components
        /// build.
        /// </summary>
        /// <remarks>
        /// Currently only temporary build output folder is being passed through this compiler symbol since we don't need to
        /// put the output of a component build to the permanent folders in its dependency folders. without this symbol, we would
        /// have had to calculate what top level folder path is by tracing up the tree build through components' file paths in
        /// its corresponding project. With all the virtual file system support it'd make tracing up the tree and getting those
        /// paths extremely tricky.
        /// </remarks>
        public const string TemporaryBuildOutputFolderForTopLevelComponentCompilerSymbolName =
            "NI.Compiler.ComponentCompileHandler.TemporaryBuildOutputFolderPathForTopLevelComponent";

        /// <summary>
        /// Name of the symbol for the permanent build output folder path of the top-level component used
        /// in the build, shared with component own build handler.
        /// </summary>
        public const string PermanentBuildOutputFolderPathForTopLevelComponentCompilerSymbolName =
            "NI.Compiler.ComponentCompileHandler.PermanentBuildOutputFolderPathForTopLevelComponent";

        /// <summary>
        /// Copies all bytes from a source file to a destination file, overwriting the destination file if it already exists.
        /// </summary>
        /// <param name="sourceFileName">The source path.</param>
        /// <param name="destinationFileName">The destination path.</param>
        public static async Task CopyFileAsync(string sourceFileName, string destinationFileName)
        {
            // The source is opened read-only with FileShare.Read, so other readers may open it
            // during the copy but writers are refused. The destination is created before any bytes
            // are copied, so if the copy fails it can be left holding only part of the data.
            using (var sourceStream = LongPathFile.Open(
                sourceFileName,
                FileMode.Open,
                FileAccess.Read,
                FileShare.Read))
            using (var destinationStream = LongPathFile.Create(destinationFileName))
            {
                // Both using blocks dispose their streams once the copy finishes or throws, which
                // releases the file handles in either case.
                await sourceStream.CopyToAsync(destinationStream);
            }
        }

        /// <summary>
        /// Helper method for getting the output folder for the component build and it's dependencies, regardless of whether the spec and name are for current component
        /// or any of its qdependencies.
        /// </summary>
        public static OutputPathsForComponentBuild GetOutputPathsForComponentBuild(SpecAndQName specAndQName, DfirRoot targetDfir, bool shouldCreateSelfNamedSubDirectory)
        {
            // In self-named mode every component, including the top-level one, gets a subfolder
            // named after its component file name. Otherwise the top-level component writes
            // straight into its own output folder and only children get subfolders.
            if (!shouldCreateSelfNamedSubDirectory)
            {
                return GetOutputPathsForComponentBuild(specAndQName, targetDfir);
            }
            return GetOutputPathsWithSelfNamedSubDirectory(specAndQName, targetDfir);
        }

        private static OutputPathsForComponentBuild GetOutputPathsWithSelfNamedSubDirectory(SpecAndQName specAndQName, DfirRoot targetDfir)
        {
            // The cast on the component root below depends on this assertion. A root that is not a
            // BuildableComponentRoot fails the cast with InvalidCastException.
            Log.Assert(2810134812u, targetDfir != null, "The targetDfir should not be null.");
            Log.Assert(393002279u, targetDfir.GetComponentRoot() is BuildableComponentRoot, $"{specAndQName.Name} is not builtable. There should not be non-buildable component if building components into self named sub directory mode is turned on.");

            string topLevelPermanentBuildFolderPath, topLevelTemporaryBuildFolderPath;
            var componentRoot = (BuildableComponentRoot)targetDfir.GetComponentRoot();
            // Only the top-level build picks the folders, and it creates the temporary one on
            // disk. Children read both top-level paths from the compiler symbols the top-level
            // build passes down.
            if (IsTopLevelComponentBuild(specAndQName))
            {
                topLevelPermanentBuildFolderPath = componentRoot.ComponentOutputDirectory;
                topLevelTemporaryBuildFolderPath = CreateTemporaryBuildFolder(topLevelPermanentBuildFolderPath, targetDfir);
            }
            else
            {
                GetTopLevelBuildFolderPathsFromCompilerSymbols(specAndQName, out topLevelPermanentBuildFolderPath, out topLevelTemporaryBuildFolderPath);
            }

            // Example: a top-level permanent folder C:\Out\App and a ComponentFileName of Lib give
            // C:\Out\App\Lib. The temporary path gets the same subfolder under the temporary root.
            var permanentBuildFolderPath = GetOutputFolderPathForComponent(topLevelPermanentBuildFolderPath, componentRoot.ComponentFileName);
            var temporaryBuildFolderPath = GetOutputFolderPathForComponent(topLevelTemporaryBuildFolderPath, componentRoot.ComponentFileName);

            return new OutputPathsForComponentBuild(permanentBuildFolderPath, temporaryBuildFolderPath,
                topLevelPermanentBuildFolderPath, topLevelTemporaryBuildFolderPath);
        }

        /// <summary>
        /// Unlike self-named mode, child subfolders here are named from the spec's ComponentName
        /// rather than the component root's ComponentFileName. The top-level component's own
        /// folders equal the top-level folders.
        /// </summary>
        private static OutputPathsForComponentBuild GetOutputPathsForComponentBuild(SpecAndQName specAndQName, DfirRoot targetDfir)
        {
            string topLevelPermanentBuildFolderPath, permanentBuildFolderPath;
            string topLevelTemporaryBuildFolderPath, temporaryBuildFolderPath;
            if (IsTopLevelComponentBuild(specAndQName))
            {
                // A top-level build needs a buildable component root; the cast throws otherwise,
                // since this path has no assertion.
                topLevelPermanentBuildFolderPath = ((BuildableComponentRoot)targetDfir.GetComponentRoot()).ComponentOutputDirectory;
                permanentBuildFolderPath = topLevelPermanentBuildFolderPath;
                // This creates the temporary folder on disk as a sibling of the permanent folder,
                // so it is never inside it.
                topLevelTemporaryBuildFolderPath = CreateTemporaryBuildFolder(topLevelPermanentBuildFolderPath, targetDfir);
                temporaryBuildFolderPath = topLevelTemporaryBuildFolderPath;
            }
            else
            {
                GetTopLevelBuildFolderPathsFromCompilerSymbols(specAndQName, out topLevelPermanentBuildFolderPath, out topLevelTemporaryBuildFolderPath);
                permanentBuildFolderPath = GetOutputFolderPathForComponent(topLevelPermanentBuildFolderPath, specAndQName.ComponentName);
                temporaryBuildFolderPath = GetOutputFolderPathForComponent(topLevelTemporaryBuildFolderPath, specAndQName.ComponentName);
            }

            return new OutputPathsForComponentBuild(permanentBuildFolderPath, temporaryBuildFolderPath,
                topLevelPermanentBuildFolderPath, topLevelTemporaryBuildFolderPath);
        }

        private static void GetTopLevelBuildFolderPathsFromCompilerSymbols(SpecAndQName specAndQName, out string topLevelPermanentBuildFolderPath, out string topLevelTemporaryBuildFolderPath)
        {
            var compilerSymbols = specAndQName.BuildSpec.CompilerSymbols;
            // Both symbols must already be present on a child's build spec. They are read by
            // indexer here, while IsTopLevelComponentBuild only probes the temporary one with
            // TryGetSymbol.
            topLevelPermanentBuildFolderPath = compilerSymbols[PermanentBuildOutputFolderPathForTopLevelComponentCompilerSymbolName].Value;
            topLevelTemporaryBuildFolderPath = compilerSymbols[TemporaryBuildOutputFolderForTopLevelComponentCompilerSymbolName].Value;
        }

        /// <summary>
        /// Generates the output folder for a child component. Depending on feature toggle, generates a brand new folder or add a folder to the parent component that share's the parent's name.
        /// </summary>
        /// <param name="componentConfiguration">The child component configuration.</param>
        /// <param name="buildableComponentSubtype">The buildable component subtype of the child component.</param>
        /// <param name="parentComponentOutputFilePath">The parent component file path for the child component.</param>
        public static string GetOutputFilePathForChildComponent(ComponentConfiguration componentConfiguration,
            IBuildableComponentSubtype buildableComponentSubtype, string parentComponentOutputFilePath)
        {
            string outputFolderPath, outputTopLevelFileName;
            // The new layout climbs two levels from the parent's output file, so the child folder
            // becomes a sibling of the parent's folder. Example: parent C:\Out\P\P.x and child
            // file C.x give C:\Out\C.x\C.x. The old layout nests the child under the parent's
            // folder by ComponentName, giving C:\Out\P\ChildName\C.x.
            if (FeatureToggles.ComponentEditorFeatureToggles.IsNewGllDependencyLayoutEnabled)
            {
                outputFolderPath = LongPath.GetDirectoryName(LongPath.GetDirectoryName(parentComponentOutputFilePath));
                outputTopLevelFileName = LongPath.GetFileName(buildableComponentSubtype.GetOutputTopLevelFilePath(componentConfiguration));
            }
            else
            {
                outputFolderPath = LongPath.GetDirectoryName(parentComponentOutputFilePath);
                outputTopLevelFileName = componentConfiguration.ComponentDefinition.ComponentName;
            }
            var rootComponentOutputFolderPath = GetOutputFolderPathForComponent(outputFolderPath, outputTopLevelFileName);
            // The file name is the same in both layouts; only the folder differs.
            var outputFileName = LongPath.GetFileName(buildableComponentSubtype.GetOutputTopLevelFilePath(componentConfiguration));
            return LongPath.Combine(rootComponentOutputFolderPath, outputFileName);
        }

        /// <summary>
        /// second stage componentFileName determines the sub folder in which component build outputs will be put in
        /// component output directory.
        /// </summary>
        private static string GetOutputFolderPathForComponent(string rootComponentOutputFolderPath, string componentFileName)
        {
            return LongPath.Combine(rootComponentOutputFolderPath, componentFileName);
        }

        /// <summary>
        /// Returns true if the build specified by <paramref name="specAndQName"/> is a user requested top-level build.
        /// </summary>
        public static bool IsTopLevelComponentBuild(SpecAndQName specAndQName)
        {
            // The top-level build adds the temporary-folder symbol to its children, so the
            // symbol's presence marks a child build. Only that symbol is checked, not the
            // permanent one.
            return ComponentBuildSpecHelpers.IsComponentBuild(specAndQName.BuildSpec) &&
                   !specAndQName.BuildSpec.TryGetSymbol(TemporaryBuildOutputFolderForTopLevelComponentCompilerSymbolName, out _);
        }

        /// <summary>
        /// Creates file builders for all support files that are 'always included'.
        /// </summary>
        /// <param name="targetDfir">The DFIR component root for the component.</param>
        /// <returns>The IFileBuilders for the support files.</returns>
        public static IEnumerable<IFileBuilder> CreateFileBuildersForSupportFiles(DfirRoot targetDfir)
        {
            var supportFileBuilders = new List<IFileBuilder>();
            var componentRoot = targetDfir.GetComponentRoot();
            foreach (var supportFile in componentRoot.SupportFiles)
            {
                // Support files that are not AlwaysIncluded get no builder and are not copied.
                if (supportFile.AlwaysIncludedState == AlwaysIncludedState.AlwaysIncluded)
                {
                    // Keeping the relative path as the output path makes the output mirror the
                    // file's position relative to the component's source directory.
                    var relativePath = supportFile.GetRelativePathToComponent();
                    try
                    {
                        supportFileBuilders.Add(new FileCopyFileBuilder(
                            LongPath.Combine(componentRoot.ComponentSourceDirectory, relativePath),
                            relativePath));
                    }
                    catch (FileNotFoundException)
                    {
                        // A missing file records an error and the loop goes on. One call can
                        // record several errors and still return builders for the files that
                        // exist.
                        targetDfir.SetComponentTargetCompileError(ComponentModelOfComputationUserMessage.MissingSupportFile);
                    }
                }
            }

            return supportFileBuilders;
        }

        /// <summary>
        /// Creates a temporary, unique build folder in the parent folder of the specified build folder path.
        /// </summary>
        /// <param name="buildFolderPath">The permanent build folder.</param>
        /// <param name="targetDfir">Dfir of the build.</param>
        /// <returns>The temporary build folder path.</returns>
        private static string CreateTemporaryBuildFolder(string buildFolderPath, DfirRoot targetDfir)
        {
            try
            {
                string uniqueDirectoryPath;
                // Example: C:\Out\App gives C:\Out\<random name>. Random names are drawn again
                // until one does not yet exist.
                var parentFolderPath = LongPath.GetDirectoryName(buildFolderPath);
                do
                {
                    uniqueDirectoryPath = LongPath.Combine(parentFolderPath, LongPath.GetRandomFileName());
                }
                while (LongPathDirectory.Exists(uniqueDirectoryPath));
                LongPathDirectory.CreateDirectory(uniqueDirectoryPath);
                return uniqueDirectoryPath;
            }
            catch (Exception ex) when (ex is UnauthorizedAccessException || ex is IOException)
            {
                // The error is set on the dfir before throwing, so the build carries a user
                // message as well as the exception. Only UnauthorizedAccessException and
                // IOException are translated this way; any other exception propagates unchanged.
                targetDfir.SetComponentTargetCompileError(ComponentModelOfComputationUserMessage.TargetCompileFailedToWriteToOutputPath);
                throw new ComponentTargetCompileFailedException(ex.GetType() + " when attempting to create directory under " + buildFolderPath, ex);
            }
        }
    }
}
