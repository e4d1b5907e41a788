/*
 * Shadows the cursor's SnapMode in the designer. The component's value is copied into shadow
 * storage at initialization. The SnapMode property that is exposed is rebound to this designer,
 * with ToPlot as its default.
 */
namespace NationalInstruments.Design.UI
{
    using NationalInstruments.UI;
    using System;
    using System.Collections;
    using System.ComponentModel;

    internal class CursorDesigner : ControlEntityDesigner
    {
        private const string SnapModeProperty = "SnapMode";

        public override void Initialize(System.ComponentModel.IComponent component)
        {
            base.Initialize(component);
            NationalInstruments.UI.Cursor cursor = component as NationalInstruments.UI.Cursor;
            // The component must be a NationalInstruments.UI.Cursor. The shadow value is filled
            // here so the getter below has a value to unbox.
            this.SnapMode = cursor.SnapMode;
        }

        protected override void PostFilterProperties(IDictionary properties)
        {
            PropertyDescriptor descriptor = properties[SnapModeProperty] as PropertyDescriptor;
            if (descriptor != null)
            {
                // Rebinding the descriptor to CursorDesigner sends reads and writes through
                // SnapMode below, that is through ShadowProperties, rather than to the cursor
                // itself.
                properties[SnapModeProperty] = TypeDescriptor.CreateProperty(typeof(CursorDesigner), descriptor, new Attribute[] { new DefaultValueAttribute(CursorSnapMode.ToPlot) });
            }
            base.PostFilterProperties(properties);
        }

        public CursorSnapMode SnapMode
        {
            get
            {
                return (CursorSnapMode) base.ShadowProperties[SnapModeProperty];
            }
            set
            {
                base.ShadowProperties[SnapModeProperty] = value;
            }
        }
    }
}
