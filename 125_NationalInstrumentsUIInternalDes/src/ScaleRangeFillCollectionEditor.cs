/*
 * Collection editor for scale range fills that gives each newly created fill a starting range on
 * the owning numeric pointer's scale.
 */
using System;
using System.ComponentModel;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    // This editor prompts the user to edit a collection of scale range fill.
    internal class ScaleRangeFillCollectionEditor : CollectionEditorBase
    {
        public ScaleRangeFillCollectionEditor(Type type)
            : base(type)
        {
        }

        protected override object CreateInstance(Type itemType)
        {
            object newValue = base.CreateInstance(itemType);
            // The pointer is found from the editor's Instance; its range supplies the default
            // bounds below.
            INumericPointer numericPointer = DesignUtility.GetInstanceOfType(Instance, typeof(INumericPointer)) as INumericPointer;
            ScaleRangeFill range = newValue as ScaleRangeFill;

            if (range != null)
            {
                PropertyDescriptorCollection propertyList = TypeDescriptor.GetProperties(range);
                PropertyDescriptor valueSetter = propertyList[PropertyNameRange];

                if (valueSetter != null)
                {
                    // The fill starts at the pointer's minimum and spans a quarter of its
                    // interval: with minimum 0 and interval 100 it covers 0 to 25.
                    valueSetter.SetValue(range, new Range(numericPointer.Range.Minimum, numericPointer.Range.Minimum + numericPointer.Range.Interval * DefaultRangeFactor));
                }
            }

            return newValue;
        }

        private const string PropertyNameRange = "Range";
        private const double DefaultRangeFactor = 0.25;
    }
}
