using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.CCode.Build.Dfir;
using NationalInstruments.Restricted.CCode.Modeling;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.CCode.Build
{
    /// <summary>
    /// The Moc which reads in the CCodeNodes and converts into Dfir for further transforms
    /// </summary>
    public sealed class CCodeMocPlugin : MocPlugin
    {
        /// <summary>
        /// The Binding Keyword to use for loading this Moc through MEF.
        /// </summary>
        public const string MocBindingKeywordForCLibraryComponent = "CCodeMocForCLibraryComponent";

        /// <summary>
        /// The Binding Keyword to use for loading this Moc through MEF.
        /// </summary>
        public const string MocBindingKeywordForCCode = "CCodeMocForCCode";

        /// <summary>
        /// Property Descriptors for setting a property on a Dfir Root
        /// </summary>
        private static readonly AttributeDescriptor _dllAbsolutePathDfirAttribute = new AttributeDescriptor(
            "DllAbsolutePath", true);

        private static readonly AttributeDescriptor _dllRelativePathDfirAttribute = new AttributeDescriptor(
            "DllRelativePath", true);

        private static readonly AttributeDescriptor _nodeFuncTypeDfirAttribute = new AttributeDescriptor(
            "NodeFuncType", true);

        /// <summary>
        /// The Composition Host Instance
        /// </summary>
        private readonly ICompositionHost _host;

        /// <summary>
        /// The scheduled activity manager
        /// </summary>
        private readonly IScheduledActivityManager _scheduledActivityManager;

        /// <summary>
        /// Dfir root runtime type
        /// </summary>
        private readonly DfirRootRuntimeType _runtimeType;

        /// <summary>
        /// Initializes a new <see cref="CCodeMocPlugin"/>.
        /// </summary>
        /// <param name="host">The composition host to use to access services and construct objects.</param>
        /// <param name="compilerService">The Compiler Service calling the Moc.</param>
        public CCodeMocPlugin(ICompositionHost host, CompilerService compilerService, bool isForDll) :
            base(host, compilerService)
        {
            _host = host;
            _scheduledActivityManager = _host.GetSharedExportedValue<IScheduledActivityManager>();
            _runtimeType = isForDll
                   ? DfirRootRuntimeType.BuiltCDllComponentType
                   : DfirRootRuntimeType.CFunctionType;
        }

        /// <inheritdoc />
        public override MocTransformManager GenerateMocTransformManagerAndSourceDfir(
            DfirCreationArguments creationArguments)
        {
            // The runtime type comes from the value fixed in the constructor, so the build spec's
            // symbols have no effect on it.
            var output = DfirRoot.Create(creationArguments.CompileSpecification);
            output.RuntimeType = GetRuntimeType(creationArguments.BuildSpec.CompilerSymbols);
            var cCodeMocReflector = new CCodeMocReflector(
                _host,
                (IReflectableModel)creationArguments.SourceModel,
                creationArguments.ReflectionCancellationToken,
                _scheduledActivityManager,
                AdditionalErrorTexts,
                creationArguments.BuildSpecSource,
                creationArguments.CompileSpecification);

            // Create the DFIR
            creationArguments.PrebuildTransform(
                output,
                cCodeMocReflector,
                this);

            // Only a CCodeNodeDll source gets the path and signature attributes. For any other
            // source they stay absent, so GetNodeDllPath returns null and GetNodeFuncType returns
            // ValriTor.Unset.
            var cCodeNode = creationArguments.SourceModel as CCodeNodeDll;
            if (cCodeNode != null)
            {
                // This runs after PrebuildTransform has filled in the root, and the values are
                // read from the owning CCodeNode.
                SetNodeDllPath(output, cCodeNode.Owner);
                SetNodeFuncType(output, cCodeNode.Owner.DllFunctionSignature);
            }

            // Both entry points go through here, so they share one transform list.
            return GenerateMocTransformManager(
                creationArguments.CompileSpecification,
                output,
                creationArguments.CompileCancellationToken);
        }

        /// <inheritdoc />
        public override MocTransformManager GenerateMocTransformManager(
            CompileSpecification specAndQName,
            DfirRoot sourceDfir,
            CompileCancellationToken cancellationToken)
        {
            // Order matters here. The analysis step clears stale library-build messages first,
            // then errors are computed, and only then reflected in the SemanticAnalysis phase.
            var transforms = new List<IDfirTransformBase>
            {
                new CCodeSemanticAnalysisTransform(
                    _scheduledActivityManager,
                    CompilerService.AssociatedEnvoy,
                    CompilerService.AssociatedEnvoy.ParentScope),
                new ComputeErrorsToReflectTransform(),
                new ReflectErrorsTransform(CompilePhase.SemanticAnalysis)
            };

            // The second transform list is empty, so only the transforms above run.
            return new StandardMocTransformManager(
                specAndQName,
                sourceDfir,
                transforms,
                Enumerable.Empty<IDfirTransformBase>(),
                _scheduledActivityManager);
        }

        /// <summary>
        /// Retrieves the runtime type from the symbol table.
        /// </summary>
        /// <param name="symbolTable">The symbol table.</param>
        /// <returns>The runtime type.</returns>
        public override DfirRootRuntimeType GetRuntimeType(IReadOnlySymbolTable symbolTable)
        {
            // The symbol table is ignored. The result depends only on the isForDll flag given to
            // the constructor.
            return _runtimeType;
        }

        /// <summary>
        /// Set node Dll absolute path and relative path to Dfir root
        /// </summary>
        /// <param name="dfirRoot">The DFIR root holding the node Dll path</param>
        /// <param name="cCodeNode">CCode node holding the Dll paths</param>
        internal static void SetNodeDllPath(DfirRoot dfirRoot, CCodeNode cCodeNode)
        {
            // Both paths are stored on the root's BlockDiagram, and the getters read from that
            // same element. A null path is stored as a wrapper holding null.
            dfirRoot.GetOrCreateNamedSparseAttributeToken<StringWrapper>(_dllAbsolutePathDfirAttribute).
                SetAttribute(dfirRoot.BlockDiagram, new StringWrapper(cCodeNode.DllPath));
            dfirRoot.GetOrCreateNamedSparseAttributeToken<StringWrapper>(_dllRelativePathDfirAttribute).
                SetAttribute(dfirRoot.BlockDiagram, new StringWrapper(cCodeNode.DllRelativePathToComponentDirectory));
        }

        /// <summary>
        /// Get node Dll absolute path to Dfir root
        /// </summary>
        internal static string GetNodeDllPath(DfirRoot dfirRoot)
        {
            return GetStringAttributeValue(dfirRoot, _dllAbsolutePathDfirAttribute);
        }

        /// <summary>
        /// Get node Dll relative path to Dfir root
        /// </summary>
        internal static string GetNodeDllRelativePath(DfirRoot dfirRoot)
        {
            return GetStringAttributeValue(dfirRoot, _dllRelativePathDfirAttribute);
        }

        /// <summary>
        /// Gets string attribute value from Dfir root
        /// </summary>
        private static string GetStringAttributeValue(DfirRoot dfirRoot, AttributeDescriptor attributeDescriptor)
        {
            // If nothing was ever set, this returns null. Callers must allow for that.
            if (!dfirRoot.HasNamedBaseAttributeToken(attributeDescriptor))
            {
                return null;
            }

            var dllPath = dfirRoot.GetNamedSparseAttributeToken<StringWrapper>(attributeDescriptor).
                GetAttribute(dfirRoot.BlockDiagram).Value;
            return dllPath;
        }

        /// <summary>
        /// Set node Func type to Dfir root
        /// </summary>
        internal static void SetNodeFuncType(DfirRoot dfirRoot, ValriTor type)
        {
            dfirRoot.GetOrCreateNamedSparseAttributeToken<ValriTor>(_nodeFuncTypeDfirAttribute).
                SetAttribute(dfirRoot.BlockDiagram, type);
        }

        /// <summary>
        /// Get node Func type from Dfir root
        /// </summary>
        internal static ValriTor GetNodeFuncType(DfirRoot dfirRoot)
        {
            // If no signature was stored, this returns ValriTor.Unset rather than throwing.
            if (!dfirRoot.HasNamedBaseAttributeToken(_nodeFuncTypeDfirAttribute))
            {
                return ValriTor.Unset;
            }

            var dllPath = dfirRoot.GetNamedSparseAttributeToken<ValriTor>(_nodeFuncTypeDfirAttribute).
                GetAttribute(dfirRoot.BlockDiagram);
            return dllPath;
        }

        /// <summary>
        /// Computes a hash of the node Dll state
        /// </summary>
        internal static int GetNodeDllStateHash(string sourceFileName, string dllPath, string fullText)
        {
            // Multiplication binds tighter than XOR, and overflow wraps in an unchecked context.
            // With each string hash equal to 1, this gives 673 ^ 397 ^ 1 = 813. The different
            // multipliers stop swapped arguments from cancelling out, as they would with plain
            // XOR. A null argument throws, and string.GetHashCode values are meant for comparison
            // within one run, not for storage.
            return sourceFileName.GetHashCode() * 673 ^ fullText.GetHashCode() * 397 ^ dllPath.GetHashCode();
        }

        /// <summary>
        /// Dfir Wrapper for strings
        /// </summary>
        private class StringWrapper
        {
            /// <summary>
            /// Default Constructor
            /// </summary>
            public StringWrapper()
            {
            }

            /// <summary>
            /// Custom Constructor for StringWrapper
            /// </summary>
            public StringWrapper(string value)
            {
                _value = value;
            }

            /// <summary>
            /// Value for this Dfir Wrapper
            /// </summary>
            private readonly string _value;

            /// <summary>
            /// This is read-only. It is null when the wrapper was made with the default
            /// constructor.
            /// </summary>
            public string Value
            {
                get { return _value; }
            }
        }
    }
}
