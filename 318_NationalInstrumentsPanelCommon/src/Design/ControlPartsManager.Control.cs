using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace NationalInstruments.PanelCommon.Design
{
    // Written new (declared in no part; only ControlPartsManagerLayoutFactory makes it): the configuration pane's list of
    // a control's parts, whose items are the PartItem visuals of the part commands.

    /// <summary>
    /// The list of a control's parts in the configuration pane.
    /// </summary>
    public class ControlPartsManager : ItemsControl
    {
        /// <summary>
        /// Sets the list's default bindings: it shows only while the source holds parts.
        /// </summary>
        /// <param name="source">The items control whose parts decide (the list itself, as its factory makes it).</param>
        public void SetDefaultBindings(ItemsControl source)
        {
            SetBinding(VisibilityProperty, new Binding(nameof(HasItems)) { Source = source, Converter = new BooleanToVisibilityConverter() });
        }
    }
}
