using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Linq;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Visitor to expand binding expressions.
    /// </summary>
    public static class FrontPanelBindingExpressionVisitor
    {
        /// <summary>
        /// Visits a XamlElement and gets the DataItem the Binding Expression refers
        /// and binds the XamlElement to the corresponding DataItem.
        /// </summary>
        /// <param name="xamlElement">XamlElement whose binding properties have to be expanded</param>
        public static void VisitXamlElement(XamlElement xamlElement)
        {
            // Binding expressions are collected up front so that SetBinding below can change
            // SetProperties without disturbing the enumeration.
            var setPairs = xamlElement.SetProperties.Where(pair => (pair.Value is BindingExpression)).ToArray();
            if (VirtualInstrument.GetVirtualInstrument(xamlElement) is VirtualInstrument vi)
            {
                foreach (var setPair in setPairs)
                {
                    BindingExpression element = setPair.Value as BindingExpression;
                    // Expressions inside a data template, or those naming another element, are
                    // left alone; only plain path bindings resolve to a data item.
                    if (!(xamlElement.Parent is DataTemplateProxy) && string.IsNullOrEmpty(element.ElementName))
                    {
                        DataItem dataItem = vi.GetDataItem(element.Path);
                        vi.BindingManager.SetBinding(xamlElement, setPair.Key, dataItem);
                    }
                }
            }

            // Descendants are still visited when no VirtualInstrument is found, so every element
            // in the subtree gets its own lookup.
            foreach (XamlElement childXamlElement in xamlElement.GetXamlElementDescendants())
            {
                FrontPanelBindingExpressionVisitor.VisitXamlElement(childXamlElement);
            }
        }
    }
}
