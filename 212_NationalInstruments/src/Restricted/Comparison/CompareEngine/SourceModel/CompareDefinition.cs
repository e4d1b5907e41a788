using System.Xml.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.SourceModel
{
    /// <summary>
    /// Definition Model class for Compare. This captures basic model definition and the
    /// type specific compare properties. 
    /// </summary>
    public sealed class CompareDefinition : Definition
    {
        /// <summary>
        /// The string name of the Compare Document Model element
        /// </summary>
        public const string ModelNameString = "CompareDefinition";

        /// <summary>
        /// The string name of the Compare Document Model element type
        /// </summary>
        public const string ModelDefinitionTypeString = "NationalInstruments.Restricted.VersionManagement.Comparison.CompareEngine.CompareDocument";

        /// <summary>
        /// Represents the source file for compare,
        /// this may be <see langword="null "/>if no file was assigned via the
        /// <see cref="ICompareEngineManager.CreateCompareBuilder"/> method.
        /// </summary>
        private ICompareFile? _sourceFile;

        /// <summary>
        /// Represents the target file for compare,
        /// this may be <see langword="null"/> if no file was assigned via the
        /// <see cref="ICompareEngineManager.CreateCompareBuilder"/> method.
        /// </summary>
        private ICompareFile? _targetFile;

        /// <summary>
        /// A lock object for the source file.
        /// </summary>
        private ILockedSourceFile? _sourceFileLock;

        /// <summary>
        /// A lock to keep the target file in memory.
        /// </summary>
        private ILockedSourceFile? _targetFileLock;

        /// <summary> An IDefinitionContentInformation that is build on the source full file</summary>
        public IDefinitionContentInformation? SourceFullContentInformation { get; set; }

        /// <summary>An IDefinitionContentInformation that is build on the target full file </summary>
        public IDefinitionContentInformation? TargetFullContentInformation { get; set; }

        /// <summary> 
        /// Constructor to create a Compare Definition.
        /// </summary>
        [ExportDefinitionFactory(ModelDefinitionTypeString)]
        [XmlParserFactoryMethod(ModelNameString, CompareEngineNamespaceSchema.ParsableNamespaceName)]
        public static CompareDefinition Create(IElementCreateInfo createInfo)
        {
            var definition = new CompareDefinition();
            definition.Init(createInfo);
            return definition;
        }

        /// <summary>
        /// Private so that every instance comes from Create and has been through Init.
        /// </summary>
        private CompareDefinition()
        {
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ModelNameString, CompareEngineNamespaceSchema.ParsableNamespaceName); }
        }

        /// <inheritdoc/>
        public override BindingKeyword ModelDefinitionType
        {
            get { return ModelDefinitionTypeString; }
        }

        /// <summary> The source file that CompareEngine will compare. </summary>
        internal ICompareFile? SourceFile
        {
            get
            {
                return _sourceFile;
            }

            set
            {
                // The old file's lock is released before the file is replaced, so reassigning
                // never keeps the previous file loaded. Assigning null leaves no lock at all.
                _sourceFileLock?.Dispose();

                _sourceFile = value;
                // The new lock keeps the assigned file in memory for as long as it stays assigned.
                _sourceFileLock = _sourceFile?.KeepReferencedFileInMemory();
            }
        }

        /// <summary> The target file that CompareEngine will compare. </summary>
        internal ICompareFile? TargetFile
        {
            get
            {
                return _targetFile;
            }

            set
            {
                // Same rule as SourceFile: release the old lock first, then lock the new file.
                _targetFileLock?.Dispose();

                _targetFile = value;
                _targetFileLock = _targetFile?.KeepReferencedFileInMemory();
            }
        }

        /// <summary>
        /// Creates the ComapreResult of the source and target files of the CompareDefinintion 
        /// </summary>
        /// <returns> The ComapreResult of the source and target files</returns>
        /// <exception cref="NotSupportedException">If the two files are different types</exception>
        /// <exception cref="NotSupportedException">If no IDefinitionCompareEngine exists for the
        /// various file types provided</exception>
        /// <exception cref="OperationCanceledException">If the definition has been unrooted while
        /// this operation was continuing</exception>
        internal async Task<IDefinitionCompareResult> CreateCompareResultAsync()
        {
            // Logged before any check, so attempts that end in an exception are logged too.
            CompareEngineEventSource.Log.CompareDefinitionCreateCompareResult(SourceFile, TargetFile);

            if (SourceFile == null || TargetFile == null)
            {
                throw new OperationCanceledException();
            }

            // Verify that both files are of the same type.
            if (SourceFile.ModelDefinitionType != TargetFile.ModelDefinitionType)
            {
                throw CompareExceptionHelper.NoMatchedDefinitionException;
            }

            var compareEngineManager = Host.GetSharedExportedValue<ICompareEngineManager>();
            // Null when no engine handles this definition type.
            var compareEngineType = compareEngineManager.GetBestDefinitionCompareEngineType(SourceFile.ModelDefinitionType);
            // No direct comparer exists, Throw notimplemented exception.
            if (compareEngineType == null)
            {
                throw CompareExceptionHelper.FileTypeNotSupportedException(Host, SourceFile);
            }

            // The setters create a lock whenever a file is set. Each lock's envoy is used to find
            // a compiler service. Envoys without one are dropped, and those files are not waited
            // on.
            var compilerServices = new List<Envoy?> { _sourceFileLock!.Envoy, _targetFileLock!.Envoy }
                .Select(CompilerServiceHelper.GetCompilerService)
                .WhereNotNull();
            // Both files must finish semantic analysis before comparing. The two waits run
            // concurrently.
            await Task.WhenAll(compilerServices.Select(cs => cs.WaitForSemanticAnalysisAsync()));

            // Other code can run during the await. The files may have been cleared or this
            // definition unrooted, so the check is repeated here and the operation cancelled.
            if (SourceFile == null || TargetFile == null || !Rooted)
            {
                throw new OperationCanceledException();
            }

            // A file's main definition is its first Definition element. First throws
            // InvalidOperationException for a file that has none.
            var sourceDefinition = GetMainDefinition(SourceFile);
            var targetDefinition = GetMainDefinition(TargetFile);
            // Both read locks are held while the wrappers are built and compared, so neither model
            // changes mid-compare. The source lock is always taken first.
            using (sourceDefinition.AcquireModelReadLock())
            using (targetDefinition.AcquireModelReadLock())
            {
                return BuildWrappersAndCompare(compareEngineType.CreateDefinitionCompareEngine(), sourceDefinition, targetDefinition);
            }
        }

        private IDefinitionCompareResult BuildWrappersAndCompare(IDefinitionCompareEngine engine, Definition sourceDefinition, Definition targetDefinition)
        {
            // The content information is kept on these properties so it remains reachable after
            // the result is returned.
            SourceFullContentInformation = engine.CreateFullContentInformationFromDefinition(sourceDefinition, Host);
            TargetFullContentInformation = engine.CreateFullContentInformationFromDefinition(targetDefinition, Host);
            return engine.CompareDefinitions(SourceFullContentInformation, TargetFullContentInformation);
        }

        private static Definition GetMainDefinition(ICompareFile file)
        {
            // The locking manager is disposed as soon as the definition is found. The definition
            // is used after the manager is gone.
            using (var sourceLockingManager = new SourceModelHierarchyLockingManager())
            {
                return file.GetElements<Definition>(sourceLockingManager).First();
            }
        }
    }
}
