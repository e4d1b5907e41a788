using DevExpress.XtraTab;
using System.ComponentModel;

namespace NationalInstruments.LicenseManagement.UI.Controls
{
    /// <summary>
    /// Extends DevExpress.XtraTab.XtraTabControl with IXRIDEX-specific behavior
    /// </summary>
    [ToolboxItem( true )]
    public sealed class IxridexTabControl : XtraTabControl
    {
        protected override XtraTabPageCollection CreateTabCollection()
        {
            // Pages created through this collection are IxridexTabPage instances, so they carry a
            // ResourceLookupString.
            return new IxridexTabPage.IxridexTabPageCollection( this );
        }
    }
}
