/*
 * A DevExpress memo editor that the designer toolbox lists.
 */
using DevExpress.XtraEditors;
using System.ComponentModel;

namespace NationalInstruments.LicenseManagement.UI.Controls
{
    [ToolboxItem(true)]
    public sealed class IxridexTextBox : MemoEdit
    {
    }
}
