using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using NationalInstruments.UI;
using Control = System.Windows.Forms.Control;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Provides a framework for building and displaying verbs for the Knob control.
    /// </summary>
    /// <typeparam name="TControl">The type of control.</typeparam>
    /// <typeparam name="TService">The service type.</typeparam>
    [CodeAnalysisSuppression(CodeAnalysisRuleIds.TypesShouldBeStaticOrSingleton, Justification = "Generic Types")]
    internal class KnobDesignerActionList<TControl, TService> : RadialNumericPointerDesignerActionList<TControl, TService>
        where TControl : class, IKnob
        where TService : IDesignerActionServiceProvider
    {
        /// <summary>
        /// The member name for the KnobStyle property.
        /// </summary>
        protected const string MemberNameKnobStyle = "KnobStyle";

        /// <summary>
        /// Display name for the KnobStyle property.
        /// </summary>
        protected const string DisplayNameKnobStyle = "Knob Style";

        /// <summary>
        /// Creates a new instance of the KnobDesignerActionList class.
        /// </summary>
        /// <param name="target">The target control.</param>
        /// <param name="designerService">The designer service.</param>
        public KnobDesignerActionList(TControl target, TService designerService)
            : base(target, designerService)
        {
        }

        /// <summary>
        /// Adds items.
        /// </summary>
        protected override void AddActionItems()
        {
            // The items are added in this order under their headers, with Appearance first and
            // then Behavior, followed by the commands.
            AddAppearanceHeaderItem();
            AddPropertyItem(MemberNameDialColor, DisplayNameDialColor, CategoryAppearance);
            AddPropertyItem(MemberNameKnobStyle, DisplayNameKnobStyle, CategoryAppearance);
            AddPropertyItem(MemberNamePointerColor, DisplayNamePointerColor, CategoryAppearance);
            AddPropertyItem(MemberNameScaleArc, DisplayNameScaleArc, CategoryAppearance);
            AddPropertyItem(MemberNameValue, DisplayNameValue, CategoryAppearance);

            AddBehaviorHeaderItem();

            AddCoercionModePropertyItem();
            if (Target is Control)
            {
                // The shown property is the platform-specific accessor on this list, but its
                // description is taken from the shared InteractionMode member. Components that are
                // neither Windows nor Web Forms get no interaction item.
                AddPropertyItem(MemberNameWindowsInteractionMode, DisplayNameInteractionMode, MemberNameInteractionMode, CategoryBehavior);
            }
            else if (NationalInstruments.Restricted.ControlBroker.IsWebForms(Target))
            {
                AddPropertyItem(MemberNameWebInteractionMode, DisplayNameInteractionMode, MemberNameInteractionMode, CategoryBehavior);
            }
            AddPropertyItem(MemberNameRange, DisplayNameRange, CategoryBehavior);

            AddEditRangeFillsDesignerVerb();
            AddEditCustomDivisionsDesignerVerb();
            AddAutoFormatDesignerVerb();
        }

        /// <summary>
        /// Gets or sets the KnobStyle property.
        /// </summary>
        public KnobStyle KnobStyle
        {
            get { return GetPropertyValue<KnobStyle>(MemberNameKnobStyle); }
            set { SetPropertyValue(MemberNameKnobStyle, value); }
        }
    }
}
