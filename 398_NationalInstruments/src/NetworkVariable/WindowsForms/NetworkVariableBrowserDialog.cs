using System;
using System.ComponentModel;
using System.Windows.Forms;

using NationalInstruments.NetworkVariable.Internal.Design.WindowsForms;
using NationalInstruments.NetworkVariable.Internal.WindowsForms;

namespace NationalInstruments.NetworkVariable.WindowsForms
{
    /// <summary>
    /// Lets the user browse the network for a network variable and select its location.
    /// </summary>
    [Designer(typeof(NetworkVariableBrowserDialogDesigner))]
    [DefaultProperty("SelectedLocation")]
    public class NetworkVariableBrowserDialog : Component
    {
        private string selectedLocation = string.Empty;

        /// <summary>
        /// Gets or sets the location of the selected network variable; the dialog opens on it.
        /// </summary>
        [Category("Behavior")]
        [Description("The location of the selected network variable.")]
        [DefaultValue("")]
        public string SelectedLocation
        {
            get { return selectedLocation; }
            set { selectedLocation = value ?? string.Empty; }
        }

        /// <summary>
        /// Shows the dialog; on OK, SelectedLocation holds the location the user chose.
        /// </summary>
        /// <returns>OK if the user chose a location; otherwise, Cancel.</returns>
        public DialogResult ShowDialog()
        {
            using (BrowserDialog dialog = new BrowserDialog(selectedLocation))
            {
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    selectedLocation = dialog.SelectedLocation;
                }
                return result;
            }
        }
    }
}
