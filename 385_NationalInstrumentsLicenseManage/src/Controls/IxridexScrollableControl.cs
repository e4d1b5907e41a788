using DevExpress.XtraEditors;
using System.ComponentModel;

namespace NationalInstruments.LicenseManagement.UI.Controls
{
    /// <summary>
    /// Extends DevExpress.XtraEditors.XtraScrollableControl with IXRIDEX-specific behavior
    /// </summary>
    [ToolboxItem( true )]
    public sealed class IxridexScrollableControl : XtraScrollableControl
    {
    }
}
