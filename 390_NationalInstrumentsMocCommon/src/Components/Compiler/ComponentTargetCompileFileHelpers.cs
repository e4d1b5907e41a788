using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Restricted.FeatureToggles;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Helpers for compiling Components against a specified compile target.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1052:StaticHolderTypesShouldBeSealed", Justification = "This can not be made sealed")]//This class is used in multiple Application / Tests.
    public static class ComponentTargetCompileFileHelpers
    {

        /// <summary>
        /// Output folder symbol name in Compiler Symbols that points to Top Level Component's  temporary build.
        /// this temporary build folder is removed after all componets have been built.
        /// </summary>
        public const string TemporaryBuildOutputFolderForTopLevelComponentCompilerSymbolName = "NI.Compiler.ComponentCompileHandler.TemporaryBuildOutputFolderPathForTopLevelComponent";

        /// <summary>
        /// Output folder symbol name in Compiler Symbols that points to Top Level Component's permanent build.
        /// this permanent build folder remains after all the component is built.
        /// </summary>
        public const string PermanentBuildOutputFolderPathForTopLevelComponentCompilerSymbolName = "NI.Compiler.ComponentCompileHandler.PermanentBuildOutputFolderPathForTopLevelComponent";

        /// <summary>
        /// Copies the file.
        /// </summary>
        public static async Task CopyFileAsync(string sourceFileName, string destinationFileName)
        {
            // The source is opened with FileShare.Read, so other readers may hold it open during
            // the copy, but a writer makes the open fail.
            using (var sourceStream = LongPathFile.Open(sourceFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
            {
                // Create truncates an existing destination file, so a rebuild overwrites the
                // previous copy rather than appending to it.
                using (var destinationStream = LongPathFile.Create(destinationFileName))
                {
                    // Both streams stay open until the awaited copy finishes, because the using
                    // blocks close only after the await completes.
                    await sourceStream.CopyToAsync(destinationStream);
                }
            }
        }

        /// <summary>
        /// Get Output Path by compileSpecification.
        /// </summary>
        public static OutputPathsForComponentBuild GetOutputPathsForComponentBuild(CompileSpecification compileSpecification, DfirRoot targetDfir, bool shouldCreateSelfNamedSubDirectory)
        {
            // Callers choose the layout: with the flag set, every component, including the top
            // level one, gets a folder named after its own file; without it, the top level
            // component writes straight into its output folders.
            return !shouldCreateSelfNamedSubDirectory
                ? GetOutputPathsForComponentBuild(compileSpecification, targetDfir)
                : GetOutputPathsWithSelfNamedSubDirectory(compileSpecification, targetDfir);
        }

        /// <summary>
        /// Create the new Dfir's build hierarchy signature.
        /// We sometimes want to load the patch by calling loadlibrary instead of calling LoadHostProcessForDeployment command.
        /// rit remote support network managment, for instance, loads only fpga bitfile only.
        /// We are appling the domain protection async tag when we use loadlibrary instead of LoadHostProcessForDeployment command.
        /// DPA rely on Dfir build hierarchy signature and it should not be an empty guid to function.
        /// </summary>
        internal static Guid CreateNewBuildHierarchySignature()
        {
            // With the patching toggle on, each build gets a fresh non-empty signature; with it
            // off, Guid.Empty is returned, so the signature's value depends on the toggle alone.
            if (ComponentEditorFeatureToggles.IsAllowGllPatchingEnabled)
            {
                return Guid.NewGuid();
            }
            return Guid.Empty;
        }

        private static OutputPathsForComponentBuild GetOutputPathsWithSelfNamedSubDirectory(CompileSpecification compileSpecification, DfirRoot targetDfir)
        {
            // These asserts document preconditions; the cast below still runs, so a non-buildable
            // root throws InvalidCastException there.
            Log.Assert(2810134812u, targetDfir != null, "The targetDfir should not be null.");
            Log.Assert(393002279u, targetDfir.GetComponentRoot() is BuildableComponentRoot, compileSpecification.Name + " is not builtable. There should not be non-buildable component if building components into self named sub directory mode is turned on.");
            var buildableComponentRoot = (BuildableComponentRoot)targetDfir.GetComponentRoot();
            string topLevelPermanentBuildFolderPath;
            string topLevelTemporaryBuildFolderPath;
            // Only the top level build creates the temporary folder; nested builds must reuse the
            // folders the top level build published through compiler symbols, otherwise children
            // would scatter their output.
            if (IsTopLevelComponentBuild(compileSpecification))
            {
                topLevelPermanentBuildFolderPath = buildableComponentRoot.ComponentOutputDirectory;
                topLevelTemporaryBuildFolderPath = CreateTemporaryBuildFolder(topLevelPermanentBuildFolderPath, targetDfir);
            }
            else
            {
                GetTopLevelBuildFolderPathsFromCompilerSymbols(compileSpecification, out topLevelPermanentBuildFolderPath, out topLevelTemporaryBuildFolderPath);
            }
            // Both the permanent and the temporary path append the component's own file name, so
            // the top level component also lands in a subfolder, e.g. "C:\out" plus
            // "a.gviocconfig" gives "C:\out\a.gviocconfig".
            var permanentBuildFolderPath = GetOutputFolderPathForComponent(topLevelPermanentBuildFolderPath, buildableComponentRoot.ComponentFileName);
            var temporaryBuildFolderPath = GetOutputFolderPathForComponent(topLevelTemporaryBuildFolderPath, buildableComponentRoot.ComponentFileName);
            return new OutputPathsForComponentBuild(permanentBuildFolderPath, temporaryBuildFolderPath, topLevelPermanentBuildFolderPath, topLevelTemporaryBuildFolderPath);
        }

        private static OutputPathsForComponentBuild GetOutputPathsForComponentBuild(CompileSpecification compileSpecification, DfirRoot targetDfir)
        {
            // Get the folder path to permanently store the build artifacts
            string topLevelPermanentBuildFolderPath;

            // Get the folder path to temporarily store the component build output files.
            // This is often deleted after the build.
            string topLevelTemporaryBuildFolderPath;
            string permanentBuildFolderPath;
            string temporaryBuildFolderPath;

            // In this layout the top level component writes directly into its output folders, so
            // the component paths equal the top level paths.
            if (IsTopLevelComponentBuild(compileSpecification))
            {
                // The cast is unchecked here; a non-buildable root throws InvalidCastException.
                topLevelPermanentBuildFolderPath = ((BuildableComponentRoot)targetDfir.GetComponentRoot()).ComponentOutputDirectory;
                permanentBuildFolderPath = topLevelPermanentBuildFolderPath;
                topLevelTemporaryBuildFolderPath = CreateTemporaryBuildFolder(topLevelPermanentBuildFolderPath, targetDfir);
                temporaryBuildFolderPath = topLevelTemporaryBuildFolderPath;
            }
            else
            {
                // Nested components take their folder name from the runtime name of the compile
                // specification's source name, not from a component root.
                var rootComponentFileName = compileSpecification.Name.SourceName.ToComponentRuntimeName();
                GetTopLevelBuildFolderPathsFromCompilerSymbols(compileSpecification, out topLevelPermanentBuildFolderPath, out topLevelTemporaryBuildFolderPath);
                permanentBuildFolderPath = GetOutputFolderPathForComponent(topLevelPermanentBuildFolderPath, rootComponentFileName);
                temporaryBuildFolderPath = GetOutputFolderPathForComponent(topLevelTemporaryBuildFolderPath, rootComponentFileName);
            }

            return new OutputPathsForComponentBuild(permanentBuildFolderPath, temporaryBuildFolderPath, topLevelPermanentBuildFolderPath, topLevelTemporaryBuildFolderPath);
        }

        /// <summary>
        /// The indexer lookups assume the top level build set both symbols; a nested build without
        /// them fails here.
        /// </summary>
        private static void GetTopLevelBuildFolderPathsFromCompilerSymbols(CompileSpecification compileSpecification, out string topLevelPermanentBuildFolderPath, out string topLevelTemporaryBuildFolderPath)
        {
            var compilerSymbols = compileSpecification.BuildSpec.CompilerSymbols;
            topLevelPermanentBuildFolderPath = compilerSymbols[PermanentBuildOutputFolderPathForTopLevelComponentCompilerSymbolName].Value;
            topLevelTemporaryBuildFolderPath = compilerSymbols[TemporaryBuildOutputFolderForTopLevelComponentCompilerSymbolName].Value;
        }

        /// <summary>
        /// This function is in charge of defining the file structure when building a component.
        /// 
        /// <para>
        ///     Eg:
        ///     Before  "C:\buildFolder\
        ///                       simple.lv_cpc//The Root folder path dfir will be built at and its output will be embedded.If its also the top level component, also the build folder.
        ///
        ///     After   "C:\buildFolder\simple.lv_cpc\simple.gviocconfig"
        /// </para>
        /// </summary>
        public static string GetOutputFilePathForChildComponent(ComponentConfiguration componentConfiguration, IBuildableComponentSubtype buildableComponentSubtype, string parentComponentOutputFilePath)
        {
            // Two GetDirectoryName calls climb from the parent's output file past the parent's own
            // folder, so the child folder becomes a sibling of the parent folder.
            var parentComponentDirectoryPath = LongPath.GetDirectoryName(LongPath.GetDirectoryName(parentComponentOutputFilePath));
            var parentComponentFileName = LongPath.GetFileName(buildableComponentSubtype.GetOutputTopLevelFilePath(componentConfiguration));
            // Both the folder name and the file name come from the same subtype output path, e.g.
            // "C:\b\p\p.x" with output "c.y" gives "C:\b\c.y\c.y".
            var childComponentBuildFolderPath = GetOutputFolderPathForComponent(parentComponentDirectoryPath, parentComponentFileName);
            var childComponentFileName = LongPath.GetFileName(buildableComponentSubtype.GetOutputTopLevelFilePath(componentConfiguration));
            return LongPath.Combine(childComponentBuildFolderPath, childComponentFileName);
        }

        /// <summary>
        /// Get Output path for component folder.
        /// 
        /// <para>
        ///     Eg:
        ///     rootComponentOutputFolder:  "C:\buildFolder"
        ///     componentFileName:          "mycomponent.gviocconfig"
        ///     
        ///     =>   ComponentFolderPath :
        ///          "C:\buildFolder\mycomponent.gviocconfig"
        /// </para>
        /// </summary>
        private static string GetOutputFolderPathForComponent(string rootComponentOutputFolderPath, string componentFileName)
        {
            return LongPath.Combine(rootComponentOutputFolderPath, componentFileName);
        }

        /// <summary>
        /// Determines if the current compile is for a top level build
        /// </summary>
        public static bool IsTopLevelComponentBuild(CompileSpecification compileSpecification)
        {
            // A build counts as top level when it is a component build and no temporary folder
            // symbol exists yet; once the top level build publishes that symbol, later builds
            // count as nested.
            return ComponentBuildSpecHelpers.IsComponentBuild(compileSpecification.BuildSpec)
                   && !compileSpecification.BuildSpec.TryGetSymbol(TemporaryBuildOutputFolderForTopLevelComponentCompilerSymbolName, out var temporaryBuildOutputFolderPath);
        }

        /// <summary>
        /// Creates a FileBuilder for each support file that is marked for copy.
        /// </summary>
        public static IEnumerable<FileBuilder> CreateFileBuildersForSupportFiles(DfirRoot targetDfir)
        {
            return CreateFileBuildersForSupportFiles(targetDfir, null);
        }

        /// <summary>
        /// Creates a FileBuilder for each support file that is marked for copy, and eventually
        /// compiles the support files.
        /// </summary>
        public static IEnumerable<FileBuilder> CreateFileBuildersForSupportFiles(DfirRoot targetDfir, IReadOnlyDictionary<CompilableDefinitionName, CompileInformation> supportFileCompileInformation)
        {
            List<FileBuilder> result = new List<FileBuilder>();
            ComponentRoot componentRoot = targetDfir.GetComponentRoot();

            // A missing support file reports an error and is skipped, so the remaining files still
            // get builders and the returned list can be shorter than the marked set.
            foreach (SupportFile supportFile in componentRoot.SupportFiles)
            {
                //If the support file doesn't have AlwaysIncluded state then we shouldn't copy it to build output.
                if (ShouldSupportFileBeCopied(supportFile, supportFileCompileInformation))
                {
                    string relativePath = supportFile.RelativePath;
                    try
                    {
                        result.Add(new FileCopyFileBuilder(
                                LongPath.Combine(componentRoot.ComponentSourceDirectory, relativePath), relativePath));
                    }
                    catch (FileNotFoundException)
                    {
                        // The error is recorded on the graph instead of thrown, so the compile
                        // carries on and the failure shows up as a message.
                        targetDfir.SetComponentTargetCompileError(ComponentModelOfComputationUserMessage.MissingSupportFile);
                    }
                }
            }
            return result;
        }

        private static bool ShouldSupportFileBeCopied(SupportFile supportFile, IReadOnlyDictionary<CompilableDefinitionName, CompileInformation> compileInformation)
        {
            // When external file compile is enabled and compile information is supplied,
            // membership in that dictionary alone decides, and AlwaysIncludedState is ignored.
            if (CompilerFeatureToggles.IsExternalFileCompileEnabled && compileInformation != null)
            {
                return compileInformation.ContainsKey(supportFile.CompileSpecification.Name);
            }
            return supportFile.AlwaysIncludedState == AlwaysIncludedState.Always;
        }

        /// <summary>
        /// A helper function to create temporary build folder
        /// </summary>
        /// <param name="buildFolderPath">build folder path.</param>
        /// <param name="targetDfir">The targetDfir used for error message reporting.</param>
        /// <exception cref="ComponentTargetCompileFailedException">
        /// Failed to create directory. The underlying exception will also be in the inner exception.
        /// </exception>
        /// <returns>Created folder path</returns>
        private static string CreateTemporaryBuildFolder(string buildFolderPath, DfirRoot targetDfir)
        {
            try
            {
                // The folder is a unique temp directory, not one under buildFolderPath; that path
                // appears only in the error message.
                return TempFileManagement.CreateUniqueTempDirectory(string.Empty);
            }
            catch (Exception ex) when (ex is UnauthorizedAccessException || ex is IOException)
            {
                // The error is set on the graph first so the user sees it even though the
                // exception aborts the build.
                targetDfir.SetComponentTargetCompileError(ComponentModelOfComputationUserMessage.TargetCompileFailedToWriteToOutputPath);
                throw new ComponentTargetCompileFailedException($"{ex.GetType()} when attempting to create directory under {buildFolderPath}", ex);
            }
        }
    }

    /// <summary>
    /// This struct exists because the <see cref="ComponentTargetCompileFileHelpers.GetOutputPathsForComponentBuild"/> method is getting complicated,
    /// so an intermediate structure makes its logic easier to follow and it helps with debugging.
    /// </summary>
    public struct OutputPathsForComponentBuild
    {
        /// <summary>
        /// Folder path for the component's permanent build.
        /// This is where permanent build artifiacts are placed. Eg in the HSL scenario, we target the build output of LabVIEW
        /// against this folder.
        /// </summary>
        public string PermanentBuildFolderPath { get; }

        /// <summary>
        /// Folder path for the component's temporary build.
        /// This is used for temporary build artifacts when compiling. Eg in the HSL scenario, we generate
        /// the system header files here.
        /// </summary>
        public string TemporaryBuildFolderPath { get; }

        /// <summary>
        /// Folder path for the permanent build of the top level component that is being built.
        /// This is where we place permanent build artifiacts.
        /// If we are currently building the top level component, then this will be the same folder as <see cref="PermanentBuildFolderPath"/>.
        /// Eg in the HSL scenario, we target the build output of LabVIEW against this folder.
        /// </summary>
        public string TopLevelPermanentBuildFolderPath { get; }

        /// <summary>
        /// Folder path for the temporary build of the top level component that is being built.
        /// This is used for temporary build artifacts when compiling.
        /// If we are currently building the top level component, then this will currently be the same folder as TemporaryBuildFolderPath.
        /// Eg in the HSL scenario, we generate the system header files here.
        /// </summary>
        public string TopLevelTemporaryBuildFolderPath { get; }

        /// <param name="permanentBuildFolderPath">The permanent folder path for the component build</param>
        /// <param name="temporaryBuildFolderPath">The temporary folder path for the component build</param>
        /// <param name="topLevelPermanentBuildFolderPath">The permanent output folder for the top level component build being built</param>
        /// <param name="topLevelTemporaryBuildFolderPath">The temporary output folder for the top level component build being built</param>
        public OutputPathsForComponentBuild(string permanentBuildFolderPath, string temporaryBuildFolderPath,
            string topLevelPermanentBuildFolderPath, string topLevelTemporaryBuildFolderPath)
        {
            PermanentBuildFolderPath = permanentBuildFolderPath;
            TemporaryBuildFolderPath = temporaryBuildFolderPath;
            TopLevelPermanentBuildFolderPath = topLevelPermanentBuildFolderPath;
            TopLevelTemporaryBuildFolderPath = topLevelTemporaryBuildFolderPath;
        }
    }
}
