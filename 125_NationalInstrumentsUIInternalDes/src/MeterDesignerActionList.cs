/*
 * Builds the designer action panel for a meter target in two groups: an appearance header with
 * color, style, scale arc and value items, then a behavior header with coercion, interaction mode,
 * range and three designer verbs. The interaction-mode item depends on the target's kind, so a
 * target that is neither a Windows Forms control nor a web forms control gets none. SpindleColor
 * and MeterStyle forward reads and writes to the target's members of the same names through
 * GetPropertyValue and SetPropertyValue, so each constant's string must match a real property on
 * the control.
 */
using System;
using System.ComponentModel.Design;
using NationalInstruments.Internal.Design;
using System.Drawing.Design;
using NationalInstruments.Internal;
using System.Windows.Forms;
using System.Drawing;
using NationalInstruments.UI;
using System.Windows.Forms.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Defines a list of <see cref="DesignerActionItem"/> for UIControl types. 
    /// </summary>
    internal class MeterDesignerActionList<TControl, TService> : RadialNumericPointerDesignerActionList<TControl, TService>
        where TControl : class, IMeter
        where TService : IDesignerActionServiceProvider
    {
        #region Member and Display Names

        /// <summary>
        /// Each member name is the property name used both on this list and on the target control,
        /// while the display name is the label passed with it.
        /// </summary>
        protected const string MemberNameSpindleColor = "SpindleColor";
        protected const string DisplayNameSpindleColor = "Spindle Color";

        protected const string MemberNameMeterStyle = "MeterStyle";
        protected const string DisplayNameMeterStyle = "Meter Style";

        #endregion

        #region Constructor

        public MeterDesignerActionList(TControl target, TService designerService)
            : base(target, designerService)
        {          
        }

        #endregion

        #region DesignerActionList

        /// <summary>
        /// Adds MeterStyle and SpindleColor beside the items the base list's constants and helpers
        /// describe; Value and Range use literal names because no constants for them appear here.
        /// </summary>
        protected override void AddActionItems()
        {
            this.AddAppearanceHeaderItem();

            this.AddPropertyItem(MemberNameDialColor, DisplayNameDialColor, CategoryAppearance);
            this.AddPropertyItem(MemberNameMeterStyle, DisplayNameMeterStyle, CategoryAppearance);
            this.AddPropertyItem(MemberNamePointerColor, DisplayNamePointerColor, CategoryAppearance);
            this.AddPropertyItem(MemberNameSpindleColor, DisplayNameSpindleColor, CategoryAppearance);                       
            this.AddPropertyItem(MemberNameScaleArc, DisplayNameScaleArc, CategoryAppearance);
            this.AddPropertyItem("Value", "Value", CategoryAppearance);

            this.AddBehaviorHeaderItem();

            this.AddCoercionModePropertyItem();
            // A Windows Forms control is tested first, and the web forms check is made only when
            // that test fails.
            if (Target is System.Windows.Forms.Control)
            {
                this.AddPropertyItem(MemberNameWindowsInteractionMode, DisplayNameInteractionMode, MemberNameInteractionMode, CategoryBehavior);
            }
            else if (NationalInstruments.Restricted.ControlBroker.IsWebForms(Target))
            {
                this.AddPropertyItem(MemberNameWebInteractionMode, DisplayNameInteractionMode, MemberNameInteractionMode, CategoryBehavior);
            }
            this.AddPropertyItem("Range", "Range", CategoryBehavior);
            this.AddEditRangeFillsDesignerVerb();
            this.AddEditCustomDivisionsDesignerVerb();
            this.AddAutoFormatDesignerVerb();
        }

        #endregion
        #region Properties

        public System.Drawing.Color SpindleColor
        {
            get
            {
                return GetPropertyValue<Color>(MemberNameSpindleColor);
            }
            set
            {
                SetPropertyValue(MemberNameSpindleColor, value);
            }
        }

        public MeterStyle MeterStyle
        {
            get
            {
                return GetPropertyValue<MeterStyle>(MemberNameMeterStyle);
            }
            set
            {
                SetPropertyValue(MemberNameMeterStyle, value);
            }
        }

        #endregion
    }
}
