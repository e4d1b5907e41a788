using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Resources;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Provides a framework for building and displaying verbs for a general control.
    /// </summary>
    /// <typeparam name="TControl">The type of control.</typeparam>
    /// <typeparam name="TService">The service type.</typeparam>
    [CodeAnalysisSuppression(CodeAnalysisRuleIds.TypesShouldBeStaticOrSingleton, Justification = "Generic Types")]
    internal abstract class ControlBaseDesignerActionList<TControl, TService> : DesignerActionListBase<TControl>
        where TControl : class, IControlBase
        where TService : IDesignerActionServiceProvider
    {
        /// <summary>
        /// The member name for the caption property.
        /// </summary>
        protected const string MemberNameCaption = "Caption";

        /// <summary>
        /// Display name for the caption property.
        /// </summary>
        protected const string DisplayNameCaption = "Caption";

        /// <summary>
        /// The member name for the border property.
        /// </summary>
        protected const string MemberNameBorder = "Border";

        /// <summary>
        /// Display name for the border property.
        /// </summary>
        protected const string DisplayNameBorder = "Border";

        /// <summary>
        /// The member name for the ImageType property.
        /// </summary>
        protected const string MemberNameImageType = "ImageType";

        /// <summary>
        /// Display name for the ImageType property.
        /// </summary>
        protected const string DisplayNameImageType = "Image Type";

        /// <summary>
        /// The member name for the AutoFormat command.
        /// </summary>
        protected const string MemberNameAutoFormat = "AutoFormat";

        /// <summary>
        /// Display name for the AutoFormat command.
        /// </summary>
        protected const string DisplayNameAutoFormat = "Auto Format ...";

        /// <summary>
        /// Description for the AutoFormat command.
        /// </summary>
        private const string DescriptionAutoFormat = "Allows you to configure the control for common usage scenarios.";

        /// <summary>
        /// The member name for the CreateToolStrip command.
        /// </summary>
        protected const string MemberNameCreateToolStrip = "CreateToolStrip";

        /// <summary>
        /// Display name for the CreateToolStrip command.
        /// </summary>
        protected const string DisplayNameCreateToolStrip = "Create ToolStrip";

        /// <summary>
        /// Description for the CreateToolStrip command.
        /// </summary>
        protected const string DescriptionCreateToolStrip = "Allows you to create a ToolStrip control to edit common properties of the control.";

        private TService _designerService;

        /// <summary>
        /// Creates a new instance of the ControlBaseDesignerActionList class.
        /// </summary>
        /// <param name="target">The target control.</param>
        /// <param name="designerService">The designer service.</param>
        public ControlBaseDesignerActionList(TControl target, TService designerService) : base(target)
        {
            _designerService = designerService;
        }

        /// <summary>
        /// The designer service.
        /// </summary>
        protected TService DesignerService
        {
            get { return _designerService; }
        }

        /// <summary>
        /// Gets or sets the caption.
        /// </summary>
        public string Caption
        {
            get { return GetPropertyValue<string>(MemberNameCaption); }
            set { SetPropertyValue(MemberNameCaption, value); }
        }

        /// <summary>
        /// Gets or sets the border.
        /// </summary>
        public Border Border
        {
            get { return GetPropertyValue<Border>(MemberNameBorder); }
            set { SetPropertyValue(MemberNameBorder, value); }
        }

        /// <summary>
        /// Gets or sets the image type.
        /// </summary>
        public ImageType ImageType
        {
            get { return GetPropertyValue<ImageType>(MemberNameImageType); }
            set { SetPropertyValue(MemberNameImageType, value); }
        }

        /// <summary>
        /// Adds the AutoFormat command to the designer verbs.
        /// </summary>
        public void AddAutoFormatDesignerVerb()
        {
            AddMethodItem(MemberNameAutoFormat, DisplayNameAutoFormat, CategoryDefault, DescriptionAutoFormat, false);
        }

        /// <summary>
        /// Opens the AutoFormat control.
        /// </summary>
        public void AutoFormat()
        {
            // The items are cleared before the dialog opens so the panel is rebuilt when it is
            // next shown.
            Items.Clear();
            if (DesignerService != null)
            {
                IAutoFormatProvider autoFormat = DesignerService.GetService(typeof(IAutoFormatProvider)) as IAutoFormatProvider;
                IUIService ui = DesignerService.GetService(typeof(IUIService)) as IUIService;
                // AutoFormat does nothing unless both the auto-format provider and the UI service
                // are available.
                if ((autoFormat != null) && (ui != null))
                {
                    DesignUtility.AutoFormatControl(autoFormat, ui);
                }
            }
        }
                
        /// <summary>
        /// Adds the CreateToolStrip command to the designer verbs.
        /// </summary>
        public void AddCreateToolStripDesignerVerb()
        {
            AddMethodItem(MemberNameCreateToolStrip, DisplayNameCreateToolStrip, CategoryDefault, DescriptionCreateToolStrip, false);
        }

        /// <summary>
        /// Opens the ToolStrip control.
        /// </summary>
        public void CreateToolStrip()
        {
            // As with AutoFormat, the panel is cleared first and nothing happens unless both the
            // toolbar provider and the designer host are found.
            Items.Clear();
            if (DesignerService != null)
            {
                IToolStripProvider toolStripProvider = DesignerService.GetService(typeof(IToolStripProvider)) as IToolStripProvider;
                IDesignerHost host = DesignerService.GetService(typeof(IDesignerHost)) as IDesignerHost;
                if ((toolStripProvider != null) && (host != null))
                {
                    DesignUtility.CreateToolStrip(toolStripProvider, host);
                }
            }
        }

        /// <summary>
        /// Called before changing a property's value.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <param name="property">The property.</param>
        /// <param name="value">The value.</param>
        protected override void OnPropertyValueChanging(object component, PropertyDescriptor property, object value)
        {
            base.OnPropertyValueChanging(component, property, value);

            // DesignerService is used here without a null check, so this override needs a designer
            // service. BeginUpdate here pairs with EndUpdate in OnPropertyValueChanged to batch
            // repainting around a single write.
            IDesignerView designerView = DesignerService.GetService(typeof(IDesignerView)) as IDesignerView;
            if (designerView != null)
            {
                designerView.BeginUpdate();
            }
        }

        /// <summary>
        /// Called after changing a property's value.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <param name="property">The property.</param>
        /// <param name="value">The value.</param>
        protected override void OnPropertyValueChanged(object component, PropertyDescriptor property, object value)
        {
            base.OnPropertyValueChanged(component, property, value);

            // This closes the update begun in OnPropertyValueChanging and runs after the base
            // notification.
            IDesignerView designerView = DesignerService.GetService(typeof(IDesignerView)) as IDesignerView;
            if (designerView != null)
            {
                designerView.EndUpdate();
            }
        }

        /// <summary>
        /// Gets the specified service object.
        /// </summary>
        /// <param name="serviceType">The service type.</param>
        /// <returns>The service object.</returns>
        public override object GetService(Type serviceType)
        {
            object service = null;

            if (DesignerService != null)
            {
                service = DesignerService.GetService(serviceType);
            }

            if (service == null)
            {
                service = base.GetService(serviceType);
            }

            return service;
        }
    }
}
