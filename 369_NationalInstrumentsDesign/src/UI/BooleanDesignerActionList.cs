using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using NationalInstruments.UI;
using NationalInstruments.UI.WebForms;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// An action list that supports the following properties: OnColor, OffColor, InteractionMode, WebInteractionMode,
    /// and Value.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Willed",
        Justification = "Component already built and shipped")]
    internal abstract class BooleanDesignerActionList<TControl, TService> : ControlBaseDesignerActionList<TControl, TService>
        where TControl : class, NationalInstruments.UI.IBoolean where TService : IDesignerActionServiceProvider
    {
        /// <summary>Member name for OnColor</summary>
        protected const string MemberNameOnColor = "OnColor";

        /// <summary>Display name for OnColor</summary>
        protected const string DisplayNameOnColor = "On Color";

        /// <summary>Member name for OffColor</summary>
        protected const string MemberNameOffColor = "OffColor";

        /// <summary>Display name for OffColor</summary>
        protected const string DisplayNameOffColor = "Off Color";

        /// <summary>Member name for WindowsInteractionMode</summary>
        protected const string MemberNameWindowsInteractionMode = "WindowsInteractionMode";

        /// <summary>Member name for WebInteractionMode</summary>
        protected const string MemberNameWebInteractionMode = "WebInteractionMode";

        /// <summary>Member name for InteractionMode</summary>
        protected const string MemberNameInteractionMode = "InteractionMode";

        /// <summary>Display name for InteractionMode</summary>
        protected const string DisplayNameInteractionMode = "Interaction Mode";

        /// <summary>Member name for Value</summary>
        protected const string MemberNameValue = "Value";

        /// <summary>Display name for Value</summary>
        protected const string DisplayNameValue = "Value";

        #region Constructor

        /// <summary>
        /// Initializes a new BooleanDesignerActionList for the specified control.
        /// </summary>
        /// <param name="target">The control associated with this action list.</param>
        /// <param name="designerService">Service that provides access to the designer surface.</param>
        public BooleanDesignerActionList(TControl target, TService designerService)
            : base(target, designerService)
        {
        }

        #endregion

        #region Action List Helpers

        /// <summary>
        /// Gets or sets OnColor.
        /// </summary>
        /// <value>The color that represents the ON state.</value>
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color OnColor
        {
            get
            {
                // Reads through the member name, so the string constant must match the control's
                // property name exactly.
                return GetPropertyValue<Color>(MemberNameOnColor);
            }
            set
            {
                // The Repaint attribute on this property makes the designer redraw after the value
                // is written, so the new color shows at once.
                SetPropertyValue(MemberNameOnColor, value);
            }
        }

        /// <summary>
        /// Gets or sets OffColor.
        /// </summary>
        /// <value>The color that represents the OFF state.</value>
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color OffColor
        {
            get
            {
                return GetPropertyValue<Color>(MemberNameOffColor);
            }
            set
            {
                SetPropertyValue(MemberNameOffColor, value);
            }
        }

        /// <summary>
        /// Gets or sets WindowsInteractionMode.
        /// </summary>
        /// <value>The mode of interaction with the user.</value>
        public BooleanInteractionMode WindowsInteractionMode
        {
            get
            {
                // Both interaction-mode wrappers read and write the same InteractionMode member,
                // typed as the Windows Forms enum here.
                return GetPropertyValue<BooleanInteractionMode>(MemberNameInteractionMode);
            }
            set
            {
                SetPropertyValue(MemberNameInteractionMode, value);
            }
        }


        /// <summary>
        /// Gets or sets WebInteractionMode.
        /// </summary>
        /// <value>The mode of interaction with the user.</value>
        public BooleanWebInteractionMode WebInteractionMode
        {
            get
            {
                // Same member as WindowsInteractionMode but typed as the web enum; the meter list
                // shows at most one of these, chosen by control kind.
                return GetPropertyValue<BooleanWebInteractionMode>(MemberNameInteractionMode);
            }
            set
            {
                SetPropertyValue(MemberNameInteractionMode, value);
            }
        }

        /// <summary>
        /// Gets or sets Value.
        /// </summary>
        /// <value>a value which represents the state of this control</value>
        [RefreshProperties(RefreshProperties.Repaint)]
        [Editor(typeof(NationalInstruments.Design.UI.BooleanValueEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public bool Value
        {
            get
            {
                // A bool wrapper, shown with the BooleanValueEditor as its type editor.
                return GetPropertyValue<bool>(MemberNameValue);
            }
            set
            {
                SetPropertyValue(MemberNameValue, value);
            }
        }
        #endregion
    }
}
