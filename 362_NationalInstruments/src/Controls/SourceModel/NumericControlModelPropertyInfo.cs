using System.Collections.Generic;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// The default bindable property for a <see cref="NumericControlModel"/> and its derived class
    /// <see cref="SliderModel"/> is Value.
    /// </summary>
    [ExportModelPropertyInfo(typeof(NumericControlModel))]
    public class NumericControlModelPropertyInfo : IModelPropertyInfo
    {
        /// <summary>
        /// Radix and value type are excluded from binding; every other property of a numeric
        /// control or slider stays bindable, with Value as the default.
        /// </summary>
        private static PropertySymbol[] _nonBindableProperties = new[]
        {NumericControlModel.RadixBaseSymbol, NumericControlModel.ValueTypeSymbol};

        // placed to make sure FXCop description doc is generated
        /// <summary>
        /// constructor
        /// </summary>
        public NumericControlModelPropertyInfo()
        {
        }

        /// <summary>
        /// Default bindable property of the control
        /// </summary>
        public virtual PropertySymbol DefaultBindableProperty
        {
            // Virtual so a derived info class can name a different default; this one reports Value
            // for numeric controls and sliders alike.
            get { return NumericControlModel.ValueSymbol; }
        }

        /// <summary>
        /// List of non bindable properties if any
        /// </summary>
        public virtual IEnumerable<PropertySymbol> NonBindableProperties
        {
            // Returns the shared static array itself, so a caller that casts and writes to it
            // changes the list for every instance.
            get { return _nonBindableProperties; }
        }
    }
}
