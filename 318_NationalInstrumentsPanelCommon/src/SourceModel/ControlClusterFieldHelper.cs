/*
 * Ties a visual model's bindable property to a cluster field. The property used is Symbol, or the
 * bindable's default property when Symbol is null. A ClusterBindingExpression on that property
 * marks it as bound, and its Target names the field to read from a cluster. Set and remove go
 * through the cluster's BindingManager, so the IClusterModel passed must be a ClusterModel.
 */
using NationalInstruments.DataValues;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
	/// <summary>
	/// Encapsulates the binding relationship for visual models and exposes access to the cluster field they are bound to, if applicable
	/// </summary>
	public class ControlClusterFieldHelper : ClusterFieldHelper
	{
		private readonly VisualModel _visualModel;

		/// <inheritdoc/>
		public ControlClusterFieldHelper(VisualModel visualModel, PropertySymbol symbol): base(visualModel, symbol)
		{
			_visualModel = visualModel;
			// Bindable is fetched once here; Name and the fallback property both come from it.
			Bindable = _visualModel.ToBindable();
		}

        /// <summary>
        /// Gets the element supporting binding interface
        /// </summary>
        protected IPanelBindable Bindable { get; private set; }

		/// <inheritdoc/>
		public override bool IsBindable => true;

        /// <inheritdoc/>
        public override bool IsControl => true;

		/// <inheritdoc/>
		public override string Name => Bindable.Name;

		/// <inheritdoc/>
		public override Content Parent => _visualModel.VisualParent;

		/// <inheritdoc/>
		public override object GetClusterValue(ICluster cluster)
		{
			// Any expression that is not a ClusterBindingExpression becomes null and counts as
			// unbound.
			var expression = _visualModel.GetPropertyExpression(Symbol ?? Bindable.DefaultBindableProperty) as ClusterBindingExpression;
			if (expression == null || cluster is null)
			{
				// Returns UnsetValue, not null as the base class does, so callers can tell "no
				// binding" apart.
				return UnsetValue;
			}
			// Target is used as the field name; when no name matches, this also returns
			// UnsetValue.
			return GetValueFromCluster(expression.Target, cluster);
		}

        /// <inheritdoc/>
        public override void ClearClusterBinding()
        {
            if (_visualModel.GetPropertyExpression(Symbol ?? Bindable.DefaultBindableProperty) is ClusterBindingExpression)
            {
                // Runs only for a cluster binding, so other kinds of expression on the property
                // are kept.
                _visualModel.ClearProperty(Symbol ?? Bindable.DefaultBindableProperty);
            }
        }

        /// <inheritdoc/>
        public override void RemoveClusterBinding(IClusterModel cluster)
        {
            ((ClusterModel)cluster).BindingManager.RemoveBinding(_visualModel.ToBindable(), Symbol ?? Bindable.DefaultBindableProperty);
        }

        /// <inheritdoc/>
        public override void SetClusterBinding(IClusterModel cluster, string newName)
        {
            ((ClusterModel)cluster).BindingManager.SetBinding(_visualModel.ToBindable(), Symbol ?? Bindable.DefaultBindableProperty, newName);
        }
	}
}
