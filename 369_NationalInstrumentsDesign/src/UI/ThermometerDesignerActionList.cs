using System;
using System.ComponentModel.Design;
using System.ComponentModel;

using NationalInstruments.UI;
using NationalInstruments.Design;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Provides a base class to implement the DesignerActionList for 
    /// Thermometer class and derived controls.
    /// </summary>
    /// <remarks>Use the Designer ThermometerDesignerActionList instance 
    /// to access the properties you want the developer to see in the designer
    /// user interface.</remarks>
    internal class ThermometerDesignerActionList<TControl, TService> : LinearNumericPointerDesignerActionList<TControl, TService>
        where TControl : class, IThermometer
        where TService : IDesignerActionServiceProvider
    {
        #region Member & Display Names

        protected const string MemberNameThermometerStyle = "ThermometerStyle";
        protected const string DisplayNameThermometerStyle = "Thermometer Style";

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="target">Target Control</param>
        /// <param name="designerService">TService object which contains reference to the designer (DesignerActionServiceProvider)</param>
        public ThermometerDesignerActionList(TControl target, TService designerService) : base(target, designerService)
        {
        }

        protected override void AddActionItems()
        {
            // Items show up in the order they are added: Appearance first, then Behavior, then the
            // verbs.
            AddAppearanceHeaderItem();
            AddPropertyItem(MemberNameFillStyle, DisplayNameFillStyle, CategoryAppearance);
            AddPropertyItem(MemberNameFillColor, DisplayNameFillColor, CategoryAppearance);
            AddPropertyItem(MemberNameThermometerStyle, DisplayNameThermometerStyle, CategoryAppearance);

            AddPropertyItem("Value", "Value", CategoryAppearance);

            AddBehaviorHeaderItem();
            AddCoercionModePropertyItem();
            // A Windows Forms control gets the Windows mode item and a web control gets the web
            // one; a target that is neither gets no interaction mode item.
            if (Target is System.Windows.Forms.Control)
            {
                // The display item is tied to the shared InteractionMode member, while the
                // property it binds to is chosen by platform.
                AddPropertyItem(MemberNameWindowsInteractionMode, DisplayNameInteractionMode, MemberNameInteractionMode, CategoryBehavior);
            }
            else if (Restricted.ControlBroker.IsWebForms(Target))
            {
                AddPropertyItem(MemberNameWebInteractionMode, DisplayNameInteractionMode, MemberNameInteractionMode, CategoryBehavior);
            }
            AddPropertyItem("Range", "Range", CategoryBehavior);

            AddInvertOrientationDesignerVerb();
            AddEditRangeFillsDesignerVerb();
            AddEditCustomDivisionsDesignerVerb();
        }

        /// <summary>
        /// Gets or sets ThermometerStyle
        /// </summary>
        public ThermometerStyle ThermometerStyle
        {
            get
            {
                return GetPropertyValue<ThermometerStyle>(MemberNameThermometerStyle);
            }
            set
            {
                SetPropertyValue(MemberNameThermometerStyle, value);
            }
        }
    }
}
