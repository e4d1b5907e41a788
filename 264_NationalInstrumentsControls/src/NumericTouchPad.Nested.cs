/*
 * Each time a template is applied, this code looks up eleven named parts, stores them in backing
 * fields, and re-reads the fields whenever the control needs a part. For the wheel, the coarse and
 * fine buttons and the more-items menu, it keeps the previous reference so an initializer can
 * unhook handlers from the old part and hook them onto the new one. InitializeTemplateParts then
 * enables the decimal and sign buttons according to the data type and anchors the menu to the
 * MoreItems button. The base template handling runs first, and every field is assigned before
 * InitializeTemplateParts reads them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a numeric touchpad control.
    /// </summary>
    [TemplatePart(Name = "PART_Clear", Type = typeof(ButtonBase))]
    [TemplatePart(Name = "PART_Back", Type = typeof(ButtonBase))]
    [TemplatePart(Name = "PART_Sign", Type = typeof(ButtonBase))]
    [TemplatePart(Name = "PART_Decimal", Type = typeof(ButtonBase))]
    [TemplatePart(Name = "PART_InputStyleSwitch", Type = typeof(ButtonBase))]
    [TemplatePart(Name = "PART_UnitDropDown", Type = typeof(ToggleButton))]
    [TemplatePart(Name = "PART_Wheel", Type = typeof(TouchWheel))]
    [TemplatePart(Name = "PART_MoreItems", Type = typeof(BooleanButton))]
    [TemplatePart(Name = "PART_CoarseButton", Type = typeof(BooleanButton))]
    [TemplatePart(Name = "PART_FineButton", Type = typeof(BooleanButton))]
    [TemplatePart(Name = "PART_MoreItemsMenu", Type = typeof(ContextMenu))]
    public partial class NumericTouchPad<TData> : NumericTextBase<TData, TData>
    {
        #region Template Parts

        /// <summary>
        /// Each field holds the part found by the latest OnApplyTemplate, or null when the template
        /// lacks that name or the element has another type, because the lookups use "as".
        /// </summary>
        private ButtonBase _privateBackingFieldForProperty_Clear;
        private ButtonBase _privateBackingFieldForProperty_Back;
        private ButtonBase _privateBackingFieldForProperty_Sign;
        private ButtonBase _privateBackingFieldForProperty_Decimal;
        private ButtonBase _privateBackingFieldForProperty_InputStyleSwitch;
        private ToggleButton _privateBackingFieldForProperty_UnitDropDown;
        private TouchWheel _privateBackingFieldForProperty_Wheel;
        private BooleanButton _privateBackingFieldForProperty_MoreItems;
        private BooleanButton _privateBackingFieldForProperty_CoarseButton;
        private BooleanButton _privateBackingFieldForProperty_FineButton;
        private ContextMenu _privateBackingFieldForProperty_MoreItemsMenu;

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            var cleanCheck_Clear = Clear;
            _privateBackingFieldForProperty_Clear = (GetTemplateChild("PART_Clear") as ButtonBase);
            
            var cleanCheck_Back = Back;
            _privateBackingFieldForProperty_Back = (GetTemplateChild("PART_Back") as ButtonBase);
            
            var cleanCheck_Sign = Sign;
            _privateBackingFieldForProperty_Sign = (GetTemplateChild("PART_Sign") as ButtonBase);
            
            var cleanCheck_Decimal = Decimal;
            _privateBackingFieldForProperty_Decimal = (GetTemplateChild("PART_Decimal") as ButtonBase);
            
            var cleanCheck_InputStyleSwitch = InputStyleSwitch;
            _privateBackingFieldForProperty_InputStyleSwitch = (GetTemplateChild("PART_InputStyleSwitch") as ButtonBase);
            
            var cleanCheck_UnitDropDown = UnitDropDown;
            _privateBackingFieldForProperty_UnitDropDown = (GetTemplateChild("PART_UnitDropDown") as ToggleButton);
            
            // The previous wheel is read before the field is overwritten so InitializeWheel can
            // detach HandleWheelChanged from it; otherwise a replaced template's wheel would keep
            // incrementing this control.
            var oldValue = Wheel;
            _privateBackingFieldForProperty_Wheel = (GetTemplateChild("PART_Wheel") as TouchWheel);
            InitializeWheel(oldValue, Wheel);
            
            var cleanCheck_MoreItems = MoreItems;
            _privateBackingFieldForProperty_MoreItems = (GetTemplateChild("PART_MoreItems") as BooleanButton);
            
            // Coarse and fine buttons get a ValueChanging handler that marks any change to false
            // as handled, so clicking a checked button does not uncheck it.
            var oldCoarseButton = CoarseButton;
            _privateBackingFieldForProperty_CoarseButton = (GetTemplateChild("PART_CoarseButton") as BooleanButton);
            InitializeCoarseButton(oldCoarseButton, CoarseButton);
            
            var oldFineButton = FineButton;
            _privateBackingFieldForProperty_FineButton = (GetTemplateChild("PART_FineButton") as BooleanButton);
            InitializeFineButton(oldFineButton, FineButton);
            
            // The menu's Opened event commits the pending typed text, so the old menu must be
            // detached before the new one is attached.
            var oldValue1 = MoreItemsMenu;
            _privateBackingFieldForProperty_MoreItemsMenu = (GetTemplateChild("PART_MoreItemsMenu") as ContextMenu);
            InitializeMoreItemsMenu(oldValue1, MoreItemsMenu);
            
            // This runs last because it reads Decimal, Sign, MoreItemsMenu and MoreItems, which
            // must already hold the new template's parts.
            InitializeTemplateParts();
        }

        private void InitializeTemplateParts()
        {
            if (Decimal != null)
            {
                // The decimal separator can be entered only when TextBaseOperations reports a
                // continuous data type.
                Decimal.IsEnabled = TextBaseOperations.IsContinuousDataType;
            }

            if (Sign != null)
            {
                // The sign toggle is enabled only for signed data types.
                Sign.IsEnabled = TextBaseOperations.IsSignedDataType;
            }
            
            if (MoreItemsMenu != null)
            {
                // If MoreItems is missing, the placement target becomes null.
                MoreItemsMenu.PlacementTarget = MoreItems;
            }
        }

        #endregion
    }
}
