/*
 * Manages a tank control on top of the linear numeric pointer manager by creating a TankElement
 * for the managed object and forwarding the tank style to it. It also overrides the base's
 * design-mode preview width ratios and its 3D check.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using NationalInstruments.UI.Internal;
using NationalInstruments.UI;

namespace NationalInstruments.Restricted
{
    /// <include file='Controls/Tank/Doc/TankManager.xml' path='doc/TankManager/class/*'/>
    [StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class TankManager : LinearNumericPointerManager
    {
        /// <include file='Controls/Tank/Doc/TankManager.xml' path='doc/TankManager.TankManager/*'/>
        public TankManager(ControlBroker broker)
            : base(broker)
        {
        }

        /// <exclude />
        protected override object CreateElement()
        {
            // The managed object is passed as ITank, so an object that does not implement it
            // reaches the element as null.
            return new TankElement(this.Object as NationalInstruments.UI.ITank);
        }

        /// <summary>
        /// Casts the element the base obtained from CreateElement; TankStyle assumes the cast
        /// succeeds.
        /// </summary>
        private TankElement Tank
        {
            get { return this.Element as TankElement; }
        }

        /// <include file='Controls/Tank/Doc/TankManager.xml' path='doc/TankManager.TankStyle/*'/>
        public TankStyle TankStyle
        {
            get { return this.Tank.TankStyle; }
            set { this.Tank.TankStyle = value; }
        }
        /// <include file='Controls/Tank/Doc/TankManager.xml' path='doc/TankManager.DefaultTankSize/*'/>
        public static readonly Size DefaultTankSize = new Size(110, 152);

        /// <exclude />
        internal override float DesignModePreviewWidthSingleScaleRatio => 0.6f;

        /// <exclude />
        internal override float DesignModePreviewWidthDoubleScaleRatio => 0.75f;

        /// <summary>
        /// True when the tank style is 3D or when the base's own check is.
        /// </summary>
        internal override bool Uses3DStyle
        {
            get { return this.TankStyle.Is3D || base.Uses3DStyle; }
        }
    }
}
