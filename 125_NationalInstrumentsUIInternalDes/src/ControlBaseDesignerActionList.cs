/*
 * Smart Tag action list for controls. It exposes Caption, Border and ImageType as items that read
 * and write the target control's properties by member name through the base helpers, and it offers
 * AutoFormat and CreateToolStrip as method items. The designer service given to the constructor is
 * the lookup point for everything else. Both commands fetch their providers from it, each property
 * change is wrapped in an IDesignerView update fetched from it, and GetService asks it before
 * falling back to the base. Each member-name constant equals the name of a public member here, so
 * a constant and its member must be renamed together.
 */
using System;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Windows.Forms;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Base class for ControlBase designer action lists. It is used to create
    /// the dropdown lists in Smart Tags.
    /// </summary>
    /// <typeparam name="TControl">The control type.</typeparam>
    /// <typeparam name="TService">The designer service type.</typeparam>
    internal abstract class ControlBaseDesignerActionList<TControl, TService> : UIDesignerActionListBase<TControl>
        where TControl : class, IControlBase
        where TService : IDesignerActionServiceProvider
    {
        /// <summary>
        /// MemberName constants are passed to the base property and method helpers by name, while
        /// DisplayName and Description constants supply the texts shown for each item.
        /// </summary>
        protected const string MemberNameCaption = "Caption";
        protected const string DisplayNameCaption = "Caption";
        protected const string MemberNameBorder = "Border";
        protected const string DisplayNameBorder = "Border";
        protected const string MemberNameImageType = "ImageType";
        protected const string DisplayNameImageType = "Image Type";
        protected const string MemberNameAutoFormat = "AutoFormat";
        protected const string DisplayNameAutoFormat = "Auto Format ...";
        private const string DescriptionAutoFormat = "Allows you to configure the control for common usage scenarios.";
        protected const string MemberNameCreateToolStrip = "CreateToolStrip";
        protected const string DisplayNameCreateToolStrip = "Create ToolStrip";
        protected const string DescriptionCreateToolStrip =
            "Allows you to create a ToolStrip control to edit common properties of the control.";

        /// <summary>
        /// Set once by the constructor and never replaced; the commands and GetService check it for
        /// null before use.
        /// </summary>
        private TService _designerService;

        /// <summary>
        /// Public constructor for ControlBaseDesignerActionList.
        /// </summary>
        /// <param name="target">Current control.</param>
        /// <param name="designerService">Current designer service.</param>
        public ControlBaseDesignerActionList(TControl target, TService designerService)
            : base(target)
        {
            _designerService = designerService;
        }

        /// <summary>
        /// The instance of the current designer service.
        /// </summary>
        protected TService DesignerService
        {
            get
            {
                return _designerService;
            }
        }

        /// <summary>
        /// Caption property.
        /// </summary>
        public string Caption
        {
            get
            {
                return GetPropertyValue<string>(MemberNameCaption);
            }

            set
            {
                SetPropertyValue(MemberNameCaption, value);
            }
        }

        /// <summary>
        /// Border property.
        /// </summary>
        public Border Border
        {
            get
            {
                return GetPropertyValue<Border>(MemberNameBorder);
            }

            set
            {
                SetPropertyValue(MemberNameBorder, value);
            }
        }

        /// <summary>
        /// ImageType property.
        /// </summary>
        public ImageType ImageType
        {
            get
            {
                return GetPropertyValue<ImageType>(MemberNameImageType);
            }

            set
            {
                SetPropertyValue(MemberNameImageType, value);
            }
        }

        /// <summary>
        /// Adds the AutoFormat Designer Verb to the Smart Tag list.
        /// </summary>
        public void AddAutoFormatDesignerVerb()
        {
            // Registers AutoFormat under the default category; the member name must stay equal to
            // the AutoFormat method's name.
            AddMethodItem(MemberNameAutoFormat, DisplayNameAutoFormat, CategoryDefault, DescriptionAutoFormat, false);
        }

        /// <summary>
        /// Calls AutoFormat on the current control.
        /// </summary>
        public void AutoFormat()
        {
            // The item list is cleared first. The auto-format then runs only when both an
            // IAutoFormatProvider and an IUIService can be obtained from the designer service;
            // otherwise nothing else happens.
            Items.Clear();
            if (DesignerService != null)
            {
                var autoFormatProvider = DesignerService.GetService(typeof(IAutoFormatProvider)) as IAutoFormatProvider;
                var uiService = DesignerService.GetService(typeof(System.Windows.Forms.Design.IUIService)) as System.Windows.Forms.Design.IUIService;
                if (autoFormatProvider != null && uiService != null)
                {
                    UIDesignUtility.AutoFormatControl(autoFormatProvider, uiService);
                }
            }
        }

        /// <summary>
        /// Adds the CreateToolStrip Designer Verb to the Smart Tag list.
        /// </summary>
        public void AddCreateToolStripDesignerVerb()
        {
            AddMethodItem(MemberNameCreateToolStrip, DisplayNameCreateToolStrip, CategoryDefault,
                DescriptionCreateToolStrip, false);
        }

        /// <summary>
        /// Calls CreateToolStripDesignerVerb.
        /// </summary>
        public void CreateToolStrip()
        {
            // Same pattern as AutoFormat: the items are cleared, and the tool strip is created
            // only when both an IToolStripProvider and an IDesignerHost are available.
            Items.Clear();
            if (DesignerService != null)
            {
                var provider = DesignerService.GetService(typeof(IToolStripProvider)) as IToolStripProvider;
                var designerHost = DesignerService.GetService(typeof(IDesignerHost)) as IDesignerHost;
                if (provider != null && designerHost != null)
                {
                    UIDesignUtility.CreateToolStrip(provider, designerHost);
                }
            }
        }

        protected override void OnPropertyValueChanging(object component, PropertyDescriptor property, object value)
        {
            // An update is begun on the designer view before the new value is applied, and
            // OnPropertyValueChanged ends it. This gives each property change one
            // BeginUpdate/EndUpdate pair whenever an IDesignerView is available.
            base.OnPropertyValueChanging(component, property, value);
            IDesignerView designerView = DesignerService.GetService(typeof(IDesignerView)) as IDesignerView;
            if (designerView != null)
            {
                designerView.BeginUpdate();
            }
        }

        protected override void OnPropertyValueChanged(object component, PropertyDescriptor property, object value)
        {
            base.OnPropertyValueChanged(component, property, value);
            IDesignerView designerView = DesignerService.GetService(typeof(IDesignerView)) as IDesignerView;
            if (designerView != null)
            {
                designerView.EndUpdate();
            }
        }

        /// <summary>
        /// The designer service is asked first; the base lookup is used only when that service is
        /// null or returns nothing for the requested type.
        /// </summary>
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
