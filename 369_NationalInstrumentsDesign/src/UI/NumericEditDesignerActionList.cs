using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.UI.WebForms;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Designer action list that supplies a list of attributes, based on the
    /// numeric controls.
    /// </summary>
    internal class NumericEditDesignerActionList<TControl,TService> : DesignerActionListBase<TControl> 
        where TControl:class,IComponent,INumericControl
        where TService:IDesignerActionServiceProvider
    {
        #region Designer Action Lists

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the DesignerActionListBase class and attaches it to the specified DesignerAction-based control.
        /// </summary>
        /// <param name="target">The designer-based control to which the control belongs.</param>
        /// <param name="designerService">designer action provider service.</param>
        public NumericEditDesignerActionList(TControl target, TService designerService)
            : base(target)
        {
            // The service may be null; GetService then relies on the base implementation alone.
            _designerService = designerService;
        }
        #endregion

        #region Member Names

        // Source
        protected const string MemberNameSource = "Source";
        /// <summary>
        /// Member names must match the property names on this class, since items are bound by name.
        /// </summary>
        protected const string DisplayNameSource = "Source";

        // Value
        protected const string MemberNameValue = "Value";
        protected const string DisplayNameValue = "Value";

        // Range
        protected const string MemberNameRange = "Range";
        protected const string DisplayNameRange = "Range";

        // CoercionMode
        protected const string MemberNameCoercionMode = "CoercionMode";
        protected const string DisplayNameCoercionMode = "Coercion Mode";

        // CoercionIntervalBase
        protected const string MemberNameCoercionIntervalBase = "CoercionIntervalBase";
        protected const string DisplayNameCoercionIntervalBase = "Coercion Interval Base";

        // CoercionInterval
        protected const string MemberNameCoercionInterval = "CoercionInterval";
        protected const string DisplayNameCoercionInterval = "Coercion Interval";

        // FormatMode
        protected const string MemberNameFormatMode = "FormatMode";
        protected const string DisplayNameFormatMode = "Format Mode";

        // WindowsInteractionMode
        protected const string MemberNameWindowsInteractionMode = "WindowsInteractionMode";
        // WebInteractionMode
        protected const string MemberNameWebInteractionMode = "WebInteractionMode";
        // InteractionMode
        protected const string MemberNameInteractionMode = "InteractionMode";
        protected const string DisplayNameInteractionMode = "Interaction Mode";

        #endregion

        #region Fields
        private TService _designerService;
        #endregion

        #region Methods
        #region Protected Methods

        /// <summary>
        /// Gets the designer service
        /// </summary>
        protected TService DesignerService
        {
            get
            {
                return _designerService;
            }
        }

        /// <summary>
        /// Gets the requested service from the designer service, falling back to the base implementation.
        /// </summary>
        /// <param name="serviceType">type representing service.</param>
        /// <returns>Service object if service is available, else null.</returns>
        public override object GetService(Type serviceType)
        {
            // The designer service is asked first, so its services take precedence over those from
            // the base list.
            object serviceVar = null;

            if(DesignerService != null)
            {
                serviceVar = DesignerService.GetService(serviceType);
            }

            // A null from the designer service is treated as not found and the base lookup is
            // tried.
            if(serviceVar == null)
            {
                serviceVar = base.GetService(serviceType);
            }

            return serviceVar;
        }

        /// <summary>
        /// Add action items used by the designer.
        /// </summary>
        protected override void AddActionItems()
        {
            // Item order here is the order shown in the smart-tag panel.
            AddCoercionModePropertyItem();
            AddPropertyItem(MemberNameFormatMode, DisplayNameFormatMode, CategoryDefault);
            
            // Only one interaction mode item is added: Windows Forms controls get the Windows
            // variant, web controls the web variant, and other targets none.
            if (Target is Control)
            {
                AddPropertyItem(MemberNameWindowsInteractionMode, DisplayNameInteractionMode, MemberNameInteractionMode, CategoryDefault);
            }
            else if (ControlBroker.IsWebForms(Target))
            {                
                AddPropertyItem(MemberNameWebInteractionMode, DisplayNameInteractionMode, MemberNameInteractionMode, CategoryDefault);
            }

            AddPropertyItem(MemberNameRange, DisplayNameRange, CategoryDefault);
            // Source is added only when a value source exists on the form, so it may be absent
            // from the panel.
            AddSourcePropertyItem();
            AddPropertyItem(MemberNameValue, DisplayNameValue, CategoryDefault);
        }
        #endregion

        #region ActionItem Helper Methods
        /// <summary>
        /// Adds the coercion mode property item and corresponding display value item
        /// </summary>
        public void AddCoercionModePropertyItem()
        {
            AddPropertyItem(MemberNameCoercionMode, DisplayNameCoercionMode, CategoryDefault);

            // The items depend on the current coercion mode; the panel has to be rebuilt for a
            // change to show, which the Repaint refresh on CoercionMode supports.
            if (CoercionMode == NumericCoercionMode.None)
            {
                // add coercion interval property for the none case, to allow
                // undo of incremental and coerce to interval
                AddPropertyItem(MemberNameCoercionInterval, DisplayNameCoercionInterval, CategoryDefault);
            }
            else if (CoercionMode == NumericCoercionMode.ToInterval)
            {
                // ToInterval needs both base and interval; other modes show neither.
                AddPropertyItem(MemberNameCoercionIntervalBase, DisplayNameCoercionIntervalBase, CategoryDefault);
                AddPropertyItem(MemberNameCoercionInterval, DisplayNameCoercionInterval, CategoryDefault);
            }
        }

        /// <summary>
        /// Adds the source property item conditionally.
        /// </summary>
        protected void AddSourcePropertyItem()
        {
            // Only Windows Forms targets can have a source item; other targets skip the container
            // search.
            if (Target is Control)
            {
                IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
                if (host != null)
                {
                    bool sourceExists = false;

                    // The search stops at the first INumericValueSource found, since one is enough
                    // to make the item useful.
                    foreach (IComponent component in host.Container.Components)
                    {
                        if (component is INumericValueSource)
                        {
                            sourceExists = true;
                            break;
                        }
                    }

                    if (sourceExists)
                    {
                        AddPropertyItem(MemberNameSource, DisplayNameSource, CategoryDefault);
                    }
                }
            }
        }
        #endregion
        #endregion

        #region Public Properties and Methods

        #region ActionPanel Group
        /// <summary>
        /// Gets or sets the value source property of the associated component.
        /// </summary>
        [Editor(typeof(NumericValueSourceEditor), typeof(UITypeEditor))]
        [RefreshProperties(RefreshProperties.Repaint)]
        public INumericValueSource Source
        {
            get
            {
                // Reads go through the action list so the value is taken from the target
                // component.
                return GetPropertyValue<INumericValueSource>(MemberNameSource);
            }

            set
            {
                // Writes go through the action list helper rather than assigning the control
                // property directly.
                SetPropertyValue(MemberNameSource, value);
            }
        }

        /// <summary>
        /// Gets or sets the value property of the associated component.
        /// </summary>
        public double Value
        {
            get
            {
                return GetPropertyValue<double>(MemberNameValue);
            }

            set
            {
                SetPropertyValue(MemberNameValue, value);
            }
        }

        /// <summary>
        /// Gets or sets the range property of the associated component.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        [Editor(typeof(RangeWithInfinityEditor), typeof(UITypeEditor))]
        public Range Range
        {
            get
            {
                return GetPropertyValue<Range>(MemberNameRange);
            }

            set
            {
                SetPropertyValue(MemberNameRange, value);
            }
        }

        /// <summary>
        /// Gets or sets the coercionMode property of the associated component.
        /// </summary>
        [TypeConverter("NationalInstruments.UI.Converters.NumericEditCoercionModeConverter, NationalInstruments.UI, Version=8.1.20.472, Culture=neutral, PublicKeyToken=4544464cdeaab541")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public NumericCoercionMode CoercionMode
        {
            get
            {
                return GetPropertyValue<NumericCoercionMode>(MemberNameCoercionMode);
            }

            set
            {
                SetPropertyValue(MemberNameCoercionMode, value);
            }
        }

        /// <summary>
        /// Gets or sets the coercionIntervalBase property of the associated component.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        public double CoercionIntervalBase
        {
            get
            {
                return GetPropertyValue<double>(MemberNameCoercionIntervalBase);
            }

            set
            {
                SetPropertyValue(MemberNameCoercionIntervalBase, value);
            }
        }

        /// <summary>
        /// Gets or sets the coercionInterval property of the associated component.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        public double CoercionInterval
        {
            get
            {
                return GetPropertyValue<double>(MemberNameCoercionInterval);
            }

            set
            {
                SetPropertyValue(MemberNameCoercionInterval, value);
            }
        }

        /// <summary>
        /// Gets or sets the FormatMode property of the associated component.
        /// </summary>
        public NumericFormatMode FormatMode
        {
            get
            {
                return GetPropertyValue<NumericFormatMode>(MemberNameFormatMode);
            }

            set
            {
                SetPropertyValue(MemberNameFormatMode, value);
            }
        }

        /// <summary>
        /// Gets or sets the WindowsInteractionMode property of the associated component.
        /// </summary>
        public NumericEditInteractionModes WindowsInteractionMode
        {
            get
            {
                // Both interaction mode properties read and write the same underlying
                // InteractionMode member, exposed under different types for Windows and web
                // targets.
                return GetPropertyValue<NumericEditInteractionModes>(MemberNameInteractionMode);
            }

            set
            {
                SetPropertyValue(MemberNameInteractionMode, value);
            }
        }

        /// <summary>
        /// Gets or sets the WebInteractionMode property of the associated component.
        /// </summary>
        public NumericEditWebInteractionMode WebInteractionMode
        {
            get
            {
                return GetPropertyValue<NumericEditWebInteractionMode>(MemberNameInteractionMode);
            }

            set
            {
                SetPropertyValue(MemberNameInteractionMode, value);
            }
        }
        #endregion

        #endregion
        #endregion
    }
}
