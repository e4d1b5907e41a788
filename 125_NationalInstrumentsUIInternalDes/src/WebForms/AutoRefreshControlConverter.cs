using System.ComponentModel.Design;
using System.Web.UI;
using System.Web.UI.WebControls;

using NationalInstruments.UI.WebForms;

namespace NationalInstruments.UI.Internal.Design.WebForms
{
    /// <summary>
    /// Class that controls what controls show up in a control id dropdown menu in the property dialog for the interface target.
    /// </summary>
    internal class AutoRefreshControlConverter : ControlIDConverter
    {
        #region ControlIDConverter overrides

        /// <summary>
        /// Returns false if the control is not a AutoRefresh.
        /// </summary>
        /// <param name="control">The control to filter.</param>
        /// <returns></returns>
        protected override bool FilterControl(Control control)
        {
            // Only AutoRefresh controls and their subclasses show in the dropdown; a null control
            // is excluded.
            return typeof(AutoRefresh).IsInstanceOfType(control);
        }

        #endregion
    }
}
