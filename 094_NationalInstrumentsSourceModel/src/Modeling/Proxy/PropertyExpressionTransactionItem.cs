#region Using Directives
#endregion

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// A TransactionItem for changes to a XamlModelElement
    /// </summary>
    public abstract class PropertyExpressionTransactionItem : TransactionItem
    {
        /// <summary>
        /// Gets the value to set for this <see cref="PropertyExpressionTransactionItem"/>
        /// </summary>
        public abstract object OldValue
        {
            get;
        }

        /// <summary>
        /// Gets the value to set for this <see cref="PropertyExpressionTransactionItem"/>
        /// </summary>
        public abstract object NewValue
        {
            get;
        }

        /// <summary>
        /// Gets the <see cref="XamlElement"/> associated with this <see cref="PropertyExpressionTransactionItem"/>
        /// </summary>
        public XamlElement TargetXamlElement
        {
            get
            {
                // Null when the target element is not a XamlElement.
                return TargetElement as XamlElement;
            }
        }

        /// <summary>
        /// Gets and sets the <see cref="PropertyIdentifier"/> associated with this <see cref="PropertyExpressionTransactionItem"/>
        /// </summary>
        public PropertyIdentifier Property
        {
            get;
            set;
        }

        /// <summary>
        /// Constructs a new instance of a PropertyExpressionTransactionItem.
        /// </summary>
        /// <param name="targetElement">The XamlModelElement that is to be changed.</param>
        /// <param name="property"></param>
        protected PropertyExpressionTransactionItem(XamlElement targetElement, PropertyIdentifier property)
            : base(targetElement)
        {
            Property = property;
        }
    }
}
