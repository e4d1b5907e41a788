/*
 * Decides which envoys a method call should open, starting from the called member's envoy and a
 * starting class. For a non-static member of a user-defined class it builds a ClassHierarchyTree
 * from the starting class. ClassImplementsMethodAsync marks each node selectable when that class's
 * type definition cache lists a member function with the target's last name segment. With exactly
 * one implementation the target's own file is returned; otherwise a multi-select dialog runs and
 * each chosen class maps to its implementation's file envoy. The starting class comes from the
 * type wired to the call's first required user-class input, else from the target's absolute name.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using System.Globalization;

using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.DataTypes;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Selects the implementations of a method call target within a class hierarchy.
    /// </summary>
    public class MethodCallTargetSelector
    {
        private readonly Envoy _originalTargetEnvoy;
        /// <summary>
        /// May be null, in which case the hierarchy tree is built empty.
        /// </summary>
        private readonly Envoy _classEnvoy;

        /// <summary>
        /// Initializes a new instance of the <see cref="MethodCallTargetSelector"/> class from a method call.
        /// </summary>
        public MethodCallTargetSelector(MethodCall methodCall, Envoy originalTargetEnvoy)
            : this(GetStartingClassEnvoy(originalTargetEnvoy, methodCall), originalTargetEnvoy)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MethodCallTargetSelector"/> class.
        /// </summary>
        /// <param name="classEnvoy">The class envoy.</param>
        /// <param name="originalTargetEnvoy">The original target envoy.</param>
        public MethodCallTargetSelector(Envoy classEnvoy, Envoy originalTargetEnvoy)
        {
            _classEnvoy = classEnvoy;
            _originalTargetEnvoy = originalTargetEnvoy;
        }

        /// <summary>
        /// Gets the list of Method Call Targets.
        /// </summary>
        /// <param name="editSite">DocumentEditSite used to create the dialog.</param>
        /// <returns>List of method call targets.</returns>
        public async Task<IEnumerable<Envoy>> GetMethodCallTargetsAsync(DocumentEditSite editSite)
        {
            var cache = _originalTargetEnvoy.GetFunctionDefinitionSignatureCache();

            // Targets that act as primitives have no implementation files to open, so the result
            // is empty and no dialog is shown.
            if (cache != null && cache.ActAsPrimitive)
                return Enumerable.Empty<Envoy>();

            // A null cache makes IsClassDynamicMethod false, so such a target falls through and is
            // returned on its own.
            if (IsClassDynamicMethod(cache))
                return await ShowChooseImplementationDialogAndGetSelectedTargetFilesAsync(editSite);
            else
                return _originalTargetEnvoy.ToEnumerable();
        }

        internal async Task<IEnumerable<Envoy>> ShowChooseImplementationDialogAndGetSelectedTargetFilesAsync(DocumentEditSite site)
        {
            var tree = await GenerateMemberImplementationTreeAsync();

            // With no root, or a root that is not selectable, no dialog is shown and nothing is
            // returned.
            if (tree.RootNode == null ||
                !tree.RootNode.IsSelectable)
                return Enumerable.Empty<Envoy>();

            // When only one node in the whole tree implements the method there is nothing to
            // choose, so the original target's file is opened directly instead of asking.
            if (CalculateImplementationCount(tree.RootNode) == 1)
                return _originalTargetEnvoy.GetSelfOwningReferencedFileEnvoy().ToEnumerable();

            return ShowChooseImplementationDialogAndGetSelectedTargetFiles(site, tree);
        }

        internal Task<ClassHierarchyTree> GenerateMemberImplementationTreeAsync()
        {
            if (_classEnvoy != null)
                return ClassHierarchyTree.CreateAsync(_classEnvoy, QualifiedName.Empty, ClassImplementsMethodAsync);
            else
                return Task.FromResult(ClassHierarchyTree.EmptyTree);
        }

        /// <summary>
        /// Counts selectable nodes recursively, e.g. a selectable root with two children of which
        /// one is selectable gives 1 + 1 + 0 = 2.
        /// </summary>
        internal int CalculateImplementationCount(ClassHierarchyNode node)
        {
            int count = 0;

            if (node.IsSelectable)
                count++;

            foreach (var child in node.Children)
            {
                count += CalculateImplementationCount(child);
            }

            return count;
        }

        private bool IsClassDynamicMethod(FunctionDefinitionSignatureCache signatureCache)
        {
            // Only instance members of user-defined classes dispatch dynamically; static members
            // and non-class members are not.
            if (signatureCache != null && signatureCache.DeclaringType.IsUserDefinedClass())
                return !signatureCache.Signature.GetIsStatic();

            return false;
        }

        private IEnumerable<Envoy> ShowChooseImplementationDialogAndGetSelectedTargetFiles(DocumentEditSite site, ClassHierarchyTree tree)
        {
            var classesToImplement = ShowClassSelectionDialogAndGetSelectedClasses(site, tree);
            var targetFileEnvoys = new List<Envoy>();

            foreach (var @class in classesToImplement)
            {
                // Each selected name is resolved in the target's scope, and only the first match
                // is used.
                var classEnvoy = _originalTargetEnvoy.Target.TargetScope.Resolve(@class).FirstOrDefault();
                var implementationEnvoy = TypeDefinitionHelpers.GetMemberImplementationForClass(classEnvoy, _originalTargetEnvoy.Name.Last);

                targetFileEnvoys.Add(implementationEnvoy);
            }

            // Implementations are collected eagerly, but the mapping to file envoys and the
            // dropping of those without a file run only when the caller enumerates the result.
            return targetFileEnvoys.Select(envoy => envoy.GetSelfOwningReferencedFileEnvoy()).
                                    Where(fileEnvoy => fileEnvoy != null);
        }

        private static Envoy GetStartingClassEnvoy(Envoy targetEnvoy, MethodCall methodCall)
        {
            var resolveScope = targetEnvoy.GetDependencyResolutionScope();

            var startingClass = GetOwningClassOfMethodCallTarget(targetEnvoy, methodCall, resolveScope);

            // No class could be taken from the wired dynamic-dispatch input, so the beginning
            // segment of the target's absolute qualified name is resolved instead.
            if (startingClass == null)
            {
                var absoluteQualifiedName = targetEnvoy.MakeAbsoluteQualifiedName();
                startingClass = resolveScope.Resolve(absoluteQualifiedName.BeginningSegment).FirstOrDefault();
            }

            return startingClass;
        }

        private static Envoy GetOwningClassOfMethodCallTarget(Envoy targetEnvoy, MethodCall methodCall, IQualifiedScope resolveScope)
        {
            Envoy owningClassOfMethodCall = null;

            // Without a user-class, required input parameter there is no dispatch input to
            // inspect, and the result stays null.
            var dynamicDispatchParameter = GetDynamicDispatchInputParameterOfMethodCall(targetEnvoy);

            if (dynamicDispatchParameter != null)
                owningClassOfMethodCall = GetClassEnvoyFromDynamicDispatchParameter(methodCall, resolveScope, dynamicDispatchParameter);

            return owningClassOfMethodCall;
        }

        private static FunctionParameterCacheInfo GetDynamicDispatchInputParameterOfMethodCall(Envoy targetEnvoy)
        {
            var cache = targetEnvoy.GetFunctionDefinitionSignatureCache();

            if (cache == null)
                return null;

            // Picks the first parameter that is at once a user-defined class, required, and an
            // input; parameters failing any test are skipped.
            return cache.CachedParameters.FirstOrDefault(parameter =>
            {
                if (parameter.DataType.IsUserDefinedClass())
                {
                    if (parameter.CallUsage.Equals(ParameterCallUsage.Required))
                        return parameter.CallDirection.Equals(ParameterCallDirection.Input);
                }
                return false;
            });
        }

        private static Envoy GetClassEnvoyFromDynamicDispatchParameter(MethodCall methodCall, IQualifiedScope resolveScope, FunctionParameterCacheInfo functionParameterCacheInfo)
        {
            Envoy classEnvoy = null;

            var sideIndex = functionParameterCacheInfo.SideIndex;

            // The terminal is matched to the parameter by side index identifier; when none
            // matches, no class is found and the caller's fallback applies.
            var connectedTerminal = methodCall.Terminals.FirstOrDefault(terminal => sideIndex.SideIndexIdentifier.Equals(terminal.TerminalIdentifier));

            if (connectedTerminal != null)
            {
                // The type is read from the terminal on the call, not from the parameter's
                // declared type, so the tree starts from the type the call actually carries.
                var qualifiedNameOfDynamicInputParameterType = connectedTerminal.DataType.GetTypeDefinitionQualifiedName();

                classEnvoy = resolveScope.Resolve(qualifiedNameOfDynamicInputParameterType).FirstOrDefault();
            }

            return classEnvoy;
        }

        private async Task<bool> ClassImplementsMethodAsync(QualifiedName classQualifiedName, bool isBelowStartingClass)
        {
            // A class that cannot be resolved in the target's scope counts as not implementing the
            // method.
            var classEnvoy = _originalTargetEnvoy.Target.TargetScope.Resolve(classQualifiedName).FirstOrDefault();

            if (classEnvoy == null)
                return false;

            var cacheService = await TryGetInitializedCacheServiceAsync(classEnvoy);

            // Only a GTypeDefinitionCache is consulted; a missing service, failed initialization
            // or any other cache type yields false.
            var cache = cacheService?.TypeDefinitionCache as GTypeDefinitionCache;

            // Matching is by name only: any member function whose name equals the target's last
            // name segment counts, whatever its signature.
            return cache != null &&
                cache.GetMemberFunctionNames().Any(memberFunction => memberFunction.Equals(_originalTargetEnvoy.Name.Last));
        }

        private static async Task<TypeDefinitionCacheService> TryGetInitializedCacheServiceAsync(Envoy classEnvoy)
        {
            var cacheService = TypeDefinitionCacheService.GetCacheService(classEnvoy);

            // Initialization is attempted only for a service that is not yet initialized; if it
            // fails, null is returned rather than a half-ready service.
            if (cacheService != null && !cacheService.Initialized)
            {
                if (!await cacheService.TryInitializeAsync())
                    return null;
            }

            return cacheService;
        }

        private IEnumerable<QualifiedName> ShowClassSelectionDialogAndGetSelectedClasses(DocumentEditSite site, ClassHierarchyTree tree)
        {
            var dialogTitle = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ChooseImplementationDialog_Title, _originalTargetEnvoy.Name.Last);

            // Multiple selection lets the user open several class implementations at once; each
            // chosen class becomes one entry in the returned sequence.
            var dialog = new ClassSelectionDialog(tree, dialogTitle, LocalizedStrings.ChooseImplementationDialog_OpenButtonLabel)
            {
                DialogSelectionMode = ClassSelectionDialog.SelectionMode.Multiple
            };

            return dialog.Show(site);
        }
    }
}
