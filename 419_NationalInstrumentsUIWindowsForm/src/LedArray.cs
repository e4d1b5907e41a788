/*
 * Builds an array of Led items from a single template Led. InitializeTemplate sets up the template
 * and then applies the array's defaults. Dispose turns the template's base property-change events
 * back off. Clone copies through the copy constructor.
 */
namespace NationalInstruments.UI.WindowsForms
{
    using System.Drawing;
    using System.ComponentModel;
    using NationalInstruments.UI.WindowsForms.Internal;

    /// <summary>
    /// Represents the array of Measurement Studio Windows Forms Led controls.
    /// </summary>
    [Designer("NationalInstruments.UI.Internal.Design.WindowsForms.LedArrayDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
    [ToolboxItem(true)]
    [LicenseProvider(typeof(WindowsFormsLicenseProvider))]
    [Description("Represents the array of Measurement Studio Windows Forms Led controls.")]
    public class LedArray : BooleanArray<Led>
    {
        #region Construction
        public LedArray()
        {
            LicenseManager.Validate(typeof(LedArray), this).Dispose();
        }
        internal LedArray(LedArray source)
            : base(source)
        { }
        #endregion
        internal override void InitializeTemplate()
        {
            base.InitializeTemplate();
            // This is called before the style and size assignments, so the inherited properties
            // are already bound when those values change.
            ItemTemplate.EnableBasePropertyChangedEvents();
            ItemTemplate.LedStyle = LedStyle.Round3D;
            ItemTemplate.Size = DefaultTemplateSize;
            // Reset and ApplyDefaultSize run only after the template has its style and its 48×48
            // size.
            Reset();
            ApplyDefaultSize();
        }
        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            // This runs before base.Dispose, because Led.DisableBasePropertyChangedEvents throws
            // once that Led is disposed.
            if (disposing && !IsDisposed)
            {
                ItemTemplate.DisableBasePropertyChangedEvents();
            }
            base.Dispose(disposing);
        }
        #region Override base properties

        internal override Size DefaultTemplateSize
        {
            get { return new Size(48, 48); }
        }

        #endregion

        #region Cloning
        /// <summary>
        /// Creates a copy of the current <see cref="LedArray"/> object.
        /// </summary>
        /// <returns>A copy of the current <see cref="LedArray"/> object.</returns>
        public override object Clone()
        {
            // The copying itself is done by the BooleanArray copy constructor that receives this
            // array.
            LedArray nLedArray = new LedArray(this);
            return nLedArray;
        }
        #endregion
    }
}
