using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// FileBuilder for building native applications.
    /// </summary>
    public abstract class NativeFileBuilder : FileBuilder
    {
        /// <summary>
        /// Resolved once when the type is initialized. Every template is looked up in the
        /// application_builder folder next to the runtime library.
        /// </summary>
        private static readonly string RuntimeLibraryPath = LongPath.GetDirectoryName(NcgLibrary.GetRuntimeLibraryPath(NcgLibraryKind.Execution));
        
        /// <summary>
        /// The application builder folder name.
        /// </summary>
        public const string ApplicationBuilderFolderName = "application_builder";
        private readonly DfirRoot _targetDfir;
        private readonly IExecutableDataBuilder _leifBuilder;
        private readonly LeifConfiguration _leifConfiguration;
        
        /// <summary>
        /// Gets the name of the template file.
        /// </summary>
        /// <value>The name of the template file.</value>
        protected abstract string TemplateFileName { get; }

        /// <summary>
        /// Gets the file path to the template.
        /// </summary>
        /// <value>The file path.</value>
        protected string TemplateFilePath => LongPath.Combine(RuntimeLibraryPath, ApplicationBuilderFolderName, TemplateFileName);

        /// <summary>
        /// Gets a component build result from a component DFIR node.
        /// </summary>
        /// <value>The build result.</value>
        protected ComponentBuildResult ComponentBuildResult
        { get; }
        
        /// <summary>
        /// Gets the buildable component root.
        /// </summary>
        /// <value>The buildable component root.</value>
        protected BuildableComponentRoot BuildableComponentRoot => (BuildableComponentRoot)_targetDfir.GetComponentRoot();

        /// <summary>
        /// Returns an enumerable of file paths that the members of this component rely on.
        /// This will include files like DAQmx.dll, cRIO.lvbitx, etc.
        /// </summary>
        /// <param name="componentOutputDirectory">The output directory of this component</param>
        protected abstract System.Collections.Generic.IEnumerable<string> CopyExternalFilesThatMembersDependOn(string componentOutputDirectory);

        /// <summary>
        /// Initializes a new instance of the <see cref="NativeFileBuilder"/> class.
        /// </summary>
        /// <param name="targetDfir"></param>
        /// <param name="componentBuildResult">The result of a file build.</param>
        /// <param name="leifBuilder">The executable data builder.</param>
        /// <param name="leifConfiguration">The LabVIEW execution framework executable format(LEIF) configuration.</param>
        protected NativeFileBuilder(DfirRoot targetDfir, ComponentBuildResult componentBuildResult, IExecutableDataBuilder leifBuilder, LeifConfiguration leifConfiguration)
        {
            Verifier.VerifyArgumentIsNotNull(targetDfir, "targetDfir");
            Verifier.VerifyArgumentIsNotNull(componentBuildResult, "ComponentBuildResult");
            Verifier.VerifyArgumentIsNotNull(leifBuilder, "leifBuilder");
            _leifBuilder = leifBuilder;
            _targetDfir = targetDfir;
            ComponentBuildResult = componentBuildResult;
            _leifConfiguration = leifConfiguration;
        }
        
        /// <summary>
        /// Does work that is target-specific.
        /// </summary>
        protected virtual void AddTargetSpecificData()
        {
        }

        /// <summary>
        /// Begins the building process.
        /// </summary>
        /// <param name="applicationFilePath"></param>
        protected virtual void StartBuild(string applicationFilePath)
        {
        }

        /// <summary>
        /// Cleans up or finishes up the build process.
        /// </summary>
        protected virtual void Commit()
        {
        }

        private byte[] BuildLeifData(System.Collections.Generic.IEnumerable<string> memberExternalFileRelativePaths,
            CompileCancellationToken cancellationToken)
        {
            // The target name comes from the build spec, and the LEIF configuration is passed in
            // as a JSON string.
            return _leifBuilder.Build(_targetDfir.BuildSpec,
                ComponentBuildResult,
                _targetDfir.BuildSpec.TargetName,
                memberExternalFileRelativePaths,
                _leifConfiguration.SerializeToJsonString(),
                cancellationToken);
        }

        /// <inheritdoc />
        public override string OutputRelativeFilePath => BuildableComponentRoot.ComponentFileName;

        /// <summary>
        /// Asynchronously builds the native executable and puts the output in the given folder path.
        /// </summary>
        /// <param name="outputFolderPath"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        protected override async Task BuildInternalAsync(string outputFolderPath, CompileCancellationToken cancellationToken)
        {
            string outputFilePath = LongPath.Combine(outputFolderPath, OutputRelativeFilePath);
            // External files are copied into the output file's directory before the LEIF data is
            // built, because that data takes their relative paths.
            var externalFileRelativePathsMembersDependOn = CopyExternalFilesThatMembersDependOn(LongPath.GetDirectoryName(outputFilePath));
            byte[] leifData = BuildLeifData(externalFileRelativePathsMembersDependOn, cancellationToken);

            // A null result stops the build here, before the template is copied to the output
            // path. External files have already been copied by this point.
            Verifier.VerifyValueIsNotNull(leifData, "leifData");

            // Cancellation is checked only between steps. A step that has started runs to
            // completion, so a cancelled build can leave a partly written output file.
            cancellationToken.ThrowIfCanceled();
            // The template copy must exist at the output path before StartBuild and the Add steps,
            // because they all work on that file.
            await ComponentTargetCompileFileHelpers.CopyFileAsync(TemplateFilePath, outputFilePath);
            StartBuild(outputFilePath);

            cancellationToken.ThrowIfCanceled();
            // The order is executable data, then front panel data, then target-specific data, then
            // Commit. Each override sees the file with all earlier steps already applied.
            AddExecutableData(leifData, outputFilePath);

            cancellationToken.ThrowIfCanceled();
            AddFrontPanelData(outputFilePath);

            cancellationToken.ThrowIfCanceled();
            AddTargetSpecificData();

            cancellationToken.ThrowIfCanceled();
            // Commit is not reached if cancellation or an exception happens earlier, so any
            // cleanup placed in it is skipped in those cases.
            Commit();
        }
        /// <summary>
        /// Adds Executable data to the ncg application stub.
        /// </summary>
        /// <param name="executableData"></param>
        /// <param name="applicationFilePath"></param>
        protected abstract void AddExecutableData(byte[] executableData, string applicationFilePath);

        /// <summary>
        /// Adds front panel data to the ncg application stub.
        /// </summary>
        /// <param name="applicationFilePath"></param>
        protected abstract void AddFrontPanelData(string applicationFilePath);
    }
}
