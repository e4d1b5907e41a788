using NationalInstruments.Controls.Tables.View;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// Cell popup that uses a ShellComboBox instead of a Native ComboBox in the popup
    /// </summary>
    public class ShellSctComboBoxCellPopup : ComboBoxPopup
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShellSctComboBoxCellPopup"/> class.
        /// </summary>
        public ShellSctComboBoxCellPopup(IScalableConfigurationTable sct, ICell cell)
            : base(sct, cell)
        {
        }

        /// <summary>
        /// Creates the combo box.
        /// </summary>
        protected override ComboBox ConstructComboBox()
        {
            // ShellComboBox must derive from ComboBox, so the base popup can work with it through
            // the ComboBox type; each call creates a new instance.
            return new ShellComboBox();
        }
    }
}
