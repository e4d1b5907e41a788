using System;
using System.Drawing.Design;
using System.Drawing;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    #region DesignerActionList
   
    #region GaugeDesignerActionList

    /// <summary>
    /// GaugeDesignerActionList is used to display design time properties and verbs for the <see cref="IGauge"/> control.
    /// </summary>
    internal class GaugeDesignerActionList<TControl, TService> : RadialNumericPointerDesignerActionList<TControl, TService>
        where TControl : class, IGauge
        where TService : NationalInstruments.Internal.Design.IDesignerActionServiceProvider
    {
        #region Public Static Fields

        /// <summary>
        /// Represents the string constant of the <see cref="IGauge.SpindleColor"/> property.
        /// </summary>
        protected new const string MemberNameSpindleColor = "SpindleColor";

        /// <summary>
        /// Represents the display name for the <see cref="IGauge.SpindleColor"/> property.
        /// </summary>
        protected new const string DisplayNameSpindleColor = "Spindle Color";

        /// <summary>
        /// Represents the string constant of the <see cref="IGauge.GaugeStyle"/> property.
        /// </summary>
        protected const string MemberNameGaugeStyle = "GaugeStyle";

        /// <summary>
        /// Represents the display name for the <see cref="IGauge.GaugeStyle"/> property.
        /// </summary>
        protected const string DisplayNameGaugeStyle = "Gauge Style";

        #endregion

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GaugeDesignerActionList{TControl, TService}"/> class.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="designerService">The designer service.</param>
        public GaugeDesignerActionList(TControl target, TService designerService)
            : base(target, designerService)
        {
        }

        #endregion

        #region Public Instance Properties
        
        /// <summary>
        /// Obtains and sets the <see cref="IGauge.SpindleColor"/> property of the <see cref="IGauge"/> control.
        /// </summary>
        /// <value>Specifies the color of the gauge spindle.</value>
        public Color SpindleColor
        {
            // The value is read by member name through the base class and is not taken from the
            // control directly.
            get
            {
                return GetPropertyValue<Color>(MemberNameSpindleColor);
            }
            set
            {
                // The value is written by member name through the base class rather than assigned
                // to the control.
                SetPropertyValue(MemberNameSpindleColor, value);
            }
        }

        /// <summary>
        /// Obtains and sets the <see cref="IGauge.GaugeStyle"/> property of the <see cref="IGauge"/> control.
        /// </summary>
        /// <value>Specifies the gauge style.</value>
        public GaugeStyle GaugeStyle
        {
            get
            {
                return GetPropertyValue<GaugeStyle>(MemberNameGaugeStyle);
            }
            set
            {
                SetPropertyValue(MemberNameGaugeStyle, value);
            }
        }

        #endregion

        #region NumericPointerDesignerActionList Overrides

        /// <summary>
        /// Adds the header items and other items to the list based on category.
        /// </summary>
        protected override void AddActionItems()
        {
            // Appearance
            AddAppearanceHeaderItem();
            // The items are shown in the order they are added, so this sequence sets the layout of
            // the smart-tag panel.
            AddPropertyItem(
                MemberNameDialColor,
                DisplayNameDialColor,
                CategoryAppearance);
            AddPropertyItem(
                MemberNameGaugeStyle,
                DisplayNameGaugeStyle,
                CategoryAppearance);
            AddPropertyItem(
                MemberNamePointerColor,
                DisplayNamePointerColor,
                CategoryAppearance);
            AddPropertyItem(
                MemberNameSpindleColor,
                DisplayNameSpindleColor,
                CategoryAppearance);
            AddPropertyItem(
                MemberNameScaleArc,
                DisplayNameScaleArc,
                CategoryAppearance);
            // "Value" and "Range" are passed as literals because this class declares no
            // member-name constant for them.
            AddPropertyItem("Value", "Value", CategoryAppearance);

            // Behavior
            AddBehaviorHeaderItem();
            AddCoercionModePropertyItem();

            // A Windows Forms target gets the WindowsInteractionMode wrapper, which is typed to
            // GraphInteractionModes.
            if (Target is System.Windows.Forms.Control)
            {
                // This overload shows the wrapper property under the display name while binding to
                // the real InteractionMode member.
                AddPropertyItem(
                    MemberNameWindowsInteractionMode,
                    DisplayNameInteractionMode,
                    MemberNameInteractionMode,
                    CategoryBehavior);
            }
            else if (NationalInstruments.Restricted.ControlBroker.IsWebForms(Target))
            {
                AddPropertyItem(
                    MemberNameWebInteractionMode,
                    DisplayNameInteractionMode,
                    MemberNameInteractionMode,
                    CategoryBehavior);
            }

            AddPropertyItem("Range", "Range", CategoryBehavior);
            // The designer verbs are added after the property items, so they appear after the
            // Behavior properties.
            AddEditRangeFillsDesignerVerb();
            AddEditCustomDivisionsDesignerVerb();
            AddAutoFormatDesignerVerb();
        }

        #endregion
    }

    #endregion   

    #endregion
}
