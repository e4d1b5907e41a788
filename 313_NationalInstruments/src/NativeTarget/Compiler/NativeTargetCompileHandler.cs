using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Compiler;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// CompileHandler base class for NativeTarget compilers.
    /// </summary>
    /// <remarks>
    /// This is used as the overridable layer between NativeTarget and its clients.
    /// </remarks>
    public abstract class NativeTargetCompileHandler : TargetCompileHandler
    {
        private readonly NativeTargetCompiler _nativeCompiler;

        /// <summary>
        /// Gets the checker used for property node instance types.
        /// </summary>
        public abstract PropertyNodeInstanceTypeChecker PropertyNodeChecker { get; }

        #region Constructors

        /// <summary>
        /// Constructor for the compile handler
        /// </summary>
        /// <param name="compiler">Native target compiler</param>
        /// <param name="scheduledActivityManager"> Scheduled activity manager from LV28.</param>
        protected NativeTargetCompileHandler(NativeTargetCompiler compiler, IScheduledActivityManager scheduledActivityManager)
            : base(compiler, scheduledActivityManager)
        {
            _nativeCompiler = compiler;
        }

        #endregion

        /// <summary>
        /// Gets the native target compiler
        /// </summary>
        protected NativeTargetCompiler Compiler => _nativeCompiler;

        /// <summary>
        /// Predict the number of parameters the compile signature will have.
        /// </summary>
        /// <param name="dfirRoot">The dfir root.</param>
        /// <returns>
        /// The number of parameters that the compile signature will have.
        /// </returns>
        /// <remarks>
        /// This should be defined by the compiler itself (through subclassing).
        /// This allows us to scope the array the needs to be pinned for an explicit call.
        /// </remarks>
        protected virtual int PredictParameterCount(DfirRoot dfirRoot)
        {
            // This default counts the same parameters that GenerateParameters would produce.
            return CompileSignatureParameterHelper.GetParameters(dfirRoot).Count;
        }

        /// <summary>
        /// Generate the <see cref="CompileSignatureParameter"/> instances for the DFIR.
        /// </summary>
        /// <param name="dfirRoot">The DFIR to convert to compile signature parameters.</param>
        /// <param name="parameterNames">output: the names of the params</param>
        /// <param name="forPrediction">when true, the implementation should assume that the dfir was not migrated. This is designed to be used when checking signature state before migration.</param>
        /// <returns>IEnumerable of <see cref="CompileSignatureParameter"/> instances.</returns>
        protected virtual IEnumerable<CompileSignatureParameter> GenerateParameters(DfirRoot dfirRoot, out IEnumerable<string> parameterNames, bool forPrediction)
        {
            // Pre-sized to the data item count, which is an upper bound because pass-in-reference
            // items are filtered out.
            var resultList = new List<CompileSignatureParameter>(dfirRoot.DataItems.Count);
            var names = new List<string>(dfirRoot.DataItems.Count);
            // Items configured as pass-in-reference are excluded. Parameter order follows
            // direction first, then call index, and the names list stays index-aligned with the
            // parameters.
            foreach (DataItem dataItem in dfirRoot.DataItems.Where(p => p.ConnectorPaneConfiguration != DataItemConnectorPaneConfiguration.PassInReference).OrderByDirectionThenByCallIndex())
            {
                CompileSignatureParameter newParam = dataItem.ConvertToParameter();
                resultList.Add(newParam);
                names.Add(dataItem.Name);
            }
            parameterNames = names;
            return resultList;
        }

        /// <summary>
        /// Generate the compile signature.
        /// </summary>
        /// <param name="graph">The DFIR to use.</param>
        /// <param name="connectorPaneSettings">The connector pane settings.</param>
        /// <param name="parameterFlags">The parameter flags.</param>
        /// <param name="checksum">Checksum for a dll built with the signature.</param>
        /// <param name="forPrediction">when true, the implementation should assume that the dfir was not migrated. This is designed to be used when checking signature state before migration.</param>
        /// <param name="precomputedMapping">Runtime name mapping to be used for strong types.
        /// This must either be <see cref="ClassRuntimeNameMapping.Empty"/> or already be filled for the DFIR.</param>
        /// <returns>
        /// The compile signature.
        /// </returns>
        protected NativeCompileSignature GenerateCompileSignature(DfirRoot graph, uint connectorPaneSettings, uint[] parameterFlags, int checksum, bool forPrediction, ClassRuntimeNameMapping precomputedMapping)
        {
            IEnumerable<string> paramNames;
            IEnumerable<CompileSignatureParameter> parameters = GenerateParameters(graph, out paramNames, forPrediction);
            // The precomputed mapping must be empty or already filled for this graph.
            var newClassRuntimeNameMapping = NativeCompileSignature.FillClassRuntimeNameMapping(graph, precomputedMapping);

            // Apart from the graph-derived values and the arguments passed in, every field is
            // fixed: not yielding, not functional, any thread, not wanting to inline, low
            // priority, and stdcall.
            return new NativeCompileSignature(
                functionName: graph.Name,
                parameters: parameters,
                declaringType: graph.GetDeclaringType(),
                reentrancy: graph.Reentrancy,
                isYielding: false,
                isFunctional: false,
                threadAffinity: ThreadAffinity.Either,
                shouldAlwaysInline: graph.InlineIntoCaller,
                mayWantToInline: false,
                priority: ExecutionPriority.Background,
                callingConvention: System.Runtime.InteropServices.CallingConvention.StdCall,
                connectorPaneSettings: connectorPaneSettings,
                parameterSettings: parameterFlags,
                nativeParameterNames: paramNames,
                connectorPaneChecksum: checksum,
                classRuntimeNameMapping: newClassRuntimeNameMapping);
        }

        /// <summary>
        /// Generate the compile signature with default checksum.
        /// </summary>
        /// <param name="graph">The DFIR.</param>
        /// <param name="connectorPaneSettings">The connector pane settings.</param>
        /// <param name="parameterSettings">The parameter settings.</param>
        /// <param name="forPrediction">when true, the implementation should assume that the dfir was not migrated. This is designed to be used when checking signature state before migration.</param>
        /// <returns>
        /// The compile signature.
        /// </returns>
        protected NativeCompileSignature GenerateCompileSignature(DfirRoot graph, uint connectorPaneSettings, uint[] parameterSettings, bool forPrediction)
        {
            // Checksum zero and an empty mapping, so the class mapping is filled entirely from the
            // graph.
            return GenerateCompileSignature(graph, connectorPaneSettings, parameterSettings, checksum: 0, forPrediction: forPrediction, precomputedMapping: ClassRuntimeNameMapping.Empty);
        }

        internal async Task<ClassRuntimeNameMapping> CreateClassRuntimeNameMappingFromDependenciesAsync(DfirRoot targetDfir, CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState)
        {
            var mapping = new ClassRuntimeNameMapping();
            // Only signature-type dependencies contribute. Mappings from later dependencies are
            // added after earlier ones, in dependency order.
            foreach (CompileInvalidationDfirDependency dependency in targetDfir.Dependencies.OfSignatureType())
            {
                // Built-in vilib compile signatures don't currently implement ISignatureWithClassRuntimeNameMapping (CAR #935752),
                // but their mappings won't have any contribution from dependencies anyway. We might have to expand this CreateUsing
                // logic to apply to other types of common dependency definitions in the future, but today we only need it for
                // vilib definitions.
                var dependentSignature = await (Compiler.GetCompileSignatureAsync(dependency.DependeeName, cancellationToken, progressToken, compileThreadState)) as ISignatureWithClassRuntimeNameMapping;

                // Signatures that do not expose a class runtime name mapping fall back to building
                // one entry from the persisted strong type.
                if (dependentSignature != null)
                {
                    // Copies the dependency's whole mapping into the result, not only its own
                    // entry.
                    mapping.CopyMappingsFrom(dependentSignature.SignatureClassRuntimeNameMapping);
                }
                else
                {
                    // The DFIR dependency name DFIRs use to represent dependencies are due to be changed. Ideally, we'd switch DFIR
                    // to stage qualified CPDNs and we wouldn't need this method. Until that time happens, here's a rundown of this logic:
                    // Today there are implicit dependencies between source of a particular target (typically via targetless sub VIs) to restructure
                    // their entire DFIR when the target they're embedded in is changed. This makes it impractical to regenerate every dependency
                    // name when the target name changes since it would result in widespread DFIR updates. To avoid this we store the absolute
                    // name path of a sub-VI's partial CPDN *relative* to the scope owner which refers them - these names don't include the "full"
                    // target name. To reconstitute the whole name, we use the *referring* node's DFIR's build target name to create a fully qualified
                    // staged name. When there is an *explicit* target reference, we can safely use that instead, as it's fully qualified (delegates do this).
                    var referringTargetDfirName = dependency.BuildSpec.TargetName.IsEmpty ? targetDfir.BuildSpec.TargetName : dependency.BuildSpec.TargetName;
                    string referredDefinitionName = PrependTargetNameIfRelative(
                        dependency.DependeeName.ConvertToCompilableDefinitionNameDuringMigration(),
                        referringTargetDfirName).ConvertToEncodedRuntimeName(referringTargetDfirName);
                    var dependentStrongType = dependency.GetPersistedInformation(new DfirDependencyPersistenceArguments(getRevisionTokenFunction: null));
                    // Only dependencies whose persisted information is an ValriTor add an entry.
                    // Others are skipped silently.
                    if (dependentStrongType is ValriTor strongType)
                    {
                        // The indexer assigns, so a later dependency with the same strong type
                        // overwrites an earlier entry.
                        mapping[strongType] = referredDefinitionName;
                    }
                }
            }
            return mapping;
        }

        /// <summary>
        /// Converts a potentially relative CPDN into a fully qualified version given the target-qualified definition name which was in scope at the time of the reference.
        /// </summary>
        /// <remarks>
        /// See reference at CreateClassRuntimeNameMappingFromDependenciesAsync for usage of this method and reasoning why DFIR and compilation rely on relative names.
        /// </remarks>
        /// <param name="name">The potentially relative CPDN name of a definition which was depended upon.</param>
        /// <param name="targetName">The referring target definition name, used to provide a target qualifier for the output CPDN if it is relative.</param>
        /// <returns>Absolute CPDN to refermation, as qualified by the target which was in scope at the time the dependency was created.</returns>
        internal static CompilableDefinitionName PrependTargetNameIfRelative(CompilableDefinitionName name, QualifiedName targetName)
        {
            // Absolute names are returned unchanged. This also makes the method idempotent for
            // names it has already qualified.
            if (name.SourceName.IsAbsolute)
            {
                return name;
            }
            // Only the source name gains the target prefix. The owning component runtime name and
            // subscope are kept as they are. For example, a relative Sub.vi under target T becomes
            // T joined with Sub.vi.
            return new CompilableDefinitionName(QualifiedName.Join(targetName, name.SourceName), name.OwningComponentRuntimeName, name.Subscope);
        }
    }
}
