using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PlatformFramework;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Controls;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Rule that manages interactions between a NodeDependencyControl and the modeling system
    /// </summary>
    public class ClusterModelBatchRule : BatchRule, IClusterModelRule
    {
        /// <summary>
        /// This list is rebuilt at the start of each intermediate and final pass, so clusters
        /// queued in one pass are never arranged by a later one.
        /// </summary>
        private List<IClusterModel> _needsArranging;
        /// <summary>
        /// Cached per model and symbol for the whole transaction, so the intermediate and final
        /// passes share one helper for each field; the cache is emptied only once the commit is
        /// complete.
        /// </summary>
        private readonly Dictionary<Tuple<Content, PropertySymbol>, ClusterFieldHelper> _fieldHelperCache =
            new Dictionary<Tuple<Content, PropertySymbol>, ClusterFieldHelper>();

        /// <inheritdoc/>
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            // Both levels are requested because size handling and diagram arranging run in the
            // intermediate pass, while data type upkeep runs in the final pass.
            return ModelBatchRuleExecuteLevels.Intermediate | ModelBatchRuleExecuteLevels.Final;
        }

        /// <inheritdoc/>
        public override void FinalizeForTransaction(CommitLevel commitLevel)
        {
            // If the transaction is ending, clear the rule cache
            if (commitLevel == CommitLevel.Complete)
            {
                // Partial commits keep the cache, so helpers built earlier in the same transaction
                // are reused until it finishes.
                _fieldHelperCache.Clear();
            }
            base.FinalizeForTransaction(commitLevel);
        }

        /// <inheritdoc />
        protected override void ExecuteCore(TransactionItemCollection transactions, IRuleExecuteContext context)
        {
            if (context.ShouldRunIntermediateRules)
            {
                RunIntermediateRuleLogic(transactions, context);
            }
            if (context.ShouldRunFinalRules)
            {
                RunFinalRuleLogic(transactions, context);
            }
        }

        private ClusterFieldHelper FindOrCreateClusterFieldHelper(Content model, PropertySymbol symbol)        
        {
            var key = new Tuple<Content, PropertySymbol>(model, symbol);
            ClusterFieldHelper value;
            if (_fieldHelperCache.TryGetValue(key, out value))
            {
                return value;
            }
            value = CreateClusterFieldHelper(model, symbol);
            // Storing the helper keeps repeated requests for the same model and symbol on one
            // instance, so their changes accumulate in the same place.
            _fieldHelperCache[key] = value;
            return value;
        }

        /// <summary>
        /// Creates the appropriate ClusterFieldHelper to use.
        /// </summary>
        /// <param name="model">The model of the field helper.</param>
        /// <param name="symbol">The symbol of the field helper</param>
        protected virtual ClusterFieldHelper CreateClusterFieldHelper(Content model, PropertySymbol symbol)
        {
            var visualModel = model as VisualModel;
            if (visualModel != null)
            {
                // Visual models get the control-specific helper; any other content falls back to
                // the base helper.
                return new ControlClusterFieldHelper(visualModel, symbol);
            }
            return new ClusterFieldHelper(model, symbol);
        }

        private void RunFinalRuleLogic(TransactionItemCollection transactions, IRuleExecuteContext context)
        {
            _needsArranging = new List<IClusterModel>();

            var helper = new ClusterDataModifierHelper(FindOrCreateClusterFieldHelper);
            // Every data change below goes through this one helper between Start and End, so the
            // modifications are collected and applied together at EndModification.
            helper.StartModification();
            // Typedef changes run first because they reset ClusterType from the children, and the
            // later type, add/remove and rename steps then work on that fresh type.
            ProcessTypedefChanges(transactions);

            // The items are collapsed once and shared, so the type and name steps see the same net
            // old and new values for each property.
            var collapsedPropertyExpressionItems = UIModel.CollapsedPropertyExpressionItems(transactions);
            ProcessChildDataChanges(helper, transactions);
            ProcessTypeChanges(helper, collapsedPropertyExpressionItems, transactions);
            // Add/remove runs before rename, so a newly added child is already in the data type
            // when its label rename is applied.
            ProcessAddRemoveChanges(helper, transactions, context.GetFirstTag<ClusterChildReplacementTag>());
            ProcessNameChanges(helper, collapsedPropertyExpressionItems, transactions);
            ProcessDirectionalityChanges(transactions);
            ProcessChildTypeAppearanceChanges(transactions);
            helper.EndModification();

            // During root element edit, we override the position of all of the diagram items.
            // For clusters in diagrams, only auto arrange when not in root element edit mode.
            if (!context.DoesRootElementMatch<Diagram>())
            {
                ProcessArrangeChanges(transactions, context);
            }
        }

        void RunIntermediateRuleLogic(TransactionItemCollection transactions, IRuleExecuteContext context)
        {
            _needsArranging = new List<IClusterModel>();
            if (ShouldProcessSizeChanges(context))
            {
                ProcessSizeChanges(transactions, context);
            }

            ProcessIntermediateAddRemoveChanges(transactions);

            // During diagram root element edit, we override the position of all of the
            // diagram items. For clusters that are diagram items, we need to arrange them
            // as part of intermediate. That way the user edits can happen after our changes
            // and they will not be overwritten.
            if (context.DoesRootElementMatch<Diagram>())
            {
                ProcessArrangeChanges(transactions, context);
            }
        }

        /// <summary>
        /// Subclass could implement this method to determine if this rule should process size changes done by user.
        /// </summary>
        /// <param name="context">IRuleExecuteContext</param>
        /// <returns>bool</returns>
        protected virtual bool ShouldProcessSizeChanges(IRuleExecuteContext context)
        {
            return false;
        }

        /// <summary>
        /// Subclass could implement this method to process size changes done by user.
        /// </summary>
        /// <param name="transactions">TransactionItemCollection</param>
        /// <param name="context">IRuleExecuteContext</param>
        protected virtual void ProcessSizeChanges(TransactionItemCollection transactions, IRuleExecuteContext context)
        {

        }

        /// <summary>
        /// Subclasses override this to determine if they contain an auto arrange change
        /// </summary>
        protected virtual bool IsAutoArrangeChange(TransactionItem item)
        {
            return item.TargetElement is IClusterModel && (item.PropertyName == "AutoArrange" || item.PropertyName == "ClusterType");
        }

        /// <summary>
        /// Subclasses override this to determine whether a view element is a literal or not
        /// </summary>
        protected virtual bool IsLiteral(IViewElement viewElement)
        {
            return false;
        }

        private void ProcessTypedefChanges(TransactionItemCollection transactions)
        {
            // Changes this rule made itself are skipped, so the rule does not react to its own
            // writes.
            foreach (var propertyItem in transactions.Where(t => t.InitiatingRule != this && 
                (t.PropertyName == "TypeDefinitionTargets" || t.PropertyName == "ResolvedControlType"))) // typedef changing possibly changes cluster type
            {
                var uiModel = propertyItem.TargetElement as UIModel;
                // Controls that adapt to a type are skipped, so the cluster's type is not rebuilt
                // from them.
                if (uiModel != null && !(uiModel is IAdaptToType))
                {
                    var owningCluster = uiModel.Owner as ClusterModel;
                    if (owningCluster != null)
                    {
                        // The type is rebuilt from the children and then pushed to the bindable
                        // Value, keeping ClusterType and the bound data type the same.
                        owningCluster.ClusterType = owningCluster.GenerateDataType();
                        owningCluster.ToBindable().SetOwnedDataType(ClusterModel.ValueSymbol, owningCluster.ClusterType);
                    }
                }
            }
        }

        private void ProcessArrangeChanges(TransactionItemCollection propertyItems, IRuleExecuteContext context)
        {
            // first, let's pick up updating due to Auto Arrange changes
            foreach (var propertyItem in propertyItems.Where(IsAutoArrangeChange))
            {
                // A null target from a non-cluster item is tested against the list here but sent
                // to the owner's branch below.
                if (!_needsArranging.Contains(propertyItem.TargetElement as IClusterModel))
                {
                    if (propertyItem.TargetElement is IClusterModel)
                    {
                        // The entry is routed through the root lookup, so only the outermost
                        // auto-arranging cluster is queued and arranging it covers the nested
                        // ones.
                        AddRootIfNeededToNeedsAutoArrange(propertyItem.TargetElement);
                    }
                    else AddRootIfNeededToNeedsAutoArrange(propertyItem.TargetElement.Owner);
                }
            }

            // The service is looked up lazily, at most once, and only if a position change
            // actually qualifies.
            IGroupedControlInfoService groupedControlInfoService = null;
            // now, pick up auto arrange due to un-user-modified changes to positions of its children
            foreach (var positionChangeItem in
                from item in propertyItems
                where item.InitiatingRule != this && item.TargetElement != null && item.TargetElement.Owner is IClusterModel &&
                    (((IClusterModel)item.TargetElement.Owner).AutoArrange != ClusterAutoArrange.Off)
                where (item.PropertyName == "Left" || item.PropertyName == "Top" || item.PropertyName == "Width" || item.PropertyName == "Height" || item.PropertyName == "Bounds" || item.PropertyName == "Visible") &&
                    !item.ParentTransaction.GetTag<UserResizeTransactionTag>().Any(tag => ReferenceEquals(tag.ResizedItem, item.TargetElement.Owner))
                select item)
            {
                if (groupedControlInfoService == null)
                {
                    groupedControlInfoService = positionChangeItem.TargetElement.QueryService<IGroupedControlInfoService>().FirstOrDefault();
                }

                //if this is a grouped control changed by the panel rule, don't rearrange
                if (groupedControlInfoService != null && positionChangeItem.TargetElement is UIModel &&
                    groupedControlInfoService.GetGroupedControlInfo((UIModel)positionChangeItem.TargetElement) != null &&
                    positionChangeItem.InitiatingRule is PanelBatchRule)
                {
                    // Grouped controls repositioned by the panel rule keep their place and do not
                    // trigger a rearrange.
                    continue; 
                }
                else
                {
                    AddRootIfNeededToNeedsAutoArrange(positionChangeItem.TargetElement.Owner); 
                }
            }

            foreach (var needsArrangement in _needsArranging)
            {
                // The tags are added only when the arrange helper reports that it changed
                // something.
                if(ClusterArrangeHelper.ArrangeCluster(needsArrangement, IsLiteral))
                {
                    AddExplicitlyArrangedTagForCluster(needsArrangement, context);
                    AddTagForPositionedFollowers(needsArrangement, context);
                }
            }
        }

        // Adds a tag to the context for all of the followers of the cluster that are positioned by the programmer.
        //   Auto-arrange should not change followers that were not positioned by the programmer.
        // Also adds a tag for explicitly arranged followers and their clusters. These tags are checked later in compilation to clear out
        //   the follower's DiagramOrder, EffectiveIndex, and EffectiveParent for control ingestion (CR 477639)
        private void AddTagForPositionedFollowers(IClusterModel clusterModel, IRuleExecuteContext context)
        {
            var tag = context.GetFirstTag<ExplicitlyPositionedFollowersTag>();
            if (tag == null)
            {
                tag = new ExplicitlyPositionedFollowersTag();
                context.ParentTransaction.AddTag(tag);
            }
            // In a cluster set to arrange All, no follower counts as positioned by the programmer,
            // so none are added to the tag.
            bool autoArrangedCluster = clusterModel.AutoArrange == ClusterAutoArrange.All;
            var groupedControlInfoService = clusterModel.QueryService<IGroupedControlInfoService>().FirstOrDefault();
            foreach (var child in clusterModel.ViewElements)
            {
                IFollowerModel follower = child as IFollowerModel;
                if (!autoArrangedCluster && IsPositionedFollower(groupedControlInfoService, child) && !tag.PositionedFollowers.Contains(follower))
                {
                    tag.PositionedFollowers.Add(follower);
                }
                // Recursive case for when if we find a cluster, check its children.
                var childCluster = child as IClusterModel;
                // The recursion only enters nested clusters that have auto arrange on.
                if(childCluster != null && childCluster.AutoArrange != ClusterAutoArrange.Off)
                {
                    AddTagForPositionedFollowers(childCluster, context);
                }
            }
        }

        private void AddExplicitlyArrangedTagForCluster(IClusterModel clusterModel, IRuleExecuteContext context)
        {
            var tag = context.GetFirstTag<ClusterAutoArrangedTag>();
            if(tag == null)
            {
                tag = new ClusterAutoArrangedTag();
                context.ParentTransaction.AddTag(tag);
            }
            if (!tag.ArrangedClusters.Contains(clusterModel))
            {
                tag.ArrangedClusters.Add(clusterModel);
            }
        }

        /// <summary>
        /// Allows subclasses to opt out of arranging the model.  The ClusterBatchRule checks if the content is documented panel control and if so avoids arranging it.
        /// </summary>
        protected virtual bool ShouldArrange(Content content)
        {
            return true;
        }

        private void AddRootIfNeededToNeedsAutoArrange(Element cluster)
        {
            var parentCluster = cluster.Owner as IClusterModel;
            var autoArrangeCluster = cluster as IClusterModel;
            // The walk goes up while the owner is still auto-arranging. For example, with child A
            // in auto cluster B in auto cluster C, B is queued only if C is off, otherwise C is.
            if (parentCluster != null && (parentCluster.AutoArrange != ClusterAutoArrange.Off))
            {
                AddRootIfNeededToNeedsAutoArrange(cluster.Owner);
            }
            else if (!_needsArranging.Contains(autoArrangeCluster))
            {
                var content = autoArrangeCluster as Content;
                // It's transitively inappropriate to arrange documented panel controls so this check prevents it
                if (content == null || ShouldArrange(content))
                {
                    _needsArranging.Add(autoArrangeCluster);
                }
            }
        }

        private bool IsPositionedFollower(IGroupedControlInfoService groupedControlInfoService, IViewElement viewElement)
        {
            // A hidden element is never reported as positioned.
            if (!viewElement.Visible)
            {
                return false;
            }

            var uiModel = viewElement as UIModel;

            //Get grouped control info only if UIModel is a grouped control {CR 478689}
            if (groupedControlInfoService != null && groupedControlInfoService.GetGroupedControlInfo(uiModel) != null)
            {
                return true;
            }

            if (viewElement is DiagramLabel)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Subclasses should override this to process data changes of cluster children.
        /// </summary>
        /// <param name="helper">The helper for updating cluster data.</param>
        /// <param name="transactions">Contains all the property and expression items originally in the transaction.</param>
        protected virtual void ProcessChildDataChanges(ClusterDataModifierHelper helper, TransactionItemCollection transactions)
        {

        }

        /// <summary>
        /// Subclasses should override this to update names in the data type and bindings.
        /// </summary>
        /// <param name="helper">The helper for updating cluster data.</param>
        /// <param name="propertyExpressionItems">The collapsed property and expression items from the transaction.</param>
        /// <param name="allItems">Contains all the property and expression items originally in the transaction.</param>
        protected virtual void ProcessNameChanges(ClusterDataModifierHelper helper, IEnumerable<CollapsedPropertyExpressionTransactionItem> propertyExpressionItems, TransactionItemCollection allItems)
        {
            // Only label Text edits from other rules count; renames with a null old value are
            // skipped, because there is no previous name to find in the data type.
            foreach (var item in propertyExpressionItems.Where(t => t.InitiatingRule != this).Where(item => item.PropertyName == "Text" && item.TargetModel is LabelModel))
            {
                var visualModel = ((LabelModel) item.TargetModel).LabelOwner as VisualModel;
                if (visualModel != null && visualModel.Owner is ClusterModel && !Equals(item.NewValue, item.OldValue) && item.OldValue != null)
                {
                    helper.RenameElement((ClusterModel)visualModel.Owner, visualModel, (string)item.OldValue, (string)item.NewValue, visualModel.ToBindable().DefaultBindableProperty);
                }
            }
        }

        /// <summary>
        /// Subclasses should override this to determine the directionality of the new control.
        /// </summary>
        /// <param name="transactions">All recent changes to the model.</param>
        /// <param name="controlModel">The control being added to the cluster.</param>
        /// <param name="newOwner">The cluster that will own this control.</param>
        protected virtual Directionality GetControlDirectionality(TransactionItemCollection transactions, VisualModel controlModel, ClusterModel newOwner)
        {
            return Directionality.Unspecified;
        }
        
        /// <summary>
        /// Subclasses should override this to create a Cluster data type element whenever a new control or cluster is created in the cluster.
        /// </summary>
        /// <param name="helper">The helper for updating cluster data.</param>
        /// <param name="transactions">Contains all the property and expression items originally in the transaction.</param>
        /// <param name="replacementTag">If we should replace a cluster element, we use this tag to
        /// tell us where that element was and what it's new name is</param>
        protected virtual void ProcessAddRemoveChanges(ClusterDataModifierHelper helper, TransactionItemCollection transactions, ClusterChildReplacementTag replacementTag)
        {
            ProcessAddRemoveClusterVisualModelChanges(helper, transactions, replacementTag);
        }

        /// <summary>
        /// Subclasses should override this to handle a directionality change in the cluster.
        /// </summary>
        /// <param name="transactions">Contains all the property and expression items originally in the transaction.</param>
        protected virtual void ProcessDirectionalityChanges(TransactionItemCollection transactions)
        {
            foreach (var item in transactions.Where(item => item.PropertyName == IDirectionalControlConstants.DirectionalityName))
            {
                var cluster = item.TargetElement as ClusterModel;
                if (cluster != null)
                {
                    // Tab indices are given in data order starting at 0, and only visual models
                    // take a number. For example, children in data order [control, label, control]
                    // get indices 0 and 1.
                    var i = 0;
                    // Making all cluster elements up-to-date with the cluster directionality
                    // Also, setting up tab orders in a deterministic order.
                    foreach (var element in cluster.ChildrenInDataOrder)
                    {
                        var directionalControl = element as IDirectionalControl;
                        if (directionalControl != null && directionalControl.Directionality != cluster.Directionality)
                        {
                            directionalControl.Directionality = cluster.Directionality;
                        }
                        var visualModel = element as VisualModel;
                        if (visualModel != null)
                        {
                            visualModel.TabIndex = i++;
                        }
                    }   
                }
            }
        }

        /// <summary>
        /// Subclasses should override this to process type appearance changes of cluster children
        /// </summary>
        /// <param name="transactions">Contains all the property and expression items originally in the transaction.</param>
        protected virtual void ProcessChildTypeAppearanceChanges(TransactionItemCollection transactions)
        {

        }

        private void ProcessAddRemoveClusterVisualModelChanges(ClusterDataModifierHelper helper, TransactionItemCollection transactions,  ClusterChildReplacementTag replacementTag)
        {
            Dictionary<UIModel, CollapsedPropertyExpressionTransactionItem> renameItemDict = null;
            // Owner changes are collapsed per component, so a control moved several times within
            // one transaction counts as one move from its first owner to its last.
            foreach (var ownerComponentChange in transactions.Where(t => t.InitiatingRule != this).CollapseOwnerChanges<VisualModel, VisualModel>())
            {
                var newOwner = ownerComponentChange.NewOwner as ClusterModel;
                var oldOwner = ownerComponentChange.OldOwner as ClusterModel;
                ClusterModel cluster;
                var changedModel = ownerComponentChange.Component;
                // if there is directional setting on cluster, but not on dialog/documented control,
                // dialog/documented control should take on the cluster's directionality setting.
                var changeDirectionality = changedModel as IDirectionalControl;
                // makes sure control has the same font setting as cluster;
                if (newOwner != null)
                {
                    newOwner.SetParentModelFontToChildren(EnumerableHelper.ToEnumerable(changedModel));
                }

                // Labels, canvases and drag-drop placeholders are not cluster members, so they
                // never change the data type or queue an arrange.
                if (!(changedModel is LabelModel) && 
                    !(changedModel is CanvasModel) && !(changedModel is IDragDropPlaceholderModel))
                {
                    // The new owner is queued only if the control is still in it when the
                    // transaction ends.
                    if (newOwner != null && ReferenceEquals(newOwner, changedModel.Owner) && !_needsArranging.Contains(newOwner))
                    {
                        _needsArranging.Add(newOwner);
                    }
                    if (oldOwner != null && !_needsArranging.Contains(oldOwner))
                    {
                        _needsArranging.Add(oldOwner);
                    }
                    // Clusters need to not only add elements to the data type, but also add elements for each child on bindings
                    if (GetDefaultBindableProperty(changedModel, ownerComponentChange.NewOwner ?? ownerComponentChange.OldOwner) != null)
                    {
                        if (newOwner != null || oldOwner != null)
                        {
                            var explicitName = changedModel.ToBindable().Name;
                            var formerName = explicitName;
                            CollapsedPropertyExpressionTransactionItem labelRenameItem;
                            if (renameItemDict == null)
                            {
                                // create a dictionary here for handling label renaming.
                                renameItemDict = new Dictionary<UIModel, CollapsedPropertyExpressionTransactionItem>();
                                // The dictionary is built once per call, from label Text edits,
                                // and is keyed by the label's owner. A control with two such
                                // labels in one transaction would make Add throw.
                                var renameItemList = UIModel.CollapsedPropertyExpressionItems(transactions.OfType<PropertyExpressionTransactionItem>().Where(t => t.InitiatingRule != this && t.PropertyName == "Text" && t.TargetModel is LabelModel)).ToList();
                                foreach (var renameItem in renameItemList)
                                {
                                    var labelModel = renameItem.TargetModel as LabelModel;
                                    renameItemDict.Add(labelModel.LabelOwner, renameItem);
                                }
                            }

                            if (renameItemDict.TryGetValue(changedModel, out labelRenameItem))
                            {
                                // When the label was renamed in this same transaction, the data
                                // type still holds the old name, so that name is the one removed.
                                formerName = (string)labelRenameItem.OldValue;
                            }
                            // add path related to adding element to cluster when on diagram
                            if (newOwner != null && changedModel.Owner is ClusterModel &&
                                ReferenceEquals(newOwner, changedModel.Owner))
                            {
                                // Directionality is decided on the outermost cluster below the
                                // diagram, so nested clusters share one setting.
                                cluster = newOwner.GetSelfAndAncestors(StopAtAncestor.Diagram).Last(e => e is ClusterModel) as ClusterModel;
                                var sourceDirectionality = changeDirectionality != null
                                    ? changeDirectionality.Directionality
                                    : Directionality.Unspecified;
                                if (cluster != null)
                                {
                                    var clusterDirectionality = cluster.Directionality;
                                    // The order matters: an unset cluster takes the control's
                                    // direction, a set cluster overrides the control, and only
                                    // when both are unset is the subclass asked.
                                    if (changeDirectionality != null && clusterDirectionality == Directionality.Unspecified && sourceDirectionality != Directionality.Unspecified)
                                    {
                                        // use the control's directionality when adding to a cluster that does not have directionality set.
                                        cluster.Directionality = changeDirectionality.Directionality;
                                    }
                                    else if (changeDirectionality != null && clusterDirectionality != Directionality.Unspecified
                                        && clusterDirectionality != sourceDirectionality)
                                    {
                                        // use the cluster's directionality when adding a control that has a different setting.
                                        changeDirectionality.Directionality = clusterDirectionality;
                                    }
                                    else if (changeDirectionality == null && clusterDirectionality == Directionality.Unspecified)
                                    {
                                        // when cluster and element both have no directionality setting, e.g a collector control.
                                        var direction = GetControlDirectionality(transactions, changedModel, newOwner);
                                        if (direction != Directionality.Unspecified)
                                        {
                                            cluster.Directionality = direction;
                                        }
                                    }
                                    // A replacement inserts at the old index and then renames the
                                    // old field to the new name, so the position in the data type
                                    // is kept.
                                    if (replacementTag != null && replacementTag.Index >= 0)
                                    {
                                        helper.InsertElement(newOwner, explicitName, changedModel, GetDefaultBindableProperty(changedModel, ownerComponentChange.NewOwner), replacementTag.Index);
                                        helper.RenameElement(newOwner, changedModel, replacementTag.OldName, explicitName, null);
                                    }
                                    else
                                    {
                                        helper.AddElement(newOwner, explicitName, changedModel, GetDefaultBindableProperty(changedModel, ownerComponentChange.NewOwner));
                                    }
                                }
                            }
                            // A field is removed only if the old owner's data type still has one
                            // under this name, so removing twice or removing an unknown name does
                            // nothing.
                            if (oldOwner != null && oldOwner.FindDataTypeElement(formerName) >= 0)
                            {
                                helper.RemoveElement(oldOwner, explicitName, changedModel, GetDefaultBindableProperty(changedModel, ownerComponentChange.OldOwner), formerName);
                            }
                        }
                        // path related to moving in or out of cluster when on diagram.
                        else if (ownerComponentChange.NewOwner != null)
                        {
                            // update directionality in case some kind of clusters are not involved.
                            var possibleParentCluster = ((Element) ownerComponentChange.NewOwner).GetFirstAncestorOfType<ClusterModel>(StopAtAncestor.Panel);
                            cluster = possibleParentCluster;
                            if (cluster != null && cluster.Directionality != Directionality.Unspecified &&
                                changeDirectionality != null)
                            {
                                changeDirectionality.Directionality = cluster.Directionality;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subclasses should override this to make changes related to adding a control or cluster, but still in compilation stage.
        /// </summary>
        /// <param name="transactions">Contains all the property and expression items originally in the transaction.</param>
        protected virtual void ProcessIntermediateAddRemoveChanges(TransactionItemCollection transactions)
        {

        }
 
        /// <summary>
        /// Subclasses should override this to handle the compile time effects of a cluster type change.
        /// If non-compile time effects are needed, add those to ProcessTypeChangesOnModel
        /// </summary>
        /// <param name="helper">The helper for updating cluster data.</param>
        /// <param name="propertyExpressionItems">The collapsed property and expression items from the transaction.</param>
        /// <param name="allItems">Contains all the property and expression items originally in the transaction.</param>
        protected virtual void ProcessTypeChanges(ClusterDataModifierHelper helper, IEnumerable<CollapsedPropertyExpressionTransactionItem> propertyExpressionItems, TransactionItemCollection allItems)
        {
            foreach (var item in propertyExpressionItems.Where(item => item.Property == ClusterModel.ClusterTypeSymbol && !Equals(item.InitiatingRule, this)))
            {
                // A void or missing old type means there was no earlier layout to map from, so no
                // type change is applied.
                if (item.OldValue is ValriTor && !((ValriTor)item.OldValue).IsVoid() && item.NewValue is ValriTor && !Equals(item.OldValue, item.NewValue))
                {
                    helper.TypeChange(item.TargetModel as IClusterModel, (ValriTor)item.NewValue, (ValriTor)item.OldValue);
                }
            }
        }

        /// <summary>
        /// Provides the default bindable property of a control, even for those controls
        /// whose models don't directly provide this property within the API. It's possible
        /// that the calling element is external to the source model and doesn't provide
        /// a host static type.
        /// </summary>
        /// <param name="control">The control model</param>
        /// <param name="caller">The calling model</param>
        protected PropertySymbol GetDefaultBindableProperty(UIModel control, UIModel caller)
        {
            var symbol = control.ToBindable().DefaultBindableProperty;
            // External, but the model will still be in the same runtime                 
            if (symbol == null)
            {
                // The service is asked only when the control gives no symbol itself; if there is
                // no service either, null is returned.
                var propertyBindingInfo = caller.QueryService<IPropertyBindingInfoService>().FirstOrDefault();
                if (propertyBindingInfo != null)
                {
                    return propertyBindingInfo.DefaultBindableProperty(control);
                }
            }
            return symbol;
        }
    }
}
