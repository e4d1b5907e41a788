/*
 * Batches structural edits to cluster models (adding, inserting, removing, renaming elements and
 * changing types) and then rebuilds the data types and default and current values of every
 * affected unplaced tree in one pass. Each edit records its old values, name changes or old type
 * into a ClusterDataTree, and only nodes for clusters and arrays are built, linked from each
 * edited model up through its parents. EndModification calls FinishUpdates, which regenerates
 * types bottom-up and then remaps old values onto the new types, using insertion data where an
 * element is new. Every edit method throws unless it runs between StartModification and
 * EndModification.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Holds the open edit batch between StartModification and EndModification; a single instance
    /// supports only one batch at a time.
    /// </summary>
    public class ClusterDataModifierHelper
    {
        /// <summary>
        /// Builds the ClusterFieldHelper for a model and property symbol; every value read, binding
        /// change and type update in this class goes through a helper made by this factory.
        /// </summary>
        public delegate ClusterFieldHelper FieldHelperFactory(Content model, PropertySymbol symbol);

        /// <summary>
        /// Handed on to each new ClusterDataTree, so the tree and this class build helpers the same
        /// way.
        /// </summary>
        private readonly FieldHelperFactory _fieldHelperFactory;
        /// <summary>
        /// Set by StartModification and cleared by EndModification; every edit method checks it
        /// before touching the tree.
        /// </summary>
        private bool _inModification;
        /// <summary>
        /// Replaced by a fresh tree on each StartModification, so changes from an earlier batch
        /// never carry into the next.
        /// </summary>
        private ClusterDataTree _tree;

        public ClusterDataModifierHelper(FieldHelperFactory fieldHelperFactory)
        {
            _fieldHelperFactory = fieldHelperFactory;
        }

        /// <summary>
        /// Opens a batch and starts an empty change tree; calling it again before EndModification
        /// throws rather than discarding the changes already recorded.
        /// </summary>
        public void StartModification()
        {
            if (_inModification == false)
            {
                _inModification = true;
                _tree = new ClusterDataTree(_fieldHelperFactory);
            }
            else
            {
                throw new InvalidOperationException("we're already in a modification");
            }
        }

        /// <summary>
        /// Applies all recorded changes through FinishUpdates and closes the batch; calling it
        /// without an open batch does nothing.
        /// </summary>
        public void EndModification()
        {
            if (_inModification)
            {
                _tree.FinishUpdates();
                _inModification = false;
            }
        }

        /// <summary>
        /// Appends a model as a new element of the cluster, recording the model's own values first
        /// so they can be copied into the new slot when the batch ends.
        /// </summary>
        public void AddElement(IClusterModel cluster, string elementName, Content model, PropertySymbol symbol)
        {
            if (!_inModification)
            {
                throw new InvalidOperationException(
                    "AddElement must be called in between StartModification and EndModification");
            }

            ClusterFieldHelper fieldHelper = _fieldHelperFactory(model, symbol);
            // The old binding is cleared before values are captured, so the values read below come
            // from the model itself and not from any cluster it was bound to.
            fieldHelper.ClearClusterBinding();
            string oldName = elementName;
            // The name the element actually gets is the one returned by the cluster, which can
            // differ from elementName; elementName is kept as OldName.
            string newName = cluster.UpdateNameIfNecessary(model);
            // Values are captured before the element is added and rebound, because after
            // SetClusterBinding the helper would report the cluster's data instead.
            ClusterChangeData valueData =
                GetValuesAndRemoveAccessors(fieldHelper);
            valueData.Name = newName;
            valueData.OldName = oldName;

            IClusterDataTypeElement newElement = cluster.CreateModelDataTypeElement(model, symbol);
            cluster.AddDataTypeElement(newElement);
            // Rebinding uses newName so the binding targets the element as the cluster named it.
            fieldHelper.SetClusterBinding(cluster, newName);
            _fieldHelperFactory((cluster as ClusterModel), ClusterModel.ValueSymbol);
            // Stored as an insertion on the cluster's node; ClusterDataTreeNodeCluster.CopyData
            // looks it up by Name when it fills the member.
            _tree.AddInsertChange(cluster, valueData);
        }

        /// <summary>
        /// Same sequence as AddElement, but places the element at the given index in the cluster's
        /// element list.
        /// </summary>
        public void InsertElement(IClusterModel cluster, string elementName, Content model, PropertySymbol symbol,
            int index)
        {
            if (!_inModification)
            {
                throw new InvalidOperationException(
                    "AddElement must be called in between StartModification and EndModification");
            }

            ClusterFieldHelper fieldHelper = _fieldHelperFactory(model, symbol);
            fieldHelper.ClearClusterBinding();
            string oldName = elementName;
            string newName = cluster.UpdateNameIfNecessary(model);
            ClusterChangeData valueData =
                GetValuesAndRemoveAccessors(fieldHelper);
            valueData.Name = newName;
            valueData.OldName = oldName;
            // Overrides whatever GetValuesAndRemoveAccessors chose, so in CopyData an inserted
            // element that already has a slot in the old cluster keeps its old data instead of the
            // captured values.
            valueData.PreferNewData = false;

            IClusterDataTypeElement newElement = cluster.CreateModelDataTypeElement(model, symbol);
            cluster.InsertDataTypeElement(index, newElement);
            fieldHelper.SetClusterBinding(cluster, newName);
            _fieldHelperFactory((cluster as ClusterModel), ClusterModel.ValueSymbol);
            _tree.AddInsertChange(cluster, valueData);
        }

        /// <summary>
        /// Takes an element out of the cluster and records its slice of the cluster's values, so
        /// that the same model reinserted elsewhere in the batch can carry that data.
        /// </summary>
        public void RemoveElement(IClusterModel cluster, string elementName, Content model, PropertySymbol symbol,
            string oldName)
        {
            if (!_inModification)
            {
                throw new InvalidOperationException(
                    "RemoveElement must be called in between StartModification and EndModification");
            }

            ClusterFieldHelper fieldHelper = _fieldHelperFactory(model, symbol);
            VisualModel visualModel = model as VisualModel;
            ClusterModel clusterModel = cluster as ClusterModel;

            // Runs only for fields that are not controls, or for controls the cluster still has a
            // binding for; any other call returns without any change.
            if (fieldHelper.IsControl == false
                || clusterModel.BindingManager.HasBinding(visualModel.ToBindable()))
            {
                object defaultValue;
                object currentValue;
                // The element's values are read from the whole cluster's Value and then sliced
                // out, because a bound element's data lives inside the cluster.
                ClusterFieldHelper clusterHelper = _fieldHelperFactory(cluster as ClusterModel, ClusterModel.ValueSymbol);
                GetValues(clusterHelper, out defaultValue, out currentValue);
                ClusterChangeData data = new ClusterChangeData
                {
                    DefaultValue = fieldHelper.GetClusterValue(defaultValue as ICluster),
                    CurrentValue = fieldHelper.GetClusterValue(currentValue as ICluster),
                    Model = model,
                    Name = elementName
                };
                // Removal from the type comes after the values are read; reversing the order would
                // lose the element's slice.
                cluster.RemoveDataTypeElement(elementName);
                fieldHelper.RemoveClusterBinding(cluster);
                // Recorded by model in the tree's removal map; a second removal of the same model
                // in one batch throws because Dictionary.Add rejects duplicate keys.
                _tree.AddRemoveChange(cluster, data);
            }
        }

        /// <summary>
        /// Records a rename of a cluster element and moves the model's binding to the new element
        /// name.
        /// </summary>
        public void RenameElement(IClusterModel cluster, Content model, string oldName, string newName,
            PropertySymbol symbol)
        {
            if (!_inModification)
            {
                throw new InvalidOperationException(
                    "RenameElement must be called in between StartModification and EndModification");
            }

            // If this rename is caused by the containing cluster's Value property being set,
            // then we don't need (and don't want) to change the name of the cluster element.
            if (model is UIModel uiModel && !(symbol is null))
            {
                if (uiModel.GetPropertyExpression(symbol) is ClusterBindingExpression clusterBinding
                    && clusterBinding.Target == newName)
                {
                    // The binding already targets newName, so there is nothing to rename or
                    // rebind.
                    return;
                }
            }

            // The passed newName is replaced by the name the cluster settles on, and that value is
            // used for both the name change and the rebinding.
            newName = cluster.UpdateNameIfNecessary(model);

            _fieldHelperFactory(cluster as ClusterModel, ClusterModel.ValueSymbol);
            // Stored as a new-to-old mapping on the cluster's node so CopyData can find the old
            // slot for a renamed member.
            _tree.AddNameChange(cluster, oldName, newName);

            // Rebinding is skipped when the cluster is not a ClusterModel or no symbol was given;
            // the name change is still recorded.
            if (cluster is ClusterModel clusterModel && symbol != null)
            {
                IPanelBindable visualModel = (model as VisualModel).ToBindable();
                clusterModel.BindingManager.RemoveBinding(visualModel, symbol);
                clusterModel.BindingManager.SetBinding(visualModel, symbol, newName);
            }
        }

        /// <summary>
        /// Records only the cluster's old type; at FinishUpdates, CopyData uses this stored type in
        /// place of the old type it is passed.
        /// </summary>
        public void TypeChange(IClusterModel cluster, ValriTor newType, ValriTor oldType)
        {
            if (!_inModification)
            {
                throw new InvalidOperationException(
                    "TypeChange must be called in between StartModification and EndModification");
            }

            _fieldHelperFactory((cluster as ClusterModel), ClusterModel.ValueSymbol);
            _tree.AddTypeChange(cluster, oldType);
        }

        /// <summary>
        /// Carries one element's identity, its captured values and whether those values should win
        /// over old cluster data; because it is a struct, a failed List.Find returns a copy whose
        /// Model is null, which is how callers detect 'no change'.
        /// </summary>
        private struct ClusterChangeData
        {
            private string _oldName;

            public Content Model { get; set; }

            public PropertySymbol Symbol { get; set; }

            public string Name { get; set; }

            /// <summary>
            /// Falls back to Name when no old name was set, so an unrenamed element reports the
            /// same name for both.
            /// </summary>
            public string OldName
            {
                get => _oldName ?? Name;
                set => _oldName = value;
            }

            public object DefaultValue { get; set; }

            public object CurrentValue { get; set; }

            /// <summary>
            /// When true, CopyData takes DefaultValue and CurrentValue from this record even if the
            /// element has a slot in the old cluster.
            /// </summary>
            public bool PreferNewData { get; set; }
        }

        /// <summary>
        /// Returns the value as is when the type did not change (or the old type is unset) and the
        /// value already fits the new type; otherwise converts it, starting from the old type only
        /// when the value fits that type.
        /// </summary>
        private static object AttemptConversionIfNecessary(object value, ValriTor oldType, ValriTor newType)
        {
            if ((oldType.IsUnset() || newType.Equals(oldType)) && DataServices.IsValueForValriTorForEditTime(value, newType))
            {
                return value;
            }

            return DataServices.IsValueForValriTorForEditTime(value, oldType)
                ? DataServices.TryConvertDataOrDefaultValue(oldType, value, newType)
                : DataServices.TryConvertDataOrDefaultValue(value, newType);
        }

        /// <summary>
        /// Captures a field's default and current values before it is moved into a cluster,
        /// clearing its own binding when it has one, and decides whether those captured values
        /// should take priority.
        /// </summary>
        private ClusterChangeData GetValuesAndRemoveAccessors(ClusterFieldHelper fieldHelper)
        {
            // A control being reparented inside the active composite transaction has its values
            // held in reparenting storage; those are used first and marked preferred.
            if (fieldHelper.IsControl)
            {
                VisualModel model = fieldHelper.Model as VisualModel;
                ReparentingValueStorageTag
                    reparentingValueStorage = ReparentingValueStorageHelpers.GetReparentingValueStorage(
                        model.TransactionManager.ActiveCompositeTransaction, model);

                if (reparentingValueStorage != null)
                {
                    // DataValueSerializer.UnsetValue in storage is translated to
                    // ClusterFieldHelper.UnsetValue, the marker the rest of this class tests
                    // against.
                    return new ClusterChangeData
                    {
                        Model = model,
                        Symbol = fieldHelper.Symbol,
                        CurrentValue = reparentingValueStorage.CurrentValue != DataValueSerializer.UnsetValue
                            ? reparentingValueStorage.CurrentValue
                            : ClusterFieldHelper.UnsetValue,
                        DefaultValue = reparentingValueStorage.DefaultValue != DataValueSerializer.UnsetValue
                            ? reparentingValueStorage.DefaultValue
                            : ClusterFieldHelper.UnsetValue,
                        PreferNewData = true
                    };
                }
            }

            // Bound fields prefer their captured data; unbound fields let old cluster data win
            // when a slot exists.
            ClusterChangeData valueData = new ClusterChangeData()
            {
                Model = fieldHelper.Model,
                Symbol = fieldHelper.Symbol,
                PreferNewData = fieldHelper.IsBound
            };

            // A field that cannot be bound supplies its own current and default values directly.
            if (fieldHelper.IsBindable == false)
            {
                valueData.CurrentValue = fieldHelper.CurrentValue;
                valueData.DefaultValue = fieldHelper.DefaultValue;
            }
            else if (fieldHelper.IsBound)
            {
                // Values are read before ClearBinding, since once the binding is cleared the
                // helper no longer reports the bound data.
                valueData.CurrentValue = fieldHelper.CurrentValue;
                valueData.DefaultValue = fieldHelper.DefaultValue;
                fieldHelper.ClearBinding();
            }
            else
            {
                // An unbound field takes its data from its parent: a cluster parent yields the
                // field's slice of the cluster value, and an array parent leaves both values null.
                Content parent = fieldHelper.Parent;
                IClusterModel parentCluster = parent as IClusterModel;
                IArrayModel parentArray = parent as IArrayModel;

                if (parentCluster != null)
                {
                    GetValues(fieldHelper.Model, null, out object defaultValue, out object currentValue);
                    valueData.DefaultValue = defaultValue;
                    valueData.CurrentValue = currentValue;
                }
                else if (parentArray == null)
                {
                    // With no cluster or array parent, only the raw property value is available,
                    // so the default is marked unset.
                    valueData.CurrentValue = fieldHelper.Model.GetPropertyValue(fieldHelper.Symbol);
                    valueData.DefaultValue = ClusterFieldHelper.UnsetValue;
                }
            }

            return valueData;
        }

        /// <summary>
        /// Builds a helper for the model and symbol and reads values through it; a null symbol is
        /// passed on to the factory as is.
        /// </summary>
        private void GetValues(Content model, PropertySymbol symbol, out object defaultValue, out object currentValue)
        {
            ClusterFieldHelper helper = _fieldHelperFactory(model, symbol);
            GetValues(helper, out defaultValue, out currentValue);
        }

        /// <summary>
        /// Reads a field's default and current values, starting both as UnsetValue so any branch
        /// that finds nothing leaves them unset.
        /// </summary>
        private void GetValues(ClusterFieldHelper helper, out object defaultValue, out object currentValue)
        {
            defaultValue = ClusterFieldHelper.UnsetValue;
            currentValue = ClusterFieldHelper.UnsetValue;

            // A non-bindable field has only a current value; its default stays unset.
            if (helper.IsBindable == false)
            {
                currentValue = helper.CurrentValue;
            }
            else if (helper.IsBound)
            {
                defaultValue = helper.DefaultValue;
                currentValue = helper.CurrentValue;
            }
            else
            {
                // An unbound field with a ClusterModel parent is resolved recursively: the
                // parent's own values are read the same way and this field's slice is taken from
                // them. For a field inside cluster B inside cluster A, B's values come from A's,
                // then the field's from B's.
                Content parent = helper.Parent;
                ClusterModel parentCluster = parent as ClusterModel;
                IArrayModel parentArray = parent as IArrayModel;

                if (parentCluster != null)
                {
                    if (helper.IsBindable)
                    {
                        GetValues(parentCluster, ClusterModel.ValueSymbol, out object clusterValue, out object clusterCurrentValue);
                        defaultValue = helper.GetClusterValue(clusterValue as ICluster);
                        currentValue = helper.GetClusterValue(clusterCurrentValue as ICluster);
                    }
                    else
                    {
                        currentValue = helper.GetClusterValue(null);
                    }
                }
            }
        }

        /// <summary>
        /// Records per-batch changes as a forest of nodes for the edited clusters and arrays plus
        /// their cluster and array ancestors, and replays them in FinishUpdates.
        /// </summary>
        private sealed class ClusterDataTree
        {
            /// <summary>
            /// Used to build the helper for each node that AddModelAndAncestors creates.
            /// </summary>
            private readonly FieldHelperFactory _fieldHelperFactory;
            /// <summary>
            /// Removed elements keyed by model; GetChangeData takes an entry out when the same
            /// model is inserted again.
            /// </summary>
            private readonly Dictionary<Content, ClusterChangeData> _removedChanges = new Dictionary<Content, ClusterChangeData>();
            /// <summary>
            /// Insertions per cluster node, handed to the node by SetupDataTreeNode before its
            /// CopyData runs.
            /// </summary>
            private readonly Dictionary<ClusterDataTreeNode, List<ClusterChangeData>> _changes = new Dictionary<ClusterDataTreeNode, List<ClusterChangeData>>();
            /// <summary>
            /// Only cluster models are recorded here, so repeated edits on one cluster reuse its
            /// node; array nodes are not cached.
            /// </summary>
            private readonly Dictionary<IClusterModel, ClusterDataTreeNode> _addNodes = new Dictionary<IClusterModel, ClusterDataTreeNode>();
            /// <summary>
            /// Root nodes for unplaced models; FinishUpdates processes only these roots and reaches
            /// the rest through their children.
            /// </summary>
            private readonly List<ClusterDataTreeNode> _topNodes = new List<ClusterDataTreeNode>();

            public ClusterDataTree(FieldHelperFactory fieldHelperFactory)
            {
                _fieldHelperFactory = fieldHelperFactory;
            }

            /// <summary>
            /// Adds an insertion to the cluster's node, building the node and its ancestors on
            /// first use.
            /// </summary>
            public void AddInsertChange(IClusterModel model, ClusterChangeData change)
            {
                if (!_addNodes.TryGetValue(model, out ClusterDataTreeNode node))
                {
                    node = AddModelAndAncestors(model as Content);
                }

                if (!_changes.TryGetValue(node, out List<ClusterChangeData> changes))
                {
                    changes = new List<ClusterChangeData>();
                    _changes[node] = changes;
                }

                // Several insertions can pile up on one node; CopyData picks one per member by
                // Name.
                changes.Add(change);

                // If this node is going to set its value and is contained by a node that will set its value later,
                // make the containing node set its value after subsequent nodes to avoid resetting the value.
                if (change.CurrentValue != ClusterFieldHelper.UnsetValue
                    && FindTopTreeNode(node, out ClusterDataTreeNode topNode))
                {
                    topNode.MustSetCurrentValue = true;
                }
            }

            /// <summary>
            /// Makes sure nodes exist for both the cluster and, when the removed model is itself a
            /// cluster, for that model, then stores the removal data by model.
            /// </summary>
            public void AddRemoveChange(IClusterModel model, ClusterChangeData change)
            {
                if (!_addNodes.TryGetValue(model, out _))
                {
                    AddModelAndAncestors(model as Content);
                }

                if (change.Model is IClusterModel c && !_addNodes.TryGetValue(c, out _))
                {
                    // The element being removed might be a cluster if we're removing an entire element from an array.
                    AddModelAndAncestors(change.Model);
                }

                // Throws if the same model was already removed in this batch.
                _removedChanges.Add(change.Model, change);
            }

            /// <summary>
            /// Adds a rename to the cluster's node, creating the node and its ancestors if needed.
            /// </summary>
            public void AddNameChange(IClusterModel model, string oldName, string newName)
            {
                if (!_addNodes.TryGetValue(model, out ClusterDataTreeNode node))
                {
                    node = AddModelAndAncestors(model as Content);
                }

                node.AddNameChange(oldName, newName);
            }

            /// <summary>
            /// Stores the old type on the cluster's node; a later call for the same cluster
            /// overwrites an earlier one.
            /// </summary>
            public void AddTypeChange(IClusterModel model, ValriTor oldType)
            {
                if (!_addNodes.TryGetValue(model, out ClusterDataTreeNode node))
                {
                    node = AddModelAndAncestors(model as Content);
                }

                node.OldType = oldType;
            }

            /// <summary>
            /// For each root whose helper contributes to the cluster type, rebuilds the types of
            /// its subtree and remaps old values onto them; roots that do not contribute are left
            /// untouched.
            /// </summary>
            public void FinishUpdates()
            {
                foreach (ClusterDataTreeNode node in _topNodes)
                {
                    if (node.FieldHelper.ContributesToClusterType)
                    {
                        // Runs first so array nodes capture their DefaultElementValue before any
                        // type changes.
                        node.PreModifyUpdate();

                        // Old values and whether a current value had been set are captured before
                        // ResetToDefault clears them.
                        object oldDefault = node.FieldHelper.DefaultValue;
                        object oldCurrent = node.FieldHelper.CurrentValue;
                        bool hadCurrentValueSet = node.FieldHelper.IsCurrentValueSet;

                        node.FieldHelper.ResetToDefault();

                        // Read after the reset but before UpdateModelDataType, so it still holds
                        // the pre-edit type.
                        ValriTor oldFieldType = node.FieldHelper.DataType;

                        // Rebuilds every node's type bottom-up, so the root's type reflects all
                        // nested edits.
                        UpdateModelDataType(node);

                        ValriTor newFieldType = node.GetCurrentType();

                        // The field keeps its old type only when that type is a typedef and the
                        // new type is assignable to it; in every other case the new type is
                        // written.
                        if (oldFieldType.IsAssignableFrom(newFieldType) == false || oldFieldType.IsTypedef() == false)
                        {
                            node.FieldHelper.DataType = newFieldType;
                        }

                        // Insertions must be attached before CopyData, which searches them by
                        // name.
                        SetupDataTreeNode(node);

                        // CopyData walks the subtree alongside the old values and produces values
                        // shaped for the new type.
                        node.CopyData(oldDefault, oldCurrent, out object newDefault, out object newCurrent, newFieldType,
                            oldFieldType);

                        node.FieldHelper.DefaultValue = newDefault;

                        // A current value is written back only if one existed before the edit or
                        // an insertion flagged the root with MustSetCurrentValue; otherwise the
                        // field stays at its new default.
                        if (hadCurrentValueSet || node.MustSetCurrentValue)
                        {
                            node.FieldHelper.CurrentValue = newCurrent;
                        }

                        // Passes the pre-edit type so bindings can be brought up to date for the
                        // new layout.
                        node.PostModifyUpdate(oldFieldType);
                    }
                }
            }

            /// <summary>
            /// Calls UpdateDataType on each node in the subtree in post-order, so every parent
            /// regenerates its type after all of its children.
            /// </summary>
            private void UpdateModelDataType(ClusterDataTreeNode node)
            {
                IEnumerable<ClusterDataTreeNode> nodesInUpdateOrder = PostOrderTraversal(node);

                foreach (ClusterDataTreeNode childNode in nodesInUpdateOrder)
                {
                    childNode.UpdateDataType();
                }
            }

            /// <summary>
            /// Children are pushed after their parent is recorded, so popping the order stack gives
            /// every child before its parent. Data types are then rebuilt bottom-up, and each
            /// parent's GetNewValriTor sees its children's new types.
            /// </summary>
            private IEnumerable<ClusterDataTreeNode> PostOrderTraversal(ClusterDataTreeNode topNode)
            {
                // Nodes waiting to be visited; the traversal is iterative, so deep trees do not
                // grow the call stack.
                Stack<ClusterDataTreeNode> stack = new Stack<ClusterDataTreeNode>();
                stack.Push(topNode);
                Stack<ClusterDataTreeNode> order = new Stack<ClusterDataTreeNode>();

                while (stack.Any())
                {
                    ClusterDataTreeNode currentNode = stack.Pop();
                    order.Push(currentNode);

                    foreach (ClusterDataTreeNode child in currentNode.Children)
                    {
                        stack.Push(child);
                    }
                }

                // Enumerating a Stack yields the last node pushed first. For root A with children
                // B and C, and D under B, nodes are recorded A, C, B, D and so come out D, B, C,
                // A.
                return order;
            }

            /// <summary>
            /// Returns the node for a cluster or array model, creating it and linking it under its
            /// parent's node recursively; any other model, including a null one, yields null and
            /// stops the climb.
            /// </summary>
            private ClusterDataTreeNode AddModelAndAncestors(Content model)
            {
                // The helper is made with a null symbol; its Parent drives the upward recursion
                // below.
                ClusterFieldHelper helper = _fieldHelperFactory(model, null);

                IClusterModel clusterModel = model as IClusterModel;
                IArrayModel arrayModel = model as IArrayModel;

                ClusterDataTreeNode node;

                if (clusterModel != null)
                {
                    // An existing cluster node is returned without relinking, so a cluster reached
                    // twice is added to its parent only once.
                    if (_addNodes.TryGetValue(clusterModel, out node))
                    {
                        return node;
                    }

                    node = new ClusterDataTreeNodeCluster(this, model, helper);
                    _addNodes.Add(clusterModel, node);
                }
                else if (arrayModel != null)
                {
                    // Array nodes are always new and are not stored in _addNodes.
                    node = new ClusterDataTreeNodeArray(this, model, helper);
                }
                else
                {
                    return null;
                }

                // The parent chain is built before this node is linked, so each node is attached
                // to its parent's node as soon as it is created.
                Content parent = helper.Parent;
                ClusterDataTreeNode parentNode = AddModelAndAncestors(parent);
                node.Parent = parentNode;

                // A child is keyed by its helper's Name in the parent; a second child with the
                // same name makes Dictionary.Add throw.
                if (parentNode != null)
                {
                    parentNode.AddChild(node);
                }
                else if (node.Model.State == ElementState.Unplaced) // don't need to update nodes that are already placed
                {
                    // Only unplaced roots are queued; a placed root and its subtree get a node but
                    // FinishUpdates never visits them.
                    _topNodes.Add(node);
                }

                return node;
            }

            /// <summary>
            /// Climbs Parent links until it finds a node in _topNodes; it returns false when the
            /// chain ends without one, such as for a placed root.
            /// </summary>
            private bool FindTopTreeNode(ClusterDataTreeNode node, out ClusterDataTreeNode topNode)
            {
                topNode = null;
                if (node == null)
                {
                    return false;
                }

                if (_topNodes.Contains(node))
                {
                    topNode = node;
                    return true;
                }

                return FindTopTreeNode(node.Parent, out topNode);
            }

            /// <summary>
            /// Swaps an insertion for the removal record of the same model and deletes that record,
            /// so each removal is used at most once; if none exists the insertion is returned as
            /// is.
            /// </summary>
            public ClusterChangeData GetChangeData(ClusterChangeData change)
            {
                if (_removedChanges.TryGetValue(change.Model, out ClusterChangeData removedValue))
                {
                    _removedChanges.Remove(change.Model);
                    return removedValue;
                }

                return change;
            }

            /// <summary>
            /// Attaches this node's recorded insertions, or an empty list, so CopyData can search
            /// Insertions without a null check.
            /// </summary>
            public void SetupDataTreeNode(ClusterDataTreeNode node)
            {
                if (!_changes.TryGetValue(node, out List<ClusterChangeData> insertions))
                {
                    insertions = new List<ClusterChangeData>();
                }

                node.SetInsertions(insertions ?? new List<ClusterChangeData>());
            }
        }

        /// <summary>
        /// Base for nodes that rebuild a cluster or array type from their children and copy old
        /// values into the new shape.
        /// </summary>
        private abstract class ClusterDataTreeNode
        {
            /// <summary>
            /// Children keyed by element name; CopyData matches members to children through these
            /// names.
            /// </summary>
            protected readonly Dictionary<string, ClusterDataTreeNode> DataNodes
                = new Dictionary<string, ClusterDataTreeNode>();

            /// <summary>
            /// Keyed by the new name with the old name as value, because CopyData walks the new
            /// members and needs to find where each came from.
            /// </summary>
            protected readonly Dictionary<string, string> NameChanges = new Dictionary<string, string>();

            /// <summary>
            /// OldType starts unset, which tells CopyData to use the old type it is passed.
            /// </summary>
            public ClusterDataTreeNode(ClusterDataTree tree, Content model, ClusterFieldHelper fieldHelper)
            {
                Tree = tree;
                Model = model;
                FieldHelper = fieldHelper;
                OldType = ValriTor.Unset;
            }

            public ClusterDataTree Tree { get; private set; }

            public ClusterDataTreeNode Parent { get; set; }

            public Content Model { get; private set; }

            public ClusterFieldHelper FieldHelper { get; private set; }

            public string Name
            {
                get { return FieldHelper.Name; }
            }

            /// <summary>
            /// Set on a root by AddInsertChange so FinishUpdates writes the current value even when
            /// none was set before.
            /// </summary>
            public bool MustSetCurrentValue { get; set; }

            /// <summary>
            /// When set, overrides the oldType argument in CopyData.
            /// </summary>
            public ValriTor OldType { get; set; }

            public void AddNameChange(string oldName, string newName)
            {
                // Renaming two elements to the same new name in one batch throws here.
                NameChanges.Add(newName, oldName);
            }

            public void SetInsertions(List<ClusterChangeData> insertions)
            {
                Insertions = insertions;
            }

            public void AddChild(ClusterDataTreeNode child)
            {
                DataNodes.Add(child.Name, child);
            }

            /// <summary>
            /// Computes this node's type from the model and its children's types; callers must
            /// update children first.
            /// </summary>
            public abstract ValriTor GetNewValriTor();

            /// <summary>
            /// The type currently stored on the model.
            /// </summary>
            public abstract ValriTor GetCurrentType();

            /// <summary>
            /// Produces the new default and current values from the old ones and returns a function
            /// that repeats the same mapping for any other old value, used when array elements and
            /// nested values are remapped.
            /// </summary>
            public abstract Func<object, bool, object> CopyData(
                object oldDefault, object oldCurrent,
                out object newDefault, out object newCurrent,
                ValriTor newType, ValriTor oldType);

            /// <summary>
            /// Null until SetupDataTreeNode runs; CopyData depends on that call having happened.
            /// </summary>
            protected List<ClusterChangeData> Insertions { get; set; }

            public IEnumerable<ClusterDataTreeNode> Children
            {
                get { return DataNodes.Values; }
            }

            /// <summary>
            /// Writes the result of GetNewValriTor back to the model.
            /// </summary>
            public abstract void UpdateDataType();

            /// <summary>
            /// Recurses through the whole subtree so every array node can capture its state before
            /// types change.
            /// </summary>
            public virtual void PreModifyUpdate()
            {
                foreach (ClusterDataTreeNode node in Children)
                {
                    node.PreModifyUpdate();
                }
            }

            /// <summary>
            /// Runs after values are copied and receives the type the node had before the edit.
            /// </summary>
            public abstract void PostModifyUpdate(ValriTor oldType);
        }

        /// <summary>
        /// Node for a cluster model; its CopyData maps each member of the new type to old data,
        /// insertion data or a default.
        /// </summary>
        private sealed class ClusterDataTreeNodeCluster : ClusterDataTreeNode
        {
            public ClusterDataTreeNodeCluster(
                ClusterDataTree tree,
                Content model,
                ClusterFieldHelper fieldHelper) : base(tree, model, fieldHelper)
            {
            }

            /// <summary>
            /// Builds new default and current clusters member by member. With old names [x, y], a
            /// rename y to z and new members [z, w], member z finds old index 1 through NameChanges
            /// while w finds none and is filled from its insertion or a default. When oldDefault is
            /// UnneededValue, no default is built and UnneededValue is returned instead.
            /// </summary>
            public override Func<object, bool, object> CopyData(
                object oldDefault, object oldCurrent,
                out object newDefault, out object newCurrent,
                ValriTor newType, ValriTor oldType)
            {
                ICluster oldDefaultCluster = oldDefault as ICluster;
                ICluster oldCurrentCluster = oldCurrent as ICluster;

                // Member names of the new type, in order; they name both result clusters and the
                // clusters the returned function builds.
                List<string> newNames = newType.GetMembers().Select(member => member.GetName()).ToList();

                // A type recorded through TypeChange wins over the one passed in.
                if (OldType.IsUnset() == false)
                {
                    oldType = OldType;
                }

                ICluster newDefaultCluster = new DynamicCluster(newNames);
                ICluster newCurrentCluster = new DynamicCluster(newNames);
                // Old member types by position, empty when the old type is not a cluster;
                // positions past the end read as unset below.
                ValriTor[] oldTypes = oldType.IsCluster()
                    ? oldType.GetFields().Select(t => t.GetDataType()).ToArray()
                    : new ValriTor[0];

                // Old names are read only when the old current value is a cluster and the old
                // default is a cluster or UnneededValue; otherwise the list is empty and every
                // member is treated as new.
                var oldNames = ((oldDefaultCluster == null && oldDefault != ClusterFieldHelper.UnneededValue) || oldCurrentCluster == null)
                    ? new List<string>()
                    : oldCurrentCluster.Names;
                // Position in the new cluster, advanced once per member.
                var index = 0;

                // One remapping function per new member position, combined at the end into the
                // returned function.
                var memberProcesses = new Dictionary<int, Func<object, bool, object>>();
                foreach (ValriTor member in newType.GetMembers())
                {
                    ValriTor memberType = member.GetDataType();
                    string name = member.GetName();
                    object currentOldElement = null;
                    object oldDefaultElement = null;
                    object newDefaultElement = null;
                    object newCurrentElement = null;

                    string oldName;
                    // A member with no recorded rename is looked up under its own name.
                    if (NameChanges.TryGetValue(name, out oldName) == false)
                    {
                        oldName = name;
                    }

                    // -1 means the member has no slot in the old cluster.
                    int oldIndex = oldNames.FindIndex(str => str == oldName);

                    // These four delegates are captured by modifyProcedure and decide, for this
                    // member, where later remappings get their data.
                    Func<ICluster, object> getDataFromOldClusterProcedure = null;
                    Func<object, bool, object> childConvertProcedure = null;
                    Func<bool, object> getDataFromChangeDataProcedure = null;
                    Func<object, object> correctUnsetValue = null;

                    ValriTor currentOldElementType = ValriTor.Unset;

                    // True for members backed by a nested cluster or array node; their values come
                    // from the child's CopyData and are stored without conversion.
                    bool wasInChildNode = false;
                    if (DataNodes.TryGetValue(name, out var childNode))
                    {
                        // Cleared when insertion data supplies this member directly, skipping the
                        // child's own CopyData.
                        bool performModificationHere = true;
                        if (oldIndex >= 0)
                        {
                            // The old default slice is skipped when the caller does not need
                            // defaults.
                            if (oldDefault != ClusterFieldHelper.UnneededValue)
                            {
                                oldDefaultElement = oldDefaultCluster[oldIndex];
                            }

                            currentOldElement = oldCurrentCluster[oldIndex];
                            // Old element type by position, unset when the old type listed fewer
                            // fields.
                            currentOldElementType = oldIndex < oldTypes.Length ? oldTypes[oldIndex] : ValriTor.Unset;
                        }
                        else
                        {
                            // disconnected control in cluster
                            oldDefaultElement = oldDefaultElement == ClusterFieldHelper.UnneededValue
                                ? ClusterFieldHelper.UnneededValue
                                : ClusterFieldHelper.UnsetValue;
                            // With no old slot, both old values become unset markers, or stay
                            // UnneededValue, before insertion data is checked.
                            currentOldElement = currentOldElement == ClusterFieldHelper.UnneededValue
                                ? ClusterFieldHelper.UnneededValue
                                : ClusterFieldHelper.UnsetValue;

                            // Check if we have a change from binding/unbinding the control to a cluster.
                            // If there is a change, we should prefer that data.
                            var changeData = Insertions.Find(data => data.Name == name);
                            // A struct copy with a null Model means no insertion matched this
                            // name.
                            if (changeData.Model != null && changeData.PreferNewData)
                            {
                                // Insertion values are taken only when they fit the member type at
                                // edit time; values that do not fit fall through to the child's
                                // own CopyData.
                                if (oldDefaultElement != ClusterFieldHelper.UnneededValue &&
                                    DataServices.IsValueForValriTorForEditTime(changeData.DefaultValue, memberType))
                                {
                                    newDefaultElement = changeData.DefaultValue;
                                    performModificationHere = false;
                                }

                                // Current and default are judged separately, so one can come from
                                // the insertion and the other be derived.
                                if (currentOldElement != ClusterFieldHelper.UnneededValue
                                    && DataServices.IsValueForValriTorForEditTime(changeData.CurrentValue, memberType))
                                {
                                    newCurrentElement = changeData.CurrentValue;
                                    performModificationHere = false;
                                }
                                else if (performModificationHere == false && currentOldElement != ClusterFieldHelper.UnneededValue)
                                {
                                    // If we're not performing modification here, we still need to ensure we have a valid value.
                                    // If the default value from the change is valid data, we assign it to the current value.
                                    newCurrentElement = newDefaultElement;
                                }
                            }
                        }

                        // The child gets its insertions attached first, then converts its old
                        // slice; its returned function is reused by modifyProcedure.
                        if (performModificationHere)
                        {
                            Tree.SetupDataTreeNode(childNode);
                            childConvertProcedure = childNode.CopyData(
                                oldDefault == ClusterFieldHelper.UnneededValue
                                    ? ClusterFieldHelper.UnneededValue
                                    : oldDefaultElement,
                                currentOldElement, out newDefaultElement, out newCurrentElement, memberType,
                                currentOldElementType);
                        }

                        wasInChildNode = true;

                        // A literal child is given its new current value directly as well as
                        // through the parent's cluster.
                        if (childNode.FieldHelper.IsLiteral)
                        {
                            childNode.FieldHelper.CurrentValue = newCurrentElement;
                        }
                        if (oldIndex >= 0)
                        {
                            // The captured oldIndex lets later remappings read the same old slot
                            // from any old cluster value.
                            getDataFromOldClusterProcedure = oldCluster => oldCluster[oldIndex];
                        }
                    }
                    else
                    {
                        // Plain member with an old slot: both old values are converted to the
                        // member type when the type changed or the values do not fit.
                        if (oldIndex >= 0)
                        {
                            currentOldElementType = oldIndex < oldTypes.Length ? oldTypes[oldIndex] : ValriTor.Unset;
                            if (oldDefault != ClusterFieldHelper.UnneededValue)
                            {
                                oldDefaultElement = AttemptConversionIfNecessary(oldDefaultCluster[oldIndex], currentOldElementType, memberType);
                            }

                            currentOldElement = AttemptConversionIfNecessary(oldCurrentCluster[oldIndex], currentOldElementType, memberType);

                            getDataFromOldClusterProcedure =
                                oldCluster => AttemptConversionIfNecessary(oldCluster[oldIndex], currentOldElementType, memberType);
                        }
                        else
                        {
                            currentOldElement = currentOldElement == ClusterFieldHelper.UnneededValue
                                ? ClusterFieldHelper.UnneededValue
                                : ClusterFieldHelper.UnsetValue;
                            oldDefaultElement = oldDefaultElement == ClusterFieldHelper.UnneededValue
                                ? ClusterFieldHelper.UnneededValue
                                : ClusterFieldHelper.UnsetValue;
                        }

                        // Insertion lookup by the new member name, done whether or not an old slot
                        // exists.
                        var changeData = Insertions.Find(data => data.Name == name);
                        if (changeData.Model != null)
                        {
                            // New members, and members whose insertion prefers its own data, take
                            // the insertion values; GetChangeData can substitute the removal
                            // record of the same model.
                            if (oldIndex < 0 || changeData.PreferNewData)
                            {
                                // if we prefer new cluster, don't actually do anything with current old element!
                                changeData = Tree.GetChangeData(changeData); // pop it off the changelist

                                newDefaultElement = oldDefault == ClusterFieldHelper.UnneededValue
                                    ? ClusterFieldHelper.UnneededValue
                                    : changeData.DefaultValue;

                                // When the insertion has no current value, its default is used as
                                // the current value.
                                newCurrentElement = changeData.CurrentValue != DataValueSerializer.UnsetValue
                                    ? changeData.CurrentValue
                                    : changeData.DefaultValue;

                                // Copied into locals so the delegate below keeps these values
                                // after changeData is reused.
                                object newCurrentFromChange = (changeData.CurrentValue != DataValueSerializer.UnsetValue) ? changeData.CurrentValue : changeData.DefaultValue;
                                object newDefaultFromChange = changeData.DefaultValue;
                                getDataFromChangeDataProcedure = isDefault => isDefault ? newDefaultFromChange : newCurrentFromChange;
                            }
                            else
                            {
                                // Existing members that do not prefer new data keep their old
                                // values, but the insertion is still passed to GetChangeData so a
                                // matching removal record is consumed.
                                changeData = Tree.GetChangeData(changeData); // pop it off the changelist

                                newDefaultElement = oldDefault == ClusterFieldHelper.UnneededValue
                                    ? ClusterFieldHelper.UnneededValue
                                    : oldDefaultElement;

                                newCurrentElement = currentOldElement;
                            }
                        }
                        else
                        {
                            // No insertion: the converted old values are carried over.
                            if (oldDefault != ClusterFieldHelper.UnneededValue)
                            {
                                newDefaultElement = oldDefaultElement;
                            }
                            newCurrentElement = currentOldElement;
                        }

                        // Any default still unset or not valid for the member type is replaced by
                        // the type's default value.
                        if (oldDefault != ClusterFieldHelper.UnneededValue)
                        {
                            if (newDefaultElement == ClusterFieldHelper.UnsetValue
                                || DataServices.IsValueForValriTorForEditTime(newDefaultElement,
                                    member.GetDataType()) == false)
                            {
                                newDefaultElement = member.GetDataType().CreateDefaultValue();
                            }
                        }
                        // The current value uses CreateDefaultValueOrNullIfNone, so it can end up
                        // null where the default could not.
                        if(newCurrentElement == ClusterFieldHelper.UnsetValue
                            || DataServices.IsValueForValriTorForEditTime(newCurrentElement, member.GetDataType()) == false)
                        {
                            newCurrentElement = member.GetDataType().CreateDefaultValueOrNullIfNone();
                        }

                        // Used by later remappings: data that is unset or cannot convert becomes
                        // the member type's default, anything else is converted to the member
                        // type.
                        correctUnsetValue = data =>
                            (data == ClusterFieldHelper.UnsetValue || DataServices.CanConvertData(data, memberType) == false)
                                ? memberType.CreateDefaultValue()
                                : DataServices.ConvertData(data, memberType);
                    }

                    object memberTemp;
                    // Values are stored as is for child-backed members and for members whose type
                    // is unchanged apart from modifiers; other values are converted first.
                    if (wasInChildNode || (!ValriTorExtensions.IsUnset(currentOldElementType)
                        && currentOldElementType.EqualsWithoutModifiers(memberType)))
                    {
                        newDefaultCluster[index] = newDefaultElement;
                        newCurrentCluster[index] = newCurrentElement;
                    }
                    else
                    {
                        // Conversion is tried and the unconverted value kept when it fails.
                        if (oldDefault != ClusterFieldHelper.UnneededValue)
                        {
                            newDefaultCluster[index] = DataServices.TryConvertData(newDefaultElement, memberType, out memberTemp) 
                                ? memberTemp : newDefaultElement;
                        }
                        newCurrentCluster[index] = DataServices.TryConvertData(newCurrentElement, memberType, out memberTemp)
                            ? memberTemp : newCurrentElement;
                    }

                    // Replays this member's decision for one old cluster value: a child function
                    // takes precedence, then insertion data, then the old slot, with plain members
                    // corrected when the result does not fit the type.
                    Func<object, bool, object> modifyProcedure = (oldCluster, isDefault) =>
                    {
                        object oldData = null;

                        // oldCluster is cast to ICluster here, so the returned function expects a
                        // cluster or null.
                        if (getDataFromOldClusterProcedure != null)
                        {
                            oldData = getDataFromOldClusterProcedure((ICluster)oldCluster);
                        }

                        if (childConvertProcedure != null)
                        {
                            return childConvertProcedure(oldData, isDefault);
                        }

                        // Stays null when neither insertion data nor an old slot exists for the
                        // member.
                        object newData = null;
                        if (getDataFromChangeDataProcedure != null)
                        {
                            newData = getDataFromChangeDataProcedure(isDefault);
                        }
                        else
                        {
                            newData = oldData;
                        }

                        // Only plain members have correctUnsetValue; child-backed data is returned
                        // unchanged.
                        if (null != correctUnsetValue && !DataServices.IsValueForValriTorForEditTime(newData, member.GetDataType()))
                        {
                            newData = correctUnsetValue(newData);
                        }
                        return newData;
                    };

                    // Keyed by new position, so each function fills the matching slot of the
                    // cluster built later.
                    memberProcesses.Add(index, modifyProcedure);
                    index++;
                }

                // UnneededValue is passed through unchanged so that callers that never asked for a
                // default do not receive one.
                if (oldDefault != ClusterFieldHelper.UnneededValue)
                {
                    newDefault = newDefaultCluster;
                }
                else
                {
                    newDefault = ClusterFieldHelper.UnneededValue;
                }
                newCurrent = newCurrentCluster;

                // The returned function builds a fresh cluster with the new names and fills each
                // position from its member function.
                Func<object, bool, object> overallProcesses = (oldData, isDefault) =>
                {
                    DynamicCluster cluster = new DynamicCluster(newNames);
                    foreach (KeyValuePair<int, Func<object,bool,object>> entry in memberProcesses)
                    {
                        int key = entry.Key;
                        Func<object,bool,object> value = entry.Value;
                        cluster[key] = value(oldData, isDefault);
                    }
                    return cluster;
                };
                return overallProcesses;
            }

            /// <summary>
            /// Asks the cluster model to generate its type from its current elements.
            /// </summary>
            public override ValriTor GetNewValriTor()
            {
                return (Model as IClusterModel).GenerateDataType();
            }

            public override ValriTor GetCurrentType()
            {
                return (Model as IClusterModel).ClusterType;
            }

            /// <summary>
            /// Stores the regenerated type as the cluster's ClusterType.
            /// </summary>
            public override void UpdateDataType()
            {
                (Model as IClusterModel).ClusterType = GetNewValriTor();
            }

            public override void PreModifyUpdate()
            {
                base.PreModifyUpdate();
            }

            /// <summary>
            /// Only a ClusterModel gets its value accessors updated; this does not forward the call
            /// to child nodes.
            /// </summary>
            public override void PostModifyUpdate(ValriTor oldType)
            {
                if (Model is ClusterModel cluster)
                {
                    ClusterBindingManager.UpdateValueAccessors(cluster, oldType);
                }
            }

            /// <summary>
            /// True for a root node, or for a node whose parent is an array that is itself a root.
            /// </summary>
            private bool IsTopMostClusterInTree
            {
                get
                {
                    return Parent == null ||
                           (Parent as ClusterDataTreeNodeArray != null && Parent.Parent == null);
                }
            }
        }

        /// <summary>
        /// Node for an array model; it has one child node for the element and maps every element of
        /// old arrays through that child.
        /// </summary>
        private sealed class ClusterDataTreeNodeArray : ClusterDataTreeNode
        {
            public ClusterDataTreeNodeArray(
                ClusterDataTree tree,
                Content model,
                ClusterFieldHelper fieldHelper) : base(tree, model, fieldHelper)
            {
            }

            /// <summary>
            /// The array's DefaultElementValue, captured by PreModifyUpdate before the type is
            /// rebuilt, used as the old element data.
            /// </summary>
            private object _oldDefaultElementValue;

            /// <summary>
            /// Rebuilds the element through the child's CopyData, updates the array's default
            /// element and then remaps whole old arrays element by element.
            /// </summary>
            public override Func<object, bool, object> CopyData(
                object oldDefault,
                object oldCurrent,
                out object newDefault,
                out object newCurrent,
                ValriTor newType,
                ValriTor oldType)
            {
                Func<object, bool, object> elementProcedure;

                IArrayModel arrayModel = Model as IArrayModel;

                // A type recorded through TypeChange wins over the one passed in.
                if (OldType.IsUnset() == false)
                {
                    oldType = OldType;
                }

                // The old element type is Void whenever the old type is void, unset or not an
                // array.
                ValriTor oldElementType =
                    oldType.IsVoid() || oldType.IsUnset() || oldType.IsArray() == false
                        ? SolvaNia.Void
                        : oldType.GetElementTypeUsingEphemeral();
                // The representation type is set to the new type before the child's data is
                // copied.
                arrayModel.RepresentationType = newType;

                // The first child is taken as the element node; the branches below expect one to
                // exist.
                var childNode = GetChild();
                Tree.SetupDataTreeNode(childNode);
                ValriTor newElementType = newType.GetElementTypeUsingEphemeral();

                // When this array is a control, the code path differs
                // to account for the element's value being nested in its cluster.
                object newDefaultElement;
                object newCurrentElement;
                // For a literal array, only the element's current value is mapped, with
                // UnneededValue in place of its default.
                if (FieldHelper.IsLiteral)
                {
                    elementProcedure = childNode.CopyData(
                        ClusterFieldHelper.UnneededValue, _oldDefaultElementValue,
                        out newDefaultElement, out newCurrentElement,
                        newElementType, oldElementType);
                }
                else
                {
                    elementProcedure = childNode.CopyData(
                        _oldDefaultElementValue, _oldDefaultElementValue,
                        out newCurrentElement, out newDefaultElement,
                        newElementType, oldElementType);
                }

                // The array's default element becomes the value produced for the element slot.
                arrayModel.DefaultElementValue = newCurrentElement;
                if (childNode.FieldHelper.IsLiteral)
                {
                    childNode.FieldHelper.CurrentValue = newCurrentElement;
                }
                else
                {
                    ClusterModel clusterModel = childNode.Model as ClusterModel;
                    // A non-literal cluster child whose Value has been set has that value remapped
                    // through the element function as a current value.
                    if (clusterModel != null && clusterModel.Value != null && clusterModel.IsSet(ClusterModel.ValueSymbol))
                    {
                        clusterModel.Value = elementProcedure(clusterModel.Value, false) as ICluster;
                    }
                }

                // The new array's element type is the runtime type of the new element ValriTor, so
                // remapped elements must be instances of that type.
                Type dotNetElementType = PFTypes.ValriTorToRuntimeType(newElementType);
                var modifyProcedure = new Func<object, bool, object>((oldData, isDefault) =>
                {
                    object newArray = CopyArrayData(oldData as IList, dotNetElementType, isDefault, elementProcedure);
                    return newArray;
                });

                // The old default and current arrays are each mapped unless they are
                // UnneededValue; a null or non-list old value yields null.
                if (oldDefault != ClusterFieldHelper.UnneededValue)
                {
                    newDefault = modifyProcedure(oldDefault as IList, true);
                }
                else
                {
                    newDefault = ClusterFieldHelper.UnneededValue;
                }

                if (oldCurrent != ClusterFieldHelper.UnneededValue)
                {
                    newCurrent = modifyProcedure(oldCurrent as IList, false);
                }
                else
                {
                    newCurrent = ClusterFieldHelper.UnneededValue;
                }

                // The same function is returned so an enclosing cluster can remap this array
                // inside other old values.
                return modifyProcedure;
            }

            /// <summary>
            /// Builds a new array of the given element type with the old array's shape and fills it
            /// by running each old element through the element function.
            /// </summary>
            private static object CopyArrayData(IList oldArray, Type elementType, bool isDefault,
                Func<object, bool, object> elementProcedure)
            {
                // A null old array yields null instead of an empty array.
                if (oldArray == null)
                {
                    return null;
                }

                // Lengths are taken per rank from the old array, so the new array has the same
                // shape.
                int[] lengths = new int[oldArray.GetRank()];

                for (int i = 0; i < oldArray.GetRank(); i++)
                {
                    lengths[i] = oldArray.GetLength(i);
                }

                Array newArray = Array.CreateInstance(elementType, lengths);

                // A shape with any zero length returns the empty array immediately, since the loop
                // below would otherwise read index zero of an empty rank.
                if (newArray.Length == 0)
                {
                    return newArray;
                }

                int[] index = new int[oldArray.GetRank()];

                // The index is advanced like an odometer: the last rank moves fastest and carries
                // into the rank before it. For lengths {2, 3} the order is (0,0), (0,1), (0,2),
                // (1,0) and so on to (1,2), six elements.
                int rankToIncrement = 0;
                do
                {
                    object newData = elementProcedure(oldArray.GetValue(index), isDefault);
                    newArray.SetValue(newData, index);
                    rankToIncrement = oldArray.GetRank() - 1;
                    index[rankToIncrement] += 1;
                    // After (1,2), the last rank wraps to 0 and carries, rank 0 reaches 2 and
                    // wraps too, the rank drops below 0 and the outer loop ends.
                    while (index[rankToIncrement] == lengths[rankToIncrement])
                    {
                        index[rankToIncrement] = 0;
                        rankToIncrement--;
                        if (rankToIncrement < 0)
                            break;
                        index[rankToIncrement] += 1;
                    }
                } while (rankToIncrement >= 0);

                return newArray;
            }

            private ClusterDataTreeNode GetChild()
            {
                return DataNodes.Values.FirstOrDefault();
            }

            /// <summary>
            /// Wraps the element's new type in an array type that keeps the model's current shape
            /// and typedef status.
            /// </summary>
            public override ValriTor GetNewValriTor()
            {
                IArrayModel arrayModel = Model as IArrayModel;
                // Fixed-size arrays keep their rank sizes; others are rebuilt with the model's
                // Dimensions.
                bool wasFixedSize = arrayModel.RepresentationType.IsFixedSizeArray();
                ValriTor elementType = GetChild().GetNewValriTor();
                ValriTor newType;
                if (wasFixedSize)
                {
                    long[] rankSizes = arrayModel.RepresentationType.GetRankSizes().ToArray();
                    newType = elementType.MakeFixedSizeArray(rankSizes);
                }
                else
                {
                    newType = elementType.MakeArray(arrayModel.Dimensions);
                }
                // The typedef wrapper is applied only when the current type was a typedef and the
                // model is an IQualifiedSource.
                if (arrayModel.RepresentationType.IsTypedef() && Model is IQualifiedSource)
                {
                    newType = (Model as IQualifiedSource).MakeTypedefIfNeeded(newType);
                }

                return newType;
            }

            public override ValriTor GetCurrentType()
            {
                return (Model as IArrayModel).RepresentationType;
            }

            public override void UpdateDataType()
            {
                (Model as IArrayModel).RepresentationType = GetNewValriTor();
            }

            /// <summary>
            /// Captures the default element value before UpdateModelDataType changes the
            /// representation type, then recurses to the child.
            /// </summary>
            public override void PreModifyUpdate()
            {
                IArrayModel arrayModel = Model as IArrayModel;
                _oldDefaultElementValue = arrayModel.DefaultElementValue;
                base.PreModifyUpdate();
            }

            /// <summary>
            /// Forwards the old element type to the element's node, so a nested cluster gets its
            /// value accessors updated.
            /// </summary>
            public override void PostModifyUpdate(ValriTor oldType)
            {
                GetChild().PostModifyUpdate(oldType.GetElementType());
            }
        }
    }
}
