/*
 * A DevExpress flyout panel subclassed with no members of its own; the ToolboxItem attribute makes
 * the designer list it.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.ViewInfo;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.Properties;

namespace NationalInstruments.LicenseManagement.UI.Controls
{
    [System.ComponentModel.ToolboxItem(true)]
    public class IxridexFlyoutPanel : FlyoutPanel
    {
    }
}
