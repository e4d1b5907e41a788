using System;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.UI.WindowsForms.Internal;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;

namespace NationalInstruments.UI.WindowsForms
{
    /// <summary>
    /// Represents the array of Measurement Studio Windows Forms switch controls.
    /// </summary>
    [Designer("NationalInstruments.UI.Internal.Design.WindowsForms.SwitchArrayDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4"), ToolboxItem(true)]
    [Description("Represents the array of Measurement Studio Windows Forms switch controls.")]
    [LicenseProvider(typeof(WindowsFormsLicenseProvider))]
    public class SwitchArray : BooleanArray<Switch>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SwitchArray"/>.
        /// </summary>
        public SwitchArray()
        {
            // The licence object is disposed at once, and an invalid licence throws before the
            // array is set up.
            LicenseManager.Validate(typeof(SwitchArray), this).Dispose();
        }

        /// <summary>
        /// Clone uses this constructor, so a copy skips the licence check and takes its state from
        /// the base copy.
        /// </summary>
        internal SwitchArray(SwitchArray other)
            : base(other)
        {
        }

        #endregion Constructor

        internal override void InitializeTemplate()
        {
            base.InitializeTemplate();

            // The item template's events are switched on first, so the style and size set next are
            // reported as property changes.
            ItemTemplate.EnableBasePropertyChangedEvents();
            ItemTemplate.SwitchStyle = SwitchStyle.VerticalToggle3D;
            ItemTemplate.Size = DefaultTemplateSize;

            // Reset runs after the template is configured, so the items it restores take on the 3D
            // vertical toggle at 48 x 80.
            Reset();

            ApplyDefaultSize();
        }

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="Control"/> and its child controls and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing"><see langword="true"/> to release both managed and unmanaged resources; <see langword="false"/> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
                if (!IsDisposed)
				{
					// This is the counterpart of the enable call in InitializeTemplate, and it
					// runs once, while the array is not yet disposed.
					ItemTemplate.DisableBasePropertyChangedEvents();
				}
			}
			base.Dispose(disposing);
        }

        internal override Size DefaultTemplateSize
        {
            // The default item is 48 wide by 80 high, a portrait shape that fits the vertical
            // toggle set on the template.
            get { return new Size(48, 80); }
        }

        /// <summary>
        /// Returns a new instance of <see cref="SwitchArray"/> with all properties copied from this instance.
        /// </summary>
        /// <returns>A copy of this <b>SwitchArray</b>.</returns>
        public override object Clone()
        {
            SwitchArray clonedObject = new SwitchArray(this);
            return clonedObject;
        }
    }
}
