using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Provides a framework for building and displaying verbs for a numeric pointer control.
    /// </summary>
    /// <typeparam name="TControl">The type of control.</typeparam>
    /// <typeparam name="TService">The service type.</typeparam>
    [CodeAnalysisSuppression(CodeAnalysisRuleIds.TypesShouldBeStaticOrSingleton, Justification = "Generic Types")]
    internal abstract class NumericPointerDesignerActionList<TControl, TService> : ControlBaseDesignerActionList<TControl, TService>
        where TControl : class, INumericPointer
        where TService : IDesignerActionServiceProvider
    {
        /// <summary>
        /// The member name for the Value property.
        /// </summary>
        protected const string MemberNameValue = "Value";

        /// <summary>
        /// Display name for the Value property.
        /// </summary>
        protected const string DisplayNameValue = "Value";

        /// <summary>
        /// The member name for the Range property.
        /// </summary>
        protected const string MemberNameRange = "Range";

        /// <summary>
        /// Display name for the Range property.
        /// </summary>
        protected const string DisplayNameRange = "Range";

        /// <summary>
        /// The member name for the CoercionMode property.
        /// </summary>
        protected const string MemberNameCoercionMode = "CoercionMode";

        /// <summary>
        /// Display name for the CoercionMode property.
        /// </summary>
        protected const string DisplayNameCoercionMode = "Coercion Mode";

        /// <summary>
        /// The member name for the CoercionIntervalBase property.
        /// </summary>
        protected const string MemberNameCoercionIntervalBase = "CoercionIntervalBase";

        /// <summary>
        /// Display name for the CoercionIntervalBase property.
        /// </summary>
        protected const string DisplayNameCoercionIntervalBase = "Coercion Interval Base";

        /// <summary>
        /// The member name for the CoercionInterval property.
        /// </summary>
        protected const string MemberNameCoercionInterval = "CoercionInterval";

        /// <summary>
        /// Display name for the CoercionInterval property.
        /// </summary>
        protected const string DisplayNameCoercionInterval = "Coercion Interval";
        
        /// <summary>
        /// The member name for the PointerColor property.
        /// </summary>
        protected const string MemberNamePointerColor = "PointerColor";

        /// <summary>
        /// Display name for the PointerColor property.
        /// </summary>
        protected const string DisplayNamePointerColor = "Pointer Color";

        /// <summary>
        /// The member name for the RangeFills property.
        /// </summary>
        protected const string MemberNameRangeFills = "RangeFills";

        /// <summary>
        /// The member name for the EditRangeFills method.
        /// </summary>
        protected const string MemberNameRangeFillsAlias = "EditRangeFills";

        /// <summary>
        /// Display name for the edit range fills .
        /// </summary>
        protected const string DisplayNameRangeFills = "Edit Range Fills ...";

        /// <summary>
        /// The member name for the CustomDivisions property.
        /// </summary>
        protected const string MemberNameCustomDivisions = "CustomDivisions";

        // If MemberName is already used for editing properties, use an alias for the custom divisions display.
        /// <summary>
        /// The member name for the EditCustomDivisions method.
        /// </summary>
        protected const string MemberNameCustomDivisionsAlias = "EditCustomDivisions";

        /// <summary>
        /// Display name for the edit custom divisions.
        /// </summary>
        protected const string DisplayNameCustomDivisions = "Edit Custom Divisions ...";

        /// <summary>
        /// Creates a new instance of the NumericPointerDesignerActionList class.
        /// </summary>
        /// <param name="target">The target control.</param>
        /// <param name="designerService">The designer service.</param>
        public NumericPointerDesignerActionList(TControl target, TService designerService)
            : base(target, designerService)
        {
        }

        /// <summary>
        /// Gets or sets the Value property.
        /// </summary>
        public Double Value
        {
            get { return GetPropertyValue<double>(MemberNameValue); }
            set { SetPropertyValue(MemberNameValue, value); }
        }

        /// <summary>
        /// Gets or sets the range.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        public Range Range
        {
            get { return GetPropertyValue<Range>(MemberNameRange); }
            set { SetPropertyValue(MemberNameRange, value); }
        }

        /// <summary>
        /// Gets or sets the coercion mode.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        public NumericCoercionMode CoercionMode
        {
            get { return GetPropertyValue<NumericCoercionMode>(MemberNameCoercionMode); }
            set { SetPropertyValue(MemberNameCoercionMode, value); }
        }

        /// <summary>
        /// Gets or sets the Coercion interval base.
        /// </summary>
        [AmbientValue(Double.NaN)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public double CoercionIntervalBase
        {
            get { return GetPropertyValue<double>(MemberNameCoercionIntervalBase); }
            set { SetPropertyValue(MemberNameCoercionIntervalBase, value); }
        }

        /// <summary>
        /// Gets or sets the coercion interval.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        public double CoercionInterval
        {
            get { return GetPropertyValue<double>(MemberNameCoercionInterval); }
            set { SetPropertyValue(MemberNameCoercionInterval, value); }
        }

        /// <summary>
        /// Gets or sets the pointer color.
        /// </summary>
        public Color PointerColor
        {
            get { return GetPropertyValue<Color>(MemberNamePointerColor); }
            set { SetPropertyValue(MemberNamePointerColor, value); }
        }

        /// <summary>
        /// Adds the CoercionMode property to the designer verbs.
        /// </summary>
        public void AddCoercionModePropertyItem()
        {
            AddPropertyItem(MemberNameCoercionMode, DisplayNameCoercionMode, CategoryBehavior);
            // With no coercion only the interval is shown, with ToInterval both base and interval
            // are shown, and for any other mode neither is shown. The panel refreshes after a mode
            // change, so this list tracks the current mode.
            if (CoercionMode == NumericCoercionMode.None)
            {
                AddPropertyItem(MemberNameCoercionInterval, DisplayNameCoercionInterval, CategoryBehavior);
            }
            else if (CoercionMode == NumericCoercionMode.ToInterval)
            {
                AddPropertyItem(MemberNameCoercionIntervalBase, DisplayNameCoercionIntervalBase, CategoryBehavior);
                AddPropertyItem(MemberNameCoercionInterval, DisplayNameCoercionInterval, CategoryBehavior);
            }
        }

        /// <summary>
        /// Adds the EditRangeFills command to the designer verbs.
        /// </summary>
        public void AddEditRangeFillsDesignerVerb()
        {
            // The alias name is what is invoked, while the description is taken from the real
            // RangeFills property.
            AddMethodItem(MemberNameRangeFillsAlias, DisplayNameRangeFills, CategoryDefault, GetPropertyDescription(MemberNameRangeFills), false);
        }

        /// <summary>
        /// Adds the EditCustomDivisions command to the designer verbs.
        /// </summary>
        public void AddEditCustomDivisionsDesignerVerb()
        {
            AddMethodItem(MemberNameCustomDivisionsAlias, DisplayNameCustomDivisions, CategoryDefault, GetPropertyDescription(MemberNameCustomDivisions), false);
        }

        /// <summary>
        /// Opens the RangeFill editor.
        /// </summary>
        public void EditRangeFills()
        {
            // The items are cleared before the editor opens so the panel rebuilds with current
            // values afterwards.
            Items.Clear();
            DesignUtility.LaunchEditor(Target, MemberNameRangeFills);
        }

        /// <summary>
        /// Opens the custom division editor.
        /// </summary>
        public void EditCustomDivisions()
        {
            Items.Clear();
            DesignUtility.LaunchEditor(Target, MemberNameCustomDivisions);
        }
    }
}
