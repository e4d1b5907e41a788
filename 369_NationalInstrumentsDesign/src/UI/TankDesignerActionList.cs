using System;

using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Defines the design-time behavior of the <see cref="Tank"/> object.
    /// </summary>
    /// <typeparam name="TService">Type that provides the designer action service.</typeparam>
    /// <typeparam name="TControl">Type of the control this type applies to.</typeparam>
    internal class TankDesignerActionList<TControl, TService> : LinearNumericPointerDesignerActionList<TControl, TService>
                where TControl : class, ITank
                where TService : IDesignerActionServiceProvider
    {
        #region Public Instance Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TankDesignerActionList{TControl,TService}"/> class.
        /// </summary>
        /// <param name="target">Design-time instance of the control class that is associated with this
        /// <see cref="System.ComponentModel.Design.DesignerActionList"/> derived class.</param>
        /// <param name="designerService">A class which help to load the <see langword="Smart Tag"/>.<br/>
        /// You probably get this service from the service provider helping the host with 
        /// accessing this designer.</param>
        public TankDesignerActionList(TControl target, TService designerService) :
            base(target, designerService)
        {
        }

        #endregion Public Instance Constructors

        #region Fields

        /// <summary>
        /// Property name for the Tank property 
        /// <see cref="TankStyle"/>.
        /// </summary>
        protected const string MemberNameTankStyle = "TankStyle";

        #endregion Fields

        #region Display Fields

        /// <summary>
        /// Display name for the TankStyle property.  This will appear
        /// in the design-time properties window below the category
        /// and tree view item.
        /// </summary>
        protected const string DisplayNameTankStyle = "Tank Style";

        #endregion Display Fields

        /// <summary>
        /// Changes the panel items and their look.
        /// </summary>
        protected override void AddActionItems()
        {
            // Appearance items come first, so the smart-tag panel shows them above the behavior
            // items added below.
            AddAppearanceHeaderItem();
            AddPropertyItem(MemberNameFillStyle, DisplayNameFillStyle, CategoryAppearance);
            AddPropertyItem(MemberNameFillColor, DisplayNameFillColor, CategoryAppearance);
            AddPropertyItem(MemberNameTankStyle, DisplayNameTankStyle, CategoryAppearance);
            AddPropertyItem("Value", "Value", CategoryAppearance);

            AddBehaviorHeaderItem();
            AddCoercionModePropertyItem();
            // Only one interaction-mode item is added. A Windows Forms target takes the Windows
            // member and a Web Forms target takes the web member, and both show under the same
            // display name. A target that is neither gets no interaction-mode item at all.
            if (Target is System.Windows.Forms.Control)
            {
                AddPropertyItem(MemberNameWindowsInteractionMode,
                    DisplayNameInteractionMode, MemberNameInteractionMode, CategoryBehavior);
            }
            else if (Restricted.ControlBroker.IsWebForms(Target))
            {
                AddPropertyItem(MemberNameWebInteractionMode,
                    DisplayNameInteractionMode, MemberNameInteractionMode, CategoryBehavior);
            }

            AddPropertyItem("Range", "Range", CategoryBehavior);
            // The verbs are added after the property items, so they appear at the end of the
            // panel.
            AddInvertOrientationDesignerVerb();
            AddEditRangeFillsDesignerVerb();
            AddEditCustomDivisionsDesignerVerb();
        }

        /// <summary>
        /// Gets or sets the display style of a Tank.
        /// </summary>
        public TankStyle TankStyle
        {
            get
            {
                // The value is read by member name from the target, so the constant must match the
                // control's property name exactly.
                return GetPropertyValue<TankStyle>(MemberNameTankStyle);
            }
            set
            {
                // The value is written by member name rather than directly, so the change goes
                // through the same name-based path as the other panel items.
                SetPropertyValue(MemberNameTankStyle, value);
            }
        }
    }
}
