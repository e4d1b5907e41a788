using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using NationalInstruments.UI;
using NationalInstruments.UI.WebForms;
using System.Drawing;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Provides a framework for building and displaying verbs for a radial numeric pointer control.
    /// </summary>
    /// <typeparam name="TControl">The type of control.</typeparam>
    /// <typeparam name="TService">The service type.</typeparam>
    [CodeAnalysisSuppression(CodeAnalysisRuleIds.TypesShouldBeStaticOrSingleton, Justification = "Generic Types")]
    internal abstract class RadialNumericPointerDesignerActionList<TControl, TService> : NumericPointerDesignerActionList<TControl, TService>
        where TControl : class, IRadialNumericPointer
        where TService : IDesignerActionServiceProvider
    {
        /// <summary>
        /// The member name for the DialColor property.
        /// </summary>
        protected const string MemberNameDialColor = "DialColor";

        /// <summary>
        /// Display name for the DialColor property.
        /// </summary>
        protected const string DisplayNameDialColor = "Dial Color";

        /// <summary>
        /// The member name for the ScaleArc property.
        /// </summary>
        protected const string MemberNameScaleArc = "ScaleArc";

        /// <summary>
        /// Display name for the ScaleArc property.
        /// </summary>
        protected const string DisplayNameScaleArc = "Scale Arc";

        /// <summary>
        /// The member name for the interaction mode if it applies to Windows Forms.
        /// </summary>
        protected const string MemberNameWindowsInteractionMode = "WindowsInteractionMode";

        /// <summary>
        /// The member name for the interaction mode if it applies to the Web.
        /// </summary>
        protected const string MemberNameWebInteractionMode = "WebInteractionMode";

        /// <summary>
        /// The member for the interaction mode regardless of the platform.
        /// </summary>
        protected const string MemberNameInteractionMode = "InteractionMode";

        /// <summary>
        /// Display name for the InteractionMode property.
        /// </summary>
        protected const string DisplayNameInteractionMode = "Interaction Mode";

        /// <summary>
        /// Creates a new instance of the RadialNumericPointerDesignerActionList class.
        /// </summary>
        /// <param name="target">The target control.</param>
        /// <param name="designerService">The designer service.</param>
        public RadialNumericPointerDesignerActionList(TControl target, TService designerService)
            : base(target, designerService)
        {
        }

        /// <summary>
        /// Gets or sets the DialColor property.
        /// </summary>
        public Color DialColor
        {
            get { return GetPropertyValue<Color>(MemberNameDialColor); }
            set { SetPropertyValue(MemberNameDialColor, value); }
        }

        /// <summary>
        /// Gets or sets the ScaleArc property.
        /// </summary>
        public Arc ScaleArc
        {
            get { return GetPropertyValue<Arc>(MemberNameScaleArc); }
            set { SetPropertyValue(MemberNameScaleArc, value); }
        }

        /// <summary>
        /// Gets or sets the interactive mode of the control when available to Windows Forms clients.
        /// </summary>
        public RadialNumericPointerInteractionModes WindowsInteractionMode
        {
            // Both platform-specific accessors read and write the same InteractionMode member,
            // only under different enum types.
            get { return GetPropertyValue<RadialNumericPointerInteractionModes>(MemberNameInteractionMode); }
            set { SetPropertyValue(MemberNameInteractionMode, value); }
        }

        /// <summary>
        /// Gets or sets the interactive mode of the control when available to Web Forms clients.
        /// </summary>
        public NumericPointerWebInteractionMode WebInteractionMode
        {
            get { return GetPropertyValue<NumericPointerWebInteractionMode>(MemberNameInteractionMode); }
            set { SetPropertyValue(MemberNameInteractionMode, value); }
        }
    }
}
