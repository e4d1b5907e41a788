using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// This class opens editors for the targets of a <see cref="MethodCall"/>.
    /// </summary>
    internal class VIMethodCallTargetEditor
    {
        private VIDiagramControl? _callingDiagramControl;
        private NationalInstruments.SourceModel.MethodCall? _methodCall;
        private IQualifiedScope? _nameScope;

        /// <summary>
        /// Initializes a new instance of the <see cref="VIMethodCallTargetEditor"/> class.
        /// </summary>
        /// <param name="callingDiagramControl">The diagram control that displays the method call whose target is edited.</param>
        public VIMethodCallTargetEditor(VIDiagramControl callingDiagramControl)
        {
            _callingDiagramControl = callingDiagramControl;
        }

        /// <summary>
        /// Edit target of the passed in method call asynchronously.
        /// </summary>
        /// <param name="methodCall">The method call to edit target for.</param>
        /// <param name="desiredEditorType">The editor type to open for the target.</param>
        public async Task EditTargetAsync(NationalInstruments.SourceModel.MethodCall methodCall, Type? desiredEditorType)
        {
            // A call with no selected target has nothing to open.
            if (methodCall.SelectedMethodCallTarget is null)
            {
                return;
            }

            _methodCall = methodCall;

            // The scope must be set before resolving the target below. The stateless-clone
            // highlight callback resolves through it again later.
            InitializeNameScope();

            // The actual target envoy from the scope, which could be a cloned envoy
            Envoy? originalTargetEnvoy = _nameScope!.Resolve(methodCall.Target, new ResolveOptions(AutoResolveModes.None))
                                                    .Select(e => e.GetSelfOwningReferencedFileEnvoy())
                                                    .Where(rf => rf != null)
                                                    .FirstOrDefault();

            // Nothing is opened when the target does not resolve to a self-owning referenced file.
            if (originalTargetEnvoy is null)
            {
                return;
            }

            ILockedSourceFile? originalTargetLockedRef = null;

            // The lock comes only from a load done here. The using block disposes it when it is
            // null or when the file was already loaded.
            if (!originalTargetEnvoy.IsReferencedFileLoaded())
            {
                // load the document to get the target file envoy info
                try
                {
                    originalTargetLockedRef = await originalTargetEnvoy.LoadAsync();
                }
                catch (EnvoyLoadException)
                {
                    // A target that fails to load is ignored and no editor opens.
                    return;
                }
            }

            using (originalTargetLockedRef)
            {
                // The original target would be a referenced envoy.
                // If there are cloned envoys, we also need to pass them in such that EditTargetAsync will open the right clone editor
                MethodCallTargetSelector selector = new(_methodCall, originalTargetEnvoy);
                // The selector may return several envoys, the original and its clones, so the
                // right clone editor can be opened.
                var selectedTargetEnvoys = await selector.GetMethodCallTargetsAsync(_callingDiagramControl!.EditSite);
                await EditTargetsAsync(selectedTargetEnvoys, originalTargetEnvoy, desiredEditorType);
            }
        }

        private void InitializeNameScope()
        {
            _nameScope = _methodCall!.GetDependencyResolutionScope();
            if (_nameScope is null)
            {
                // Fall back to the scope of the active target
                var targetScopeService = _callingDiagramControl!.Host.GetSharedExportedValue<IDocumentManager>().ActiveProject!.ActiveTarget;
                // The default build spec scope is preferred. If it is absent, the active target's
                // own scope is used.
                _nameScope = targetScopeService.GetDefaultBuildSpecScope()?.Scope ?? targetScopeService.Scope;
            }
        }

        private async Task EditTargetsAsync(IEnumerable<Envoy> targetEnvoys, Envoy originalTargetEnvoy, Type? desiredEditorType)
        {
            if (!targetEnvoys.Any())
            {
                return;
            }
            // A lone original target opens with a callback that can highlight the target inside a
            // clone. Any other set opens each envoy without highlighting.
            if (targetEnvoys.Count() == 1 && targetEnvoys.Single() == originalTargetEnvoy)
            {
                EditTargetAndHighlightElement(desiredEditorType, targetEnvoys.Single());
            }
            else
            {
                // The locks must stay held while the editors open. They are released in finally
                // even if EditTarget throws, for example on an unloaded envoy.
                ILockedSourceFile[] lockedSourceRefs = await EnsureAllTargetsLoadedAsync(targetEnvoys);

                try
                {
                    foreach (Envoy targetEnvoy in targetEnvoys)
                    {
                        EditTarget(desiredEditorType, targetEnvoy);
                    }
                }
                finally
                {
                    // Release all locked source files
                    foreach (var lockedSourceFile in lockedSourceRefs)
                    {
                        lockedSourceFile.Dispose();
                    }
                }
            }
        }

        private static async Task<ILockedSourceFile[]> EnsureAllTargetsLoadedAsync(IEnumerable<Envoy> targetEnvoys)
        {
            var loadTasks = new System.Collections.Generic.List<Task<ILockedSourceFile>>();
            foreach (var targetEnvoy in targetEnvoys)
            {
                if (!targetEnvoy.IsReferencedFileLoaded())
                {
                    loadTasks.Add(targetEnvoy.LoadAsync());
                }
            }

            // Returns an empty array when every target is already loaded. Only files loaded here
            // are locked and later released by the caller.
            var result = Array.Empty<ILockedSourceFile>();
            if (loadTasks.Any())
            {
                try
                {
                    result = await Task.WhenAll(loadTasks);
                }
                catch
                {
                    // Release the locks of the loads that did succeed before passing the error on.
                    foreach (var loadTask in loadTasks.Where(t => t.Status == TaskStatus.RanToCompletion))
                    {
                        loadTask.Result?.Dispose();
                    }
                    throw;
                }
            }

            return result;
        }

        private void EditTarget(Type? desiredEditorType, Envoy targetEnvoy)
        {
            // EditTarget requires a loaded envoy. Callers load targets first through
            // EnsureAllTargetsLoadedAsync.
            if (targetEnvoy is null || !(targetEnvoy.IsReferencedFileLoaded()))
            {
                throw new ArgumentException("Should be passed in a loaded target envoy.");
            }

            EditDocumentInfo? editInfo = CreateEditDocumentInfoWithClonePath(targetEnvoy, desiredEditorType);
            if (editInfo is null)
            {
                return;
            }

            targetEnvoy.Edit(editInfo, _callingDiagramControl!.Host.Dispatcher, null);
        }

        private void EditTargetAndHighlightElement(Type? desiredEditorType, Envoy loadedTargetEnvoy)
        {
            EditDocumentInfo? editInfo = CreateEditDocumentInfoWithClonePath(loadedTargetEnvoy, desiredEditorType);
            if (editInfo is null)
            {
                return;
            }

            loadedTargetEnvoy!.Edit(
                editInfo,
                _callingDiagramControl!.Host.Dispatcher,
                (envoy, exception) =>
                {
                    // A failed open ends quietly without highlighting.
                    if (exception != null)
                    {
                        return;
                    }

                    Envoy? originalTarget = _nameScope!.Scope.Resolve(_methodCall!.Target, new ResolveOptions(AutoResolveModes.None)).FirstOrDefault();
                    // The resolved target differs from the envoy that was opened only when opening
                    // forced a clone. Only then is the original element looked up in the cloned
                    // diagram.
                    if (loadedTargetEnvoy != null &&
                            originalTarget != null &&
                            loadedTargetEnvoy != originalTarget)
                    {
                        // For stateless reentrant VI, after the document is created, it forces cloning of this envoy.
                        // We need to get the original target element in the cloned diagram, which will be highlighted if one of its instances is deleted.
                        HighlightOriginalTargetElement(loadedTargetEnvoy, originalTarget);
                    }
                });
        }

        private static void HighlightOriginalTargetElement(Envoy loadedTargetEnvoy, Envoy originalTarget)
        {
            // Get the document of targetEnvoy by its envoy
            Document? diagramDocument = loadedTargetEnvoy.Host.GetSharedExportedValue<IDocumentManager>().GetAlreadyBoundDocument(loadedTargetEnvoy);

            if (diagramDocument != null && originalTarget.ReferenceElement != null)
            {
                diagramDocument.FindViewModelForModelElement(originalTarget.ReferenceElement, new FindViewModelOptions { Highlight = true }, null);
            }
        }

        private EditDocumentInfo? CreateEditDocumentInfoWithClonePath(Envoy loadedTargetEnvoy, Type? desiredEditorType)
        {
            if (loadedTargetEnvoy.ReferenceDefinition is FunctionDefinition targetFunctionDefinition)
            {
                // No editor is opened for a definition that acts as a primitive.
                if (targetFunctionDefinition.ActAsPrimitive)
                {
                    return null;
                }

                var clonePath = GetSubVIClonePath(loadedTargetEnvoy, targetFunctionDefinition);

                return new EditDocumentInfo()
                {
                    ActivateExistingMode = ActivateExistingMode.ByEditorType,
                    CreationInfo = clonePath,
                    EditorType = desiredEditorType,
                    MatchPredicate = control => control.EditsClonePath(clonePath)
                };
            }
            // A non-function target carries no clone path, so any open editor of the desired type
            // is reused.
            return new EditDocumentInfo()
            {
                ActivateExistingMode = ActivateExistingMode.ByEditorType,
                EditorType = desiredEditorType,
            };
        }

        private ClonePath GetSubVIClonePath(Envoy loadedTargetEnvoy, FunctionDefinition targetFunctionDefinition)
        {
            ClonePath subVIClonePath;
            switch (targetFunctionDefinition.Reentrancy)
            {
                case FunctionReentrancy.None:
                    subVIClonePath = new ClonePath(new NonReentrantPathElement(loadedTargetEnvoy));
                    break;

                case FunctionReentrancy.Stateful:
                    // For cloned UD VI, we just need to append a stateful path element just like the VI editor was opened from the current diagram
                    subVIClonePath = _callingDiagramControl!.ClonePath is object ? _callingDiagramControl.ClonePath : new ClonePath(new NonReentrantPathElement(((SourceFileDocument)_callingDiagramControl!.EditorInfo.Document!).ReferencedFileService.Envoy));
                    // The call's identifier tells apart clones made for different call sites in
                    // the same caller.
                    subVIClonePath = subVIClonePath.CreateChildPath(new StatefulClonePathElement(loadedTargetEnvoy, _methodCall!.Identifier));
                    break;

                case FunctionReentrancy.Stateless:
                    // Find the clone of the target that is running from this call site
                    subVIClonePath = ObtainTargetClonePathForStatelessReentrantVICall(loadedTargetEnvoy);
                    break;

                default:
                    throw new InvalidOperationException("Unable to create clone path due to unknown reentrancy type.");
            }

            return subVIClonePath;
        }

        private ClonePath ObtainTargetClonePathForStatelessReentrantVICall(Envoy targetEnvoy)
        {
            var funcExecServices = targetEnvoy.QueryService<IFunctionExecutionService>().OfType<FunctionExecutionService>();
            if (!funcExecServices.Any())
            {
                // Falls through to the clone-0 path after logging, rather than failing.
                Log.ReportError(2161803251u, "How did VIMethodCallViewModel target a sourceFile with no FunctionExecutionService?");
            }
            else
            {
                ITopLevelExecutable? topLevelExecutable = null;
                FunctionExecutionService funcExecService = funcExecServices.First();
                topLevelExecutable = ((VIDocument)_callingDiagramControl!.DataflowDocument).FunctionExecutionService.GetExecutableFromClonePath(_callingDiagramControl.ClonePath);
                ITopLevelExecutable? masterExecutable = funcExecService.MasterExecutable;

                if (topLevelExecutable is { } && masterExecutable is { })
                {
                    int? topFunctionCloneNum = null;
                    (funcExecService.MasterExecutable.ExecutionTarget as ExecutionTarget)?.GetRunningFunctionCloneFromCaller(topLevelExecutable, masterExecutable, _methodCall!.Identifier, out topFunctionCloneNum);
                    // Only a clone number above 0 is used. Null or 0 falls back to clone 0.
                    if (topFunctionCloneNum.HasValue && topFunctionCloneNum.Value > 0)
                    {
                        return new ClonePath(new StatelessClonePathElement(targetEnvoy, topFunctionCloneNum.Value));
                    }
                }
            }

            // If unable to obtain the running clone of the selected SubVI, open the first clone instead
            return new ClonePath(new StatelessClonePathElement(targetEnvoy, 0));
        }
    }
}
