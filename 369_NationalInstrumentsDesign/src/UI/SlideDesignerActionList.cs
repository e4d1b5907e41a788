using System;
using System.Windows.Forms;
using NationalInstruments.Restricted;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// DesignerActionList for Slide classes.
    /// </summary>
    /// <typeparam name="TControl">Control to which this DesignerActionList is attached.</typeparam>
    /// <typeparam name="TService">Service with which this class is registered.</typeparam>
    internal class SlideDesignerActionList<TControl, TService> : LinearNumericPointerDesignerActionList<TControl, TService>
        where TControl : class, ISlide
        where TService : IDesignerActionServiceProvider
    {
        #region Design-Time / Member Names
        
        /// <summary>The name of the SlideStyle property as it appears on the Slide classes.</summary>
        protected const string MemberNameSlideStyle = "SlideStyle";
        /// <summary>The display name of the SlideStyle property.</summary>
        protected const string DisplayNameSlideStyle = "Slide Style";

        #endregion

        #region Construction

        /// <summary>
        /// Construct a SlideDesignerActionList.
        /// </summary>
        /// <param name="target">The target component for this actionlist.</param>
        /// <param name="designerService">The service to register the actionlist with.</param>
        public SlideDesignerActionList(TControl target, TService designerService)
            : base(target, designerService)
        {
        }

        #endregion

        #region DesignerActionList Implementation

        /// <summary>
        /// Populates the panel.
        /// </summary>
        protected override void AddActionItems()
        {
            // Items are shown in the panel in the order they are added, under the most recent
            // header.
            AddAppearanceHeaderItem();
            AddPropertyItem(MemberNameFillStyle, DisplayNameFillStyle, CategoryAppearance);
            AddPropertyItem(MemberNameFillColor, DisplayNameFillColor, CategoryAppearance);
            AddPropertyItem(MemberNamePointerColor, DisplayNamePointerColor, CategoryAppearance);
            // Slide Style is the only appearance item added beyond what the linear pointer list
            // supplies.
            AddPropertyItem(MemberNameSlideStyle, DisplayNameSlideStyle, CategoryAppearance);
            // The "Value" literal must match the Slide property name exactly, since it is resolved
            // by name.
            AddPropertyItem("Value", "Value", CategoryAppearance);

            AddBehaviorHeaderItem();

            AddCoercionModePropertyItem();
            // Windows and Web interaction modes are different properties that share one display
            // name; a target that is neither gets no interaction mode item.
            if (Target is System.Windows.Forms.Control)
            {
                AddPropertyItem(MemberNameWindowsInteractionMode, DisplayNameInteractionMode, MemberNameInteractionMode, CategoryBehavior);
            }
            else if (ControlBroker.IsWebForms(Target))
            {
                AddPropertyItem(MemberNameWebInteractionMode, DisplayNameInteractionMode, MemberNameInteractionMode, CategoryBehavior);
            }
            
            // Range is listed under Behavior, after interaction mode.
            AddPropertyItem("Range", "Range", CategoryBehavior);

            // Verbs are added after the property items and appear alongside them in the panel.
            AddInvertOrientationDesignerVerb();
            AddEditRangeFillsDesignerVerb();
            AddEditCustomDivisionsDesignerVerb();
        }
     
        #endregion

        #region Public Design-Time Properties

        /// <summary>
        /// Gets or sets the SlideStyle for the associated Slide.
        /// </summary>
        public SlideStyle SlideStyle
        {
            // Reads and writes pass through the target's SlideStyle property by name, so a rename
            // on the Slide breaks this item.
            get { return GetPropertyValue<SlideStyle>(MemberNameSlideStyle); }
            set { SetPropertyValue(MemberNameSlideStyle, value); }
        }

        #endregion
    }
}
