using NationalInstruments.DynamicProperties;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// A cluster binding, which doesn't have a literal value as a target.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("ClusterBinding:  {Expression.Target}")] 
    public class ClusterBinding : IControlBinding<string>
    {
        /// <summary>
        /// The expression stands in for a literal target, because the cluster binding has no target
        /// value of its own.
        /// </summary>
        private readonly ClusterBindingExpression _expression;

        /// <summary>
        /// Creates a new cluster binding.
        /// </summary>
        /// <param name="bindable">The element that will receive the binding.</param>
        /// <param name="propertySymbol">The property being bound.</param>
        /// <param name="expression">The expression being bound.</param>
        public ClusterBinding(IPanelBindable bindable, PropertySymbol propertySymbol, ClusterBindingExpression expression)
        {
            // The bindable element and the symbol are fixed at construction; the private setters
            // prevent rebinding.
            Bindable = bindable;
            PropertySymbol = propertySymbol;
            _expression = expression;
        }

        #region IControlBinding<string> members

        /// <summary>
        /// Not used
        /// </summary>
        public string Target
        {
            // Always null. Callers must use Expression instead.
            get { return null; }
        }

        /// <summary>
        /// Element that is receiving the binding.
        /// </summary>
        public IPanelBindable Bindable { get; private set; }

        /// <summary>
        /// Name of the property being bound.
        /// </summary>
        public string PropertyName
        {
            // Follows the symbol, so the name and the symbol cannot disagree.
            get { return PropertySymbol.Name; }
        }

        /// <summary>
        /// Property being bound.
        /// </summary>
        public PropertySymbol PropertySymbol { get; private set; }

        /// <summary>
        /// Not used.
        /// </summary>
        public bool IsDefaultProperty
        {
            // Always false, so a cluster binding is never treated as the default-property binding.
            get { return false; }
        }

        /// <summary>
        /// Expression being bound.
        /// </summary>
        public ClusterBindingExpression Expression
        {
            get { return _expression; }
        }
        #endregion
    }
}
