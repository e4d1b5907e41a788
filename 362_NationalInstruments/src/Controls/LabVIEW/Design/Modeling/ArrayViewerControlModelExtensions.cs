using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    /// <summary>
    /// Extension methods for handling manipulation of <see cref="XamlElement"/>s, particularly in a cell viewer.
    /// </summary>
    public static class ArrayViewerControlModelExtensions
    {
        /// <summary>
        /// Gets the <see cref="PropertyIdentifier"/> of the property on the argument XamlElement that is
        /// bound to the XamlElement's Value.
        /// </summary>
        public static PropertyIdentifier PropertyBoundToValuePath(this XamlElement controlModel)
        {
            // Returns the first match in SetProperties order; null when no property is bound to
            // Value.
            foreach (var property in controlModel.SetProperties)
            {
                // If the property is bindable and has a binding that is bound and driven by 'Value' on the control.
                var bindingExpression = property.Value as BindingExpression;
                if (bindingExpression != null)
                {
                    var bindingSource = bindingExpression.ElementName;
                    var bindingPath = bindingExpression.Path;

                    // A binding with an ElementName points at another element, not at the cell's
                    // own value, so it is not accepted.
                    if (bindingSource == null && bindingPath == "Value")
                    {
                        return property.Key;
                    }
                }
            }

            return null;
        }
    }
}
