using System;
using System.Diagnostics;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal;
using System.Drawing;

namespace NationalInstruments.Restricted
{
    [System.Security.Permissions.StrongNameIdentityPermissionAttribute(System.Security.Permissions.SecurityAction.InheritanceDemand, PublicKey="00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class LedManager : BooleanManager
    {
        /// <summary>
        /// Property key for LedStyle property.
        /// </summary>
        public static readonly PropertyKey PropertyLedStyle = LedElement.PropertyStyle;
        /// <summary>
        /// Property key for BlinkMode property.
        /// </summary>
        public static readonly PropertyKey PropertyBlinkMode = LedElement.PropertyBlinkMode;
        /// <summary>
        /// Property key for BlinkInterval property.
        /// </summary>
        public static readonly PropertyKey PropertyBlinkInterval = LedElement.PropertyBlinkInterval;
        /// <summary>
        /// Default BlinkMode.
        /// </summary>
        public const LedBlinkMode DefaultBlinkMode = LedBlinkMode.None;

        /// <summary>
        /// This is the localized default led size
        /// </summary>
        // This should never be changed. The people who will change this will be the control
        // developers who want a different default size.
        public static readonly Size DefaultLedSize = new Size(64, 64);

        /// <summary>
        /// LEDs default to Indicator rather than the Switch mode the base class picks;
        /// serialization and reset both compare against this value.
        /// </summary>
        private static readonly BooleanInteractionMode defaultInteractionMode = BooleanInteractionMode.Indicator;

        /// <summary>
        /// Constructs a LedManager object.
        /// </summary>
        /// <param name="broker">broker.</param>
        public LedManager(ControlBroker broker)
            : base(broker)
        {
            // The base class sets this to Switch, but LEDs are always indicators.
            using (GenericScope.CreateEventLockScope(this.Events))
            {
                // Setting the mode inside the event lock scope keeps this constructor-time default
                // from raising change events while the object is still being built.
                this.InteractionMode = defaultInteractionMode;
            }
        }

        private LedElement LedElement
        {
            get
            {
                // Returns null when the boolean element is not an LedElement; every LED property
                // below dereferences it without a check.
                LedElement ledElement = this.BooleanElementBase as LedElement;
                return ledElement;
            }
        }

        /// <summary>
        /// Gets or sets the display style of the LED.
        /// </summary>
        public LedStyle LedStyle
        {
            get
            {
                return this.LedElement.Style;
            }
            set
            {
                this.LedElement.Style = value;
            }
        }

        /// <summary>
        /// Gets or sets the LED's blink mode.
        /// Default value of BlinkMode is <seealso cref="LedBlinkMode.None"/>.
        /// </summary>
        ///<remarks>
        ///When the mode is set to LedBlinkMode.None, the LED does not blink.
        ///When the mode is set to LedBlinkMode.WhenTrue, the LED blinks while the CheckedState is True.
        ///</remarks>
        public LedBlinkMode BlinkMode
        {
            get
            {
                return this.LedElement.BlinkMode;
            }
            set
            {
                this.LedElement.BlinkMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the LED's blink interval.
        /// </summary>
        public TimeSpan BlinkInterval
        {
            get
            {
                return this.LedElement.BlinkInterval;
            }
            set
            {
                this.LedElement.BlinkInterval = value;
            }
        }

        #region IPersistable implementation

        /// <include file='PersistenceNode.doc.xml' path='doc/member[@name="PersistenceNode.ShouldSerializeValue"]/*'/>
        public override bool ShouldSerializeValue(object propertyKey)
        {
            // The public keys are aliases of the LedElement keys, so each check forwards the very
            // same key to the element, which owns the defaults for style and blinking.
            if (propertyKey == PropertyLedStyle)
            {
                return this.LedElement.ShouldSerializeValue(LedElement.PropertyStyle);
            }
            else if (propertyKey == PropertyBlinkMode)
            {
                return this.LedElement.ShouldSerializeValue(LedElement.PropertyBlinkMode);
            }
            else if (propertyKey == PropertyBlinkInterval)
            {
                return this.LedElement.ShouldSerializeValue(LedElement.PropertyBlinkInterval);
            }
            else if (propertyKey == BooleanManager.PropertyInteractionMode)
            {
                // InteractionMode is handled here rather than in the base class because the LED
                // default differs; any value other than Indicator is saved.
                return this.InteractionMode != defaultInteractionMode;
            }
            else
            {
                // Keys not known to the LED go to BooleanManager, so the LED branches above must
                // come first to take precedence.
                return base.ShouldSerializeValue(propertyKey);
            }
        }

        /// <include file='PersistenceNode.doc.xml' path='doc/member[@name="PersistenceNode.ResetValue"]/*'/>
        public override void ResetValue(object propertyKey)
        {
            // Each branch mirrors ShouldSerializeValue, so a property that is reset here stops
            // being serialized.
            if (propertyKey == PropertyLedStyle)
            {
                this.LedElement.ResetValue(LedElement.PropertyStyle);
            }
            else if (propertyKey == PropertyBlinkMode)
            {
                this.LedElement.ResetValue(LedElement.PropertyBlinkMode);
            }
            else if (propertyKey == PropertyBlinkInterval)
            {
                this.LedElement.ResetValue(LedElement.PropertyBlinkInterval);
            }
            else if (propertyKey == BooleanManager.PropertyInteractionMode)
            {
                // Reset returns to Indicator, not the base Switch default.
                this.InteractionMode = defaultInteractionMode;
            }
            else
            {
                base.ResetValue(propertyKey);
            }
        }
        #endregion // IPersistable implementation

        #region Element handling

        /// <summary>
        /// This override creates the LED element instead of
        /// the default boolean element
        /// </summary>
        protected override object CreateElement()
        {
            // The element draws the control the manager manages.
            return new LedElement(this.Object);
        }

        /// <summary>
        /// Determines if this object should use the 3D style
        /// </summary>
        internal override bool Uses3DStyle
        {
            get
            {
                // Either a 3D LED style or 3D use reported by the base manager makes the control
                // use 3D.
                return this.LedStyle.Is3D
                    || base.Uses3DStyle;
            }
        }
        #endregion
    }
}
