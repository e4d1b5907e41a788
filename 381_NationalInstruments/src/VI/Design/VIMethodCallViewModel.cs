using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.VI.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Linking;
using NationalInstruments.Shell;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.Design;
using NationalInstruments.Controls.Shell;
using NationalInstruments.ExecutionFramework;
using Foundation = NationalInstruments.Foundation;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View-model corresponding to implicit call node.
    /// </summary>
    public class VIMethodCallViewModel : MocMethodCallViewModel
    {
        /// <summary>
        /// Constructs VIMethodCallViewModel
        /// </summary>
        /// <param name="methodCall">MethodCall corresponding to this view model.</param>
        [Foundation.PreserveAttribute]
        public VIMethodCallViewModel(MocCommonMethodCall methodCall)
            : base(methodCall)
        {
        }

        /// <summary>
        /// Obtains target clone path for stateless reentrant vi call.
        /// </summary>
        /// <param name="editorContainingVICall">The editor containing vi call.</param>
        /// <param name="targetEnvoy">Function being referenced by call.</param>
        /// <returns>The clone path.</returns>
        private ClonePath ObtainTargetClonePathForStatelessReentrantVICall(VIDiagramControl editorContainingVICall, NationalInstruments.SourceModel.Envoys.Envoy targetEnvoy)
        {
            // Stateless reentrant callees run as numbered clones; the clone that serves this call
            // site is found through the callee's function execution service, so the target must
            // expose one.
            var functionExecutionServices = targetEnvoy.QueryService<IExecutionService>().OfType<FunctionExecutionService>();

            // Without an execution service the error is logged and clone 0 is used below, so the
            // editor still opens instead of failing.
            if (!functionExecutionServices.Any())
            {
                Log.ReportError(0x80DA7FF3, "How did VIMethodCallViewModel target a sourceFile with no FunctionExecutionService?");
            }
            else
            {
                var functionExecutionService = functionExecutionServices.First();

                ITopLevelExecutable callerExecutable = null;
                // The caller's executable is looked up by the clone path of the diagram that holds
                // the call, so a caller clone maps to its own callee clone.
                var executionService = (ExecutionService)((VIDocument)editorContainingVICall.DataflowDocument).ExecutionService;

                callerExecutable = executionService.GetExecutableFromClonePath(editorContainingVICall.ClonePath);

                var calleeExecutable = functionExecutionService.MasterExecutableFunction;

                // Either executable is null when nothing is loaded or running; clone 0 is then
                // used as the fallback.
                if (callerExecutable != null && calleeExecutable != null)
                {
                    int? cloneNumber;
                    calleeExecutable.ExecutionTarget.GetRunningFunctionCloneFromCaller(callerExecutable, calleeExecutable, Model.Identifier.IdValue, out cloneNumber);

                    // Only a positive clone number names a running clone; null or 0 means no
                    // running instance matched, so the shared clone 0 path is returned.
                    if (cloneNumber != null && cloneNumber.Value > 0)
                    {
                        return new ClonePath(new StatelessClonePathElement(targetEnvoy, cloneNumber.Value));
                    }
                }
            }

            // Fallback for every case where no running clone was found.
            return new ClonePath(new StatelessClonePathElement(targetEnvoy, 0));
        }

        /// <summary>
        /// Open the target of this call.  Only one target can be opened. Sub-classes should override this if they
        /// support multiple targets.
        /// </summary>
        /// <param name="desiredEditorType">Type of editor desired</param>
        /// <remarks>You may override this method to customize the logic or editor lookup or the actual opening of
        /// Editors but should still call the base. </remarks>
        public override void EditTarget(Type desiredEditorType)
        {
            // No target means there is nothing to resolve or open.
            if (Target == null)
                return;

            // Name resolution prefers the scope that owns the call node, because the same target
            // name can resolve differently in different targets.
            var nameScope = Model.ElementServices.OwningNameScopingEnvoy();
            // prefer name services inside the editor, otherwise get the active one
            if (nameScope == null)
            {
                var documentManager = Host.GetSharedExportedValue<IDocumentManager>();
                nameScope = documentManager.ActiveProject.ActiveTarget;
            }
            // The first resolved element that belongs to a referenced file is used; when nothing
            // resolves, targetFile is null and the method returns.
            IReferencedFileService targetFile = nameScope.TargetScope.Resolve(Model.Target)
                .Select(e => e.GetSelfOwningReferencedFile()).FirstOrDefault(rf => rf != null);

            if (targetFile == null)
                return;
            FunctionDefinitionSignatureCache signatureCache = targetFile.Envoy.GetFunctionDefinitionSignatureCache();
            // The cached signature lets primitive-like functions be skipped before their file is
            // loaded, so no load starts for a call that will never open.
            if (signatureCache != null && signatureCache.ActAsPrimitive)
            {
                return;
            }

            // The definition and reentrancy can only be read once the file is loaded, so this
            // method runs again from the load callback.
            if (!targetFile.ReferencedFileLoaded)
            {
                // Load the target then try again
                targetFile.Envoy.BeginLoad((lockedSourceFile, e) =>
                    {
                        // It retries only when the load succeeded; a failed load ends here and
                        // does not loop.
                        if (e == null)
                            EditTarget(desiredEditorType);
                        // The locked source file from the load is always disposed, even when the
                        // load failed, so the lock is released.
                        if (lockedSourceFile != null)
                            lockedSourceFile.Dispose();
                    }, PlatformDispatcher.EmptyDispatcher);
                return;
            }

            var functionDefinition = targetFile.Envoy.ReferenceDefinition as FunctionDefinition;
            // Clone paths are built from the calling diagram, so only a call shown in a diagram
            // editor can be opened.
            var editorContainingVICall = DocumentEditor as VIDiagramControl;
            if (editorContainingVICall == null)
                return;

            EditDocumentInfo editDocumentInfo;
            if (functionDefinition != null)
            {
                // This checks the loaded definition again, since the signature cache may have been
                // missing before the load.
                if (functionDefinition.ActAsPrimitive)
                {
                    // We never want to open a primitive vi.  It's at best a double click that shouldn't do
                    // anything, at worst it's crashing the UI thread due to long-running synchronous processing
                    // of the primitive vi.
                    return;
                }

                ClonePath subVIClonePath;
                // The clone path decides which instance the editor shows. Non-reentrant functions
                // have one shared instance, preallocated ones have a clone for each call site, and
                // stateless ones use whichever clone is running.
                switch (functionDefinition.Reentrancy)
                {
                    case FunctionReentrancy.NonReentrant:
                        subVIClonePath = new ClonePath(new NonReentrantPathElement(targetFile.Envoy));
                        break;
                    case FunctionReentrancy.Preallocate:
                        // A top-level diagram has no clone path, so the caller's own non-reentrant
                        // path becomes the root.
                        subVIClonePath = editorContainingVICall.ClonePath ?? new ClonePath(new NonReentrantPathElement(((SourceFileDocument)DocumentEditor.EditorInfo.Document).ReferencedFileService.Envoy));
                        // The call node's identifier marks this call site, so two calls to the
                        // same function get different child paths.
                        subVIClonePath = subVIClonePath.CreateChildPath(new StatefulClonePathElement(targetFile.Envoy, Model.Identifier));
                        break;
                    case FunctionReentrancy.Stateless:
                        subVIClonePath = ObtainTargetClonePathForStatelessReentrantVICall(editorContainingVICall, targetFile.Envoy);
                        break;
                    default:
                        throw new InvalidOperationException("Unable to create clone path due to unknown reentrancy type.");
                }

                // The match predicate makes an editor that is already open on this exact clone
                // path activate instead of opening a new one.
                editDocumentInfo = new EditDocumentInfo
                                       {
                                           ActivateExistingMode = ActivateExistingMode.Required,
                                           CreationInfo = subVIClonePath,
                                           EditorType = desiredEditorType,
                                           MatchPredicate =
                                               control => control.EditsClonePath(subVIClonePath)
                                       };
            }
            else
            {
                // Currently the only other option is something like an enum or typedef
                editDocumentInfo = new EditDocumentInfo
                                       {
                                           ActivateExistingMode = ActivateExistingMode.Required,
                                           EditorType = desiredEditorType,
                                       };
            }

            // This runs after the edit info is built but before Edit, so a scope that disallows
            // editing shows an error and opens nothing.
            if (CreateItemsInScopeRulesHelper.GetDisallowEditItemInScope(nameScope, targetFile.Envoy))
            {
                targetFile.Envoy.ShowUnableToEditDocumentError();
                return;
            }

            targetFile.Envoy.Edit(editDocumentInfo, Host.Dispatcher, (i, e) =>
                {
                    if (e == null)
                    {
                        var targetEnvoy = nameScope.TargetScope.Resolve(this.Model.Target).FirstOrDefault();
                        // When the name resolves to a different file in the node's scope than the
                        // file being opened, the view model for that element is looked up in the
                        // already-bound document.
                        if (targetFile.Envoy != null && targetEnvoy != null && targetFile.Envoy != targetEnvoy)
                        {
                            // Find the DocumentEditControl rooted in the sourceFile of the node
                            var correctDocument = targetFile.Envoy.Host.GetSharedExportedValue<IDocumentManager>().GetAlreadyBoundDocument(targetFile.Envoy);
                            // Find a view model for the proper editor if the proper editor is edits in the other target file of this node
                            if (correctDocument != null && targetEnvoy.ReferenceElement != null)
                                correctDocument.FindViewModelForModelElement(targetEnvoy.ReferenceElement, new FindViewModelOptions(true, true, true), null);
                        }
                    }
                });
        }

        private static ICommandEx CreateOpenEditorToPanelCommand(bool sd)
        {
            // The command type differs when it is launched from a system diagram; the "FromSD"
            // suffix keeps the unique ids of the two variants distinct.
            var command = sd ? new OpenEditorCommandFromSystemDiagram() : new OpenEditorCommand();
            command.UniqueId = NodeCommands.UniqueIdPrefix + (sd ? "OpenEditorToPanelFromSD" : "OpenEditorToPanel");
            command.EditorType = typeof(VIPanelControl);
            command.LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(VIMethodCallViewModel), "Designer/Resources/FrontPanel/OpenToPanel_32x32.png");
            command.SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(VIMethodCallViewModel), "Designer/Resources/FrontPanel/OpenToPanel_16x16.png");
            command.PopupMenuParent = NodeViewModel.OpenPopupMenuCommand;
            command.LabelTitle = NationalInstruments.LabVIEW.VI.Designer.Resources.VIMethodCallViewModelStrings.Panel;

            return command;
        }

        /// <summary>
        /// Creates an open editor to diagram command.
        /// </summary>
        /// <param name="editorType">Type of editor to open.</param>
        /// <param name="isSystemDiagram">Whether the command is launched from the system diagram.</param>
        /// <returns>The command.</returns>
        public static ICommandEx CreateOpenEditorToDiagramCommand(Type editorType, bool isSystemDiagram)
        {
            // As with the panel command, the system-diagram variant needs its own command type and
            // a distinct unique id.
            var command = isSystemDiagram ? new OpenEditorCommandFromSystemDiagram() : new OpenEditorCommand();
            command.UniqueId = NodeCommands.UniqueIdPrefix + (isSystemDiagram ? "OpenEditorToDiagramFromSD" : "OpenEditorToDiagram");
            command.EditorType = editorType;
            command.LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(VIMethodCallViewModel), "Designer/Resources/FrontPanel/OpenToDiagram_32x32.png");
            command.SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(VIMethodCallViewModel), "Designer/Resources/FrontPanel/OpenToDiagram_16x16.png");
            command.PopupMenuParent = NodeViewModel.OpenPopupMenuCommand;
            command.LabelTitle = NationalInstruments.LabVIEW.VI.Designer.Resources.VIMethodCallViewModelStrings.Diagram;

            return command;
        }

        /// <summary>
        /// Creates an open editor to icon command.
        /// </summary>
        /// <param name="editorType">Type of editor to open.</param>
        /// <param name="isSystemDiagram">Whether the command is launched from the system diagram.</param>
        /// <returns>The command.</returns>
        public static ICommandEx CreateOpenEditorToIconCommand(Type editorType, bool isSystemDiagram)
        {
            // As with the panel command, the system-diagram variant needs its own command type and
            // a distinct unique id.
            var command = isSystemDiagram ? new OpenEditorCommandFromSystemDiagram() : new OpenEditorCommand();
            command.UniqueId = NodeCommands.UniqueIdPrefix + (isSystemDiagram ? "OpenEditorToIconFromSD" : "OpenEditorToIcon");
            command.EditorType = editorType;
            command.LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(VIMethodCallViewModel), "Designer/Resources/FrontPanel/OpenToIcon_32x32.png");
            command.SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(VIMethodCallViewModel), "Designer/Resources/FrontPanel/OpenToIcon_16x16.png");
            command.PopupMenuParent = NodeViewModel.OpenPopupMenuCommand;
            command.LabelTitle = NationalInstruments.LabVIEW.VI.Designer.Resources.VIMethodCallViewModelStrings.Icon;

            return command;
        }

        /// <summary>
        /// Open to panel command.
        /// </summary>
        public static readonly ICommandEx OpenEditorToPanelCommand = CreateOpenEditorToPanelCommand(false);

        /// <summary>
        /// Open to panel from SD command.
        /// </summary>
        public static readonly ICommandEx OpenEditorToPanelSDCommand = CreateOpenEditorToPanelCommand(true);

        /// <summary>
        /// Open editor to diagram command for a vi.
        /// </summary>
        public static readonly ICommandEx OpenEditorToDiagramCommand = CreateOpenEditorToDiagramCommand(typeof(VIDiagramControl), false);

        /// <summary>
        /// Open editor to diagram command for a vi launched from the SD.
        /// </summary>
        public static readonly ICommandEx OpenEditorToDiagramSDCommand = CreateOpenEditorToDiagramCommand(typeof(VIDiagramControl), true);

        /// <summary>
        /// Open editor to icon command for a vi.
        /// </summary>
        public static readonly ICommandEx OpenEditorToIconCommand = CreateOpenEditorToIconCommand(typeof(NationalInstruments.Restricted.LabVIEW.VI.Designer.VIIconDocumentEditControl), false);

        /// <summary>
        /// Open editor to icon command for a vi launched from the SD.
        /// </summary>
        public static readonly ICommandEx OpenEditorToIconSDCommand = CreateOpenEditorToIconCommand(typeof(NationalInstruments.Restricted.LabVIEW.VI.Designer.VIIconDocumentEditControl), true);
    }
}
