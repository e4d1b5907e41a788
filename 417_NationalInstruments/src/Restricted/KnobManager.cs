using System;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal;
using System.Drawing;

namespace NationalInstruments.Restricted
{
    [System.Security.Permissions.StrongNameIdentityPermissionAttribute(System.Security.Permissions.SecurityAction.InheritanceDemand, PublicKey="00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class KnobManager : RadialNumericPointerManager
    {
        /// <summary>
        /// This is the localized default knob size
        /// </summary>
        // This should never be changed. The people who will change this will be the control developers who want a different default size.
        public static readonly Size DefaultKnobSize = new Size(160, 152);

        /// <summary>
        /// Creates a new KnobManager.
        /// </summary>
        /// <param name="broker">Control broker for this instance.</param>
        public KnobManager(ControlBroker broker)
            : base(broker)
        {
        }

        #region Element handling

        /// <summary>
        /// This override creates the KnobElement instead of the RadialNumericPointer
        /// </summary>
        protected override object CreateElement()
        {
            // The cast to IKnob yields null when the underlying object is not a knob; KnobElement
            // receives that null as is.
            return new KnobElement(Object as IKnob);
        }

        private KnobElement Knob
        {
            get
            {
                // Null until CreateElement has run or if Element holds some other type, in which
                // case KnobStyle will throw.
                return Element as KnobElement;
            }
        }

        /// <summary>
        /// Gets or sets the knob style.
        /// </summary>
        public KnobStyle KnobStyle
        {
            get
            {
                return Knob.KnobStyle;
            }

            set
            {
                Knob.KnobStyle = value;
            }
        }
        #endregion

        /// <summary>
        /// A knob counts as 3D when either its own style is 3D or the base pointer manager already
        /// reports 3D use.
        /// </summary>
        internal override bool Uses3DStyle
        {
            get
            {
                // KnobStyle is checked first, so this reads the element and will throw if no
                // KnobElement exists.
                return KnobStyle.Is3D || base.Uses3DStyle;
            }
        }
    }
}
