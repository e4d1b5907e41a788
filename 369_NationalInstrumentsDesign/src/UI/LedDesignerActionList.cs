using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

using NationalInstruments.Design.UI.WindowsForms;
using NationalInstruments.Restricted;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// DesignerActionList for LEDs.
    /// </summary>
    /// <typeparam name="TControl">Control to which this DesignerActionList is attached.</typeparam>
    /// <typeparam name="TService">Service with which this class is registered.</typeparam>
    internal class LedDesignerActionList<TControl, TService> : BooleanDesignerActionList<TControl, TService>
        where TControl : class, ILed
        where TService : IDesignerActionServiceProvider
    {
        #region Design-Time / Member Names
        
        /// <summary>The name of the LedStyle property as it appears on the LEDs.</summary>
        protected const string MemberNameLedStyle = "LedStyle";
        /// <summary>The display name of the LedStyle property.</summary>
        protected const string DisplayNameLedStyle = "Led Style";

        /// <summary>The name of the BlinkMode property as it appears on the LEDs.</summary>
        protected const string MemberNameBlinkMode = "BlinkMode";
        /// <summary>The display name of the BlinkMode property.</summary>
        protected const string DisplayNameBlinkMode = "Blink Mode";

        /// <summary>The name of the BlinkInterval property as it appears on the LEDs.</summary>
        protected const string MemberNameBlinkInterval = "BlinkInterval";
        /// <summary>The display name of the BlinkInterval property.</summary>
        protected const string DisplayNameBlinkInterval = "Blink Interval";

        #endregion

        #region Construction

        /// <summary>
        /// Construct a LedDesignerActionList.
        /// </summary>
        /// <param name="target">The target component for this actionlist.</param>
        /// <param name="designerService">The service to register the actionlist with.</param>
        public LedDesignerActionList(TControl target, TService designerService)
            : base(target, designerService)
        {
        }

        #endregion

        #region DesignerActionList Implementation

        /// <summary>
        /// Populates the panel.
        /// </summary>
        protected override void AddActionItems()
        {
            // Blink mode is offered only for Windows Forms targets; web targets get only their own
            // interaction mode.
            if (Target is System.Windows.Forms.Control)
            {
                AddPropertyItem(MemberNameBlinkMode, DisplayNameBlinkMode);
                AddPropertyItem(MemberNameBlinkInterval, DisplayNameBlinkInterval);
                // The fourth argument names the shared InteractionMode property on this list, so
                // both platforms expose one smart-tag member.
                AddPropertyItem(MemberNameWindowsInteractionMode, DisplayNameInteractionMode, MemberNameInteractionMode, CategoryDefault);
            }
            else if (ControlBroker.IsWebForms(Target))
            {
                AddPropertyItem(MemberNameWebInteractionMode, DisplayNameInteractionMode, MemberNameInteractionMode, CategoryDefault);
            }
            // These items are added for every target type, including those that match neither
            // branch.
            AddPropertyItem(MemberNameLedStyle, DisplayNameLedStyle);
            AddPropertyItem(MemberNameOnColor, DisplayNameOnColor);
            AddPropertyItem(MemberNameOffColor, DisplayNameOffColor);
            // The "Value" literal must match the LED property name, since it is resolved by name.
            AddPropertyItem("Value", "Value");
        }

        #endregion

        #region Public Design-Time Properties

        /// <summary>
        /// Gets or sets the LedStyle for the associated LED.
        /// </summary>

        [RefreshProperties(RefreshProperties.Repaint)]
        public LedStyle LedStyle
        {
            // RefreshProperties.Repaint redraws the panel after a style change, so dependent items
            // show current values.
            get { return GetPropertyValue<LedStyle>(MemberNameLedStyle); }
            set { SetPropertyValue(MemberNameLedStyle, value); }
        }

        /// <summary>
        /// Gets or sets the BlinkMode for the associated LED.
        /// </summary>
        public LedBlinkMode BlinkMode
        {
            get { return GetPropertyValue<LedBlinkMode>(MemberNameBlinkMode); }
            set { SetPropertyValue(MemberNameBlinkMode, value); }
        }

        /// <summary>
        /// Gets or sets the BlinkInterval for the associated LED.
        /// </summary>
        [Editor(typeof(TimeSpanEditor), typeof(UITypeEditor))]
        [TypeConverter("NationalInstruments.UI.WindowsForms.Internal.FormattedTimeSpanConverter, NationalInstruments.UI.WindowsForms, Version=8.1.20.472, Culture=neutral, PublicKeyToken=4544464cdeaab541")]
        public TimeSpan BlinkInterval
        {
            // The TimeSpan editor and the formatted converter let the interval be edited as a
            // formatted time rather than as raw ticks.
            get { return GetPropertyValue<TimeSpan>(MemberNameBlinkInterval); }
            set { SetPropertyValue(MemberNameBlinkInterval, value); }
        }

        #endregion
    }
}
