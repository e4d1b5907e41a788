using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.WebServer;

using IExecutionService = NationalInstruments.Compiler.IExecutionService;

namespace NationalInstruments.VI.WebServer
{
    // When opening a VI for remote access in the context of the project, we need an existing call site so that we can construct a reentrant Dataflow executable
    // for that call path. However, user VIs that we open often don't have any call sites. E.g. common in library collections to call VIs one by one using the
    // TestPanel for unit testing.
    // To work around this issue, we'll create a temporary source model project in the editor, that has a VS with a call site to our VI, so that we can
    // compile it and execute it. We can re-use the subpanel provided by the executable to display the VI to the user.
    internal class EditorRemotePanelVIInstance : RemotePanelInstance, IRuntimePanelOwner
    {
        /// <summary>
        /// The project and VI name are fixed at construction; the envoy, clone path and executables
        /// are filled in by StartAsync and cleared by StopAsync.
        /// </summary>
        private readonly QualifiedName _viName;
        private readonly Project _project;

        private Envoy _viEnvoy;
        private ClonePath _clonePath;

        // Our temporary top level VI. We'll need to make sure we delete it from the model when we're done. "Save changes?" prompts down the line can be really confusing!
        private ILockedSourceFile _topLevelVISourceFileLock;


        // The top level executable that executes our temporary VI and the VI provided by the user.
        private ITopLevelExecutable _topLevelExecutable;
        // The executable for the user VI we're interested in. Executes as part of the top level executable and is a unique clone of the viEnvoy.
        private IExecutable _executable;
        // The panel (window or subpanel) that is in charge of displaying the VI. Is provided by _executable.
        private IRuntimePanel _remotedPanel;

        public EditorRemotePanelVIInstance(Project project, QualifiedName viName)
        {
            _viName = viName;
            _project = project;
        }

        // Compiles our temporary VI into the _project, deploys it, initiates it and runs it. Also initializes the runtime panel.
        public override async Task StartAsync()
        {
            Envoy viEnvoy = await GetOrOpenVIEnvoyAsync();
            // Builds a hidden temporary caller VI with one call to the user VI, so the VI can run
            // as a clone along the caller's call path.
            VirtualInstrument callerVI = CreateCallingVIForConnection(viEnvoy);

            Envoy callerVIEnvoy = callerVI.ReferencingEnvoy;
            _clonePath = CreateMethodCallAndGetStatefulClonePath(callerVI, (VirtualInstrument)viEnvoy.ReferenceDefinition);

            // First throws if the caller's envoy offers no execution service.
            IExecutionService executionService = callerVIEnvoy.QueryService<IExecutionService>().First();
            IFunctionExecutionService functionExecutionService = (IFunctionExecutionService)callerVIEnvoy.QueryService<IFunctionExecutionService>().FirstOrDefault();

            // Deployment must finish before MasterExecutable and the clone lookup below can return
            // anything.
            await DeployAsync(executionService);
            _topLevelExecutable = functionExecutionService.MasterExecutable;
            //We need to also wait at least once for functionExecutionService.ExecutableCreated, no matter if GetExecutable fails or not (we could already be halfway through initializing). 
            //So create the listener now.
            callerVIEnvoy.QueryService<IFunctionExecutionService>().FirstOrDefault();
            //attach IDE side to executable end
            while (_executable == null)
            {
                // The clone executable may not exist yet right after deploy, so this polls and
                // yields until it appears; it never gives up, so a clone path that never resolves
                // keeps this loop running.
                _executable = functionExecutionService.GetExecutableFromClonePath(_clonePath);
                if (_executable == null)
                    await Task.Yield();
            }
            // The panel is set up before the run starts so it is connected when the VI begins
            // executing.
            InitializePanel();

            // A VI's top-level executable is the native target's panel executable (local or remote), which starts and aborts runs.
            await ((NativeTopLevelPanelExecutable)_topLevelExecutable).BeginRunAsync();
        }

        public async Task OpenForDebuggingAsync()
        {
            Envoy viEnvoy = await GetOrOpenVIEnvoyAsync();

            if (viEnvoy == null)
            {
                return;
            }

            // Uses the clone path from StartAsync; before StartAsync it is still null.
            NationalInstruments.MocCommon.Design.ClonePathExtensions.Edit(viEnvoy, _clonePath, typeof(VIDiagramControl));
        }

        private async Task<Envoy> GetOrOpenVIEnvoyAsync()
        {
            if (_viEnvoy == null)
            {
                // The resolved envoy is cached, so the VI is resolved and loaded at most once per
                // instance.
                _viEnvoy = await ResolveAndLoadVIAsync(_viName);
            }

            return _viEnvoy;
        }

        public override async Task StopAsync()
        {
            if (_topLevelExecutable != null)
            {
                try
                {
                    // Abort is all-or-nothing (except for timeouts), even for nested VIs.
                    await ((NativeTopLevelPanelExecutable)_topLevelExecutable).AbortAsync();
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                }
            }

            // References are cleared even when abort fails, since errors the helper allows are
            // swallowed.
            _executable = null;
            _topLevelExecutable = null;
            ((_remotedPanel as FrontPanelRuntimeOwner)?.Content as IHtmlFrontPanelRoot)?.CleanupRemoteConnection();
            _remotedPanel = null;

            // The field is cleared before deleting, so a repeated StopAsync does not delete the
            // same file twice.
            ILockedSourceFile sourceFileLock = _topLevelVISourceFileLock;
            _topLevelVISourceFileLock = null;
            try
            {
                if (sourceFileLock != null)
                {
                    // Deleting in a discarded transaction removes the temporary VI without leaving
                    // undo history or an unsaved-changes prompt.
                    sourceFileLock.Envoy.TransactionManager.TransactTopLevelAndDiscard("Delete VI", () => sourceFileLock.Envoy.Delete());

                    sourceFileLock.Dispose();
                }
            }

            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                // A failed delete is logged rather than thrown, so stopping still completes.
                Log.ReportErrorInternal(3176505703, e, "Failure deleting Source file");
            }
        }

        public override IExecutable Executable => _executable;

        public override QualifiedName Name => _viName;

        private VirtualInstrument CreateCallingVIForConnection(Envoy viEnvoy)
        {
            // The caller is created in the same target scope as the user VI so that it can call
            // it.
            Envoy parent = viEnvoy.GetOwningTargetScope().Envoy;
            EnvoyCreateInfo createInfo = EnvoyCreateInfo.CreateForNew(
                VirtualInstrument.ModelDefinitionTypeKeyword,
                new QualifiedName("_RP_" + Guid.NewGuid().ToString()));
            // Marks the caller as hidden from the user.
            createInfo.AddBindingKeyword("UserNonVisible");
            VirtualInstrument callerVI = null;
            // Created inside a discarded top-level transaction so adding the file leaves no undo
            // entry.
            parent.TransactionManager.TransactTopLevelAndDiscard("Add VI", () =>
            {
                _topLevelVISourceFileLock = _project.CreateNewFile(parent, createInfo);
                // Non-persistent so the temporary VI is never saved with the project.
                _topLevelVISourceFileLock.Envoy.SetPersistent(false);
                Definition definition = _topLevelVISourceFileLock.Envoy.ReferenceDefinition;
                callerVI = (VirtualInstrument)definition;
            });
            return callerVI;
        }

        private ClonePath CreateMethodCallAndGetStatefulClonePath(VirtualInstrument callerVI, VirtualInstrument statefulCalleeVI)
        {
            MocCommonMethodCall callSite = CreateMethodCall(callerVI.BlockDiagram, statefulCalleeVI.ReferencingEnvoy);

            return CreateStatefulReentrantClonePath(callerVI, statefulCalleeVI, callSite);
        }

        private MocCommonMethodCall CreateMethodCall(Diagram callerDiagram, Envoy callee)
        {
            MocCommonMethodCall createdCallSite;
            using (var transaction = callerDiagram.TransactionManager.BeginTransaction("Create method call"))
            {
                IElementCreateInfo createInfo = ElementCreateInfo.ForNew;
                createdCallSite = MocCommonMethodCall.Create(createInfo);
                createdCallSite.Target = callee.GetMethodCallTarget().Name;
                // The call site's dependency is resolved straight to the callee envoy rather than
                // found by name lookup.
                var dependency = createdCallSite.Dependencies.First(createdCallSite);
                dependency.EvaluateResolve(callee);
                createdCallSite.LayoutMethodCall(MethodCallSignatureChangeReason.Addition, true);
                callerDiagram.AddNode(createdCallSite);
                transaction.Commit();
            }
            return createdCallSite;
        }

        private ClonePath CreateStatefulReentrantClonePath(FunctionDefinition caller, FunctionDefinition reentrantCallee, MocCommonMethodCall methodCallToClone)
        {
            // The path goes from the non-reentrant caller to a stateful clone of the callee at
            // this call site; this is the same path later used to find the executable.
            var nonReentrantElement = new NonReentrantPathElement(caller.ReferencingEnvoy);
            var statefulElement = new StatefulClonePathElement(
                reentrantCallee.ReferencingEnvoy,
                methodCallToClone.Identifier,
                1);

            ClonePath clonePath = new ClonePath(nonReentrantElement);
            return clonePath.CreateChildPath(statefulElement);
        }

        private async Task<Envoy> ResolveAndLoadVIAsync(QualifiedName viName)
        {
            Envoy viEnvoy = (await _project.ResolveAsync(viName, new ResolveOptions(AutoResolveModes.LinkToSource))).FirstOrDefault();
            if (viEnvoy == null)
            {
                // Throws when the name resolves to nothing; otherwise the VI is loaded before
                // being returned.
                throw new UserVisibleException("Failed to load VI: " + viName.ToUserVisibleString());
            }
            await viEnvoy.LoadAsync();
            return viEnvoy;
        }

        private async Task DeployAsync(IExecutionService executionService)
        {
            // A new cancellation source is created for each deploy and is never cancelled here.
            CancellationTokenSource<CompileCancellationToken> cts = CompileCancellationToken.CreateNewSource();

            await executionService.DeployAsync(cts.Token);
        }

        private void InitializePanel()
        {
            IPanelExecutable panelExecutable = _executable as IPanelExecutable;
            // Assumes the clone's executable is a panel executable owning a
            // FrontPanelRuntimeOwner; otherwise the calls below throw.
            _remotedPanel = panelExecutable.FindOrCreatePanel(this);
            var root = _remotedPanel as FrontPanelRuntimeOwner;
            // Force the panel's code to execute on OpenAsync.
            root.ApplyTemplate();
            // The panel's root (the content the runtime owner hosts) connects to the remote panel service.
            (root.Content as IHtmlFrontPanelRoot)?.InitializeRemoteConnection();
        }

        /// <summary>
        /// This owner never gives up the panel, so release and activate requests do nothing.
        /// </summary>
        public bool CanReleaseRuntimePanel => false;

        public void ActivateRuntimePanel()
        {
        }

        public void ReleaseRuntimePanel(IRuntimePanelOwner newOwner)
        {
        }
    }
}
