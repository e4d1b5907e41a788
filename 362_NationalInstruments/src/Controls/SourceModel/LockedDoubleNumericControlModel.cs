/*
 * Provides an abstract base for numeric control models whose value is locked to double. Its static
 * constructor gives this type a white foreground default. The moderator it creates lets only the
 * Value property be bound, and only to a scalar double.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.CommonModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Model for a LV64 DBL Numeric control.
    /// </summary>
    public abstract class LockedDoubleNumericControlModel : NumericControlModel
    {
        #region Constructor

        static LockedDoubleNumericControlModel()
        {
            // Overrides the ForegroundSymbol metadata registered for this type, so the default
            // foreground becomes white here without changing the symbol's base default.
            VisualModel.ForegroundSymbol.OverrideMetadata(new SerializablePropertySymbolMetadata(Core.SMColors.White), typeof(LockedDoubleNumericControlModel));
        }

        protected override NationalInstruments.PanelCommon.SourceModel.PropertyTypeModerator CreateModeratorCore()
        {
            return new LockedToDoublePropertyTypeModerator(this);
        }

        protected LockedDoubleNumericControlModel()
        {
        }

        #endregion //Constructor

        private class LockedToDoublePropertyTypeModerator : NumericControlPropertyTypeModerator
        {
            public LockedToDoublePropertyTypeModerator(NumericControlModel model) : base(model)
            {
            }
            protected override PropertyTypeCompatibilityResult IsCompatibleBehaviorCore(string propertyName, PropertyBindingBehavior newBehavior)
            {
                // A double array is rejected here, as is any scalar that is not a double.
                if (propertyName == "Value")
                {
                    return new PropertyTypeCompatibilityResult((newBehavior.DataType.IsDouble() && !newBehavior.DataType.IsArray())
                        ? PropertyTypeCompatibility.Compatible
                        : PropertyTypeCompatibility.Incompatible);
                }
                else
                {
                    // Every other property name is rejected, so no property besides Value accepts
                    // a binding.
                    return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Incompatible);
                }
            }
        }
    }
}
