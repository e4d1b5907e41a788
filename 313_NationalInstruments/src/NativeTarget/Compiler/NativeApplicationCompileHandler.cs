using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.Dfir.Component;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Extensions to help with the native compiler
    /// </summary>
    public static class NativeCompilerExtensions
    {
        /// <summary>
        /// Compresses ExtendedQualifiedName into an opaque string
        /// </summary>
        /// <param name="info">Struct containing name, sourceModelId and subpartId</param>
        public static string FlattenSourceModelIdInfo(ExtendedQualifiedName info)
        {
            // The name and source model id are always joined with a backslash; the subpart id is
            // appended only when it is non-empty. For example, name "A", id "7" and subpart "s"
            // give "A\7\s", and with no subpart they give "A\7".
            return info.Name.ToString() + "\\" + info.SourceModelId.ToString()
                + (string.IsNullOrEmpty(info.SubpartId) ? string.Empty : @"\" + info.SubpartId);
        }
    }

    /// <summary>
    /// Native application compiler support for compiling dfirRoots to binary.
    /// </summary>
    public abstract class NativeApplicationCompileHandler
       : NativeComponentCompileHandler
    {
        /// <summary>
        /// The category string is shared by the license check in CompileCoreAsync and by
        /// CreateMissingAppBuilderLicenseErrorMessage, so both messages fall into one category that
        /// can be marked changed and replaced together.
        /// </summary>
        private const string LicenseErrorCategory = @"NationalInstruments.NativeTarget.Compiler.LocalNativeApplicationCompileHandler";

        #region Constructor
        /// <summary>
        /// NativeApplicationCompileHandler constructor
        /// </summary>
        /// <param name="parentCompiler">The parent compiler.</param>
        /// <param name="scheduledActivityManager">The container for this handler and all jobs that it starts.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="owningComponentInformationRetriever">The owning component information retriever.</param>
        /// <param name="debugSourceProvider">The debug source provider.</param>
        protected NativeApplicationCompileHandler(
            NativeTargetCompiler parentCompiler,
            IScheduledActivityManager scheduledActivityManager,
            NationalInstruments.Composition.ICompositionHost host,
            OwningComponentInformationRetriever owningComponentInformationRetriever,
            DebugSourceProvider debugSourceProvider)
                : base(
                parentCompiler,
                scheduledActivityManager,
                host,
                owningComponentInformationRetriever,
                debugSourceProvider)
        {
        }
        #endregion
        /// <summary>
        /// Creates application and component debug file builders
        /// </summary>
        /// <param name="targetDfir">targetRoot dfir</param>
        /// <param name="componentBuildResult">Build result information</param>
        /// <returns>file builders for this handler</returns>
        protected override IEnumerable<FileBuilder> CreateFileBuilders(DfirRoot targetDfir, ComponentBuildResult componentBuildResult)
        {
            // Order is fixed: the application file, then debug data, then the settings file
            // modifier.
            var fileBuilders = new List<FileBuilder>();

            var applicationFileBuilder = CreateApplicationFileBuilder(targetDfir, componentBuildResult);
            fileBuilders.Add(applicationFileBuilder);

            var debugFileBuilder = CreateComponentDebugFileBuilder(targetDfir, componentBuildResult);
            fileBuilders.Add(debugFileBuilder);

            // The settings file name, sections and comment delimiter all come from the derived
            // class and are passed together to one modifier.
            var configFileName = GetConfigurationFileName(targetDfir, componentBuildResult);
            var configSections = CreateConfigurationSections(targetDfir, componentBuildResult);
            var commentDelimiter = GetConfigurationFileCommentDelimiter();
            var configurationFileModifier = new ApplicationConfigurationFileModifier(configFileName, configSections, commentDelimiter);
            fileBuilders.Add(configurationFileModifier);

            return fileBuilders;
        }

        /// <summary>
        /// Select that application file builder.
        /// </summary>
        /// <param name="targetDfir">targetRoot dfir</param>
        /// <param name="componentBuildResult">Build result information</param>
        protected abstract FileBuilder CreateApplicationFileBuilder(DfirRoot targetDfir, ComponentBuildResult componentBuildResult);

        /// <summary>
        /// Creates configuration file section values corresponding to the application file.
        /// </summary>
        /// <param name="targetDfir">targetRoot dfir</param>
        /// <param name="componentBuildResult">Build result information</param>
        /// <returns>Key-value pairs to add/modify to the configuration file</returns>
        protected abstract IEnumerable<IniSection> CreateConfigurationSections(DfirRoot targetDfir, ComponentBuildResult componentBuildResult);

        /// <summary>
        /// Gets the name of the configuration file corresponding to the application file.
        /// </summary>
        protected abstract string GetConfigurationFileName(DfirRoot targetDfir, ComponentBuildResult componentBuildResult);

        /// <summary>
        /// Gets the comment delimiter for the application configuration file. Used for the markers in the append-only section,
        /// and stamping the cache signatures.
        /// </summary>
        protected abstract string GetConfigurationFileCommentDelimiter();

        /// <summary>
        /// Nothing is added when debugging is off. Dictionary.Add throws on a key that is already
        /// present, so this must run on a dictionary that does not yet hold these keys.
        /// </summary>
        protected static void SetBaseIniTokens(ApplicationRoot applicationRoot, Dictionary<string, string> iniTokens)
        {
            if (applicationRoot.EnableDebugging)
            {
                iniTokens.Add("RTMode", $"{true}");
                iniTokens.Add("RT_FPProtocol.Port", "0");
            }
        }

        /// <summary>
        /// For projects, we don't want to call build if it's not a configured project. So try to build the dfirRoot and if it's not
        /// a configured project or the dfir has errors for other reasons then a cache entry comes back with errors.
        /// For applications, we don't want to compile if the build license is missing. This check used to be a part
        /// of the core environment (ComponentHostManager::CheckLicense), but there doesn't seem to be a work around
        /// on the native side to disable receiving errors from dfir, we're forced to disable the compilation at the compiler level.
        /// </summary>
        public override async Task<Tuple<CompileCacheEntry, CompileSignature>> CompileCoreAsync(
            CompileSpecification compileSpecification,
            DfirRoot targetDfir,
            CompileCancellationToken cancellationToken,
            ProgressToken progressToken,
            CompileThreadState compileThreadState)
        {
            // This runs on every compile, before the license check, so the license category is
            // marked changed whether or not the build goes ahead.
            DfirMessageHelper.MarkErrorCategoryChanged(targetDfir, LicenseErrorCategory);

            // A missing license stops the compile here, so no file builders are created and the
            // base compile never runs.
            if (!IsAllowedToBuild)
            {
                var message = new DfirMessage(NationalInstruments.SourceModel.MessageSeverity.Error, LicenseErrorCategory,
                    BuildNotAllowedErrorDescriptor);
                DfirMessageHelper.SetDfirMessage(targetDfir, message);

                // The error entry is returned with a null signature, so callers must accept a null
                // second item on this path.
                return new Tuple<CompileCacheEntry, CompileSignature>(await ReflectErrorsAndCreateErrorCacheEntryAsync(targetDfir, cancellationToken, progressToken, compileThreadState), null);
            }

            // Only licensed builds reach the shared component compile.
            return await base.CompileCoreAsync(compileSpecification, targetDfir, cancellationToken, progressToken, compileThreadState);
        }

        /// <summary>
        /// Gets whether this application type can compile the application.
        /// </summary>
        protected abstract bool IsAllowedToBuild { get; }

        /// <summary>
        /// Returns the error message that should be displayed if the build fails because the license is missing.
        /// </summary>
        protected abstract NationalInstruments.SourceModel.MessageDescriptor BuildNotAllowedErrorDescriptor { get; }

        /// <summary>
        /// CanHandleThis function.
        /// </summary>
        /// <param name="runtimeType">The target component runtime type.</param>
        /// <returns>True if this compiler handles this runtime type for this build type.</returns>
        public sealed override bool CanHandleThis(DfirRootRuntimeType runtimeType)
        {
            // Sealed, so every derived handler accepts only the application runtime type.
            return runtimeType == DfirRootRuntimeType.ApplicationComponentType;
        }

        /// <summary>
        /// Gets the compiler specific error message if the number of top-level view members is too large.
        /// </summary>
        protected override NationalInstruments.SourceModel.MessageDescriptor GetComponentHasTooManyMembersErrorMessageDescriptor()
        {
            // This gives the application-specific message when the view has too many top-level
            // members.
            return ComponentModelOfComputationUserMessage.ApplicationHasTooManyMembers;
        }

        /// <summary>
        /// Creates the missing app builder license error message to be added to the IDfir.
        /// </summary>
        /// <returns>The missing license error message.</returns>
        internal static DfirMessage CreateMissingAppBuilderLicenseErrorMessage()
        {
            // This builds the same error that CompileCoreAsync raises when the license is missing,
            // with the same category.
            var errorMessage = new DfirMessage(NationalInstruments.SourceModel.MessageSeverity.Error, LicenseErrorCategory, ComponentModelOfComputationUserMessage.MissingAppBuilderLicense);
            return errorMessage;
        }
    }
}
