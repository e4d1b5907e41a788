using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using NationalInstruments.Internal.Design;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal.Design
{
    #region DesignTime Data Container DesignerActionList

    /// <summary>
    /// A DesignerActionList to modify a Tank's designer action for linear tanks and tanks in a border in a graph.
    /// </summary>
    /// <typeparam name="TControl">The type of control being edited.</typeparam>
    /// <typeparam name="TService">The type of designer actions being added to the control.</typeparam>
    internal class TankDesignerActionList<TControl, TService> : LinearNumericPointerDesignerActionList<TControl, TService>
        where TControl : class, ITank
        where TService : IDesignerActionServiceProvider
    {
        /// <summary>
        /// See <see cref="NationalInstruments.UI.Tank.TankStyle"/>.
        /// </summary>
        protected const string MemberNameTankStyle = "TankStyle";

        /// <summary>
        /// See <see cref="NationalInstruments.UI.Tank.TankStyle"/>.
        /// </summary>
        protected const string DisplayNameTankStyle = "Tank Style";

        /// <summary>
        /// Initializes an instance of the <see cref="TankDesignerActionList&lt;TControl,TService&gt;"/> class.
        /// </summary>
        /// <param name="target">The drawn instance of a control on the <see cref="IDesignerHost"/> whose <typeparamref name="TControl"/> smart tag panel will be constructed.</param>
        /// <param name="designerService">The <typeparamref name="TService"/> that owns the panel, if any.</param>
        public TankDesignerActionList(TControl target, TService designerService)
            : base(target, designerService)
        {
        }

        /// <inheritdoc/>
        protected override void AddActionItems()
        {
            // Items are listed in the order they appear in the smart-tag panel: the Appearance
            // group, then the Behavior group, then the verbs.
            this.AddAppearanceHeaderItem();
            this.AddPropertyItem(MemberNameFillStyle, DisplayNameFillStyle, CategoryAppearance);
            this.AddPropertyItem(MemberNameFillColor, DisplayNameFillColor, CategoryAppearance);
            this.AddPropertyItem(MemberNameTankStyle, DisplayNameTankStyle, CategoryAppearance);
            this.AddPropertyItem("Value", "Value", CategoryAppearance);

            this.AddBehaviorHeaderItem();
            this.AddCoercionModePropertyItem();
            // Only one interaction-mode item is added, chosen by whether the target is a Windows
            // Forms control or a Web Forms target. Targets that are neither get none.
            if ((this.Target) is Control)
            {
                this.AddPropertyItem(MemberNameWindowsInteractionMode, DisplayNameInteractionMode, MemberNameInteractionMode, CategoryBehavior);
            }
            else if (ControlBroker.IsWebForms(this.Target))
            {
                this.AddPropertyItem(MemberNameWebInteractionMode, DisplayNameInteractionMode, MemberNameInteractionMode, CategoryBehavior);
            }
            this.AddPropertyItem("Range", "Range", CategoryBehavior);

            this.AddInvertOrientationDesignerVerb();
            this.AddEditRangeFillsDesignerVerb();
            this.AddEditCustomDivisionsDesignerVerb();
        }

        /// <summary>
        /// Sets and retrieves a <see cref="TankStyle"/> representing
        /// the appearance of the <see cref="ITank"/>'s tank.
        /// </summary>
        public TankStyle TankStyle
        {
            get
            {
                // The property is read and written by its member name on the target, so
                // MemberNameTankStyle must match the control's property name.
                return this.GetPropertyValue<TankStyle>(TankDesignerActionList<TControl, TService>.MemberNameTankStyle);
            }
            set
            {
                this.SetPropertyValue(TankDesignerActionList<TControl, TService>.MemberNameTankStyle, value);
            }
        }
    }

    #endregion
}
