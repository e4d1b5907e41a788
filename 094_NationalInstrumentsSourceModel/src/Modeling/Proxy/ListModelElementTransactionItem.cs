/*
 * Records one change to a ListModelElement's item list so that a transaction can redo it, undo it
 * and report it. The list's Insert, RemoveAt and indexer setter each create one of these through
 * the recruiter extension. Recommit and Rollback replay or invert the change by index through the
 * list's WithoutTransaction methods, which do not enlist another item. EnqueueEvents queues the
 * matching CollectionChanged event back on the same list.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class ListModelElementTransactionItem : TransactionItem
    {
        ListModelElement _listProxy;
        /// <summary>
        /// For an Add this is null and for a Remove _newValue is null, as the list's Insert and
        /// RemoveAt pass them.
        /// </summary>
        XamlElement _oldValue;
        XamlElement _newValue;
        /// <summary>
        /// Redo and undo reuse this index unchanged, so each replay assumes the list is exactly as
        /// it was just before the change (redo) or just after it (undo).
        /// </summary>
        int _index;
        ListChangeTypes _changeType;

        public ListModelElementTransactionItem(ListModelElement listProxy, ListChangeTypes changeType, XamlElement oldValue, XamlElement newValue, int index)
            : base(listProxy)
        {
            _listProxy = listProxy;
            _changeType = changeType;
            _oldValue = oldValue;
            _newValue = newValue;
            _index = index;
        }

        public override bool CanMerge(TransactionItem olderTransaction)
        {
            // Never merges with an earlier item, so each insert, remove or replace stays its own
            // step; Merge is therefore not supported.
            return false;
        }

        public override CollapseCommand Merge(TransactionItem olderTransaction)
        {
            throw new NotSupportedException();
        }

        public override void Recommit(bool reportEvents, TransactionItemCallbackReason reason)
        {
            // Clear, Move and any other type fall to default and leave the list unchanged.
            switch (_changeType)
            {
                case ListChangeTypes.Add:
                    _listProxy.InsertWithoutTransaction(_index, _newValue);
                    break;
                case ListChangeTypes.Remove:
                    _listProxy.RemoveWithoutTransaction(_index);
                    break;
                case ListChangeTypes.Replace:
                    _listProxy.ReplaceWithoutTransaction(_index, _newValue);
                    break;
                default:
                    return;
            }
        }

        public override void Rollback(bool reportEvents, TransactionItemCallbackReason reason)
        {
            // Each case applies the inverse of the recorded change. Example: Insert(2, x) is
            // undone by RemoveWithoutTransaction(2), and a Remove at 2 by reinserting _oldValue at
            // 2.
            switch (_changeType)
            {
                case ListChangeTypes.Add:
                    _listProxy.RemoveWithoutTransaction(_index);
                    break;
                case ListChangeTypes.Remove:
                    _listProxy.InsertWithoutTransaction(_index, _oldValue);
                    break;
                case ListChangeTypes.Replace:
                    _listProxy.ReplaceWithoutTransaction(_index, _oldValue);
                    break;
                default:
                    return;
            }
        }

        public override void EnqueueEvents(TransactedEventManager eventManager, NotificationOrder order)
        {
            // A cancelled item queues no event.
            if (State != TransactionState.Cancelled)
            {
                NotifyCollectionChangedEventArgs args;
                // AnyOrder and CommitOrder describe the change as it happened, with Clear and Move
                // reported as a plain Reset.
                if (order == NotificationOrder.AnyOrder || order == NotificationOrder.CommitOrder)
                {
                    switch (_changeType)
                    {
                        case ListChangeTypes.Add:
                            args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, _newValue, _index);
                            break;
                        case ListChangeTypes.Clear:
                            args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
                            break;
                        case ListChangeTypes.Move:
                            args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
                            break;
                        case ListChangeTypes.Remove:
                            args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, _oldValue, _index);
                            break;
                        case ListChangeTypes.Replace:
                            args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, _newValue, _oldValue, _index);
                            break;
                        default:
                            throw new NotSupportedException("unknown change type");
                    }
                }
                else if (order == NotificationOrder.RollbackOrder)
                {
                    // RollbackOrder describes the undo: Add becomes a Remove of _newValue, Remove
                    // becomes an Add of _oldValue, and Replace swaps which item is passed as new
                    // (first) and old (second).
                    switch (_changeType)
                    {
                        case ListChangeTypes.Add:
                            args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, _newValue, _index);
                            break;
                        case ListChangeTypes.Clear:
                            args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
                            break;
                        case ListChangeTypes.Move:
                            args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
                            break;
                        case ListChangeTypes.Remove:
                            args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, _oldValue, _index);
                            break;
                        case ListChangeTypes.Replace:
                            args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, _oldValue, _newValue, _index);
                            break;
                        default:
                            throw new NotSupportedException("unknown change type");
                    }
                }
                else
                {
                    throw new NotSupportedException("unknown order");
                }
                // The event goes through the list's EnqueueCollectionChanged, so the list itself
                // raises CollectionChanged when the event manager runs the callback.
                _listProxy.EnqueueCollectionChanged(eventManager, this, args);
            }
        }
    }
}
