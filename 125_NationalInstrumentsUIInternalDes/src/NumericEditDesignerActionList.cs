/*
 * Supplies designer action items for numeric edit controls, all under the default category.
 * AddActionItems lists coercion items, format mode, one interaction-mode item chosen by the
 * target's kind, range, an optional Source item and value. Which coercion items appear depends on
 * the CoercionMode read from the control at the moment the list is built, and Source appears only
 * when the designer host's container holds a numeric value source. Every public property forwards
 * to the control member named by its constant, and GetService consults the designer service before
 * falling back to the base list.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using NationalInstruments.Internal.Design;
using System.Drawing.Design;
using NationalInstruments.Internal;
using System.Windows.Forms;
using NationalInstruments.UI;
using System.Windows.Forms.Design;
using NationalInstruments.UI.WebForms;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Defines a list of <see cref="DesignerActionItem"/> for UIControl types. 
    /// </summary>  
    internal class NumericEditDesignerActionList<TControl, TService> : UIDesignerActionListBase<TControl>
        where TControl : class, System.ComponentModel.IComponent, INumericControl
        where TService : IDesignerActionServiceProvider
    {
        #region Member and Display Names

        /// <summary>
        /// Member names are property names looked up on this list and on the control, so each must
        /// match an existing property exactly; display names are only labels.
        /// </summary>
        protected const string MemberNameSource = "Source";
        protected const string DisplayNameSource = "Source";

        protected const string MemberNameValue = "Value";
        protected const string DisplayNameValue = "Value";

        protected const string MemberNameRange = "Range";
        protected const string DisplayNameRange = "Range";

        protected const string MemberNameCoercionMode = "CoercionMode";
        protected const string DisplayNameCoercionMode = "Coercion Mode";

        protected const string MemberNameCoercionIntervalBase = "CoercionIntervalBase";
        protected const string DisplayNameCoercionIntervalBase = "Coercion Interval Base";

        protected const string MemberNameCoercionInterval = "CoercionInterval";
        protected const string DisplayNameCoercionInterval = "Coercion Interval";

        protected const string MemberNameFormatMode = "FormatMode";
        protected const string DisplayNameFormatMode = "Format Mode";

        protected const string MemberNameInteractionMode = "InteractionMode";
        protected const string DisplayNameInteractionMode = "Interaction Mode";

        /// <summary>
        /// These two name this list's properties rather than control members; both map onto the
        /// control's InteractionMode, as their getters show.
        /// </summary>
        protected const string MemberNameWebInteractionMode = "WebInteractionMode";
        protected const string MemberNameWindowsInteractionMode = "WindowsInteractionMode";

        #endregion

        #region Instance Variables

        /// <summary>
        /// Service provider handed in by the constructor; GetService asks it first, and when it is
        /// null lookups go straight to the base.
        /// </summary>
        TService _designerService;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericEditDesignerActionList{TControl, TService}"/> class. 
        /// </summary>
        /// <param name="target">The <typeparamref name="TControl"/> to generate 
        /// <see cref="DesignerActionItem"/>s for.</param>
        public NumericEditDesignerActionList(TControl target, TService designerService)
            : base(target)
        {
            _designerService = designerService;
        }

        #endregion

        #region Properties

        protected TService DesignerService
        {
            get 
            { 
                return _designerService; 
            }
        }
        #endregion
        #region DesignerActionList

        protected override void AddActionItems()
        {
            this.AddCoercionModePropertyItem();
            AddPropertyItem(MemberNameFormatMode, DisplayNameFormatMode, CategoryDefault);
            // A Windows Forms control gets the WindowsInteractionMode item, a web forms control
            // the WebInteractionMode item, and any other target neither; in both calls the third
            // name is the control's InteractionMode member behind the list property.
            if (Target is System.Windows.Forms.Control)
            {
                AddPropertyItem(MemberNameWindowsInteractionMode, DisplayNameInteractionMode, MemberNameInteractionMode, CategoryDefault);
            }
            else if (NationalInstruments.Restricted.ControlBroker.IsWebForms(Target))
            {
                AddPropertyItem(MemberNameWebInteractionMode, DisplayNameInteractionMode, MemberNameInteractionMode, CategoryDefault);
            }
            AddPropertyItem(MemberNameRange, DisplayNameRange, CategoryDefault);
            AddSourcePropertyItem();
            AddPropertyItem(MemberNameValue, DisplayNameValue, CategoryDefault);
            
        }

        public void AddCoercionModePropertyItem()
        {
            AddPropertyItem(MemberNameCoercionMode, DisplayNameCoercionMode, CategoryDefault);
            // CoercionMode is read from the control now: None adds only the interval item,
            // ToInterval adds both the interval base and the interval, and any other mode adds
            // neither, leaving just the mode item.
            if (CoercionMode == NumericCoercionMode.None)
            {
                AddPropertyItem(MemberNameCoercionInterval, DisplayNameCoercionInterval, CategoryDefault);
            }
            else if (CoercionMode == NumericCoercionMode.ToInterval)
            {
                AddPropertyItem(MemberNameCoercionIntervalBase, DisplayNameCoercionIntervalBase, CategoryDefault);
                AddPropertyItem(MemberNameCoercionInterval, DisplayNameCoercionInterval, CategoryDefault);
            }
        }

        

        /// <summary>
        /// Only show the Source setting if this is WinForms and there exists somewhere on the form a value source.
        /// </summary>
        protected void AddSourcePropertyItem()
        {
            if (Target is System.Windows.Forms.Control)
            {
                // Goes through this class's GetService override, so the designer service is asked
                // for the host before the base.
                IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
                if (host != null)
                {
                    bool found = false;
                    // Stops at the first component implementing INumericValueSource; an empty
                    // container or one with no such source leaves the Source item out, and a web
                    // forms target never reaches this search.
                    foreach (System.ComponentModel.IComponent component in host.Container.Components)
                    {
                        if (component is INumericValueSource)
                        {
                            found = true;
                            break;
                        }
                    }

                    if (found)
                    {
                        AddPropertyItem(MemberNameSource, DisplayNameSource, CategoryDefault);
                    }
                }
            }
        }
            #endregion
        #region Properties

        /// <summary>
        /// Repaint asks the designer to refresh after a change; Source is picked through
        /// NumericValueSourceEditor.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        [Editor(typeof(NationalInstruments.UI.Internal.Design.NumericValueSourceEditor), typeof(UITypeEditor))]
        public INumericValueSource Source
        {
            get
            {
                return GetPropertyValue<INumericValueSource>(MemberNameSource);
            }
            set
            {
                SetPropertyValue(MemberNameSource, value);
            }
        }

        /// <summary>
        /// Value has no editor attribute, so it gets the default handling for a double.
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
        
        [RefreshProperties(RefreshProperties.Repaint)]
        [Editor(typeof(NationalInstruments.UI.Internal.Design.RangeWithInfinityEditor), typeof(UITypeEditor))]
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
        /// Repaint matters most here, because the coercion items added by
        /// AddCoercionModePropertyItem depend on this value; the TypeConverter is named by an
        /// assembly-qualified string, so its type is resolved only when the converter is requested.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        [TypeConverter("NationalInstruments.UI.Converters.NumericEditCoercionModeConverter, NationalInstruments.UI, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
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
        /// Reads and writes the control's InteractionMode as NumericEditInteractionModes; this is
        /// the item used for Windows Forms targets.
        /// </summary>
        public NumericEditInteractionModes WindowsInteractionMode
        {
            get
            {
                return GetPropertyValue<NumericEditInteractionModes>(MemberNameInteractionMode);
            }
            set
            {
                SetPropertyValue(MemberNameInteractionMode, value);
            }
        }

        /// <summary>
        /// Same control member as WindowsInteractionMode but typed as
        /// NumericEditWebInteractionMode, so only the matching one is ever added as an item.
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
        #region IServiceProvider

        /// <summary>
        /// Gets the requested service.
        /// </summary>
        public override object GetService(Type serviceType)
        {
            // Returns the designer service's answer when it has one; a null designer service, or a
            // null result from it, falls back to base.GetService, so the base is asked only when
            // the designer service gives nothing.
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
        #endregion
    }
}
