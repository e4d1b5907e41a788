using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using NationalInstruments.DataValues;
using NationalInstruments.DataTypes;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Design;
using NationalInstruments.Core;

namespace NationalInstruments.PanelCommon.SourceModel
{
    public class ClusterBindingManager : ControlBindingManager<ClusterBinding, ClusterBindingExpression, string>
    {
        private readonly ClusterModel _cluster;

        public ClusterBindingManager(ClusterModel cluster)
        {
            _cluster = cluster;
        }

        /// <summary>
        /// The binding for the bindable and property is removed. Its index is
        /// cleared before the list change is enlisted, so undo puts back both the list entry and
        /// the index.
        /// </summary>
        public override void RemoveBinding(IPanelBindable bindable, PropertySymbol propertySymbol)
        {
            var matchingBinding = Bindings.FirstOrDefault(binding => binding.Bindable.Equals(bindable) && binding.PropertySymbol == propertySymbol);
            if (matchingBinding != null)
            {
                var removedIndex = Bindings.IndexOf(matchingBinding);
                Bindings.Remove(matchingBinding);
                var clusterExpression = matchingBinding.Expression;
                if (clusterExpression != null)
                {
                    clusterExpression.ClearValueAccessor();
                }
                _cluster.TransactionRecruiter.EnlistListItem(_cluster, "ClusterBindings", c => Bindings, ListChangeType.Remove, matchingBinding, null, removedIndex, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// A bindable and property pair is bound once; repeated calls with the same pair are
        /// ignored even if the target field differs.
        /// </summary>
        public override void SetBinding(IPanelBindable bindable, PropertySymbol propertySymbol, string target)
        {
            if (!Bindings.Any(binding => binding.Bindable.Equals(bindable) && binding.PropertySymbol == propertySymbol))
            {
                var expression = new ClusterBindingExpression(_cluster, bindable, target);
                var binding = new ClusterBinding(bindable, propertySymbol, expression);
                Bindings.Add(binding);
                // The binding is added to the list and enlisted before the expression is set on
                // the control, so undo removes both together.
                _cluster.TransactionRecruiter.EnlistListItem(_cluster, "ClusterBindings", c => Bindings, ListChangeType.Add, null, binding, Bindings.Count - 1, TransactionHints.Semantic);
                binding.Bindable.SetBinding(binding.PropertySymbol, expression);
            }
        }

        public override void SetBindingForLoadOrMerge(IPanelBindable bindable, PropertySymbol propertySymbol, string target)
        {
            throw new NotSupportedException("The cluster binding manager does not support this.");
        }

        public void UpdateBoundItems(DesignerEditControlViewModel editControl, ViewElementParentViewModel parentViewModel, ICluster clusterValue)
        {
            if (clusterValue == null)
            {
                return;
            }

            foreach (var binding in Bindings)
            {
                var control = binding.Bindable.Control;
                var expression = control.GetPropertyExpression(binding.PropertySymbol) as ClusterBindingExpression;
                // The field is matched by name against the value's own names rather than the
                // cluster type, so a value and type that are out of step still update the controls
                // that match.
                var index = expression != null ? clusterValue.Names.FindIndex(s => s == expression.Target) : -1;
                if (index >= 0)
                {
                    // We need to have a view model for the control, so just make one; I think it's fine to update
                    // the UI even when it isn't visible to the user.
                    var viewModel = editControl.FindOrCreateViewModelForModel(parentViewModel, control) as IUIViewModel;
                    var value = clusterValue[index];
                    UIViewModelHelpers.UpdateViewProperty(viewModel, binding.PropertySymbol, value);
                }
            }
        }

        /// <summary>
        /// Updates the value access throughout the control model.
        /// It builds up a cache of all the value accessors that need to be updated and it
        /// traverses down the tree performing the update.  Unlike the typical control binding
        /// manager, the items that need to be updated are determined by type necessity rather than
        /// just by virtue of being bound to the top-level cluster, Therefore we need to take two sweeps
        /// through all the clusters still.  There are two scenarios that we need to account for here.
        /// One is when the typedef (ClusterType) has changed.  In that case we need to enlist an
        /// operation to clear the cache.  The other scenario is when a value is reused for the bindings
        /// (and the typedef hasn't changed).
        /// </summary>
        public static void UpdateValueAccessors(ClusterModel cluster, ValriTor oldClusterType)
        {
            var clusterType = cluster.ClusterType;
            // Undo or redo of the type change clears every cached index in this cluster and its
            // descendants, so they are resolved again against the restored type.
            cluster.TransactionRecruiter.EnlistNonPersistedElementChange(cluster, "DataPaths", oldClusterType, clusterType,
                (value, _) => ClearValueAccessors(cluster), TransactionHints.Visual);
            UpdateValueAccessorsCore(cluster, testValueMatches: true);
        }

        private static void ClearValueAccessors(ClusterModel outerCluster)
        {
            // Aside: The following is not ideal for performance, but the bindings are stored at the cluster level so if we don't find them
            // here we would miss moving value accessors for bindings that appear in sub-clusters into other UI models in GetOwnValueAccessors.
            foreach (var cluster in outerCluster.GetSelfAndDescendantsBreadthFirst().OfType<ClusterModel>())
            {
                foreach (var binding in cluster.BindingManager.GetBindings())
                {
                    // Bindings live on each cluster model, so nested clusters have to be walked
                    // one by one to reach every expression.
                    if (binding.Bindable.Control.GetPropertyExpression(binding.PropertySymbol) is ClusterBindingExpression clusterExpression)
                    {
                        clusterExpression.ClearValueAccessorNonTransacting();
                    }
                }
            }
        }

        public static void UpdateValueAccessorsNonTransacting(ClusterModel cluster)
        {
            // Update value accessor can be called while the cluster isn't initialized yet. In that 
            // case, we can just ignore the call.
            if (cluster.Value != null)
            {
                UpdateValueAccessorsCore(cluster, testValueMatches: true);
            }
        }

        private static void UpdateValueAccessorsCore(ClusterModel cluster, bool testValueMatches)
        {
            var clusterType = cluster.ClusterType;
            // A type that is not a cluster has no fields to resolve, so every binding keeps its
            // current index.
            if (!clusterType.IsCluster()) { return; }

            if (testValueMatches)
            {
                // If the value doesn't match the type, then we can't update these bindings just yet because we need to wait for
                // the value to be set.  Otherwise we might get a problem where the value and type don't match and update the
                // type, and then an intermediate type update where we reset the typdef will fix them.  It's very very specific
                // conditions, but we saw in one the problem isn't really the exceptions being thrown, but because there is a transaction
                // that is being committed on a model that won't be in the undo stack.  There may be other consequences, but those don't
                // come to mind.
                var value = cluster.Value;
                if (value == null || !DataServices.IsValueForValriTorForEditTime(value, clusterType)) { return; }
            }

            foreach (var binding in cluster.BindingManager.GetBindings())
            {
                var control = binding.Bindable.Control;
                // Bindings whose cached type already equals the cluster type are skipped, which
                // stops repeated passes from re-resolving them. Fields that cannot be found have
                // their index cleared.
                if (control.GetPropertyExpression(binding.PropertySymbol) is ClusterBindingExpression cb && cb.CachedClusterExpressionType != clusterType &&
                    cb.TryGetFieldIndex(out var index))
                {
                    cb.UpdateValueAccessor(index);
                    // A bound nested cluster, or an array viewer whose element is a cluster, is
                    // resolved too. Its value is not checked again, since the outer value has
                    // already been checked against the whole type.
                    var nestedCluster = (control as ClusterModel) ??
                                        ((control as ArrayViewerModel)?.ArrayElement as ClusterModel);
                    if (nestedCluster != null)
                    {
                        UpdateValueAccessorsCore(nestedCluster, testValueMatches: false);
                    }
                    // The type is cached only after nested clusters are handled, so a failure
                    // partway leaves this binding to be tried again.
                    cb.CachedClusterExpressionType = clusterType;
                }
                else if (control.GetPropertyExpression(binding.PropertySymbol) is ClusterBindingExpression staleExpression && staleExpression.CachedClusterExpressionType != clusterType)
                {
                    staleExpression.ClearValueAccessorNonTransacting();
                }
            }
        }
    }
}
