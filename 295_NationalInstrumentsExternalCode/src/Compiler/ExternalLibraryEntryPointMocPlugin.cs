using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.VI.DfirBuilder;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Dfir;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Linking;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.MocCommon.SourceModel;
using Terminal = NationalInstruments.Dfir.Terminal;
using MethodCall = NationalInstruments.Dfir.MethodCall;
using DataAccessor = NationalInstruments.Dfir.DataAccessor;
using DataItem = NationalInstruments.Dfir.DataItem;
using ExtendedQualifiedNameHelper = NationalInstruments.Compiler.ExtendedQualifiedNameHelper;
using UdrTypeHelpers = NationalInstruments.VI.UdrTypeHelpers;

namespace NationalInstruments.ExternalCode.Compiler
{
    /// <summary>Class to provide MOC Plugin behavior for ExternalLibraryEntryPoint</summary>
    public abstract class ExternalLibraryEntryPointMocPlugin : MocPlugin
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="host">Composition host</param>
        /// <param name="compilerService">Compiler service instance</param>
        protected ExternalLibraryEntryPointMocPlugin(ICompositionHost host, CompilerService compilerService)
            : base(host, compilerService)
        {
            ScheduledActivityManager = host.GetSharedExportedValue<IScheduledActivityManager>();
        }

        /// <summary>
        /// Exported IScheduledActivityManager
        /// </summary>
        protected IScheduledActivityManager ScheduledActivityManager { get; }

        /// <summary>
        /// Gets method call type for given entry point
        /// </summary>
        /// <param name="entryPoint"> External library Entry Point </param>
        /// <returns> </returns>
        protected abstract ValriTor GetMethodCallType(ExternalLibraryEntryPoint entryPoint);

        /// <summary>
        /// Generates a MocTransformManager for the specified context, producing the source DFIR.
        /// </summary>
        /// <param name="creationArguments">An DfirCreationArguments object containing all the necessary data for creating the source DFIR.</param>
        /// <returns>A MocTransformManager</returns>
        public override MocTransformManager GenerateMocTransformManagerAndSourceDfir(DfirCreationArguments creationArguments)
        {
            // The root is created and prebuilt before BuildDfir fills it, so the prebuild
            // transform sees an empty block diagram with only names and source model ids set.
            var sourceDfir = CreateDfirRootForEntryPoint(creationArguments);
            BuildDfir((ExternalLibraryEntryPoint)creationArguments.SourceModel, sourceDfir);

            // Building the source graph and generating transforms are split so a caller can pass
            // an already built graph straight to GenerateMocTransformManager.
            return GenerateMocTransformManager(creationArguments.CompileSpecification, sourceDfir, creationArguments.CompileCancellationToken);
        }

        /// <summary>
        /// Creates the source dfir root for the entry point, but does not actually build any of the dfir. Implementers can finish
        /// constructing the dfir using the normal Moc construction flow and "BuildDfir".
        /// </summary>
        /// <param name="creationArguments">The DfirCreationArguments.</param>
        /// <returns></returns>
        protected DfirRoot CreateDfirRootForEntryPoint(DfirCreationArguments creationArguments)
        {
            // Both arguments are checked before the cast below, so a missing source model fails
            // here as an argument error instead of a null reference.
            Verifier.VerifyArgumentIsNotNull(creationArguments.BuildSpec, "BuildSpec");
            Verifier.VerifyArgumentIsNotNull(creationArguments.SourceModel, "SourceModel");

            var serviceScopingEnvoy = ((ExternalLibraryEntryPoint)creationArguments.SourceModel).ServiceScopingEnvoy;

            var dfirRoot = DfirRoot.Create(serviceScopingEnvoy.GetCompilableDefinitionName());
            // The content name pairs the root's qualified name with the envoy identifier so
            // messages on the root map back to this entry point.
            dfirRoot.SetSourceModelIds(ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(dfirRoot.Name).CreateContentName(serviceScopingEnvoy.Identifier));

            var mocReflector = CreateMocReflector(creationArguments);
            // The reflector must exist before the prebuild transform runs, since the transform
            // takes it as an argument.
            creationArguments.PrebuildTransform(dfirRoot, mocReflector, this);

            return dfirRoot;
        }

        /// <summary>
        /// Generates a MocTransformManager for the specified context, with a given source DFIR.
        /// </summary>
        /// <param name="compileSpecification"> The compilation specification. </param>
        /// <param name="sourceDfir">The previously generated source DFIR.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>
        /// A MocTransformManager
        /// </returns>
        public override MocTransformManager GenerateMocTransformManager(CompileSpecification compileSpecification, DfirRoot sourceDfir, CompileCancellationToken cancellationToken)
        {
            var transforms = new List<IDfirTransformBase>();

            // Semantic analysis must run first; the error transforms after it only have errors to
            // compute and reflect once analysis has produced them.
            transforms.Add(new SemanticAnalysisTransform(SemanticAnalysisTargetInfo, null, null) { CheckTypeDefinitionSignatureDependencies = true });
            // Subclass transforms run after semantic analysis but before errors are computed, so
            // any messages they set are still reflected.
            transforms.AddRange(GetAdditionalAfterSemanticAnalysisTransforms());
            transforms.Add(new ComputeErrorsToReflectTransform());
            transforms.Add(new ReflectErrorsTransform(CompilePhase.SemanticAnalysis));
            transforms.Add(new StandardTypeReflectionTransform());

            return new StandardMocTransformManager(
                compileSpecification,
                sourceDfir,
                transforms,
                Enumerable.Empty<IDfirTransformBase>(),
                ScheduledActivityManager);
        }

        /// <summary>
        /// Determines whether the specified transactions are relevant to this MOC Plugin.
        /// </summary>
        /// <param name="purpose">The transaction purpose.</param>
        /// <param name="transactions">The transactions.</param>
        /// <returns>
        /// True if the specified transactions are relevant to this MOC Plugin, otherwise False.
        /// </returns>
        public override bool HasAnyDirtyingTransaction(TransactionPurpose purpose, IEnumerable<TransactionItem> transactions)
        {
            // Load and other non-semantic transactions are dropped first, so only edits can mark
            // this entry point dirty.
            IEnumerable<TransactionItem> filteredTransactions = MocPlugin.NonLoadSemanticTransactions(transactions);
            return HasAnyTransactionsForThisEntryPoint(filteredTransactions);
        }

        /// <summary>
        /// Determines whether the envoy component has a relevant dependency update transaction.
        /// </summary>
        /// <param name="purpose">The transaction purpose.</param>
        /// <param name="transactions">The transaction items for the dependency update.</param>
        /// <returns>
        /// True if the envoy component has a relevant dependency update transaction, otherwise False.
        /// </returns>
        public override bool HasAnyDependencyUpdateTransaction(TransactionPurpose purpose, IEnumerable<TransactionItem> transactions)
        {
            // Both checks must pass: a transaction list that is a dependency update but touches
            // nothing in this entry point is ignored.
            return IsDependencyUpdateTransaction(transactions) && HasAnyTransactionsForThisEntryPoint(transactions);
        }

        /// <summary>
        /// Returns true on the first transaction that touches this entry point; an empty list
        /// returns false.
        /// </summary>
        private bool HasAnyTransactionsForThisEntryPoint(IEnumerable<TransactionItem> transactions)
        {
            var entryPoint = CompilerService.AssociatedEnvoy.ReferenceElement;
            foreach (var transaction in transactions)
            {
                // Any change to a library definition dirties every entry point, since the check
                // does not compare it with this entry point's owner.
                if (transaction.TargetElement is ExternalLibraryDefinition)
                {
                    return true;
                }

                if (transaction.TargetElement is ExternalLibraryEntryPoint && transaction.TargetElement == entryPoint)
                {
                    return true;
                }

                if (transaction.TargetElement is ExternalLibraryParameter)
                {
                    // A parameter being moved or removed may no longer have this entry point as an
                    // ancestor, so the owner recorded on the transaction is checked first.
                    var ownerTransaction = transaction as OwnerComponentTransactionItem;
                    if (ownerTransaction != null && ownerTransaction.AnyOwner == entryPoint)
                    {
                        return true;
                    }

                    if (transaction.TargetElement.GetFirstAncestorOfType<ExternalLibraryEntryPoint>() == entryPoint)
                    {
                        return true;
                    }
                }

                if (transaction.TargetElement is ParameterDataType)
                {
                    var ownerTransaction = transaction as OwnerComponentTransactionItem;
                    // Only the new owner is examined, so a data type removed from a parameter with
                    // no new owner does not count here.
                    if (ownerTransaction != null && ownerTransaction.NewOwner != null)
                    {
                        if (ownerTransaction.NewOwner.GetFirstAncestorOfType<ExternalLibraryEntryPoint>() == entryPoint)
                        {
                            return true;
                        }
                    }
                }

                if (transaction.TargetElement is ExternalLibraryDiagramParameter || transaction.TargetElement is ConnectorPaneTerminal)
                {
                    if (transaction.TargetElement.GetFirstAncestorOfType<ExternalLibraryEntryPoint>() == entryPoint)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Creates the Moc Reflector to be used in this DFIR root's transforms
        /// </summary>
        protected virtual MocReflector CreateMocReflector(DfirCreationArguments creationArguments)
        {
            // A wrong source model type fails with an explicit state error rather than a cast
            // exception.
            var entryPoint = creationArguments.SourceModel as ExternalLibraryEntryPoint;
            if (entryPoint == null)
            {
                throw new InvalidStateException("Source model is not an ExternalLibraryEntryPoint.");
            }

            return new ExternalLibraryEntryPointMocReflector(
                entryPoint,
                creationArguments.ReflectionCancellationToken,
                ScheduledActivityManager,
                AdditionalErrorTexts,
                creationArguments.BuildSpecSource,
                creationArguments.CompileSpecification);
        }

        /// <summary> Gets the additional transforms to run after semantic analysis is done.</summary>
        protected virtual IEnumerable<IDfirTransformBase> GetAdditionalAfterSemanticAnalysisTransforms()
        {
            return Enumerable.Empty<IDfirTransform>();
        }

        /// <summary>
        /// Builds the DFIR with the content from the entry point
        /// </summary>
        private void BuildDfir(ExternalLibraryEntryPoint entryPointModel, DfirRoot dfir)
        {
            CreateDfirDependenciesForEntryPoint(entryPointModel, dfir);

            // Reentrancy is copied straight from the model; there is no mixed setting.
            dfir.Reentrancy = entryPointModel.IsReentrant ? Reentrancy.Stateful : Reentrancy.None;
            // Inlining is off unless a subclass overrides ShouldInlineIntoCaller.
            dfir.InlineIntoCaller = ShouldInlineIntoCaller(entryPointModel);

            var methodCallType = GetMethodCallType(entryPointModel);
            // The call node carries error terminals from creation, so the Error In and Error Out
            // accessors later always have terminals to wire.
            var callLibraryNode = MethodCall.CreateWithErrorTerminals(dfir.BlockDiagram, methodCallType, methodCallType.CreateCompilableDefinitionNameForExternalCodeMethodType());
            callLibraryNode.SetSourceModelIds(ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(dfir.Name).CreateContentName(entryPointModel.ReferencingEnvoy.Identifier));

            // type is not wired to the method call node and all types are already set
            MethodCallHelper.SetTerminalAdaptingTypesAlreadySet(callLibraryNode, true);

            // Data accessors depend on the call node's terminals, so this must follow node
            // creation.
            CreateDataAccessorForParameters(entryPointModel, methodCallType, callLibraryNode);
            SetConnectorPaneInfo(entryPointModel, dfir);
        }

        /// <summary>
        /// Adds a dependency on the external library
        /// </summary>
        /// <param name="entryPointModel">entry point model</param>
        /// <param name="dfir">dfir</param>
        protected void CreateDfirDependenciesForEntryPoint(ExternalLibraryEntryPoint entryPointModel, DfirRoot dfir)
        {
            // The build message category is marked changed before the library check, so messages
            // from a previous build are refreshed even if the check below throws.
            DfirMessageHelper.MarkErrorCategoryChanged(dfir, BuiltInMessageCategory.DfirBuild);

            var externalLibraryModel = entryPointModel.LibraryDefinition;
            if (externalLibraryModel == null)
            {
                throw new InvalidStateException("Each external library entry point should belong to an external library.");
            }

            var libraryCompilableDefinitionName = externalLibraryModel.ReferencingEnvoy.GetCompilableDefinitionName();
            // The child build spec is keyed by the library's compilable name, so the dependency
            // points at the library built under this entry point's build spec.
            var runnableExistenceDependency = new RunnableExistenceDependency(DfirDependencyName.CreateFromCompilableDefinitionName(libraryCompilableDefinitionName, dfir.BuildSpec.CreateChildBuildSpec(libraryCompilableDefinitionName)));
            dfir.AddDependency(dfir, runnableExistenceDependency);
        }

        /// <summary>
        /// Wire together input and output data accessors
        /// </summary>
        /// <param name="entryPointModel">entry point model</param>
        /// <param name="methodType">method type</param>
        /// <param name="callLibrary">Method call representing the library</param>
        protected void CreateDataAccessorForParameters(ExternalLibraryEntryPoint entryPointModel, ValriTor methodType, MethodCall callLibrary)
        {
            // Input and output counts are separate running connector pane indices; return count
            // only feeds the validation after the loop.
            int inputCount = 0;
            int outputCount = 0;
            int returnCount = 0;

            foreach (var parameter in entryPointModel.Parameters)
            {
                ValriTor correspondingType;
                if (parameter.IsReturnParameter)
                {
                    ++returnCount;
                    // Every return parameter maps to the same single return type; more than one is
                    // reported after the loop, not rejected here.
                    correspondingType = methodType.GetReturnType();
                }
                else
                {
                    // Parameters are matched by name; if no method parameter has that name, the
                    // default type is passed to GetTerminalInfo.
                    correspondingType = methodType.GetParameters().FirstOrDefault(p => p.GetName() == parameter.Name);
                }

                var terminalInfo = callLibrary.GetTerminalInfo(correspondingType);

                // The adapt-to-type test is made on the translated type, so complex types are
                // judged in the form the library expects.
                if (NativeMethodParameterType.IsAdaptToType(TranslateComplexParameterTypes(parameter.DataType)))
                {
                    // we need to wire the original source types on the diagram, rather than the methodcall's native terminals.
                    terminalInfo.Input.DataType = parameter.Input.DataType;
                    terminalInfo.Output.DataType = parameter.Output.DataType;
                }

                DataItem sourceModelDataItem;
                var inputDataAccessor = CreateDataAccessor(terminalInfo.Input, parameter.Input, ref inputCount, out sourceModelDataItem, entryPointModel.ConnectorPane);
                WireTogetherWithCorrectConversion(inputDataAccessor, terminalInfo.Input, parameter.ParameterDataType);

                // When allowed, the output accessor reads the input accessor's terminal, so the
                // value passes through without using the call's output terminal.
                if (inputDataAccessor != null && WireOutputDataAccessorToInputDataAccessor(parameter.ParameterDataType))
                {
                    var outputDataAccessor = CreateDataAccessor(inputDataAccessor.Terminal, parameter.Output, ref outputCount, out sourceModelDataItem, entryPointModel.ConnectorPane);
                    WireTogetherWithNoConversion(outputDataAccessor, inputDataAccessor.Terminal);
                }
                else
                {
                    var outputDataAccessor = CreateDataAccessor(terminalInfo.Output, parameter.Output, ref outputCount, out sourceModelDataItem, entryPointModel.ConnectorPane);
                    WireTogetherWithCorrectConversion(outputDataAccessor, terminalInfo.Output, parameter.ParameterDataType);
                }
            }

            // Constructors are exempt from needing a return parameter; with several return
            // parameters an error is set even on a constructor.
            if (returnCount == 0 && !entryPointModel.IsConstructor)
            {
                DfirMessageHelper.SetDfirMessage(callLibrary, ExternalCodeDfirMessages.EntryPointHasNoReturnType);
            }
            else if (returnCount > 1)
            {
                DfirMessageHelper.SetDfirMessage(callLibrary, ExternalCodeDfirMessages.EntryPointHasMultipleReturnTypes);
            }

            // Create data accessors for Error In and Error Out
            DataItem errorInDataItem;
            // Error and instance accessors take indices after all parameters, so parameter order
            // on the connector pane decides their positions.
            var errorInDataAccessor = CreateDataAccessor(callLibrary.ErrorInTerminal, entryPointModel.ErrorIn, ref inputCount, out errorInDataItem, entryPointModel.ConnectorPane);
            WireTogetherWithNoConversion(errorInDataAccessor, callLibrary.ErrorInTerminal);

            DataItem errorOutDataItem;
            var errorOutDataAccessor = CreateDataAccessor(callLibrary.ErrorOutTerminal, entryPointModel.ErrorOut, ref outputCount, out errorOutDataItem, entryPointModel.ConnectorPane);
            WireTogetherWithNoConversion(errorOutDataAccessor, callLibrary.ErrorOutTerminal);

            // Create data accessors for instance ins and instance outs
            CreateDataAccessorsForInstanceParameters(entryPointModel, callLibrary, ref inputCount, ref outputCount);
        }

        private void CreateDataAccessorsForInstanceParameters(ExternalLibraryEntryPoint entryPointModel, MethodCall callLibrary, ref int inputCount, ref int outputCount)
        {
            // Create data accessors for Instance In and Instance Out
            if (!entryPointModel.IsStatic)
            {
                DataItem instanceDataItem;
                // Constructors create the instance, so they get an Instance Out but no Instance
                // In.
                if (!entryPointModel.IsConstructor)
                {
                    var instanceDataAccessor = CreateDataAccessor(callLibrary.InstanceInTerminal, entryPointModel.InstanceIn, ref inputCount, out instanceDataItem, entryPointModel.ConnectorPane);
                    WireTogetherWithNoConversion(instanceDataAccessor, callLibrary.InstanceInTerminal);
                }

                var instanceOut = CreateDataAccessor(callLibrary.InstanceOutTerminal, entryPointModel.InstanceOut, ref outputCount, out instanceDataItem, entryPointModel.ConnectorPane);
                WireTogetherWithNoConversion(instanceOut, callLibrary.InstanceOutTerminal);
            }
        }

        protected void SetConnectorPaneInfo(ExternalLibraryEntryPoint entryPointModel, DfirRoot dfir)
        {
            // Pane dimensions are truncated to whole numbers when cast.
            int height = (int)entryPointModel.ConnectorPane.Height;
            int width = (int)entryPointModel.ConnectorPane.Width;
            ConnectorPaneInfoAttributeHelper.SetConnectorPaneInfo(dfir, height, width);
        }

        /// <summary>
        /// Determines whether the specified entry point should be set to be inlined into the caller or not.
        /// </summary>
        /// <param name="entryPoint">The entry point.</param>
        /// <returns>True if this entry point should be inlined into the caller, false otherwise.</returns>
        protected virtual bool ShouldInlineIntoCaller(ExternalLibraryEntryPoint entryPoint)
        {
            return false;
        }

        /// <summary>
        /// Gets whether or not the output data accessor should be wired to the input data accessor.
        /// </summary>
        /// <param name="datatype"> Datatype </param>
        /// <returns> False if the data accessors should not be wired else true. </returns>
        protected virtual bool WireOutputDataAccessorToInputDataAccessor(ParameterDataType datatype)
        {
            return true;
        }

        /// <summary>
        /// Wire together the data accessor to the terminal, ignoring any conversion data
        /// </summary>
        /// <param name="dataAccessor">data accessor for wiring </param>
        /// <param name="terminal"> terminal for wiring </param>
        protected static void WireTogetherWithNoConversion(DataAccessor dataAccessor, Terminal terminal)
        {
            if (dataAccessor != null && terminal != null)
            {
                // A null accessor, from a hidden or absent parameter, is silently left unwired.
                terminal.WireTogether(dataAccessor.Terminal, SourceModelIdSource.Right);
            }
        }

        /// <summary>
        /// Creates data accessors for the specified callLibraryTermainal, diagramParameter. The connectorPaneIndex is incremented
        /// every time a data accessor is successfully created. Additionally, the sourceModelDataItem is set to the created
        /// data item.
        /// </summary>
        private static DataAccessor CreateDataAccessor(Terminal terminal, ExternalLibraryDiagramParameter diagramParameter, ref int connectorPaneIndex, out DataItem sourceModelDataItem, ConnectorPane connectorPane)
        {
            // Returns null and leaves the index unchanged when the terminal or parameter is
            // missing or the parameter is hidden, so hidden parameters take no connector pane
            // index.
            DataAccessor parameterDataAccessor = null;
            sourceModelDataItem = null;

            var paramOut = diagramParameter;
            if (terminal != null && paramOut != null && diagramParameter.Visible)
            {
                var pane = connectorPane.FindTerminalForParameter(diagramParameter);
                // A visible parameter must have a connector pane terminal; otherwise this fails as
                // an out-of-range argument.
                Verifier.Verify(diagramParameter, pane != null, ExceptionGenerator.ArgumentOutOfRange, "diagramParameter");

                NIParameterPassingRule inputPassingRule = NIParameterPassingRule.ByVal;
                NIParameterPassingRule outputPassingRule = NIParameterPassingRule.ByVal;

                // Only the side matching the call direction takes the usage-based passing rule;
                // the other side stays pass by value.
                if (diagramParameter.CallDirection == ParameterCallDirection.Input)
                {
                    inputPassingRule = diagramParameter.CallUsage.ParameterCallUsageToParameterPassingRule();
                }
                else if (diagramParameter.CallDirection == ParameterCallDirection.Output)
                {
                    outputPassingRule = diagramParameter.CallUsage.ParameterCallUsageToParameterPassingRule();
                }

                IEnumerable<DfirDependency> dependencies;

                if (paramOut.IsError)
                {
                    dependencies = DfirDependencyForTypeHelper.CreateDfirDependenciesForErrorType(terminal.DfirRoot);
                }
                else if (paramOut.IsInstance)
                {
                    // Instance parameters carry no type definition dependencies.
                    dependencies = new List<DfirDependency>();
                }
                else
                {
                    // Non-error, non-instance parameters are assumed to be owned by an
                    // ExternalLibraryParameter; the cast throws otherwise.
                    var parameter = (ExternalLibraryParameter)((Element)diagramParameter).Owner;
                    dependencies = TypeDefinitionDependencies.GetDfirDependenciesForType(diagramParameter.DataType, parameter.ParameterDataType, terminal.DfirRoot);

                    if (UdrTypeHelpers.IsUserDefinedRefnum(parameter.ParameterDataType.DiagramParameterType()))
                    {
                        // Only the first dependency, or null if there is none, is reserved for the
                        // user-defined refnum signature.
                        UdrDfirBuilderHelpers.ReserveUdrSignatureDependency(parameter, dependencies.FirstOrDefault(), d => ReserveDependency.AddToDfirRoot(terminal.DfirRoot, d));
                    }
                }

                var sideIndexString = pane.GetSideIndex().ToString();

                var dataItem = terminal.DfirRoot.CreateDataItem(
                    diagramParameter.Name,
                    diagramParameter.DataType,
                    diagramParameter.DefaultValue,
                    false,
                    0,
                    false,
                    new DataItemBindingInfo[] { },
                    inputPassingRule,
                    outputPassingRule,
                    connectorPaneIndex++,
                    sideIndexString,
                    dependencies);
                dataItem.SetSourceModelIds(diagramParameter);
                terminal.SetSourceModelIdsIfUnset(dataItem);

                // The accessor faces the opposite way to the terminal, so it feeds an input
                // terminal and receives from an output one.
                parameterDataAccessor = DataAccessor.Create(terminal.DfirRoot.BlockDiagram, dataItem, terminal.Direction.GetOppositeDirection());
                parameterDataAccessor.SetSourceModelIdsForNodeAndTerminals(dataItem);

                sourceModelDataItem = dataItem;
            }

            return parameterDataAccessor;
        }

        /// <summary>
        /// Allows for any additional changes to occur when building
        /// a node connected to a DataAccessor.
        /// </summary>
        protected abstract void WireTogetherWithCorrectConversion(DataAccessor dataAccessor, Terminal terminal, ParameterDataType parameterDataType);

        /// <summary>
        /// Translates complex native data types to a form expected by the external library. In most cases
        /// this just returns the provided type. Implementing plugins will translate multi-dim array, time
        /// stamp, and variant types.
        /// </summary>
        protected abstract ValriTor TranslateComplexParameterTypes(ValriTor sourceModelParameterType);
    }
}
