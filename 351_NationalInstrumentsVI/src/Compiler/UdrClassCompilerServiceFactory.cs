/*
 * Supplies the compiler service for UdrClass models and builds the DFIR that represents one class.
 * The exported factory creates UdrClassCompilerService, and that service builds its nested
 * UdrClassMocPlugin once composition imports are satisfied. To generate source DFIR, the plugin
 * creates an empty root tagged with the UdrClass runtime type and runs the prebuild transform
 * through a UdrClassMocReflector. It then records on that root the class's runtime ancestors, the
 * dependencies named by its properties, and any semantic error messages. Both plugin entry points
 * end in the same transform manager, which runs only error-reflection transforms and an empty list
 * of target transforms.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataManagement;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.UserDefinedRefnums.CommonModel;
using NationalInstruments.VI.DfirBuilder;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// Provides the implementation of the UdrClass compiler service.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(CompilerService))]
    [BindsToModelDefinitionType("NationalInstruments.VI.SourceModel.UdrClass")]
    [BindOnTargeted]
    internal sealed class UdrClassCompilerServiceFactory : CompilerServiceFactory
    {
        /// <inheritdoc />
        protected override CompilerService CreateCompilerService()
        {
            // The service is created through Host rather than with new, and its MocPlugin stays
            // null until OnImportsSatisfied is called on it.
            return Host.CreateInstance<UdrClassCompilerService>();
        }
    }

    /// <summary>
    /// The UdrClass compiler service.
    /// </summary>
    internal sealed class UdrClassCompilerService : CompilerService, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Null until OnImportsSatisfied runs, so the MocPlugin property returns null before
        /// composition has completed.
        /// </summary>
        private UdrClassMocPlugin _mocPlugin;

        /// <inheritdoc />
        protected override MocPlugin MocPlugin => _mocPlugin;

        /// <summary>
        /// Called when all composition imports are satisfied.
        /// </summary>
        public void OnImportsSatisfied()
        {
            // Built from Host and this service once imports are satisfied; the plugin's
            // constructor reads the shared IScheduledActivityManager from that host.
            _mocPlugin = new UdrClassMocPlugin(Host, this);
        }

        /// <inheritdoc />
        protected override bool ShouldDoRecursionCheck => true;

        private sealed class UdrClassMocPlugin : MocPlugin
        {
            private readonly ICompositionHost _host;
            private readonly IScheduledActivityManager _scheduledActivityManager;

            public UdrClassMocPlugin(ICompositionHost host, UdrClassCompilerService classCompilerService)
                : base(host, classCompilerService)
            {
                _host = host;
                // Fetched once per plugin and handed to every reflector and every
                // StandardMocTransformManager the plugin creates.
                _scheduledActivityManager = _host.GetSharedExportedValue<IScheduledActivityManager>();
            }

            /// <inheritdoc />
            public override DfirRootRuntimeType GetRuntimeType(IReadOnlySymbolTable symbolTable)
            {
                // The symbol table is not consulted: every UdrClass root gets the same
                // UdrClassRuntimeType singleton.
                return UdrRuntimeTypes.UdrClassRuntimeType;
            }

            /// <inheritdoc />
            public override MocTransformManager GenerateMocTransformManagerAndSourceDfir(DfirCreationArguments creationArguments)
            {
                // Only BuildSpec and SourceModel are checked; the other creation arguments go to
                // the reflector and the prebuild transform as given.
                Verifier.VerifyArgumentIsNotNull(creationArguments.BuildSpec, "BuildSpec");
                Verifier.VerifyArgumentIsNotNull(creationArguments.SourceModel, "SourceModel");

                DfirRoot sourceDfir = DfirRoot.Create();
                sourceDfir.RuntimeType = GetRuntimeType(creationArguments.BuildSpec.CompilerSymbols);

                var reflector = new UdrClassMocReflector(
                    creationArguments.SourceModel,
                    creationArguments.ReflectionCancellationToken,
                    _scheduledActivityManager,
                    AdditionalErrorTexts,
                    creationArguments.BuildSpecSource,
                    creationArguments.CompileSpecification);
                // The prebuild transform runs on the fresh root before the class-specific steps
                // below, which read the root's BuildSpec and BlockDiagram.
                creationArguments.PrebuildTransform(sourceDfir, reflector, this);
                // The cast throws InvalidCastException if the source model is not a UdrClass.
                var udrClass = (UdrClass)creationArguments.SourceModel;
                DfirSourceModelUtilities.SetSourceModelIds(sourceDfir, udrClass);

                // These three steps only add attributes, dependencies and messages to sourceDfir,
                // so any messages they set are already on the root when the manager built next
                // runs its error-reflection transforms.
                SetClassInformationAttribute(udrClass, sourceDfir);
                SetDependencies(udrClass, sourceDfir);
                SetInitialMessagesForDefinition(udrClass, sourceDfir);

                return GenerateMocTransformManagerCore(creationArguments.CompileSpecification, sourceDfir);
            }

            /// <inheritdoc />
            public override MocTransformManager GenerateMocTransformManager(CompileSpecification compileSpecification, DfirRoot sourceDfir, CompileCancellationToken cancellationToken)
            {
                // Used when a source DFIR already exists, so only the root and the build spec are
                // checked before the shared core builds the manager.
                Verifier.VerifyArgumentIsNotNull(sourceDfir, "sourceDfir");
                Verifier.VerifyArgumentIsNotNull(compileSpecification.BuildSpec, "BuildSpec");

                return GenerateMocTransformManagerCore(compileSpecification, sourceDfir);
            }

            private MocTransformManager GenerateMocTransformManagerCore(CompileSpecification compileSpecification, DfirRoot sourceDfir)
            {
                // The checks repeat here because the path from
                // GenerateMocTransformManagerAndSourceDfir validated creationArguments.BuildSpec,
                // not compileSpecification.BuildSpec.
                Verifier.VerifyArgumentIsNotNull(sourceDfir, "sourceDfir");
                Verifier.VerifyArgumentIsNotNull(compileSpecification.BuildSpec, "BuildSpec");

                // ComputeErrorsToReflectTransform comes before ReflectErrorsTransform for the
                // sourcing phase; with the empty target list below, these two transforms are the
                // whole pipeline for a UdrClass.
                IDfirTransformBase[] dfirTransforms =
                    new IDfirTransformBase[]
                    {
                        new ComputeErrorsToReflectTransform(),
                        new ReflectErrorsTransform(CompilePhase.Sourcing)
                    };

                IEnumerable<IDfirTransform> targetTransforms = Enumerable.Empty<IDfirTransform>();

                return new StandardMocTransformManager(compileSpecification, sourceDfir, dfirTransforms, targetTransforms, _scheduledActivityManager);
            }

            private void SetClassInformationAttribute(UdrClass udrClass, DfirRoot dfirRoot)
            {
                // Produces one UdrClassInformation per runtime ancestor, in the order
                // GetRuntimeAncestors yields them; the lazy Select runs when SetClassInformation
                // copies its result into a list.
                var classInformation = UdrRegistrationService.GetRuntimeAncestors(udrClass).Select(UdrDfirBuilderHelpers.CreateClassInformation);
                dfirRoot.SetClassInformation(classInformation);
            }

            private void SetDependencies(UdrClass udrClass, DfirRoot dfirRoot)
            {
                // The scope comes from the block diagram's resolver when there is one, and
                // otherwise from the class's own owning target scope; it is used only to qualify
                // dependency targets that have no selected envoy.
                var targetScopeService = dfirRoot.BlockDiagram.FindResolver()?.TargetScopeService;
                var scopeName = targetScopeService?.Scope.MakeAbsoluteQualifiedName() ?? udrClass.GetOwningTargetScope().Scope.MakeAbsoluteQualifiedName();

                // A set, so equal dependencies produced by different properties are stored once.
                var dependencies = new HashSet<DfirDependency>();
                foreach (var udrProperty in udrClass.GetAllDescendantPropertyBases())
                {
                    AddDependency(dependencies, udrProperty, dfirRoot, scopeName);
                }

                dfirRoot.AddDependencies(dfirRoot, dependencies);
            }

            private void AddDependency(HashSet<DfirDependency> dependencies, UdrPropertyBase udrProperty, DfirRoot dfirRoot, QualifiedName scopeName)
            {
                // Null properties and properties with an empty DependencyTarget add nothing.
                if (udrProperty is not null && !udrProperty.DependencyTarget.IsEmpty)
                {
                    var targetEnvoy = udrProperty.Dependency.SelectedTargetEnvoy;
                    var methodCallTarget = udrProperty.Dependency.SelectedDependencyTargetExport as IMethodCallTarget;

                    // A selected envoy names the dependency directly; without one, the name is the
                    // scope joined with DependencyTarget, with no component.
                    CompilableDefinitionName compilableDefinitionName = targetEnvoy is not null
                       ? targetEnvoy.GetCompilableDefinitionName()
                       : new CompilableDefinitionName(QualifiedName.Join(scopeName, udrProperty.DependencyTarget), CompilableDefinitionName.NoComponent);

                    // Targets whose selected export is not an IMethodCallTarget get SolvaNia.Void
                    // as their signature.
                    ValriTor dependencySignature = methodCallTarget is not null ? methodCallTarget.Signature : SolvaNia.Void;

                    // Each property yields two dependencies that share one name built on a child
                    // build spec: one on the target's signature and one on a runnable existing for
                    // it.
                    var childBuildSpec = dfirRoot.BuildSpec.CreateChildBuildSpec(compilableDefinitionName);
                    var dependencyName = DfirDependencyName.CreateFromCompilableDefinitionName(compilableDefinitionName, childBuildSpec);

                    dependencies.Add(new SignatureDependency(dependencyName, dependencySignature));
                    dependencies.Add(new RunnableExistenceDependency(dependencyName));
                }
            }

            private void SetInitialMessagesForDefinition(UdrClass udrClass, DfirRoot dfirRoot)
            {
                // Fetched up front because the inheritance-cycle check further down needs its
                // qualified name and its ancestors.
                var typeDefinition = udrClass.GetDataTypeFromCacheOrCreate();

                var nativeInfo = udrClass.NativeRegistrationInformation;
                // The error is raised only when all three conditions hold: no close function, an
                // object type other than DataOnly, and a cleanup mode other than NoCleanup; so a
                // DataOnly class, or a class with NoCleanup, needs no close function.
                if (string.IsNullOrEmpty(nativeInfo.CloseFunction)
                    && udrClass.ObjectType != RefnumOrTag.DataOnly
                    && (nativeInfo.CleanupMode != CleanupMode.NoCleanup))
                {
                    var msg = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, UdrUserMessages.NoCloseFunctionSpecified);
                    dfirRoot.SetDfirMessage(msg);
                }

                // Filters without an active item are skipped.
                var activeItems = from filter in udrClass.Filters
                                  let ai = filter.ActiveItem
                                  where ai is not null
                                  select ai;

                foreach (var ai in activeItems)
                {
                    // A message is built for each active item whose type is not valid, and each
                    // message carries that item's UdrIdentifier as an attribute.
                    if (!ai.IsTypeValid())
                    {
                        var msg = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, UdrUserMessages.ActiveItemIsNotString);
                        msg.AddAttribute(string.Empty, ai.UdrIdentifier);
                        dfirRoot.SetDfirMessage(msg);
                    }
                }

                var className = typeDefinition.GetTypeDefinitionQualifiedName();
                // If any ancestor class or interface has the class's own qualified name, the class
                // inherits from itself; for example, A derives from B, which derives from A.
                if (typeDefinition.GetAllAncestorInterfacesAndClasses().Any(t => t.GetTypeDefinitionQualifiedName() == className))
                {
                    var msg = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, UdrUserMessages.InvalidInheritanceCycle);
                    dfirRoot.SetDfirMessage(msg);
                }

                // The predicate is passed to GetDescendantsBreadthFirst, and from what it returns
                // only UdrPropertyBase elements are kept for the check below.
                var bfsElements = udrClass.GetDescendantsBreadthFirst(e => e is UdrFilter || e is UdrEvent);
                var invalidTypes = from desc in bfsElements
                                   where desc is UdrPropertyBase
                                   let propertyBase = desc as UdrPropertyBase
                                   select propertyBase;

                // Property bases are inspected in turn: at the first one resolved to an invalid
                // type, a single recursive cycle error is reported and the loop stops.
                foreach (var desc in invalidTypes)
                {
                    if (!desc.IsResolvedToInvalidType)
                    {
                        continue;
                    }

                    var msg = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, UdrUserMessages.InvalidRecursiveCycle);
                    dfirRoot.SetDfirMessage(msg);
                    break;
                }

                // Once a name-to-compiled-name function is given, the cleanup mode must be
                // CleanupOnIdleWithVI; any other mode, NoCleanup included, is an error.
                if (SpecifiesResourceFunctions(nativeInfo) && nativeInfo.CleanupMode != CleanupMode.CleanupOnIdleWithVI)
                {
                    var msg = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, UdrUserMessages.InvalidCleanupMode);
                    dfirRoot.SetDfirMessage(msg);
                }
            }

            private bool SpecifiesResourceFunctions(UdrNativeRegistrationInformation nativeInfo)
            {
                // A null or empty NameToCompiledNameFunction means no resource functions; the
                // other native function names are not examined here.
                return !string.IsNullOrEmpty(nativeInfo.NameToCompiledNameFunction);
            }
        }
    }
}
