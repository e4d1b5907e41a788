using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Extensions for the FrameworkElementModelExtensions object.
    /// </summary>
    public static class FrameworkElementModelExtensions
    {
        /// <summary>
        /// The proxy is updated with the application engine application.
        /// </summary>
        /// <param name="element">This FrameworkElementModel.</param>
        /// <param name="editControl">The designer edit control used to find the visual.</param>
        /// <returns>The proxied framework element.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Proxied", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "TODO")]
        public static FrameworkElement GetProxiedObject(this FrameworkElementModel element, DesignerEditControl editControl)
        {
            // Without an edit control there is no visual to look up, so null is returned without
            // consulting the model.
            if (editControl != null)
            {
                // The lookup may find no visual; the result is passed on either way.
                FrameworkElement visual = editControl.TryGetVisualForModel(element);
                // Null if the proxied object is not a FrameworkElement.
                return element.ProxiedObjectFromReference(visual) as FrameworkElement;
            }
            return null; 
        }
    }
}
