/*
 * Two converters for NumericCoercionMode. The first names it as the EnumObjectConverter target
 * type, and NumericEditCoercionModeConverter rebuilds the inherited standard values into a
 * collection of its own.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace NationalInstruments.UI.Converters
{
    internal class NumericCoercionModeConverter : EnumObjectConverter
    {
        protected override Type GetTargetType(ITypeDescriptorContext context)
        {
            return typeof(NumericCoercionMode);
        }
    }

    internal class NumericEditCoercionModeConverter : NumericCoercionModeConverter
    {
        public NumericEditCoercionModeConverter()
        {
            this._values = null;
        }
        /// <summary>
        /// The list is built on the first call and cached per instance, so later calls return the
        /// same collection regardless of the context they pass.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            if (_values == null)
            {
                ArrayList arrayList = new ArrayList();
                StandardValuesCollection numericCoercionModes = base.GetStandardValues(context);
                foreach (Object numericCoercionMode in numericCoercionModes)
                {
                    if (numericCoercionMode != (object)NumericCoercionMode.ToDivisions)
                    {
                        arrayList.Add(numericCoercionMode);
                    }
                }
                _values = new StandardValuesCollection(arrayList);
            }
            return _values;
        }

        private StandardValuesCollection _values;
    }
}
