using System;
using NationalInstruments.Design;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI;
using System.Drawing.Design;

namespace NationalInstruments.UI.Internal.Design
{
    #region DesignerActionList
     
    #region KnobDesignerActionList

    /// <summary>
    /// KnobDesignerActionList is used to display design time properties and verbs for the <see cref="IKnob"/> control.
    /// </summary>
    /// <include file='Help\UIDocumentation.xml' path='UIDocumentation/ControlDesignerClasses/Class[@name="KnobDesignerActionList"]/docs/*'/>
    internal class KnobDesignerActionList<TControl, TService> : RadialNumericPointerDesignerActionList<TControl, TService>
        where TControl : class, IKnob
        where TService : NationalInstruments.Internal.Design.IDesignerActionServiceProvider
    {
        #region Public Static Fields

        /// <summary>
        /// Represents the string constant of the <see cref="IKnob.KnobStyle"/> property.
        /// </summary>
        protected const string MemberNameKnobStyle = "KnobStyle";

        /// <summary>
        /// Represents the display name for the <see cref="IKnob.KnobStyle"/> property.
        /// </summary>
        protected const string DisplayNameKnobStyle = "Knob Style";

        #endregion

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="KnobDesignerActionList{TControl, TService}"/> class.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="designerService">The designer service.</param>
        public KnobDesignerActionList(TControl target, TService designerService)
            : base(target, designerService)
        {
        }

        #endregion

        #region RadialNumericPointerDesignerActionList Overrides

        /// <summary>
        /// Adds the header items and other items to the list based on category.
        /// </summary>
        protected override void AddActionItems()
        {
            // Appearance
            AddAppearanceHeaderItem();
            // The items are shown in the order they are added; unlike the gauge list, there is no
            // spindle color item.
            AddPropertyItem(
                MemberNameDialColor,
                DisplayNameDialColor,
                CategoryAppearance);
            AddPropertyItem(
                MemberNameKnobStyle,
                DisplayNameKnobStyle,
                CategoryAppearance);
            AddPropertyItem(
                MemberNamePointerColor,
                DisplayNamePointerColor,
                CategoryAppearance);
            AddPropertyItem(
                MemberNameScaleArc,
                DisplayNameScaleArc,
                CategoryAppearance);
            AddPropertyItem("Value", "Value", CategoryAppearance);

            // Behavior
            AddBehaviorHeaderItem();
            AddCoercionModePropertyItem();

            // A Windows Forms target gets the Windows-typed interaction mode, and a Web Forms
            // target gets the web-typed one.
            if (Target is System.Windows.Forms.Control)
            {
                AddPropertyItem(
                    MemberNameWindowsInteractionMode,
                    DisplayNameInteractionMode,
                    MemberNameInteractionMode,
                    CategoryBehavior);
            }
            else if (NationalInstruments.Restricted.ControlBroker.IsWebForms(Target))
            {
                // Here the wrapper is named differently from the underlying InteractionMode
                // member, and both names are passed.
                AddPropertyItem(
                    MemberNameWebInteractionMode,
                    DisplayNameInteractionMode,
                    MemberNameInteractionMode,
                    CategoryBehavior);
            }

            // "Range" is passed as a literal; the verbs that follow are added after the Behavior
            // properties.
            AddPropertyItem("Range", "Range", CategoryBehavior);
            AddEditRangeFillsDesignerVerb();
            AddEditCustomDivisionsDesignerVerb();
            AddAutoFormatDesignerVerb();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Obtains and sets the <see cref="IKnob.KnobStyle"/> property of the <see cref="IKnob"/> control.
        /// </summary>
        /// <value>Specifies the shape of the knob.</value>
        public KnobStyle KnobStyle
        {
            get
            {
                // The value is read by member name through the base class helper.
                return GetPropertyValue<KnobStyle>(MemberNameKnobStyle);
            }
            set
            {
                SetPropertyValue(MemberNameKnobStyle, value);
            }
        }

        #endregion
    }


    #endregion

    #endregion
}
