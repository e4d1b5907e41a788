#pragma warning disable 1591 // Disable "Missing XML comment for publicly visible type or member"

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.Controls.LabVIEW.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.Windows.Threading;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// This class keeps track of the Executables (top level panel executables) and the IDebuggables that are associated
    /// with a necessary root level instance.  It is a public class because other assemblies need it, but
    /// it should never be modified outside of this assembly.
    /// </summary>
    public class ClonePathMap
    {
        private readonly DataflowDocument _dataflowDocument;
        /// <summary>
        /// The _cloneMap keeps a mapping of the clones (by ClonePath) to the based on the relationships
        /// between the CLD and the RootLoopElements. There are a few special cases where the ClonePath has no relationship to actual code.
        /// 1) A hierarchy editor will be in the map, but not really reside within the hierarchy of the top level code for the application.
        /// 2) A standalone definition loader.
        /// 3) An instancepanel editor.
        /// </summary>
        private readonly Dictionary<ClonePath, CloneInfoContainer> _clonePathMap =
            new Dictionary<ClonePath, CloneInfoContainer>();

        /// <summary>
        /// Construct the ControlMap and associate a dataflow document.
        /// </summary>
        /// <param name="dataflowDocument"></param>
        public ClonePathMap(DataflowDocument dataflowDocument)
        {
            // The master entry is added here and is never removed by RemoveEditor, so the
            // MasterExecutable and MasterDebuggable indexers rely on it existing; after ClearMap
            // those indexers throw KeyNotFoundException until a new map is built.
            _dataflowDocument = dataflowDocument;
            // The dataflowDocument always knows about the MasterClonePath
            _clonePathMap.Add(_dataflowDocument.MasterClonePath, CloneInfoContainer.CreateMaster(_dataflowDocument));
        }

        /// <summary>
        /// Clone paths that use the master are swapped for the document's own MasterClonePath
        /// instance, so dictionary lookups and the master-only checks always resolve to the entry
        /// added in the constructor, whichever equivalent ClonePath object the caller holds.
        /// </summary>
        private ClonePath EnsureConsistentClonePath(ClonePath clonePath)
        {
            // Ensure we are using the same object as the one used to create the root ClonePath
            // via ExecutionService.GetRootClonePathForPanel.
            // Note: all ClonePath instances returned from the ExecutionService should act like value objects, so
            // we could probably do just reference equality on the ClonePaths.
            if (!clonePath.IsUsingMaster())
            {
                return clonePath;
            }
            return _dataflowDocument.MasterClonePath;
        }

        private CloneInfoContainer GetCloneInfoContainer(ClonePath clonePath)
        {
            var consistentClonePath = EnsureConsistentClonePath(clonePath);
            CloneInfoContainer container;
            return _clonePathMap.TryGetValue(consistentClonePath, out container) ? container : null;
        }

        private ITopLevelPanelExecutable MasterExecutable
        {
            get { return _clonePathMap[_dataflowDocument.MasterClonePath].Executable; }
            set { _clonePathMap[_dataflowDocument.MasterClonePath].Executable = value; }
        }

        private IDebuggableFunction MasterDebuggable
        {
            get { return _clonePathMap[_dataflowDocument.MasterClonePath].Debuggable; }
            set { _clonePathMap[_dataflowDocument.MasterClonePath].Debuggable = value; }
        }

        /// <summary>
        /// Provide the top level <see cref="ITopLevelPanelExecutable"/> for this VI, can some from many clones.
        /// </summary>
        /// <param name="clonePath"> The <see cref="ClonePath"/> specifying the clone instance for this VI. </param>
        /// <returns>
        /// If its valid the MasterExecutable to the caller.
        /// Note: The return value can be null in some cases for oldVis. This should be true until 16.0
        /// </returns>
        public ITopLevelPanelExecutable GetExecutable(ClonePath clonePath)
        {
            var executionService = _dataflowDocument.ExecutionService;
            // A null master executable is treated as "nothing can run yet", so even clone
            // containers are not asked to resolve their executable until the master one has been
            // set through UpdateMasterExecutable.
            if (executionService == null || executionService.IsProjectOrDefinitionClosing || MasterExecutable == null)
            {
                return null;
            }

            var container = GetCloneInfoContainer(clonePath);
            if (container == null)
            {
                return null;
            }
            // A clone container may be created before its executable exists, so the executable is
            // resolved lazily on first request rather than when the editor is added.
            if (container.Executable == null)
            {
                container.TrySetExecutableDebuggable();
            }
            return container.Executable;
        }

        /// <summary>
        /// Provide the <see cref="IDebuggable"/> for this VI, can some from many clones.
        /// </summary>
        /// <param name="clonePath"> The <see cref="ClonePath"/> specifying the clone instance for this VI. </param>
        /// <returns>
        /// If its valid the Debuggable to the caller.
        /// Note: The return value can be null in some cases for oldVis. This should be true until 16.0
        /// </returns>
        public IDebuggableFunction GetDebuggable(ClonePath clonePath)
        {
            var executionService = _dataflowDocument.ExecutionService;
            if (executionService == null || executionService.IsProjectOrDefinitionClosing || MasterDebuggable == null)
            {
                return null;
            }

            var container = GetCloneInfoContainer(clonePath);
            if (container == null)
            {
                return null;
            }
            // Like GetExecutable, this resolves lazily, and it is gated on the master debuggable
            // rather than the master executable, so the two getters can disagree while only one
            // master reference is set.
            if (container.Debuggable == null)
            {
                container.TrySetExecutableDebuggable();
            }
            return container.Debuggable;
        }

        /// <summary>
        /// Provide the top level <see cref="ITopLevelPanelExecutable"/> for the active clone instance.
        /// </summary>
        /// <returns>
        /// If its valid the Executable to the caller.
        /// Note: The return value can be null in some cases for oldVis. This should be true until 16.0
        /// </returns>
        public ITopLevelPanelExecutable GetActiveExecutable()
        {
            return GetExecutable(_dataflowDocument.ActiveClonePath);
        }

        /// <summary>
        /// Provide the <see cref="IDebuggable"/> for the active clone instance.
        /// </summary>
        /// <returns>
        /// If its valid the Debuggable to the caller.
        /// Note: The return value can be null in some cases for oldVis. This should be true until 16.0
        /// </returns>
        public IDebuggableFunction GetActiveDebuggable()
        {
            return GetDebuggable(_dataflowDocument.ActiveClonePath);
        }

        /// <summary>
        /// Provides the <see cref="ClonePath"/> associated with an Executable.
        /// </summary>
        /// <param name="executable"> The <see cref="ITopLevelPanelExecutable"/> associated with the VI. </param>
        /// <returns> The clone path if its in the map. </returns>
        public ClonePath GetClonePath(ITopLevelPanelExecutable executable)
        {
            KeyValuePair<ClonePath, CloneInfoContainer> container;
            // TryGetSingleElement fails both when nothing matches and when several entries match,
            // so a null executable shared by more than one container, or by none, yields null
            // instead of an arbitrary clone path.
            if (!_clonePathMap.Where(keyValPair => keyValPair.Value.Executable == executable)
                              .TryGetSingleElement(out container))
            {
                return null;
            }
            return container.Key;
        }

        /// <summary>
        /// Provides the <see cref="ClonePath"/> associated with a Debuggable.
        /// </summary>
        /// <param name="debuggable"> The debuggable associated with the VI. </param>
        /// <returns> The clone path if its in the map. </returns>
        public ClonePath GetClonePath(IDebuggableFunction debuggable)
        {
            KeyValuePair<ClonePath, CloneInfoContainer> container;
            // Same rule as the executable overload: a debuggable found in zero or several
            // containers yields null.
            if (!_clonePathMap.Where(keyValPair => keyValPair.Value.Debuggable == debuggable)
                              .TryGetSingleElement(out container))
            {
                return null;
            }
            return container.Key;
        }

        /// <summary>
        /// Returns null if in designer mode
        /// </summary>
        public string GetPendingContent(ClonePath clonePath)
        {
            var container = GetCloneInfoContainer(clonePath);

            return container != null ? container.PendingContent : null;
        }

        /// <summary>
        /// Always returns a non-null CurrentStateChangedEventArgs (handles null _lastStateChangeEventArgs)
        /// </summary>
        public CurrentStateChangedEventArgs<IDetailedExecutionState> GetLastStateChangeEventArgs(ClonePath clonePath)
        {
            // There is no null check on the container, so a clone path that is not in the map
            // throws NullReferenceException here; callers must only pass paths that already have
            // an entry.
            return GetCloneInfoContainer(clonePath).LastStateChangeEventArgs;
        }

        /// <summary>
        /// Every time the master debuggable is recreated we need to update our reference to it.
        /// </summary>
        public void UpdateMasterExecutable()
        {
            MasterExecutable = _dataflowDocument.ExecutionService.MasterExecutableFunction.VerifyIsTopLevelPanelExecutable();
        }

        /// <summary>
        /// Every time the master debuggable is recreated we need to update our reference to it.
        /// </summary>
        public void UpdateMasterDebuggable()
        {
            MasterDebuggable = _dataflowDocument.ExecutionService.MasterDebuggableFunction;
        }

        private ClonePath GetClonePathFromEditor(DocumentEditControl editor)
        {
            var vinstanceEditor = editor as ICloneDocumentEditControl;
            return vinstanceEditor != null
                       ? EnsureConsistentClonePath(vinstanceEditor.ClonePath)
                       : _dataflowDocument.MasterClonePath;
        }

        /// <summary>
        /// Retrieves the clone window identifier if the editor is for a clone, and
        /// returns that along with the document name as a string.
        /// </summary>
        public string GetExtraDocumentNameFromDocumentEditControl(DocumentEditControl editor, string documentName)
        {
            var executionService = _dataflowDocument.ExecutionService;

            if (executionService != null)
            {
                var identifier = executionService.GetWindowIdentifierFromClonePath(GetClonePathFromEditor(editor));
                if (identifier != null)
                {
                    // The invariant culture keeps the suffix format independent of the user's
                    // locale. For example, a document named "Main" shown in clone window 3 becomes
                    // "Main:3".
                    documentName += ":" + identifier.Value.ToString(CultureInfo.InvariantCulture);
                }
            }

            return documentName;
        }

        /// <summary>
        /// Returns whether the editor state should be persisted, which is only the case
        /// when the editor does not show a clone window.
        /// </summary>
        public bool ShouldPersistEditorState(DocumentEditControl editor)
        {
            var executionService = _dataflowDocument.ExecutionService;
            if (executionService != null)
            {
                var clonePath = GetClonePathFromEditor(editor);
                var identifier = executionService.GetWindowIdentifierFromClonePath(clonePath);

                // Editors that belong to a clone window get an identifier and are not persisted;
                // the master editor and editors with no identifier are.
                return identifier == null;
            }

            return true;
        }

        internal IDisposable CreateEditorDependentDebuggableEventsSubscription(ClonePath clonePath)
        {
            var container = GetCloneInfoContainer(clonePath);

            // The container is not null-checked, so this must only be called for a clone path that
            // is already in the map.
            return container.CreateEditorDependentDebuggableEventsSubscription();
        }

        /// <summary>
        /// Adds an editor to the appropriate clonemap item.
        /// If there isn't one for this editor a new one will be created.
        /// </summary>
        /// <param name="editor"> The <see cref="DocumentEditControl"/> to be put in the appropriate clonemap spot. </param>
        public void AddEditor(DocumentEditControl editor)
        {
            var clonePath = GetClonePathFromEditor(editor);
            var container = GetCloneInfoContainer(clonePath);

            // can be null if !VisibleToUser
            if (container != null)
            {
                container.Editors.Add(editor);
                // We need a Executable for every clonePath, that is anything but the master
                if (container.Executable == null)
                {
                    container.TrySetExecutableDebuggable();
                }
            }
            else
            {
                container = CloneInfoContainer.Create(_dataflowDocument, clonePath);
                _clonePathMap.Add(clonePath, container);
                container.Editors.Add(editor);
            }
        }

        public void MoveEditor(DocumentEditControl editor)
        {
            // find our old item
            foreach (var clonePath in _clonePathMap.Keys)
            {
                var container = GetCloneInfoContainer(clonePath);
                if (container != null && container.Editors.Contains(editor))
                {
                    // when done remove the old item from the clonepathmap
                    RemoveEditor(editor, clonePath);
                    break;
                }
            }
            // The editor is re-added under the clone path it reports now, which may differ from
            // the path it was first filed under.
            AddEditor(editor);
        }

        public void RemoveEditor(DocumentEditControl editor)
        {
            var clonePath = GetClonePathFromEditor(editor);
            RemoveEditor(editor, clonePath);
        }

        private void RemoveEditor(DocumentEditControl editor, ClonePath clonePath)
        {
            var container = GetCloneInfoContainer(clonePath);
            // A clone entry is torn down only when this call actually removed the editor and no
            // editors remain; the master entry is kept even when it has no editors. Removing an
            // unknown editor, or using a clone path with no entry, is not guarded, and the latter
            // throws on the null container.
            if ((container.Editors.Remove(editor))
                && !container.Editors.Any()
                && !container.ClonePath.IsUsingMaster())
            {
                container.RemoveExecutableDebuggable();
                // The currently executing mark is cleared before Dispose and removal, because
                // StopCurrentlyExecutingEvaluationTimer looks up the container by clone path and
                // would find nothing once the entry is removed.
                StopCurrentlyExecutingEvaluationTimer(clonePath, null);
                container.Dispose();
                _clonePathMap.Remove(clonePath);
            }
        }

        public bool AnyClonePathHasAnyEditor()
        {
            return _clonePathMap.Values.Any(container => container.Editors.Any());
        }

        /// <summary>
        /// Adds an executable/debuggable pair for a clone to the clonepath map.
        /// </summary>
        public void AddCloneExecutableDebuggable(IDebuggableFunction debuggable)
        {
            var executable = _dataflowDocument.ExecutionService.GetExecutableFromDebuggable(debuggable);
            var clonePath = _dataflowDocument.ExecutionService.GetClonePathForExecutable(executable);
            // The master's executable and debuggable are tracked through UpdateMasterExecutable
            // and UpdateMasterDebuggable, so only clone pairs are recorded here.
            if (clonePath.IsUsingMaster())
            {
                return;
            }

            var container = GetCloneInfoContainer(clonePath);
            // The first executable/debuggable pair assigned to a container wins; a container that
            // already has either one is left unchanged.
            if (container != null
                && container.Executable == null
                && container.Debuggable == null)
            {
                container.Executable = executable.VerifyIsTopLevelPanelExecutable();
                container.Debuggable = debuggable;
                foreach (var vipanelControl in container.VIPanelControlsForClone)
                {
                    if (vipanelControl.HasActivePanel == true)
                    {
                        // Runtime panel activation is queued on the host dispatcher instead of run
                        // inline, so it happens after this registration has finished.
                        _dataflowDocument.Host.BeginInvoke(new Action(vipanelControl.ActivateRuntimePanel), "AddCloneExecutableDebuggable");
                    }
                }
            }
        }

        /// <summary>
        /// Removes all executable/debuggable for clone executables.
        /// </summary>
        public void RemoveCloneExecutablesDebuggables(IDebuggableFunction debuggable)
        {
            _clonePathMap.Values.ForEach(
                info =>
                {
                    // Only the executable/debuggable references are dropped; the container and its
                    // editors stay in the map, so a later Get call can resolve them again.
                    if (info.Debuggable != null && info.Debuggable == debuggable)
                    {
                        info.RemoveExecutableDebuggable();
                    }
                });
        }

        /// <summary>
        /// Empties the clonepathmap.
        /// </summary>
        public void ClearMap()
        {
            // Every container, including the master, is disposed before the dictionary is emptied.
            _clonePathMap.Values.ForEach(info => info.Dispose());
            _clonePathMap.Clear();
        }

        #region Highlighting Stuff
        public bool GetIsHighlighting(ClonePath clonePath)
        {
            var container = GetCloneInfoContainer(clonePath);
            // An unknown clone path reads as not highlighting, and setting highlighting on an
            // unknown path is silently ignored.
            return container != null && container.Highlighting;
        }

        public void SetIsHighlighting(ClonePath clonePath, bool enabled)
        {
            var container = GetCloneInfoContainer(clonePath);
            if (container != null)
            {
                container.Highlighting = enabled;
            }
        }
        #endregion

        #region CurrentlyExecutingMarker
        public CurrentlyExecutingMarkInfoContainer GetCurrentlyExecutingMarkInfoContainer(ClonePath clonePath)
        {
            return GetCloneInfoContainer(clonePath)?.CurrentlyExecutingMarkHelpfulInfo;
        }

        public void SetCurrentlyExecutingMarkInfoContainer(ClonePath clonePath, CurrentlyExecutingMarkInfoContainer container)
        {
            var cloneInfoContainer = GetCloneInfoContainer(clonePath);
            if (cloneInfoContainer != null)
            {
                if (cloneInfoContainer.CurrentlyExecutingMarkHelpfulInfo != null)
                {
                    // The previous mark info is cleared before it is replaced, so content it still
                    // refers to is released even when the new value is null.
                    cloneInfoContainer.CurrentlyExecutingMarkHelpfulInfo.Clear();
                }
                cloneInfoContainer.CurrentlyExecutingMarkHelpfulInfo = container;
            }
        }

        public IEnumerable<DataflowDiagramControl> GetDiagramControlsByClonePath(ClonePath clonePath)
        {
            var container = GetCloneInfoContainer(clonePath);

            return container != null ? container.DiagramControlsForClone : Enumerable.Empty<DataflowDiagramControl>();
        }
        /// <summary>
        /// Gets the content contributing to the currently executing mark if there is one for a
        /// clone. Returns an empty list if there is not one.
        /// </summary>
        public IEnumerable<Content> GetContentCurrentlyMarkedAsExecutingByClonePath(ClonePath clonePath)
        {
            var container = GetCloneInfoContainer(clonePath);

            if (container?.CurrentlyExecutingMarkHelpfulInfo == null)
            {
                return Enumerable.Empty<Content>();
            }
            if (container.CurrentlyExecutingMarkHelpfulInfo?.KnownExecutingContent == null)
            {
                return Enumerable.Empty<Content>();
            }

            return container.CurrentlyExecutingMarkHelpfulInfo.KnownExecutingContent;
        }

        public bool GetLastReportedStateWasRunningByClonePath(ClonePath clonePath)
        {
            var container = GetCloneInfoContainer(clonePath);

            // An unknown clone path reads as "not running".
            return container?.LastReportedCurrentStateWasRunning == true;
        }

        public void StopCurrentlyExecutingEvaluationTimer(ClonePath clonePath, Content pendingContent)
        {
            void Act(DataflowDiagramControl c) => c.OnContentStartedOrStoppedRunning(pendingContent, NationalInstruments.MocCommon.Design.ContentRunningState.Inactive);

            // Being off the UI thread is only logged; execution continues anyway.
            if (!_dataflowDocument.Host.CheckAccess())
            {
                Log.ReportError(498050187u, "StopCurrentlyExecutingEvaluationTimer should only ever be called from the UI Thread.");
            }

            // When no mark is active, diagrams are not notified, so repeated calls are cheap and
            // do nothing after the first.
            if(null == GetCurrentlyExecutingMarkInfoContainer(clonePath))
            {
                return;
            }

            SetCurrentlyExecutingMarkInfoContainer(clonePath, null);

            // Each diagram of this clone is told that pendingContent is now inactive;
            // pendingContent may be null, as it is when RemoveEditor calls this.
            GetDiagramControlsByClonePath(clonePath).ForEach(Act);
        }

        #endregion

        public bool IsEnvoyInCloneMap(Envoy envoy)
        {
            // This matches the envoy against every element of every clone path, not only the last,
            // so an envoy that appears anywhere in a tracked clone hierarchy counts.
            return _clonePathMap.Keys.SelectMany(clonePath => clonePath.Path).Any(clone => clone.Envoy.Equals(envoy));
        }

        /// <summary>
        /// Called after this hack is set up to ensure that everything is set up correctly. 
        /// </summary>
        internal void SetExecutionHighlightingForAll()
        {
            // Highlighting is re-applied through GetDebuggable, so clone debuggables may be
            // resolved as a side effect, and paths whose debuggable is still null are skipped.
            var highlightedClonePaths = _clonePathMap.Where(
                keyValPair => keyValPair.Value.Highlighting)
                .Select(keyValPair => keyValPair.Key);
            foreach (var clonePath in highlightedClonePaths)
            {
                var debuggable = GetDebuggable(clonePath);
                debuggable?.SetExecutionHighlighting(true);
            }
        }
    }
}
#pragma warning restore 1591 // Restore "Missing XML comment for publicly visible type or member"
