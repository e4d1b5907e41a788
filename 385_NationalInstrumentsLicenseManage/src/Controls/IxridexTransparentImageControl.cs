using System.ComponentModel;
using System.Windows.Forms;

namespace NationalInstruments.LicenseManagement.UI.Controls
{
    /// <summary>
    /// Transparent image control.
    /// </summary>
    [ToolboxItem(true)]
    internal class IxridexTransparentImageControl : IxridexUserControl
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public IxridexTransparentImageControl() : base()
        {
            // The base IxridexUserControl is constructed first. This then sets font scaling, a
            // transparent background and no border.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the component fields.
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
        }
    }
}
