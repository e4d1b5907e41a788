/*
 * Defines an internal, sealed ASP.NET control that adds nothing beyond the base Control behavior.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

namespace NationalInstruments.UI
{
    internal sealed class ReferenceDesignControl : Control
    {
        public ReferenceDesignControl()
        {
        }
    }
}
