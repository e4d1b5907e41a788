using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// An action list that supports the following properties: DialColor, PointerColor, SpindleColor, MeterStyle,
    /// ScaleArc, Range, Value, InteractionMode, and RangeFills.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
        Justification = "Inherits from base class that is already disabled")]
    internal class MeterDesignerActionList<TControl, TService> : RadialNumericPointerDesignerActionList<TControl, TService>
        where TControl : class, NationalInstruments.UI.IMeter where TService : IDesignerActionServiceProvider
    {
        /// <summary>Member name for SpindleColor</summary>
        protected const string MemberNameSpindleColor = "SpindleColor";

        /// <summary>Display name for SpindleColor</summary>
        protected const string DisplayNameSpindleColor = "Spindle Color";

        /// <summary>Member name for MeterStyle</summary>
        protected const string MemberNameMeterStyle = "MeterStyle";

        /// <summary>Display name for MeterStyle</summary>
        protected const string DisplayNameMeterStyle = "Meter Style";

        /// <summary>
        /// Initializes a new MeterDesignerActionList for the specified control.
        /// </summary>
        /// <param name="target">The control associated with this action list.</param>
        /// <param name="designerService">Service that provides access to the designer surface.</param>
        public MeterDesignerActionList(TControl target, TService designerService)
            : base(target, designerService)
        {
        }

        /// <summary>
        /// Adds action items.
        /// </summary>
        protected override void AddActionItems()
        {
            // Items appear in the smart-tag panel in the order they are added, so appearance items
            // are grouped under their header before the behavior header is added.
            AddAppearanceHeaderItem();
            AddPropertyItem(MemberNameDialColor, DisplayNameDialColor, CategoryAppearance);
            AddPropertyItem(MemberNameMeterStyle, DisplayNameMeterStyle, CategoryAppearance);
            AddPropertyItem(MemberNamePointerColor, DisplayNamePointerColor, CategoryAppearance);
            AddPropertyItem(MemberNameSpindleColor, DisplayNameSpindleColor, CategoryAppearance);
            AddPropertyItem(MemberNameScaleArc, DisplayNameScaleArc, CategoryAppearance);
            AddPropertyItem("Value", "Value", CategoryAppearance);
            AddBehaviorHeaderItem();
            AddCoercionModePropertyItem();
            // Windows Forms controls and Web Forms controls expose different interaction-mode
            // enums, so each gets its own property item under the same display name; a target that
            // is neither gets no interaction-mode item.
            if (Target is System.Windows.Forms.Control)
            {
                // The item is bound to the WindowsInteractionMode wrapper on this list, but it is
                // presented under the control's InteractionMode member.
                AddPropertyItem(MemberNameWindowsInteractionMode, DisplayNameInteractionMode, MemberNameInteractionMode, CategoryBehavior);
            }
            else if (Restricted.ControlBroker.IsWebForms(Target))
            {
                // Same display name as the Windows Forms case, but bound to the WebInteractionMode
                // wrapper so the drop-down shows the web enum values.
                AddPropertyItem(MemberNameWebInteractionMode, DisplayNameInteractionMode, MemberNameInteractionMode, CategoryBehavior);
            }
            AddPropertyItem("Range", "Range", CategoryBehavior);
            // Range fills, custom divisions and auto format are added as verbs after the property
            // items, so they follow the behavior section.
            AddEditRangeFillsDesignerVerb();
            AddEditCustomDivisionsDesignerVerb();
            AddAutoFormatDesignerVerb();
        }

        /// <summary>
        /// Gets or sets SpindleColor.
        /// </summary>
        /// <value>The color of the spindle.</value>
        public Color SpindleColor
        {
            get
            {
                // Reads through the member name, so the string constant must match the control's
                // property name exactly.
                return GetPropertyValue<Color>(MemberNameSpindleColor);
            }
            set
            {
                SetPropertyValue(MemberNameSpindleColor, value);
            }
        }

        /// <summary>
        /// Gets or sets MeterStyle.
        /// </summary>
        /// <value>The style of the meter.</value>
        public MeterStyle MeterStyle
        {
            get
            {
                return GetPropertyValue<MeterStyle>(MemberNameMeterStyle);
            }
            set
            {
                // Writing through SetPropertyValue rather than the control directly lets the
                // designer see the change to MeterStyle.
                SetPropertyValue(MemberNameMeterStyle, value);
            }
        }

    }
}
