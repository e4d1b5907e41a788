/*
 * Keeps one literal on a test-panel preview diagram in step with the matching terminal of a target
 * node on another diagram. The constructor finds the target terminal by identifier, description
 * and data type. It then reads the value wired into that terminal, from a literal or a data
 * accessor, as the target value. It also registers as a model observer on the target node, the
 * terminal, the wire and the wire's source node. Model notifications later refresh the target
 * value, re-register observers and raise property changes for UI bindings, such as whether the
 * preview value differs from the target or can be applied to it. Dispose detaches the instance
 * from both notification managers.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using NationalInstruments.Source;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.MocCommon;
using NationalInstruments.ObjectModel;
using NationalInstruments.ServiceProvision;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.LabVIEW;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Design;

namespace NationalInstruments.Restricted.VI.Design
{
    internal class TestPanelDiagramPreviewTerminalViewModel : IModelObserver, IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// Tracking state of the preview literal; it is only stored and reported here, and each
        /// change raises a TerminalTrackingStatus notification.
        /// </summary>
        internal enum TrackingStatus
        {
            IsNormal,
            IsBeingTracked,
            IsGrayedOut
        }
        /// <summary>
        /// Target-side elements this instance has added itself to as an observer.
        /// UpdateTargetObservers uses this set to find stale observations, and ClearTargetObservers
        /// uses it to remove them all.
        /// </summary>
        private readonly HashSet<Element> _registeredTargetObservers = new HashSet<Element>();

        public TestPanelDiagramPreviewTerminalViewModel(TestPanelDiagramPreviewViewModel previewViewModel, Terminal previewTerminal, Literal previewConstant, Node targetNode)
        {
            _previewViewModel = previewViewModel;
            _previewTerminal = previewTerminal;
            _previewConnectedLiteral = previewConstant;
            _previewConnectedLiteralTrackingStatus = TrackingStatus.IsNormal;
            // The preview literal is observed through its own manager, which is kept apart from
            // the target-side manager so that Dispose removes it from the right one.
            _previewLiteralNotificationManager = previewConstant.GetModelNotificationManager();
            _previewLiteralNotificationManager.AddObserver(previewConstant, this);

            _targetNode = targetNode;
            // A match needs the same identifier, the same description and a data type equal when
            // modifiers are ignored. If the node is not Connectable or nothing matches, the
            // terminal stays null and IsApplicableToTarget is false.
            _targetNodeTerminal = (targetNode as Connectable)?.Terminals.OfType<NodeTerminal>().FirstOrDefault(t => t.TerminalIdentifier == _previewTerminal.TerminalIdentifier && t.Description == _previewTerminal.Description && t.DataType.EqualsWithoutModifiers(_previewTerminal.DataType));
            object value;
            // With no readable wired value, the target value starts as the preview literal's own
            // data.
            if (!TryGetTargetNodeTerminalConnectedValue(out value))
                value = PreviewLiteralValue;
            _targetValue = value;
            UpdateTargetObservers();
        }

        public Literal PreviewLiteral
        {
            get
            {
                return _previewConnectedLiteral;
            }
        }
        public Terminal PreviewTerminal
        {
            get
            {
                return _previewTerminal;
            }
        }
        public string PreviewTerminalAlias
        {
            get
            {
                return _previewViewModel.TerminalAliases[_previewTerminal.TerminalIdentifier];
            }
        }
        public object PreviewLiteralValue
        {
            get
            {
                return PreviewLiteral.Data;
            }
            set
            {
                // Equal values are skipped, so no transaction is opened for them. A real change is
                // committed as one user-visible transaction on the preview literal, and the
                // resulting Data change is handled by ModelPropertyChanged.
                if (!Object.Equals(_previewConnectedLiteral.Data, value))
                {
                    using (var transaction = _previewConnectedLiteral.TransactionManager.BeginTransaction("Set Constant Value", TransactionPurpose.UserVisibleChanges))
                    {
                        _previewConnectedLiteral.Data = value;
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Copies the last target value that was read into the preview literal, using the
        /// transactional setter.
        /// </summary>
        public void UpdatePreviewLiteralValueFromTargetValue()
        {
            PreviewLiteralValue = _targetValue;
        }

        public DiagramLabel Label
        {
            get
            {
                return _previewConnectedLiteral.Label;
            }
        }

        public bool IsValueDifferentThanTarget
        {
            get
            {
                // Compares the literal's Value, not its Data, using object.Equals, so boxed
                // numbers of different types count as different even when numerically equal.
                return !object.Equals(_previewConnectedLiteral.Value, _targetValue);
            }
        }
        public bool IsApplicableToTarget
        {
            get
            {
                return _targetNodeTerminal != null;
            }
        }

        public bool CanValueBeAppliedToTarget { get => CanPreviewValueBeAppliedToTarget(_targetNodeTerminal); }

        /// <summary>
        /// The checks run in this order: a null terminal gives false; a terminal not fed by a wire
        /// gives true; a wire with more than one Input-direction terminal gives false. Otherwise
        /// the result is true only when the wire's source is a literal of exactly the preview
        /// literal's data type. Example: a terminal wired from a constant of the same type returns
        /// true, and one wired from a non-literal node returns false.
        /// </summary>
        public bool CanPreviewValueBeAppliedToTarget(Terminal targetTerminal)
        {
            if (targetTerminal == null)
            {
                return false;
            }

            if (IsNotConnected(targetTerminal))
            {
                return true;
            }

            if (IsInputConnectedToMultipleTerminals(targetTerminal))
            {
                return false;
            }

            return IsCompatibleLiteralConnectedToTerminal(targetTerminal);
        }

        private bool IsNotConnected(Terminal targetTerminal)
        {
            // Anything other than a wire at the other end, including no connection at all, counts
            // as not connected.
            return !(targetTerminal.ConnectedTerminal?.Connectable is Wire);
        }

        private bool IsInputConnectedToMultipleTerminals(Terminal targetTerminal)
        {
            if (!(targetTerminal.ConnectedTerminal?.Connectable is Wire wire))
            {
                return false;
            }
            // Example: a wire with two terminals of Input direction returns true, and a wire with
            // one returns false.
            return wire.WireTerminals.Count(t => t.Direction == Direction.Input) > 1;
        }

        private bool IsCompatibleLiteralConnectedToTerminal(Terminal targetTerminal)
        {
            // Follows the chain from the terminal to its wire, to the wire's source, to the node
            // terminal attached there and to its node. Any null link, or a node that is not a
            // literal, yields false.
            if (!(((targetTerminal.ConnectedTerminal?.Connectable as Wire)?.SourceTerminal?.ConnectedTerminal as NodeTerminal)?.Node is Literal targetLiteral))
            {
                return false;
            }
            // Exact data type equality, unlike the modifier-insensitive match used to find the
            // target terminal.
            return targetLiteral.DataType.Equals(this.PreviewLiteral.DataType);
        }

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
                    NotifyPropertyChanged("TerminalTrackingStatus");
                }
            }
        }

        /// <summary>
        /// Dispose(false) does nothing; only the managed path unregisters from the two notification
        /// managers.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                _previewLiteralNotificationManager.RemoveObserver(_previewConnectedLiteral, this);
                ClearTargetObservers();
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        #region IModelObserver Implementation

        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Dispatches on the property name alone; the same handler receives events from the
            // preview literal and from every observed target-side element.
            switch (propertyName)
            {
                // A connection change anywhere on the target side re-registers observers along the
                // new wire path and re-reads the target value.
                case nameof(Terminal.ConnectedTerminal):
                {
                    UpdateTargetNodeTerminalConnectionInformation();
                    break;
                }
                case nameof(Literal.Data):
                {
                    // A Data change on the preview diagram only refreshes bindings, and only when
                    // the new value is not equivalent to the old one for the preview data type. A
                    // Data change on any other host is treated as a change to the target's wired
                    // literal.
                    if (IsPreviewDiagramHost(modelElement.Host))
                    {
                        if (modelElement is Literal && transactionItem is TypedPropertyTransactionItem<object> property && !DataServices.AreDataValuesEquivalent(_previewConnectedLiteral.DataType, property.NewValue, property.OldValue))
                        {
                            NotifyPropertyChanged(nameof(PreviewLiteralValue));
                            NotifyPropertyChanged(nameof(IsValueDifferentThanTarget));
                        }
                    }
                    else
                    {
                        // Passes null when the changed element is not a literal, and the handler
                        // ignores null.
                        HandleTargetNodeTerminalConnectedValueChange(transactionItem.TargetElement as Literal);
                    }
                    break;
                }
                case nameof(Literal.DataType):
                {
                    // A data type change can alter the exact-type check in
                    // IsCompatibleLiteralConnectedToTerminal.
                    NotifyPropertyChanged(nameof(CanValueBeAppliedToTarget));
                    break;
                }
            }
        }

        private bool IsPreviewDiagramHost(ICompositionHost host)
        {
            return host == _previewConnectedLiteral.Host;
        }

        /// <summary>
        /// A new wire terminal can change both the count of Input terminals and the source path, so
        /// the connection state is recomputed.
        /// </summary>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            if (owner is Wire && newComponent is WireTerminal)
            {
                UpdateTargetNodeTerminalConnectionInformation();
            }
        }

        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {

        }

        /// <summary>
        /// When the target node goes away, all target observation stops and the target value falls
        /// back to the preview literal's data, so IsApplicableToTarget becomes false.
        /// </summary>
        public bool ModelDetached(Element modelElement)
        {
            if (modelElement == _targetNode)
            {
                ClearTargetObservers();
                _targetNode = null;
                _targetNodeTerminal = null;
                _targetValue = PreviewLiteralValue;
                NotifyPropertyChanged(nameof(IsApplicableToTarget));
                NotifyPropertyChanged(nameof(IsValueDifferentThanTarget));
            }
            // Removing an observed literal or data accessor that fed the wire re-reads the
            // connection, so the target value follows the new source.
            if (modelElement is Literal || modelElement is DataAccessor)
            {
                if (_registeredTargetObservers.Contains(modelElement))
                {
                    UpdateTargetNodeTerminalConnectionInformation();
                }
            }
            return true;
        }

        #endregion IModelObserver Implementation

        #region INotifyPropertyChanged Implementation

        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion INotifyPropertyChanged Implementation

        #region targetNode

        /// <summary>
        /// Produces the value currently wired into the target terminal, converted to the preview
        /// literal's data type. Returns false, with value left null, when there is no target
        /// terminal, the wire has several Input terminals, nothing readable is wired, or conversion
        /// fails. Example: a wired value of another type that converts successfully returns true
        /// with the converted value.
        /// </summary>
        private bool TryGetTargetNodeTerminalConnectedValue(out object value)
        {
            value = null;
            if (_targetNodeTerminal == null)
            {
                return false;
            }
            if (IsInputConnectedToMultipleTerminals(_targetNodeTerminal))
            {
                return false;
            }
            object connectedValue;
            ValriTor? valueType;
            if (TryGetTargetNodeTerminalConnectedValueAndType(out connectedValue, out valueType))
            {
                if (_previewConnectedLiteral.DataType.Equals(valueType))
                {
                    value = connectedValue;
                    return true;
                }
                else
                {
                    // valueType has a value here because a non-null connected value can only come
                    // from a found source node terminal, whose data type was read.
                    return DataServices.TryConvertData(valueType.Value, connectedValue, _previewConnectedLiteral.DataType, out value);
                }
            }
            return false;
        }

        private bool TryGetTargetNodeTerminalConnectedValueAndType(out object connectedValue, out ValriTor? valueType)
        {
            // Walks from the target terminal through its wire to the terminal feeding the wire. A
            // literal's data is preferred, and a data accessor's current value is used only when
            // that data is null.
            var otherTerminal = (_targetNodeTerminal.ConnectedTerminal?.Connectable as Wire)?.SourceTerminal?.ConnectedTerminal as NodeTerminal;
            valueType = otherTerminal?.DataType;
            connectedValue = (otherTerminal?.Node as Literal)?.Data;

            if (connectedValue == null)
            {
                connectedValue = (otherTerminal?.Node as DataAccessor)?.DataItem.CurrentValue;
            }
            return connectedValue != null;
        }

        /// <summary>
        /// Registers this instance on the target node, its matched terminal, the wire attached to
        /// that terminal and the literal or data accessor feeding the wire. IsObserver is checked
        /// first, so no element is added twice. Elements reached on this pass are collected, and
        /// registered elements that were not reached are removed from the manager. Nothing happens
        /// when the target node is null.
        /// </summary>
        private void UpdateTargetObservers()
        {
            var unusedObserversFromLastTime = new HashSet<Element>();
            if (_targetNode != null)
            {
                _targetNodeNotificationManager = _targetNode.GetModelNotificationManager();

                if (_targetNodeTerminal != null)
                {
                    if (!_targetNodeNotificationManager.IsObserver(_targetNode, this))
                    {
                        _targetNodeNotificationManager.AddObserver(_targetNode, this);
                        if (!_registeredTargetObservers.Contains(_targetNode))
                        {
                            _registeredTargetObservers.Add(_targetNode);
                        }
                    }
                    // The node is marked as in use whether or not it was newly added.
                    unusedObserversFromLastTime.Add(_targetNode);

                    if (!_targetNodeNotificationManager.IsObserver(_targetNodeTerminal, this))
                    {
                        _targetNodeNotificationManager.AddObserver(_targetNodeTerminal, this);
                        if (!_registeredTargetObservers.Contains(_targetNodeTerminal))
                        {
                            _registeredTargetObservers.Add(_targetNodeTerminal);
                        }
                    }
                    unusedObserversFromLastTime.Add(_targetNodeTerminal);

                    if (_targetNodeTerminal.ConnectedTerminal is WireTerminal wireTerminal && wireTerminal.Wire != null)
                    {
                        var wire = wireTerminal.Wire;
                        if (!_targetNodeNotificationManager.IsObserver(wire, this))
                        {
                            _targetNodeNotificationManager.AddObserver(wire, this);
                            if (!_registeredTargetObservers.Contains(wire))
                            {
                                _registeredTargetObservers.Add(wire);
                            }
                        }
                        unusedObserversFromLastTime.Add(wire);

                        if (wire.SourceTerminal is WireTerminal sourceTerminal && sourceTerminal.ConnectedTerminal != null)
                        {
                            if (sourceTerminal.ConnectedTerminal is NodeTerminal nodeTerminal && (nodeTerminal.Node is Literal || nodeTerminal.Node is DataAccessor))
                            {
                                if (!_targetNodeNotificationManager.IsObserver(nodeTerminal.Node, this))
                                {
                                    _targetNodeNotificationManager.AddObserver(nodeTerminal.Node, this);
                                    if (!_registeredTargetObservers.Contains(nodeTerminal.Node))
                                    {
                                        _registeredTargetObservers.Add(nodeTerminal.Node);
                                    }
                                }
                                unusedObserversFromLastTime.Add(nodeTerminal.Node);
                            }
                        }
                    }
                }
                // This deferred query runs inside the foreach and only reads the registered set,
                // so the set is not modified while it is being enumerated.
                var observersToRemove = _registeredTargetObservers.Where(observer => !unusedObserversFromLastTime.Contains(observer));
                foreach (var observer in observersToRemove)
                {
                    _targetNodeNotificationManager.RemoveObserver(observer, this);
                }
            }
        }

        /// <summary>
        /// Unregisters every recorded element and drops the manager, so a later
        /// UpdateTargetObservers fetches it again. It runs only while a target node is set, which
        /// is why ModelDetached calls it before setting the node to null.
        /// </summary>
        private void ClearTargetObservers()
        {
            if (_targetNode != null)
            {
                if (_targetNodeNotificationManager != null)
                {
                    foreach (var observer in _registeredTargetObservers)
                    {
                        _targetNodeNotificationManager.RemoveObserver(observer, this);
                    }
                    _targetNodeNotificationManager = null;
                }
                _registeredTargetObservers.Clear();
            }
        }

        /// <summary>
        /// Reacts to a new value on a literal outside the preview diagram, ignoring literals whose
        /// data type is not exactly the preview terminal's. The update is queued as an activity on
        /// the preview host's scheduled activity manager. When the activity runs, it checks again
        /// that the literal's first terminal is still on a wire that touches the target terminal.
        /// Only then does it copy the literal's value into both the target value and the preview
        /// literal.
        /// </summary>
        private void HandleTargetNodeTerminalConnectedValueChange(Literal connectedLiteral)
        {
            if (connectedLiteral == null)
            {
                return;
            }
            if (!connectedLiteral.DataType.Equals(_previewTerminal.DataType))
            {
                return;
            }

            var scheduledActivityManager = this._previewConnectedLiteral.Host.GetSharedExportedValue<ScheduledActivityManager>();
            var activity = new BasicActivity(ActivityResourceAffinities.NonSerializableResource, AsyncTaskPriority.Normal, "ApplyValue", () => true, () =>
            {
                if (((connectedLiteral.Terminals?.FirstOrDefault()?.ConnectedTerminal) is WireTerminal wireTerminal && wireTerminal.Wire.Terminals.Any(terminal => terminal.ConnectedTerminal?.Equals(this._targetNodeTerminal) == true)))
                {
                    this._targetValue = connectedLiteral.Value;
                    this.PreviewLiteralValue = connectedLiteral.Value;
                }
            });
            scheduledActivityManager.Enqueue(activity);
        }

        /// <summary>
        /// Observers are refreshed first so that the current wire path is observed. The value is
        /// then re-read from that path and the bindings are notified.
        /// </summary>
        private void UpdateTargetNodeTerminalConnectionInformation()
        {
            UpdateTargetObservers();

            // When no value can be read, the target value is left null; the difference notice is
            // raised either way.
            TryGetTargetNodeTerminalConnectedValue(out _targetValue);
            NotifyPropertyChanged(nameof(IsValueDifferentThanTarget));
            NotifyPropertyChanged(nameof(IsApplicableToTarget));
            NotifyPropertyChanged(nameof(CanValueBeAppliedToTarget));
        }

        private TestPanelDiagramPreviewViewModel _previewViewModel;
        private Terminal _previewTerminal;
        private Literal _previewConnectedLiteral;
        private TrackingStatus _previewConnectedLiteralTrackingStatus;
        private IModelNotificationManager _previewLiteralNotificationManager;
        /// <summary>
        /// Set to null when the target node is detached; UpdateTargetObservers and
        /// ClearTargetObservers do nothing while it is null.
        /// </summary>
        private Node _targetNode;
        private Terminal _targetNodeTerminal;
        /// <summary>
        /// Value last read from the target side and compared against the preview literal's Value;
        /// it may be null.
        /// </summary>
        private object _targetValue;
        /// <summary>
        /// Obtained from the target node in UpdateTargetObservers and cleared in
        /// ClearTargetObservers.
        /// </summary>
        private IModelNotificationManager _targetNodeNotificationManager;

        #endregion
    }
}
