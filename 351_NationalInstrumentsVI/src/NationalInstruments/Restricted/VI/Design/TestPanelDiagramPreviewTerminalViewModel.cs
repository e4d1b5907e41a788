using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Controls;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.VI.Design;

namespace NationalInstruments.Restricted.VI.Design
{
    /// <summary>
    /// Manages the connection between two terminals in the Test VI's diagram preview.
    /// </summary>
    internal class TestPanelDiagramPreviewTerminalViewModel : IModelObserver, IDisposable, INotifyPropertyChanged
    {
        internal enum TrackingStatus
        {
            IsNormal,
            IsBeingTracked,
            IsGrayedOut
        }

        #region Fields

        private TestPanelDiagramPreviewViewModel _previewViewModel;
        private Terminal _previewTerminal;//Terminal in the preview diagram
        private Literal _previewConnectedLiteral;//Literal connected to _terminal in the preview diagram
        private TrackingStatus _previewConnectedLiteralTrackingStatus;//Tracking status of _previewConnectedLiteral
        private IModelNotificationManager _previewLiteralNotificationManager;//Used to observe changes in _previewLiteral

        private Node _targetNode;//Node in the target diagram
        private WireableTerminal _targetNodeTerminal;//Terminal on _targetNode
        private object _targetValue;//Value of the terminal, whether or not that value comes from a constant
        private IModelNotificationManager _targetNodeNotificationManager;
        private readonly HashSet<Element> _registeredTargetObservers = new HashSet<Element>();//Used to store which model elements TestPanelDiagramPreviewTerminalViewModel is currently observing

        #endregion

        #region Construction

        /// <summary>Initializes a new instance of the TestPanelDiagramPreviewTerminalViewModel class.</summary>
        /// <param name="previewViewModel"></param>
        /// <param name="previewTerminal"></param>
        /// <param name="previewConstant"></param>
        /// <param name="targetNode"></param>
        public TestPanelDiagramPreviewTerminalViewModel(TestPanelDiagramPreviewViewModel previewViewModel, Terminal previewTerminal, Literal previewConstant, Node targetNode)
        {
            _previewViewModel = previewViewModel;
            _previewTerminal = previewTerminal;
            _previewConnectedLiteral = previewConstant;
            _previewConnectedLiteralTrackingStatus = TrackingStatus.IsNormal;
            _previewLiteralNotificationManager = _previewConnectedLiteral.GetModelNotificationManager();
            _previewLiteralNotificationManager.AddObserver(_previewConnectedLiteral, this);

            _targetNode = targetNode;
            // A target terminal matches only if its identifier, description and data type
            // (ignoring modifiers) all equal the preview terminal's. With no match, or with no
            // target node, _targetNodeTerminal stays null and IsApplicableToTarget is false.
            _targetNodeTerminal = _targetNode?.NodeTerminals.FirstOrDefault(t => t.TerminalIdentifier == _previewTerminal.TerminalIdentifier && t.Description == _previewTerminal.Description && t.DataType.EqualsWithoutModifiers(_previewTerminal.DataType));

            // When no value can be read from the target, the preview literal's own value becomes
            // the target value, so IsValueDifferentThanTarget starts out false instead of
            // reporting a difference against nothing.
            if (TryGetTargetNodeTerminalConnectedValue(out _targetValue))
            {
                // This runs before UpdateTargetObservers, so the value is copied even though
                // nothing in the target is observed yet.
                HandleTargetNodeTerminalConnectedValueChange(GetLiteralConnectedToTargetTerminal(_targetNodeTerminal));
            }
            else
            {
                _targetValue = PreviewLiteralValue;
            }
            // Observers are registered only after the target terminal has been resolved, because
            // the terminal, its wire and its driving element are all found through
            // _targetNodeTerminal.
            UpdateTargetObservers();
        }

        #endregion

        #region Properties
        /// <summary>The Literal in the preview diagram connected to the terminal in the preview diagram.</summary>
        public Literal PreviewLiteral
        {
            get
            {
                return _previewConnectedLiteral;
            }
        }

        /// <summary>The terminal in the preview diagram.</summary>
        public Terminal PreviewTerminal
        {
            get
            {
                return _previewTerminal;
            }
        }

        /// <summary>The alias of the terminal in the preview diagram.</summary>
        public string PreviewTerminalAlias
        {
            get
            {
                return _previewViewModel.TerminalAliases[_previewTerminal.TerminalIdentifier];
            }
        }

        /// <summary>Value in the constant connected to the terminal in the TestPanel diagram.</summary>
        public object PreviewLiteralValue
        {
            get
            {
                return _previewConnectedLiteral.Data;
            }
            set
            {
                // The value is compared by data type first, so writing an equivalent value creates
                // no transaction and no undo entry.
                if (!DataServices.AreDataValuesEquivalent(_previewConnectedLiteral.DataType, _previewConnectedLiteral.Value, value))
                {
                    using (var transaction = _previewConnectedLiteral.TransactionManager.BeginTransaction("Set Constant Value", TransactionPurpose.User))
                    {
                        _previewConnectedLiteral.Data = value;
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary> Update the literal in the preview diagram based on the value in the target diagram.</summary>
        public void UpdatePreviewLiteralValueFromTargetValue()
        {
            PreviewLiteralValue = _targetValue;
        }

        /// <summary>The label on the literal in the preview diagram.</summary>
        public DiagramLabel Label
        {
            get
            {
                return _previewConnectedLiteral.Label;
            }
        }

        /// <summary>True if the literal connected to the terminal in the preview diagram has a different value than the terminal in the target diagram, false otherwise.</summary>
        public bool IsValueDifferentThanTarget
        {
            get
            {
                // Any missing piece counts as a difference, so a terminal with no readable target
                // value is always reported as different.
                return _previewConnectedLiteral is null || _previewConnectedLiteral.Value is null || _targetValue is null || !DataServices.AreDataValuesEquivalent(_previewConnectedLiteral.DataType, _previewConnectedLiteral.Value, _targetValue);
            }
        }
        #endregion

        #region TargetValue-related code
        /// <summary>True if the value can both be read from and written to the corresponding terminal in the target diagram, false otherwise.</summary>
        public bool IsApplicableToTarget
        {
            get
            {
                return _targetNodeTerminal != null;
            }
        }

        /// <summary>True if this value can be applied to the target terminal, false otherwise.</summary>
        /// <remarks>This should be true if the terminal can be connected to a ConstantLiteral, or if the terminal is already connected to one.</remarks>
        public bool CanValueBeAppliedToTarget
        {
            get
            {
                return CanPreviewValueBeAppliedToTarget(_targetNodeTerminal);
            }
        }

        /// <summary>True if the value can be applied to the given terminal in the test panel diagram, false otherwise.</summary>
        public static bool CanPreviewValueBeAppliedToTarget(WireableTerminal targetTerminal)
        {
            // Only a rooted input terminal can take a value. Outputs and terminals that are not
            // attached to a diagram are rejected before any connection is examined.
            if (targetTerminal == null || !targetTerminal.Rooted || targetTerminal.Direction != Direction.Input)
            {
                return false;
            }
            // An unwired terminal qualifies if a constant could be created for it. A wired one
            // qualifies only if it is fed by a single literal of exactly its type.
            if (!IsConnected(targetTerminal))
            {
                return LiteralHelpers.CanCreateConstantFromTerminal(targetTerminal);
            }

            // If it's connected, but not to a single literal, then we can't pass values to it.
            if (IsInputConnectedToMultipleTerminals(targetTerminal))
            {
                return false;
            }

            return IsCompatibleLiteralConnectedToTerminal(targetTerminal);
        }

        /// <summary>True if the value was able to be applied  to the given terminal in the test panel diagram, false otherwise.</summary>
        public static bool TryUpdateConstantConnectedToTargetTerminal(WireableTerminal targetTerminal, object value)
        {
            // This never creates a constant. It succeeds only when a compatible literal already
            // feeds the terminal. It still returns true when the value already matches and nothing
            // is written.
            if (targetTerminal == null || value == null || targetTerminal.Direction != Direction.Input || IsInputConnectedToMultipleTerminals(targetTerminal) || !IsCompatibleLiteralConnectedToTerminal(targetTerminal))
            {
                return false;
            }

            var connectedLiteral = GetLiteralConnectedToTargetTerminal(targetTerminal);
            if (!DataServices.AreDataValuesEquivalent(connectedLiteral.DataType, connectedLiteral.Value, value))
            {
                using (IActiveTransaction transaction = targetTerminal.TransactionManager.BeginTransaction("Apply new value to constant", TransactionPurpose.User))
                {
                    connectedLiteral.Value = value;
                    transaction.Commit();
                }
            }
            return true;
        }

        /// <summary>Create a constant for the given target terminal containing the given value, asynchrnously.</summary>
        /// <remarks>
        /// Checks if preconditions are met. If they aren't, returns null to let us know we didn't create one.
        /// This method usually completes synchronously and returns a completed Task.
        /// </remarks>
        public static async Task<Node> CreateConstantForTargetTerminalAsync(WireableTerminal targetTerminal, object value)
        {
            if (targetTerminal == null || value == null || targetTerminal.Direction != Direction.Input || IsConnected(targetTerminal) || !LiteralHelpers.CanCreateConstantFromTerminal(targetTerminal))
            {
                return null;
            }

            // Asking for the terminal's default value creates nothing, because an unwired input
            // already uses that default. The result is then null, the same as when a precondition
            // fails.
            if (DataServices.AreDataValuesEquivalent(targetTerminal.DataType, targetTerminal.DefaultValue, value))
            {
                return null;
            }
            return await DataflowDiagramControl.CreateConstantForTerminalAsync(targetTerminal, value);
        }

        /// <summary>True if the targetTerminal is connected to a wire, false otherwise.</summary>
        private static bool IsConnected(Terminal targetTerminal)
        {
            return targetTerminal.ConnectedTerminal?.Connectable is Wire;
        }

        /// <summary>True if the wire connected to targetTerminal has more than one output wire terminal, false otherwise.</summary>
        private static bool IsInputConnectedToMultipleTerminals(Terminal targetTerminal)
        {
            // This counts the wire's terminals with Output direction, so a value that is reported
            // as more than one here means the terminal is not fed by one literal alone.
            return targetTerminal.ConnectedTerminal?.Connectable is Wire wire ? wire.WireTerminals.Count((t) => t.Direction == Direction.Output) > 1 : false;
        }

        /// <summary>True if targetTerminal is connected to a literal of the right type, false otherwise.</summary>
        private static bool IsCompatibleLiteralConnectedToTerminal(WireableTerminal targetTerminal)
        {
            Literal connectedLiteral = GetLiteralConnectedToTargetTerminal(targetTerminal);
            if (connectedLiteral == null)
            {
                return false;
            }

            // Equals is exact here, unlike the modifier-insensitive comparison used to match the
            // terminal in the constructor.
            return connectedLiteral.DataType.Equals(targetTerminal.DataType);
        }

        /// <summary>Finds the constant connected to the target terminal, or null if none exists.</summary>
        private static Literal GetLiteralConnectedToTargetTerminal(WireableTerminal targetTerminal)
        {
            // This follows the target's wire back to its source. A missing wire, source or literal
            // gives null, never an exception.
            var wire = targetTerminal.ConnectedWireTerminal?.Wire;
            var sourceTerminal = wire?.SourceTerminal?.ConnectedWireableTerminal;
            return sourceTerminal?.Connectable as Literal;
        }
        #endregion

        #region Change value appearance (e.g., if the block diagram is tracking execution, or if the terminal is grayed out)
        /// <summary>The tracking status of the terminal.</summary>
        public TrackingStatus TerminalTrackingStatus
        {
            get
            {
                return _previewConnectedLiteralTrackingStatus;
            }
            set
            {
                if (_previewConnectedLiteralTrackingStatus != value)
                {
                    _previewConnectedLiteralTrackingStatus = value;
                    NotifyPropertyChanged(nameof(TerminalTrackingStatus));
                }
            }
        }
        #endregion

        #region Handle changes in the preview and target diagrams
        /// <summary>
        /// Disposes of the related references.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The preview literal is observed for the whole lifetime of this object, so it is
                // released only here. Target observers are released separately because they change
                // with rewiring.
                _previewLiteralNotificationManager.RemoveObserver(_previewConnectedLiteral, this);
                ClearTargetObservers();
            }
        }

        /// <summary>
        /// Dispose of resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>Notify observers that a model element's property has changed.</summary>
        /// <param name="modelElement">The element whose property changed.</param>
        /// <param name="propertyName">The name of the property that changed.</param>
        /// <param name="transactionItem">The transaction item.</param>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            switch (propertyName)
            {
                case nameof(Terminal.ConnectedTerminal):
                    // A connection change can add or remove the wire and the driving element, so
                    // both the observers and the cached target value are refreshed.
                    UpdateTargetNodeTerminalConnectionInformation();
                    break;
                case nameof(Literal.Data):
                    // The preview literal and the target diagram send the same notification. The
                    // host tells them apart: only the preview literal shares the preview literal's
                    // host.
                    if (IsPreviewDiagramHost(modelElement.Host))//Changes to the literal in the preview diagram
                    {
                        if (modelElement is Literal)
                        {
                            // Notifications are raised only when the old and new values really
                            // differ, which avoids redundant UI updates for writes that change
                            // nothing.
                            if (transactionItem is TypedPropertyTransactionItem<object> propertyItem && !DataServices.AreDataValuesEquivalent(_previewConnectedLiteral.DataType, propertyItem.NewValue, propertyItem.OldValue))
                            {
                                NotifyPropertyChanged(nameof(PreviewLiteralValue));
                                NotifyPropertyChanged(nameof(IsValueDifferentThanTarget));
                            }
                        }
                    }
                    else//Changes in the target diagram
                    {
                        HandleTargetNodeTerminalConnectedValueChange(transactionItem.TargetElement as Literal);
                    }
                    break;
                case nameof(Literal.DataType):
                    // A type change can break the exact type match that
                    // CanPreviewValueBeAppliedToTarget needs.
                    NotifyPropertyChanged(nameof(CanValueBeAppliedToTarget));
                    break;
            }
        }

        /// <summary>True if the host is that associated with the literal in the preview diagram, false otherwise.</summary>
        private bool IsPreviewDiagramHost(ICompositionHost host) => (host == _previewConnectedLiteral.Host);

        /// <summary>Notifies observers that a model element has a new child model element.</summary>
        /// <param name="owner">The parent element.</param>
        /// <param name="newComponent">The child element.</param>
        /// <param name="insertedAtIndex">The index at which the child was added at.</param>
        /// <param name="transactionItem">The transaction item.</param>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // Adding a terminal to a wire can attach a new source, so the driving element is
            // looked up again. Removals are not handled in ComponentRemoved. They are reached
            // through ConnectedTerminal changes and ModelDetached.
            if (owner is Wire && newComponent is WireTerminal)
            {
                UpdateTargetNodeTerminalConnectionInformation();
            }
        }

        /// <summary>Notifies observers that a model element has removed a child model element.</summary>
        /// <param name="owner">The parent element.</param>
        /// <param name="oldComponent">The child element.</param>
        /// <param name="transactionItem">The transaction item.</param>
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        /// <summary>Notifies observers that a model element has been detached.</summary>
        /// <param name="modelElement">The model element detached from the model.</param>
        /// <returns>True if this observer can be detached from the model element, false otherwise.</returns>
        public bool ModelDetached(Element modelElement)
        {
            //If the target node has been removed, our observer should be removed, and we should fall back to the value of the literal and disable writing back to the constant
            if (modelElement == _targetNode)
            {
                // Observers are released while _targetNode is still set, because
                // ClearTargetObservers does nothing when the node is null.
                ClearTargetObservers();
                _targetNode = null;
                _targetNodeTerminal = null;
                // With no target, the preview value stands in as the target value, so no
                // difference is reported.
                _targetValue = PreviewLiteralValue;
                NotifyPropertyChanged(nameof(IsApplicableToTarget));
                NotifyPropertyChanged(nameof(IsValueDifferentThanTarget));
            }
            // A watched driving literal or accessor was removed from the diagram, so the driving
            // element is looked up again.
            if (modelElement is Literal || modelElement is DataAccessor)
            {
                if (_registeredTargetObservers.Contains(modelElement))
                {
                    UpdateTargetNodeTerminalConnectionInformation();
                }
            }
            // Returning true lets the notification manager drop this observer for the detached
            // element.
            return true;
        }
        #endregion//

        #region INotifyPropertyChanged members
        /// <summary>Event handler for when properties change.</summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>Dispatch a property change notification.</summary>
        /// <param name="propertyName">Name of property that changed.</param>
        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #endregion
        #region Helper methods

        //  Gets the value connected to the terminal
        private bool TryGetTargetNodeTerminalConnectedValue(out object value)
        {
            value = null;
            
            if (_targetNodeTerminal == null)
            {
                return false;
            }
            // When the source type differs from the preview literal's type, the value is converted
            // to the preview type. For example, an integer constant driving a terminal shown with
            // a floating-point preview is reported as the converted number. If the conversion
            // fails, the method returns false.
            if (TryGetTargetNodeTerminalConnectedValueAndType(out object modelValue, out ValriTor? valueType))
            {
                if (_previewConnectedLiteral.DataType.Equals(valueType))
                {
                    value = modelValue;
                    return true;
                }
                return DataServices.TryConvertData(valueType.Value, modelValue, _previewConnectedLiteral.DataType, out value);
            }
            return false;
        }

        /// <summary>
        /// Gets the value and type of the connected terminal model objects.
        /// </summary>
        private bool TryGetTargetNodeTerminalConnectedValueAndType(out object connectedValue, out ValriTor? valueType)
        {
            var wire = _targetNodeTerminal.ConnectedWireTerminal?.Wire;
            var sourceTerminal = wire?.SourceTerminal?.ConnectedWireableTerminal;
            valueType = sourceTerminal?.DataType;
            
            connectedValue = (sourceTerminal?.Connectable as Literal)?.Data;
            // A Literal whose Data is null falls through to the accessor check. A source that is
            // neither a literal nor an accessor gives null, and the method then returns false.
            if (connectedValue == null)//If the value's not directly connected to a Literal, this might mean that it's connected to an accessor of some kind.
            {
                connectedValue = (sourceTerminal?.Connectable as DataAccessor)?.DataItem.CurrentValue;
            }

            return connectedValue != null;
        }

        private void UpdateTargetObservers()
        {
            var activeNotifiers = new HashSet<Element>();
            if (_targetNode != null)
            {
                // The node's notification manager is used for every target element, including the
                // wire and the driving element. ClearTargetObservers relies on this single
                // manager.
                _targetNodeNotificationManager = _targetNode.GetModelNotificationManager();
                if (_targetNodeTerminal != null)//If the node's terminal has been found, we need to listen either for when the value in the terminal we're tracking changes, or if that terminal is connected to something.
                {
                    // Checking IsObserver first keeps this method idempotent. It runs on every
                    // connection change, and registering twice would deliver each notification
                    // twice.
                    if (!_targetNodeNotificationManager.IsObserver(_targetNode, this))
                    {
                        _targetNodeNotificationManager.AddObserver(_targetNode, this);
                        if (!_registeredTargetObservers.Contains(_targetNode))
                        {
                            _registeredTargetObservers.Add(_targetNode);
                        }
                    }
                    activeNotifiers.Add(_targetNode);

                    if (!_targetNodeNotificationManager.IsObserver(_targetNodeTerminal, this))
                    {
                        _targetNodeNotificationManager.AddObserver(_targetNodeTerminal, this);
                        if (!_registeredTargetObservers.Contains(_targetNodeTerminal))
                        {
                            _registeredTargetObservers.Add(_targetNodeTerminal);
                        }
                    }
                    activeNotifiers.Add(_targetNodeTerminal);

                    WireTerminal sourceTerminal = _targetNodeTerminal.ConnectedWireTerminal;
                    if (sourceTerminal != null && sourceTerminal.Wire != null)
                    {
                        var wire = sourceTerminal.Wire;
                        if (!_targetNodeNotificationManager.IsObserver(wire, this))
                        {
                            _targetNodeNotificationManager.AddObserver(wire, this);
                            if (!_registeredTargetObservers.Contains(wire))
                            {
                                _registeredTargetObservers.Add(wire);
                            }
                        }
                        activeNotifiers.Add(wire);

                        //If the terminal on the Node is being driven by an element, we need to keep track of the value at that element.
                        if (wire.SourceTerminal != null && wire.SourceTerminal.ConnectedTerminal != null)
                        {
                            WireableTerminal DrivingTerminal = sourceTerminal.Wire.SourceTerminal.ConnectedWireableTerminal;
                            if (DrivingTerminal != null)
                            {
                                // Only literals and data accessors are watched, because those are
                                // the only sources TryGetTargetNodeTerminalConnectedValueAndType
                                // can read a value from.
                                if (DrivingTerminal.Connectable is Literal || DrivingTerminal.Connectable is DataAccessor)
                                {
                                    Connectable DrivingConnectable = DrivingTerminal.Connectable;
                                    if (!_targetNodeNotificationManager.IsObserver(DrivingConnectable, this))
                                    {
                                        _targetNodeNotificationManager.AddObserver(DrivingConnectable, this);
                                        if (!_registeredTargetObservers.Contains(DrivingConnectable))
                                        {
                                            _registeredTargetObservers.Add(DrivingConnectable);
                                        }
                                    }
                                    activeNotifiers.Add(DrivingConnectable);
                                }
                            }
                        }
                    }
                }

                // Any element registered earlier but no longer on the path from the target
                // terminal to its driving literal or accessor loses this observer here. The path
                // can be rewired without the node being replaced, so observers are pruned rather
                // than rebuilt. Such elements stay in _registeredTargetObservers, which
                // ModelDetached uses to decide whether a detached literal or accessor was one this
                // view model watched.
                foreach (Element registeredItem in _registeredTargetObservers)
                {
                    if (!activeNotifiers.Contains(registeredItem))
                    {
                        _targetNodeNotificationManager.RemoveObserver(registeredItem, this);
                    }
                }
            }
        }

        private void ClearTargetObservers()
        {
            // With no target node there is never anything registered, so the call is a no-op. This
            // makes a second call after ModelDetached harmless.
            if (_targetNode != null)
            {
                if (_targetNodeNotificationManager != null)
                {
                    foreach (Element registeredItem in _registeredTargetObservers)
                    {
                        _targetNodeNotificationManager.RemoveObserver(registeredItem, this);
                    }
                    _targetNodeNotificationManager = null;
                }
                _registeredTargetObservers.Clear();
            }
        }

        /// <summary>Called if a value on the terminal in the target diagram has changed.</summary>
        /// <param name="connectedLiteral"></param>
        private void HandleTargetNodeTerminalConnectedValueChange(Literal connectedLiteral)
        {
            if (connectedLiteral == null)
            {//Our observer will run this method any time any element in the target VI changes. This check is needed in case my constant isn't the changed element.
                return;
            }
            // Only a literal whose type matches the preview terminal exactly is copied. A literal
            // of another type is ignored, even if its value could be converted.
            if (!connectedLiteral.DataType.Equals(_previewTerminal.DataType))
            {
                return;
            }
            //We only want to update values when we're not in the middle of any transactions.
            var activityManager = _previewConnectedLiteral.Host.GetSharedExportedValue<ScheduledActivityManager>();
            // The activity is pinned to the main thread because it writes model data.
            var activity_ApplyValue = new BasicActivity(
                affinities: ActivityResourceAffinities.UIThread,//Call SetValue on main thread
                priority: AsyncTaskPriority.RealTime,//We need to use the highest priority allowed here.
                description: "ApplyValue",
                isValid: () => true,
                action: () =>
                {
                    WireTerminal t = connectedLiteral.NodeTerminals?.FirstOrDefault()?.ConnectedWireTerminal;
                    if (t != null)
                    {
                        // The literal may have been rewired to something else by the time the
                        // queued activity runs. Its value is copied only if its wire still feeds
                        // the tracked target terminal.
                        if (t.Wire.Terminals.Any(terminal => terminal.ConnectedTerminal?.Equals(_targetNodeTerminal) == true))
                        {
                            // _targetValue is set before PreviewLiteralValue so that the preview
                            // literal's own Data notification already sees the new target value
                            // when IsValueDifferentThanTarget is raised.
                            _targetValue = connectedLiteral.Value;
                            PreviewLiteralValue = connectedLiteral.Value;
                        }
                    }
                });
            activityManager.Enqueue(activity_ApplyValue);
        }

        private void UpdateTargetNodeTerminalConnectionInformation()
        {
            UpdateTargetObservers();
            TryGetTargetNodeTerminalConnectedValue(out _targetValue);

            // These are raised even when no value could be read: a missing target value counts as
            // a difference, and rewiring can change whether a constant can be applied.
            NotifyPropertyChanged(nameof(IsValueDifferentThanTarget));
            NotifyPropertyChanged(nameof(IsApplicableToTarget));
            NotifyPropertyChanged(nameof(CanValueBeAppliedToTarget));
        }
        #endregion
    }
}
