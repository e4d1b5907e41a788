using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using NationalInstruments.Internal.Design;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal.Design
{
    #region DesignTime Data Container DesignerActionList

    /// <summary>
    /// A DesignerActionList to modify a Switch's designer action for switches.
    /// </summary>
    /// <typeparam name="TControl">The type of control being edited.</typeparam>
    /// <typeparam name="TService">The type of designer actions being added to the control.</typeparam>
    internal class SwitchDesignerActionList<TControl, TService> : BooleanDesignerActionList<TControl, TService> where TControl : class, ISwitch where TService : IDesignerActionServiceProvider
    {
        /// <summary>
        /// See <see cref="ISwitch.SwitchStyle"/>.
        /// </summary>
        protected const string MemberNameSwitchStyle = "SwitchStyle";

        /// <summary>
        /// See <see cref="ISwitch.SwitchStyle"/>.
        /// </summary>
        protected const string DisplayNameSwitchStyle = "Switch Style";

        /// <summary>
        /// Initializes an instance of the <see cref="SwitchDesignerActionList&lt;TControl,TService&gt;"/> class.
        /// </summary>
        /// <param name="target">The drawn instance of a control on the <see cref="IDesignerHost"/> whose <typeparamref name="TControl"/> smart tag panel will be constructed.</param>
        /// <param name="designerService">The <typeparamref name="TService"/> that owns the panel, if any.</param>
        public SwitchDesignerActionList(TControl target, TService designerService) : base(target, designerService)
        {
        }

        /// <inheritdoc/>
        protected override void AddActionItems()
        {
            // Only one interaction-mode item is added. Windows Forms controls get the Windows
            // member and Web Forms targets the Web member, both under CategoryDefault. Targets
            // that are neither get none.
            if ((Target) is Control)
            {
                AddPropertyItem(MemberNameWindowsInteractionMode, DisplayNameInteractionMode, MemberNameInteractionMode, CategoryDefault);
            }
            else if (ControlBroker.IsWebForms(Target))
            {
                AddPropertyItem(MemberNameWebInteractionMode, DisplayNameInteractionMode, MemberNameInteractionMode, CategoryDefault);
            }

            // The on and off colours come before the style, so colour changes appear next to the
            // picker that uses them.
            AddPropertyItem(MemberNameOnColor, DisplayNameOnColor);
            AddPropertyItem(MemberNameOffColor, DisplayNameOffColor);
            AddPropertyItem(MemberNameSwitchStyle, DisplayNameSwitchStyle);
            AddPropertyItem("Value", "Value");
        }

        /// <summary>
        /// Sets and retrieves the look of the boolean indicator.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        public SwitchStyle SwitchStyle
        {
            get
            {
                return this.GetPropertyValue<SwitchStyle>(SwitchDesignerActionList<TControl, TService>.MemberNameSwitchStyle);
            }
            set
            {
                this.SetPropertyValue(SwitchDesignerActionList<TControl, TService>.MemberNameSwitchStyle, value);
            }
        }
    }

    #endregion
}
