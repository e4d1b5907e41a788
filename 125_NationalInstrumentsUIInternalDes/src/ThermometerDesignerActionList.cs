/*
 * Builds the smart-tag panel for thermometer controls on top of the linear numeric pointer action
 * list. The constructor only passes the target and service to the base class, and AddActionItems
 * then fills the panel in a fixed order: appearance items, then behavior items, then designer
 * verbs. The ThermometerStyle property is the value the thermometer style panel item reads and
 * writes, through the base class's name-based get and set helpers.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;

using NationalInstruments.Internal.Design;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.UI.WebForms;

namespace NationalInstruments.UI.Internal.Design
{
    internal class ThermometerDesignerActionList<TControl, TService> : LinearNumericPointerDesignerActionList<TControl, TService>
        where TControl : class, IThermometer
        where TService : IDesignerActionServiceProvider
    {
        #region Constructors

        public ThermometerDesignerActionList(TControl target, TService designerService)
            : base(target, designerService)
        {
        }

        #endregion

        #region Protected

        /// <summary>
        /// Serves as the panel item's member name and as the key for the ThermometerStyle
        /// property's get and set helpers, so it has to stay equal to that property's name.
        /// </summary>
        protected const string MemberNameThermometerStyle = "ThermometerStyle";
        protected const string DisplayNameThermometerStyle = "Thermometer Style";

        protected override void AddActionItems()
        {
            AddAppearanceHeaderItem();
            AddPropertyItem(MemberNameFillStyle, DisplayNameFillStyle, CategoryAppearance);
            AddPropertyItem(MemberNameFillColor, DisplayNameFillColor, CategoryAppearance);
            AddPropertyItem(MemberNameThermometerStyle, DisplayNameThermometerStyle, CategoryAppearance);
            AddPropertyItem("Value", "Value", CategoryAppearance);

            AddBehaviorHeaderItem();
            AddCoercionModePropertyItem();

            // The interaction mode item has the same display name on both hosts but binds to a
            // different member. A Windows Forms Control uses the Windows member and a Web Forms
            // target uses the web member. A target that is neither gets no interaction mode item.
            if (Target is Control)
            {
                AddPropertyItem(
                    MemberNameWindowsInteractionMode,
                    DisplayNameInteractionMode,
                    MemberNameInteractionMode,
                    CategoryBehavior);
            }
            else if (ControlBroker.IsWebForms(Target))
            {
                AddPropertyItem(
                    MemberNameWebInteractionMode,
                    DisplayNameInteractionMode,
                    MemberNameInteractionMode,
                    CategoryBehavior);
            }

            AddPropertyItem("Range", "Range", CategoryBehavior);

            // The verbs are added after every property item, so they follow the appearance and
            // behavior groups in the panel.
            AddInvertOrientationDesignerVerb();
            AddEditRangeFillsDesignerVerb();
            AddEditCustomDivisionsDesignerVerb();
        }

        #endregion

        #region Public

        public ThermometerStyle ThermometerStyle
        {
            get { return GetPropertyValue<ThermometerStyle>(MemberNameThermometerStyle); }
            set { SetPropertyValue(MemberNameThermometerStyle, value); }
        }

        #endregion
    }
}
