/*
 * Builds the designer smart-tag panel for gauge controls on top of the radial numeric pointer
 * list. AddActionItems lays out Appearance items, then Behavior items, then the designer verbs.
 * The panel includes the spindle color and gauge style entries declared here. SpindleColor and
 * GaugeStyle read and write the target's properties by member name through the base
 * GetPropertyValue and SetPropertyValue helpers.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using NationalInstruments.UI;
using NationalInstruments.Restricted;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// A <see cref="DesignerActionList"/> for a Gauge control.
    /// All Gauges should use this <see cref="DesignerActionList"/>.
    /// </summary>
    /// <seealso cref="DesignerActionList"/>
    /// <seealso cref="GaugeDesignerActionList{TControl,TService}"/>
    internal class GaugeDesignerActionList<TControl, TService> : RadialNumericPointerDesignerActionList<TControl, TService>
        where TControl : class, IGauge
        where TService : IDesignerActionServiceProvider
    {
        #region Constants

        /// <summary>
        /// These member names are passed to AddPropertyItem, GetPropertyValue and SetPropertyValue
        /// to select the target property.
        /// </summary>
        protected const string MemberNameSpindleColor = "SpindleColor";
        /// <summary>
        /// Display names are the labels paired with the member names in AddPropertyItem.
        /// </summary>
        protected const string DisplayNameSpindleColor = "Spindle Color";

        protected const string MemberNameGaugeStyle = "GaugeStyle";
        protected const string DisplayNameGaugeStyle = "Gauge Style";

        #endregion

        /// <summary>
        /// Initializes a new instance of the GaugeDesignerActionList class.
        /// </summary>
        public GaugeDesignerActionList(TControl target, TService designerService)
            : base(target, designerService)
        { }

        /// <summary>
        /// Add the action items for the <see cref="TControl"/>.
        /// </summary>
        protected override void AddActionItems()
        {
            // Items are added in this sequence under the Appearance header, and only afterwards is
            // the Behavior header added.
            AddAppearanceHeaderItem();
            AddPropertyItem(MemberNameDialColor, DisplayNameDialColor, CategoryAppearance);
            AddPropertyItem(MemberNameGaugeStyle, DisplayNameGaugeStyle, CategoryAppearance);
            AddPropertyItem(MemberNamePointerColor, DisplayNamePointerColor, CategoryAppearance);
            AddPropertyItem(MemberNameSpindleColor, DisplayNameSpindleColor, CategoryAppearance);
            AddPropertyItem(MemberNameScaleArc, DisplayNameScaleArc, CategoryAppearance);
            AddPropertyItem("Value", "Value", CategoryAppearance);

            AddBehaviorHeaderItem();
            AddCoercionModePropertyItem();

            // The interaction-mode item depends on the target. A Windows Forms control gets the
            // Windows member and a Web Forms target gets the web member, both shown under one
            // display name. A target that is neither gets no interaction-mode item.
            if (Target is System.Windows.Forms.Control)
            {
                AddPropertyItem(MemberNameWindowsInteractionMode, DisplayNameInteractionMode, MemberNameInteractionMode, CategoryBehavior);
            }
            else if (ControlBroker.IsWebForms(Target))
            {
                AddPropertyItem(MemberNameWebInteractionMode, DisplayNameInteractionMode, MemberNameInteractionMode, CategoryBehavior);
            }

            AddPropertyItem("Range", "Range", CategoryBehavior);
            // The range-fill, custom-division and auto-format verbs are added after all property
            // items.
            AddEditRangeFillsDesignerVerb();
            AddEditCustomDivisionsDesignerVerb();
            AddAutoFormatDesignerVerb();
        }

        #region Public Properties

        /// <summary>
        /// Gets/sets the color of the Spindle ellipse. 
        /// </summary>
        public Color SpindleColor
        {
            // Reads and writes go by member name through the base helpers, so the name must match
            // the target's property.
            get => GetPropertyValue<Color>(MemberNameSpindleColor);
            set => SetPropertyValue(MemberNameSpindleColor, value);
        }

        /// <summary>
        /// Gets/sets the <see cref="GaugeStyle"/> of the <see cref="IGauge"/>.
        /// </summary>
        public GaugeStyle GaugeStyle
        {
            get => GetPropertyValue<GaugeStyle>(MemberNameGaugeStyle);
            set => SetPropertyValue(MemberNameGaugeStyle, value);
        }
        #endregion
    }
}
