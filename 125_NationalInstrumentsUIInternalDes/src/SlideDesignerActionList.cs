namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// A DesignerActionList to modify a Slide's designer action for linear slides, sliders, and sliders in a border in a graph.
    /// </summary>
    /// <typeparam name="TControl">The type of control being edited.</typeparam>
    /// <typeparam name="TService">The type of designer actions being added to the control.</typeparam>
    internal class SlideDesignerActionList<TControl, TService> : LinearNumericPointerDesignerActionList<TControl, TService>
        where TControl : class, ISlide
        where TService : NationalInstruments.Internal.Design.IDesignerActionServiceProvider
    {
        /// <summary>
        /// See <see cref="ISlide.SlideStyle"/>.
        /// </summary>
        protected const string MemberNameSlideStyle = "SlideStyle";

        /// <summary>
        /// See <see cref="ISlide.SlideStyle"/>.
        /// </summary>
        protected const string DisplayNameSlideStyle = "Slide Style";

        /// <summary>
        /// Initializes an instance of the <see cref="SlideDesignerActionList&lt;TControl,TService&gt;"/> class.
        /// </summary>
        /// <param name="target">The drawn instance of a control on the <see cref="System.ComponentModel.Design.IDesignerHost"/> whose <typeparamref name="TControl"/> smart tag panel will be constructed.</param>
        /// <param name="designerService">The <typeparamref name="TService"/> that owns the panel, if any.</param>
        public SlideDesignerActionList(TControl target, TService designerService)
            :base(target, designerService)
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
            this.AddPropertyItem(MemberNamePointerColor, DisplayNamePointerColor, CategoryAppearance);
            this.AddPropertyItem(MemberNameSlideStyle, DisplayNameSlideStyle, CategoryAppearance);
            this.AddPropertyItem("Value", "Value", CategoryAppearance);

            this.AddBehaviorHeaderItem();
            this.AddCoercionModePropertyItem();
            // Only one interaction-mode item is added. Windows Forms controls get the Windows
            // member and Web Forms targets the Web member, both shown under one display name.
            // Targets that are neither get no interaction-mode item.
            if ((Target) is System.Windows.Forms.Control)
            {
                this.AddPropertyItem(MemberNameWindowsInteractionMode, DisplayNameInteractionMode, MemberNameInteractionMode, CategoryBehavior);
            }
            else if (Restricted.ControlBroker.IsWebForms(Target))
            {
                this.AddPropertyItem(MemberNameWebInteractionMode, DisplayNameInteractionMode, MemberNameInteractionMode, CategoryBehavior);
            }
            this.AddPropertyItem("Range", "Range", CategoryBehavior);

            this.AddInvertOrientationDesignerVerb();
            this.AddEditRangeFillsDesignerVerb();
            this.AddEditCustomDivisionsDesignerVerb();
        }

        /// <summary>
        /// Sets and retrieves a <see cref="SlideStyle"/> representing
        /// the appearance of the <see cref="ISlide"/>'s slide.
        /// </summary>
        public SlideStyle SlideStyle
        {
            // The property is read and written by its member name on the target, which lets a
            // designer action panel bind to it. Renaming MemberNameSlideStyle would break the
            // lookup.
            get
            {
                return this.GetPropertyValue<SlideStyle>(SlideDesignerActionList<TControl, TService>.MemberNameSlideStyle);
            }
            set
            {
                this.SetPropertyValue(SlideDesignerActionList<TControl, TService>.MemberNameSlideStyle, value);
            }
        }
    }
}
