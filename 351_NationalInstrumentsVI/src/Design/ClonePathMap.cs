using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.Execution;
using Log = NationalInstruments.Core.Log;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A 1:1 mapping of ClonePaths to ExecutableInfoContainers that contain an ITopLevelPanelExecutable
    /// </summary>
    /// <remarks>The reason this class exists as opposed to just using a dictionary is because ClonePaths are
    /// multi-valued and therefore can't distinguish between clones (top-level clones in particular - they all have an
    /// empty clone path so they're all distinguishable)</remarks>
    public class ClonePathMap
    {
        private readonly DataflowDocument _dataflowDocument;
        private readonly Dictionary<ClonePath, CloneInfoContainer> _clonePathMap = new Dictionary<ClonePath, CloneInfoContainer>();

        public ClonePathMap(DataflowDocument dataflowDocument)
        {
            _dataflowDocument = dataflowDocument;
            // The master entry is created up front and is never removed by RemoveEditor, so the
            // master shortcuts below can index the map directly without a lookup check.
            _clonePathMap.Add(_dataflowDocument.MasterClonePath, CloneInfoContainer.CreateMaster(_dataflowDocument));
        }

        /// <summary>
        /// FunctionExecutionService can give us any ClonePath whose Path is empty or is using master. Always convert these to a standardized ClonePath.MasterClonePath.
        ///NOTE: There are three equally correct ways to represent the master clonepath: ClonePath.MasterClonePath (parameterless constructor) and
        ///ClonePath (using master) or ClonePath(empty master list). This means hashcodes and equals comparisons will not work requiring manual
        ///conversions and checks. This function should be run whenever a ClonePath is about to be used by ClonePathMap (with the caveat that people
        ///should avoid using master, see method).
        /// </summary>
        /// <param name="clonePath"></param>
        /// <returns>
        /// </returns>
        private ClonePath EnsureConsistentClonePath(ClonePath clonePath)
        {
            // Every master form collapses to the one MasterClonePath key, because the equivalent
            // master forms do not compare equal as dictionary keys.
            return clonePath.IsUsingMaster() ? _dataflowDocument.MasterClonePath : clonePath;
        }

        private CloneInfoContainer GetCloneInfoContainer(ClonePath clonePath)
        {
            // Lookups always normalize first; a raw master-style path would miss the master entry.
            var consistentClonePath = EnsureConsistentClonePath(clonePath);

            CloneInfoContainer cloneInfo;
            return _clonePathMap.TryGetValue(consistentClonePath, out cloneInfo) ? cloneInfo : null;
        }

        #region MasterShortCuts
        private ITopLevelPanelExecutable MasterExecutable
        {
            // Indexes without TryGetValue because the constructor always adds the master entry;
            // this throws only if ClearMap has run since.
            get => _clonePathMap[_dataflowDocument.MasterClonePath].Executable;

            set => _clonePathMap[_dataflowDocument.MasterClonePath].Executable = value;
        }

        private IDebuggableFunction MasterDebuggable
        {
            get => _clonePathMap[_dataflowDocument.MasterClonePath].Debuggable;

            set => _clonePathMap[_dataflowDocument.MasterClonePath].Debuggable = value;
        }
        #endregion

        #region Setters and Getters
        public ITopLevelPanelExecutable GetExecutable(ClonePath clonePath)
        {
            // A missing execution service or master executable means nothing has been set up yet,
            // so every clone reports null rather than a partial answer.
            if (_dataflowDocument.FunctionExecutionService == null || MasterExecutable == null)
            {
                return null;
            }

            var cloneInfo = GetCloneInfoContainer(clonePath);
            if (cloneInfo == null)
            {
                // This case can come up due to VIs that need Compile on Open
                // This case is expected
                return null;
            }

            //we do not tolerate an executable not being present on a cloneInfo
            if (cloneInfo.Executable == null)
            {
                //this situation is no longer expected for Dataflow but
                //keeping it so that all users of the new clonepathmap regardless
                //of their adoption time are not broken because of this change
                cloneInfo.TrySetExecutableDebuggable();
            }

            return cloneInfo.Executable;
        }

        public IDebuggableFunction GetDebuggable(ClonePath clonePath)
        {
            // Also bails out while the project or definition is closing, so debuggables are not
            // handed out during teardown.
            if (_dataflowDocument.FunctionExecutionService == null || _dataflowDocument.FunctionExecutionService.IsProjectOrDefinitionClosing || MasterDebuggable == null)
            {
                return null;
            }

            var cloneInfo = GetCloneInfoContainer(clonePath);
            if (cloneInfo == null)
            {
                // This case can come up due to VIs that need Compile on Open
                // This case is expected
                return null;
            }

            //Null is not allowed
            if (cloneInfo.Debuggable == null)
            {
                cloneInfo.TrySetExecutableDebuggable();
            }

            return cloneInfo.Debuggable;
        }

        public ITopLevelPanelExecutable GetActiveExecutable()
        {
            return GetExecutable(_dataflowDocument.ActiveClonePath);
        }

        public IDebuggableFunction GetActiveDebuggable()
        {
            return GetDebuggable(_dataflowDocument.ActiveClonePath);
        }

        public ClonePath GetClonePath(ITopLevelPanelExecutable executable)
        {
            KeyValuePair<ClonePath, CloneInfoContainer> cloneInfoKvp;
            // Returns null both when no entry matches and when more than one does, because
            // TryGetSingleElement fails on duplicates.
            if (!_clonePathMap.Where(keyValPair => keyValPair.Value.Executable == executable).TryGetSingleElement(out cloneInfoKvp))
            {
                return null;
            }

            return cloneInfoKvp.Key;
        }

        public ClonePath GetClonePath(IDebuggableFunction debuggable)
        {
            KeyValuePair<ClonePath, CloneInfoContainer> cloneInfoKvp;
            if (!_clonePathMap.Where(keyValPair => keyValPair.Value.Debuggable == debuggable).TryGetSingleElement(out cloneInfoKvp))
            {
                return null;
            }

            return cloneInfoKvp.Key;
        }

        public string GetPendingContent(ClonePath clonePath)
        {
            var cloneInfo = GetCloneInfoContainer(clonePath);
            return cloneInfo != null ? cloneInfo.PendingContent : null;
        }

        public IEnumerable<DocumentEditControl> GetEditors(ClonePath clonePath)
        {
            return (GetCloneInfoContainer(clonePath)?.Editors).ToSafeEnumerable();
        }

        /// <summary>
        /// Return the last state change event args for the specified clone paths allowing us to play it back
        /// for useful user feedback or to retrigger execution highlight visuals on a wire segment that we didn't
        /// have a full picture of when we got the state change the first time
        /// </summary>
        /// <param name="clonePath">Clone path we're grabbing state for</param>
        /// <returns>Last state event.</returns>
        public CurrentStateChangedEventArgs<IDetailedExecutionState> GetLastStateChangeEventArgs(ClonePath clonePath)
        {
            // Throws if the clone path has no entry; callers must only ask for paths already in
            // the map.
            return GetCloneInfoContainer(clonePath).LastStateChangeEventArgs;
        }
        #endregion

        #region Basic Operations
        public void UpdateMasterExecutable()
        {
            // Writes through the master shortcut, so it requires the master entry to still be
            // present.
            MasterExecutable = _dataflowDocument.FunctionExecutionService.MasterExecutable.VerifyIsTopLevelPanelExecutable();
        }

        public void UpdateMasterDebuggable()
        {
            MasterDebuggable = _dataflowDocument.FunctionExecutionService.MasterDebuggableFunction;
        }

        private ClonePath GetClonePathFromEditor(DocumentEditControl editor)
        {
            var docSubEditor = editor as ICloneDocumentEditControl;
            if (docSubEditor == null)
            {
                // Editors that are not clone editors always share the master entry.
                return _dataflowDocument.MasterClonePath;
            }

            return EnsureConsistentClonePath(docSubEditor.ClonePath);
        }

        public string GetExtraDocumentNameFromDocumentEditControl(DocumentEditControl editor, string documentName)
        {
            var functionExecutionService = _dataflowDocument.FunctionExecutionService;
            if (functionExecutionService != null)
            {
                var windowIdentifier = functionExecutionService.GetWindowIdentifierFromClonePath(GetClonePathFromEditor(editor));
                if (windowIdentifier != null)
                {
                    // Example: a document named "Main" with window identifier 3 becomes "Main:3",
                    // formatted invariantly so the suffix does not vary with culture.
                    documentName = documentName + ":" + windowIdentifier.Value.ToString(CultureInfo.InvariantCulture);
                }
            }

            return documentName;
        }

        public bool ShouldPersistEditorState(DocumentEditControl editor)
        {
            var functionExecutionService = _dataflowDocument.FunctionExecutionService;
            if (functionExecutionService != null)
            {
                var windowIdentifier = functionExecutionService.GetWindowIdentifierFromClonePath(GetClonePathFromEditor(editor));
                if (windowIdentifier != null)
                {
                    // Editors tied to a runtime window identifier are treated as transient, so
                    // their state is not persisted.
                    return false;
                }
            }

            return true;
        }

        internal IDisposable CreateEditorDependentDebuggableEventsSubscription(ClonePath clonePath)
        {
            // Throws if the clone path has no entry, since the result is not null-checked.
            return GetCloneInfoContainer(clonePath).CreateEditorDependentDebuggableEventsSubscription();
        }

        public void AddEditor(DocumentEditControl editor)
        {
            var clonePath = GetClonePathFromEditor(editor);
            var cloneInfo = GetCloneInfoContainer(clonePath);
            if (cloneInfo != null)
            {
                cloneInfo.Editors.Add(editor);
                // An editor added to an entry created before its executable was known gets a
                // chance to resolve the executable now.
                if (cloneInfo.Executable == null)
                {
                    cloneInfo.TrySetExecutableDebuggable();
                }
            }
            else
            {
                // A new entry is keyed by the normalized path, so later lookups through
                // GetCloneInfoContainer find it.
                cloneInfo = CloneInfoContainer.Create(_dataflowDocument, clonePath);
                _clonePathMap.Add(clonePath, cloneInfo);
                cloneInfo.Editors.Add(editor);
            }
        }

        public void MoveEditor(DocumentEditControl editor)
        {
            // Stops at the first match because RemoveEditor may remove the entry, and the key
            // collection must not be iterated further after that.
            foreach (var clonePath in _clonePathMap.Keys)
            {
                var container = GetCloneInfoContainer(clonePath);
                if (container != null && container.Editors.Contains(editor))
                {
                    RemoveEditor(editor, clonePath);
                    break;
                }
            }

            // Re-adds under the editor's current clone path, which may differ from where it was
            // found.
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
            // Throws if the path has no entry. An entry is dropped only when its last editor
            // leaves, and never for master.
            if (container.Editors.Remove(editor) && !container.Editors.Any() && !container.ClonePath.IsUsingMaster())
            {
                //We won't blindly try to remove a clone path map item for master (which we use across all views )
                //if we stop needing to keep them alive we also then need to evaluate whether or not we still need the executable in the map
                //if the clonepath has an editor it is considered active and the FES would prevent it from being recycled anyways
                StopCurrentlyExecutingEvaluationTimer(clonePath, null);
                container.Dispose();
                _clonePathMap.Remove(clonePath);
            }
        }

        public bool AnyClonePathHasAnyEditor()
        {
            return _clonePathMap.Values.Any(container => container.Editors.Any());
        }

        public void AddCloneExecutableDebuggable(IDebuggableFunction debuggable)
        {
            var executable = debuggable.Executable;
            var clonePath = _dataflowDocument.FunctionExecutionService.GetClonePathForExecutable(executable);
            // Master executables are tracked through UpdateMasterExecutable, so only clone paths
            // are handled here.
            if (!clonePath.IsUsingMaster())
            {
                var cloneInfo = GetCloneInfoContainer(clonePath);
                //information about this executable/debuggable pair may have already been created by the editor for this.
                //If not, create all the relevant information now
                if (cloneInfo != null && cloneInfo.Executable == null && cloneInfo.Debuggable == null)
                {
                    cloneInfo.Executable = executable.VerifyIsTopLevelPanelExecutable();
                    cloneInfo.Debuggable = debuggable;

                    foreach (var vipvc in cloneInfo.VIPanelControlsForClone)
                    {
                        if (vipvc.HasActivePanel == true)
                        {
                            // Panel activation is queued on the host instead of run inline.
                            _dataflowDocument.Host.BeginInvoke(vipvc.ActivateRuntimePanel, "AddCloneExecutableDebuggable");
                        }
                    }
                }
            }
        }

        public void RemoveCloneExecutablesDebuggables(IDebuggableFunction debuggable)
        {
            _clonePathMap.Values.ForEach(info =>
            {
                if (info.Debuggable != null && info.Debuggable == debuggable)
                {
                    info.RemoveExecutableDebuggable();
                }
            });
        }

        public void ClearMap()
        {
            // Disposes every entry, including master, before clearing; the master shortcuts throw
            // until a master entry is added again.
            _clonePathMap.Values.ForEach(info => info.Dispose());
            _clonePathMap.Clear();
        }

        internal bool IsHighlightExecutionEnabledOnClone(ClonePath clonePath)
        {
            var cloneInfo = GetCloneInfoContainer(clonePath);
            if (cloneInfo == null)
            {
                return false;
            }

            return cloneInfo.IsHighlightExecutionEnabled;
        }

        internal Task EnableHighlightExecutionOnCloneAsync(ClonePath clonePath)
        {
            return GetCloneInfoContainer(clonePath)?.EnableHighlightExecutionAsync() ?? Task.CompletedTask;
        }

        public Task DisableHighlightExecutionOnCloneAsync(ClonePath clonePath)
        {
            return GetCloneInfoContainer(clonePath)?.DisableHighlightExecutionAsync() ?? Task.CompletedTask;
        }

        internal bool IsRetainWireValuesEnabledOnClone(ClonePath clonePath)
        {
            var cloneInfo = GetCloneInfoContainer(clonePath);
            if (cloneInfo == null)
            {
                return false;
            }

            return cloneInfo.RetainWireValuesEnabled;
        }

        internal Task EnableRetainWireValuesOnCloneAsync(ClonePath clonePath)
        {
            return GetCloneInfoContainer(clonePath)?.EnableRetainWireValuesAsync() ?? Task.CompletedTask;
        }

        public Task DisableRetainWireValuesOnCloneAsync(ClonePath clonePath)
        {
            return GetCloneInfoContainer(clonePath)?.DisableRetainWireValuesAsync() ?? Task.CompletedTask;
        }

        /// <summary>
        /// Get all the relevant items for explicitly and deliberately discerning the Currently Executing mark
        /// regardless of live ClonePath Activity. Exposed through interfaces for programmatic query and control
        /// of the document instance from outside.
        /// </summary>
        /// <param name="clonePath"></param>
        /// <returns>
        /// If the container is null it simply means this VI no longer has any associated clones in the map.
        /// This should be safe and expected based on the nature of the map.
        /// </returns>
        public CurrentlyExecutingMarkInfoContainer GetCurrentlyExecutingMarkInfoContainer(ClonePath clonePath)
        {
            var cloneInfoContainer = GetCloneInfoContainer(clonePath);
            return cloneInfoContainer == null ? null : cloneInfoContainer.CurrentlyExecutingMarkHelpfulInfo;
        }

        public void SetCurrentlyExecutingMarkInfoContainer(ClonePath clonePath, CurrentlyExecutingMarkInfoContainer container)
        {
            var cloneInfoContainer = GetCloneInfoContainer(clonePath);
            if (cloneInfoContainer != null)
            {
                if (cloneInfoContainer.CurrentlyExecutingMarkHelpfulInfo != null)
                {
                    // Clears the old info before replacing it, so the old info does not keep stale
                    // executing content.
                    cloneInfoContainer.CurrentlyExecutingMarkHelpfulInfo.Clear();
                }

                cloneInfoContainer.CurrentlyExecutingMarkHelpfulInfo = container;
            }
        }

        /// <summary>
        /// Get all the DiagramControls matching our clone path.
        /// Including the logic to return the Master VI controls if the clone path only refers to native path.
        /// </summary>
        /// <param name="clonePath"></param>
        /// <returns></returns>
        public IEnumerable<DataflowDiagramControl> GetDiagramControlsByClonePath(ClonePath clonePath)
        {
            var cloneInfoContainer = GetCloneInfoContainer(clonePath);
            return cloneInfoContainer != null
                ? cloneInfoContainer.DiagramControlsForClone
                : Enumerable.Empty<DataflowDiagramControl>();
        }

        public IEnumerable<Content> GetContentCurrentlyMarkedAsExecutingByClonePath(ClonePath clonePath)
        {
            var cloneInfoContainer = GetCloneInfoContainer(clonePath);
            return cloneInfoContainer?.CurrentlyExecutingMarkHelpfulInfo == null
                ? Enumerable.Empty<Content>()
                : cloneInfoContainer.CurrentlyExecutingMarkHelpfulInfo.KnownExecutingContent ?? Enumerable.Empty<Content>();
        }

        public bool GetLastReportedStateWasRunningByClonePath(ClonePath clonePath)
        {
            var cloneInfoContainer = GetCloneInfoContainer(clonePath);
            return cloneInfoContainer != null && cloneInfoContainer.LastReportedCurrentStateWasRunning;
        }

        public void StopCurrentlyExecutingEvaluationTimer(ClonePath clonePath, Content pendingContent)
        {
            if (!_dataflowDocument.Host.CheckAccess())
            {
                // Logs an error but still continues when called off the UI thread.
                Log.ReportError(498050187u, "StopCurrentlyExecutingEvaluationTimer should only ever be called from the UI Thread.");
            }

            if (GetCurrentlyExecutingMarkInfoContainer(clonePath) == null)
            {
                return;
            }

            // Cleared before stopping visuals, so a repeat call returns early at the check above.
            SetCurrentlyExecutingMarkInfoContainer(clonePath, null);

            Action<DataflowDiagramControl> stopExecutingVisuals = c =>
            {
                //Note: This will stop all the running visuals because we didn't
                //know the wiresegment that triggered it
                c.OnContentStartedOrStoppedRunning(pendingContent, ContentRunningState.StoppedRunning);
            };

            GetDiagramControlsByClonePath(clonePath).ForEach(stopExecutingVisuals);
        }

        /// <summary>
        /// Retruns true if the Envoy is known, via ClonePath, to exist in a structure mode panel
        /// </summary>
        /// <remarks>
        /// - This is a total hack checking the clone path elements.  It's adopted temporarily
        /// as a workaround for the need to evaluate permission to open a clonepath path but searching all
        /// possibilities creates a crash due to infinite recursion.  This needs to be replaced with a formal solution
        /// once the bug is resolved.
        /// - This is linear search this may become very bad if we have many clone paths in the map
        /// - See CLA-4388.  (a case of the dreaded alphabet soup between FP, VI, and DF)
        /// </remarks>
        public bool IsEnvoyInCloneMap(Envoy envoy)
        {
            // Matches an envoy at any depth of any clone path in the map, not only the last
            // element.
            return _clonePathMap.Keys.SelectMany(clonePath => clonePath.Path).Any(clone => clone.Envoy.Equals(envoy));
        }
        #endregion

        internal Task EnableHighlightExecutionForAllDebuggablesAsync()
        {
            // Re-applies highlight execution only to clones that have it enabled; clones without a
            // debuggable are skipped instead of awaited as null.
            return Task.WhenAll(
                        _clonePathMap
                        .Where(keyValPair => keyValPair.Value.IsHighlightExecutionEnabled)
                        .Select(clone => GetDebuggable(clone.Key)?.EnableHighlightExecutionAsync())
                        .Where(task => task != null)
                        .ToList()
                   );
        }

        internal Task EnableRetainWireValuesForAllDebuggablesAsync()
        {
            return Task.WhenAll(
                        _clonePathMap
                        .Where(keyValPair => keyValPair.Value.RetainWireValuesEnabled)
                        .Select(clone => GetDebuggable(clone.Key)?.EnableRetainWireValuesAsync())
                        .Where(task => task != null)
                        .ToList()
                   );
        }
    }
}
