/*
 * Exposes the standard web URL editor unchanged under this namespace, adding no members.
 */
using System.ComponentModel.Design;
using System.CodeDom;
using System.Windows.Forms.Design;

namespace NationalInstruments.UI.Internal.Design.WebForms
{
    internal class UrlPropertyEditor : System.Web.UI.Design.UrlEditor
    {
    }
}
