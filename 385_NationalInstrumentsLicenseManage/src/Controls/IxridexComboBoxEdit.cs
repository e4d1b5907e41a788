/*
 * A DevExpress combo box preset to a fixed look: a Segoe UI Semibold 12 pt face in a cool gray,
 * left-aligned text, and its own style controller that gives the drop-down list a 12 pt Segoe UI
 * font.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using NationalInstruments.LicenseManagement.UI.Common;
using System.ComponentModel;
using System.Drawing;

namespace NationalInstruments.LicenseManagement.UI.Controls
{
    [ToolboxItem(true)]
    public class IxridexComboBoxEdit : ComboBoxEdit
    {
        public IxridexComboBoxEdit()
        {
            Font = new Font("Segoe UI Semibold", 12, FontStyle.Regular, GraphicsUnit.Point);
            ForeColor = ControlUtils.NIGrayCool36;
            TabStop = true;
            // With the text editor hidden, the user cannot type a value and can only pick an item
            // from the list.
            Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            // Each combo gets its own controller, so the drop-down appearance set below applies to
            // this editor alone.
            StyleController = new StyleController();
            StyleController.AppearanceDropDown.Font = new Font("Segoe UI", 12, FontStyle.Regular, GraphicsUnit.Point);
            StyleController.AppearanceDropDown.TextOptions.HAlignment = HorzAlignment.Near;
        }
    }
}
