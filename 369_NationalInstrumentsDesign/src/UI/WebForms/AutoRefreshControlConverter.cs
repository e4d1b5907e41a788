/*
 * Narrows the control IDs offered by ControlIDConverter to controls that are AutoRefresh instances
 * or subclasses of it.
 */
using System.Web.UI;

namespace NationalInstruments.Design.UI.WebForms
{
    internal class AutoRefreshControlConverter : System.Web.UI.WebControls.ControlIDConverter
    {
        protected override bool FilterControl(Control control)
        {
            return (typeof(NationalInstruments.UI.WebForms.AutoRefresh)).IsInstanceOfType(control);
        }
    }
}
