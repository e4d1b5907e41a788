/*
 * Builds the designer smart-tag list for LED controls and passes each shown property through to
 * the target by name. AddActionItems adds platform-specific entries first. A Windows Forms Control
 * gets blink mode, blink interval and the Windows interaction mode, and a Web Forms target gets
 * the web interaction mode. Every target then gets LED style, on and off colors, and Value. The
 * LedStyle, BlinkMode and BlinkInterval properties read and write through GetPropertyValue and
 * SetPropertyValue using the member-name constants.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;

using NationalInstruments.Internal.Design;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal.Design
{
    internal class LedDesignerActionList<TControl, TService> : BooleanDesignerActionList<TControl, TService>
        where TControl : class, ILed
        where TService : IDesignerActionServiceProvider
    {
        #region Constants

        protected const string MemberNameLedStyle = "LedStyle";
        protected const string DisplayNameLedStyle = "Led Style";
        protected const string MemberNameBlinkMode = "BlinkMode";
        protected const string DisplayNameBlinkMode = "Blink Mode";
        protected const string MemberNameBlinkInterval = "BlinkInterval";
        protected const string DisplayNameBlinkInterval = "Blink Interval";

        #endregion

        #region Constructor

        public LedDesignerActionList(TControl target, TService designerService)
            : base(target, designerService)
        {
        }

        #endregion

        #region Base Class Overrides

        /// <summary>
        /// The Control test runs first, so a target that passes it never reaches the Web Forms
        /// branch. A target that is neither gets only the four common entries.
        /// </summary>
        protected override void AddActionItems()
        {
            // blinkmode is applicable only for WinForms
            if (Target is Control)
            {
                AddPropertyItem(MemberNameBlinkMode, DisplayNameBlinkMode);
                AddPropertyItem(MemberNameBlinkInterval, DisplayNameBlinkInterval);
                AddPropertyItem(MemberNameWindowsInteractionMode, DisplayNameInteractionMode, MemberNameInteractionMode, CategoryDefault);
            }
            else if (ControlBroker.IsWebForms(Target))
            { AddPropertyItem(MemberNameWebInteractionMode, DisplayNameInteractionMode, MemberNameInteractionMode, CategoryDefault); }
            AddPropertyItem(MemberNameLedStyle, DisplayNameLedStyle);
            AddPropertyItem(MemberNameOnColor, DisplayNameOnColor);
            AddPropertyItem(MemberNameOffColor, DisplayNameOffColor);
            AddPropertyItem("Value", "Value");
        }

        #endregion

        #region Public Members

        /// <summary>
        /// RefreshProperties.Repaint asks the property display to repaint after a change, so the
        /// style shown for the LED is redrawn.
        /// </summary>
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        public LedStyle LedStyle
        {
            get { return GetPropertyValue<LedStyle>(MemberNameLedStyle); }
            set { SetPropertyValue(MemberNameLedStyle, value); }
        }

        public LedBlinkMode BlinkMode
        {
            get { return GetPropertyValue<LedBlinkMode>(MemberNameBlinkMode); }
            set { SetPropertyValue(MemberNameBlinkMode, value); }
        }

        /// <summary>
        /// The converter is named by an assembly-qualified string rather than a type reference, so
        /// it is resolved by that name at design time. The assembly identity in the string has to
        /// match the loaded assembly.
        /// </summary>
        [System.ComponentModel.TypeConverter("NationalInstruments.UI.WindowsForms.Internal.FormattedTimeSpanConverter, NationalInstruments.UI.WindowsForms, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
        [System.ComponentModel.Editor(typeof(TimeSpanEditor), typeof(UITypeEditor))]
        public TimeSpan BlinkInterval
        {
            get { return GetPropertyValue<TimeSpan>(MemberNameBlinkInterval); }
            set { SetPropertyValue(MemberNameBlinkInterval, value); }
        }
        #endregion
    }
}
