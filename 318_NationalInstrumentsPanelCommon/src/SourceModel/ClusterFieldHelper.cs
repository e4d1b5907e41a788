using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Provides access to a set of data that could potentially be bound to a single cluster field. <see cref="PropertySymbol"/> is the means of mapping a control's properties
    /// to the cluster's fields.
    /// <see cref="ContributesToClusterType"/> specifies whether the cluster field contributes to the actual cluster type.
    /// Cluster field helpers exist for bindable control models and cluster shim fields.
    /// <see cref="ClusterFieldHelper"/> is NOT safe to use from Runtime Target to VI front panel shadow transactions.
    /// </summary>
    public class ClusterFieldHelper
    {
        /// <summary>
        /// Sentinel value used to indicate a value could not be successfully retrieved from a cluster based on <see cref="Name"/>. 
        /// </summary>
        public static readonly object UnsetValue = new object();

        /// <summary>
        /// Value indicating a value would never be used, but must be passed over. For example specifying a default value for a constant cluster shim field.
        /// The corresponding type would likely be <see cref="DataTypes.PanelDataTypes.Unused"/>
        /// </summary>
        public static readonly object UnneededValue = new object();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model">Model which provides the field</param>
        /// <param name="symbol">Symbol to bind to</param>
        public ClusterFieldHelper(Content model, PropertySymbol symbol)
        {
            Model = model;
            Symbol = symbol;
        }

        /// <summary>
        /// Gets the source of the values provided by this helper
        /// </summary>
        public Content Model { get; private set; }

        /// <summary>
        /// Gets the <see cref="PropertySymbol"/> associated with this helper
        /// </summary>
        public PropertySymbol Symbol { get; private set; }

        /// <summary>
        /// Gets the field name (String or EnumeratedValue)
        /// </summary>
        public virtual string Name => string.Empty;

        /// <summary>
        /// Gets the parent of <see cref="Model"/> for cluster shim fields if the node tree has a heirarchy.
        /// </summary>
        public virtual Content Parent => null;

        /// <summary>
        /// Gets or sets the <see cref="ValriTor"/> of this field value
        /// </summary>
        public virtual ValriTor DataType
        {
            // ValriTor.Unset marks a helper with no type; the setter ignores its value, so any
            // assignment on the base helper is discarded.
            get => ValriTor.Unset;
            set { }
        }

        /// <summary>
        /// Gets or Sets the default value of this cluster field value
        /// </summary>
        public virtual object DefaultValue
        {
            // UnneededValue is the default here, not null, so the base helper never offers a real
            // default value.
            get => UnneededValue;
            set { }
        }

        /// <summary>
        /// Gets or sets the current value of this field value. This is NEVER the cluster value at the current index. To access the cluster value at the current index, see <see cref="GetClusterValue(ICluster)"/>.
        /// </summary>
        public virtual object CurrentValue
        {
            // The base helper returns null for the current value, which differs from the
            // UnsetValue sentinel returned when a lookup fails.
            get => null;
            set { }
        }

        /// <summary>
        /// Gets a value indicating whether the cluster field contributes to the resulting cluster type shape.
        /// </summary>
        public virtual bool ContributesToClusterType => false;

        /// <summary>
        /// Gets a value indicating whether the value has been set
        /// </summary>
        public virtual bool IsCurrentValueSet => true;

        /// <summary>
        /// Gets a value indicating whether this value can be bound to a cluster field
        /// </summary>
        public virtual bool IsBindable => false;

        /// <summary>
        /// Gets a value indicating whether this value is bound to a cluster field
        /// </summary>
        public virtual bool IsBound => false;

        /// <summary>
        /// Gets a value indicating whether this cluster field helper is for a bindable control model.
        /// </summary>
        public virtual bool IsControl => false;

        /// <summary>
        /// Gets a value indicating whether <see cref="ClusterFieldHelper.Model"/> refers to a literal field model.
        /// </summary>
        public virtual bool IsLiteral => false;

        /// <summary>
        /// Removes the binding on <see cref="Symbol"/>. This should be called when the value/field is removed from a cluster.
        /// </summary>
        public virtual void ClearBinding() { }

        /// <summary>
        /// Removes a cluster binding, and reverts controls to use their own value/range
        /// </summary>
        public virtual void ClearClusterBinding() { }

        /// <summary>
        /// Gets the value of a cluster used to populate this value. Returns <see cref="UnsetValue"/> if it cannot be found.
        /// </summary>
        /// <param name="cluster"></param>
        /// <returns></returns>
        public virtual object GetClusterValue(ICluster cluster)
        {
            // The base returns null rather than UnsetValue, so only overrides follow the sentinel
            // contract described in the summary.
            return null;
        }

        /// <summary>
        /// Sets CurrentValue to DefaultValue, which resets it according to previous behaviors
        /// </summary>
        public virtual void ResetToDefault() { }

        /// <summary>
        /// Removes the binding from the specified cluster. This is not necessarily the same as ClearBinding
        /// </summary>
        public virtual void RemoveClusterBinding(IClusterModel cluster) { }

        /// <summary>
        /// Binds this field helper's model/symbol to the specified cluster model using the name provided. This will call the cluster models appropriate add** method to create a link
        /// </summary>
        /// <param name="cluster"></param>
        /// <param name="newName"></param>
        public virtual void SetClusterBinding(IClusterModel cluster, string newName) { }

        /// <summary>
        /// Gets the value from the cluster matching the specified name.
        /// </summary>
        /// <param name="name">The name of the field to match.</param>
        /// <param name="cluster">The cluster instance.</param>
        /// <returns>The value from the cluster matching the specified name.</returns>
        protected static object GetValueFromCluster(string name, ICluster cluster)
        {
            if (cluster is object)
            {
                // Names are matched by exact, case-sensitive string equality, and the first match
                // wins when names are duplicated.
                int matchingIndex = cluster.Names.FindIndex(str => str == name);
                if (matchingIndex >= 0)
                {
                    return cluster[matchingIndex];
                }
            }

            // This sentinel is returned both for a null cluster and for a missing name, so callers
            // cannot tell those two cases apart.
            return UnsetValue;
        }
    }
}
