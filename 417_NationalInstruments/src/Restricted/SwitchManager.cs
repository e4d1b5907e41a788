/*
 * Exposes a switch control's style on top of the Boolean control manager by forwarding it to the
 * SwitchElement that CreateElement builds for the managed object. The style's property key is the
 * element's own key object, so designer serialization and reset calls for that key go to the
 * element. All other keys go to the base manager.
 */
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using NationalInstruments.UI.Internal;
using NationalInstruments.UI;

namespace NationalInstruments.Restricted
{
    /// <include file='Controls/Switch/Doc/SwitchManager.xml' path='doc/SwitchManager/class/*'/>
    [StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class SwitchManager : BooleanManager
    {
        /// <include file='Controls/Switch/Doc/SwitchManager.xml' path='doc/SwitchManager.SwitchManager/*'/>
        public SwitchManager(ControlBroker broker)
            : base(broker)
        {
        }

        /// <summary>
        /// Null if the base element is not a SwitchElement; the members below rely on it being the
        /// element that CreateElement created.
        /// </summary>
        private SwitchElement SwitchElement
        {
            get { return BooleanElementBase as SwitchElement; }
        }

        /// <include file='Controls/Switch/Doc/SwitchManager.xml' path='doc/SwitchManager.SwitchStyle/*'/>
        public SwitchStyle SwitchStyle
        {
            get { return SwitchElement.Style; }
            set { SwitchElement.Style = value; }
        }

        /// <include file='Controls/Switch/Doc/SwitchManager.xml' path='doc/SwitchManager.PropertySwitchStyle/*'/>
        public static readonly PropertyKey PropertySwitchStyle = SwitchElement.PropertyStyle;

        /// <include file='Controls/Switch/Doc/SwitchManager.xml' path='doc/SwitchManager.DefaultSwitchSize/*'/>
        public static readonly Size DefaultSwitchSize = new Size(32, 64);

        /// <exclude />
        protected override object CreateElement()
        {
            return new SwitchElement(this.Object);
        }

        /// <exclude />
        public override bool ShouldSerializeValue(object propertyKey)
        {
            // PropertySwitchStyle is the same object as SwitchElement.PropertyStyle, and == on
            // object operands compares references, so only that exact key is routed to the
            // element.
            if (propertyKey == PropertySwitchStyle)
                return this.SwitchElement.ShouldSerializeValue(SwitchElement.PropertyStyle);
            return base.ShouldSerializeValue(propertyKey);
        }

        /// <exclude />
        public override void ResetValue(object propertyKey)
        {
            // Reset uses the same routing as ShouldSerializeValue, so the two stay consistent for
            // the style key.
            if (propertyKey == PropertySwitchStyle)
                this.SwitchElement.ResetValue(SwitchElement.PropertyStyle);
            else
                base.ResetValue(propertyKey);
        }

        /// <summary>
        /// Reports 3D when the switch style is 3D or when the base manager's own check does.
        /// </summary>
        internal override bool Uses3DStyle
        {
            get { return this.SwitchStyle.Is3D || base.Uses3DStyle; }
        }
    }
}
