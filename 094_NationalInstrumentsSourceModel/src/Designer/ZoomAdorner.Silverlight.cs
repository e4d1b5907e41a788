/*
 * Provides an adorner that sits over one UI element but is turned off for hit testing, so mouse
 * input reaches the elements beneath it; it adds no drawing or state of its own.
 */
namespace NationalInstruments.SourceModel.Designer
{
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification="TODO")]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification="TODO")]
    internal class ZoomAdorner : System.Windows.Documents.Adorner 
    {
        /// <summary>
        /// The element passed in goes to the base Adorner constructor, which binds the adorner to
        /// it.
        /// </summary>
        public ZoomAdorner(System.Windows.UIElement element) :
            base(element)
        {
            // Don't intercept mouse clicked since the Elements handle them.
            this.SetValue(System.Windows.UIElement.IsHitTestVisibleProperty, false);
        }
    }
}
