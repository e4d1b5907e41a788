/*
 * Exposes a radial numeric pointer's dial color, scale arc and interaction mode as strongly typed
 * properties of a designer action list. The getters and setters hold no state of their own. Each
 * forwards to the base class's GetPropertyValue and SetPropertyValue helpers, keyed by a member
 * name string, so these names must match real properties on the target control.
 */
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI.WebForms;

namespace NationalInstruments.UI.Internal.Design
{
    internal abstract class RadialNumericPointerDesignerActionList<TControl, TService> : NumericPointerDesignerActionList<TControl, TService>
        where TControl : class, IRadialNumericPointer
        where TService : NationalInstruments.Internal.Design.IDesignerActionServiceProvider
    {
        #region member&display strings

        /// <summary>
        /// Member name constants are the lookup keys passed to the base helpers; the display name
        /// constants are the matching labels for the same properties.
        /// </summary>
        protected const string MemberNameDialColor = "DialColor";
        protected const string DisplayNameDialColor = "Dial Color";

        protected const string MemberNameScaleArc = "ScaleArc";
        protected const string DisplayNameScaleArc = "Scale Arc";

        protected const string MemberNameWindowsInteractionMode = "WindowsInteractionMode";
        protected const string MemberNameWebInteractionMode = "WebInteractionMode";
        protected const string MemberNameInteractionMode = "InteractionMode";
        protected const string DisplayNameInteractionMode = "Interaction Mode";

        #endregion

        #region constructor

        public RadialNumericPointerDesignerActionList(TControl target, TService designerService) : base(target, designerService) { }

        #endregion

        #region properties

        public Color DialColor
        {
            get
            {
                return GetPropertyValue<Color>(MemberNameDialColor);
            }
            set
            {
                SetPropertyValue(MemberNameDialColor, value);
            }
        }

        public Arc ScaleArc
        {
            get
            {
                return GetPropertyValue<Arc>(MemberNameScaleArc);
            }
            set
            {
                SetPropertyValue(MemberNameScaleArc, value);
            }
        }

        /// <summary>
        /// Reads and writes the target's InteractionMode member, the same key the web variant below
        /// uses, typed here as the Windows Forms interaction modes.
        /// </summary>
        public RadialNumericPointerInteractionModes WindowsInteractionMode
        {
            get
            {
                return GetPropertyValue<RadialNumericPointerInteractionModes>(MemberNameInteractionMode);
            }
            set
            {
                SetPropertyValue(MemberNameInteractionMode, value);
            }
        }

        /// <summary>
        /// Uses the same InteractionMode key as the property above, typed as the web pointer's
        /// interaction mode instead.
        /// </summary>
        public NumericPointerWebInteractionMode WebInteractionMode
        {
            get
            {
                return GetPropertyValue<NumericPointerWebInteractionMode>(MemberNameInteractionMode);
            }
            set
            {
                SetPropertyValue(MemberNameInteractionMode, value);
            }
        }

        #endregion
    }
}
