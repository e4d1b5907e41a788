/*
 * Emits CodeDOM for Range values in designer-generated code. A range that is infinite at both ends
 * becomes a reference to the static Range.All field. Any other range becomes a constructor call
 * with its minimum and maximum. Values that are not Range objects go to the base serializer.
 */
using System;
using System.ComponentModel.Design.Serialization;
using System.CodeDom;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    // Serializer to produce cleaner code.
    // It uses Range.All if the Range is all of infinity
    internal class RangeCodeDomSerializer : AbstractCodeDomSerializer
    {
        protected override Type ObjectType
        {
            get { return typeof(Range); }
        }

        /// <include file='SerializersDoc.xml' path='docs/method[@name="Serialize"]/*' />
        public override object Serialize(IDesignerSerializationManager manager, object value)
        {
            object serialized = null;

            Range range = value as Range;
            if (range != null)
            {
                // Both ends must be infinite. A half-infinite range, such as negative infinity to
                // 5, takes the constructor path.
                if (Double.IsNegativeInfinity(range.Minimum) && Double.IsPositiveInfinity(range.Maximum))
                {
                    serialized = SerializeStaticFieldExpression(manager, typeof(Range), "All");

                }
                else
                {
                    CodeExpression minimumParam = SerializeDoubleValueExpression(manager, range.Minimum);
                    CodeExpression maximumParam = SerializeDoubleValueExpression(manager, range.Maximum);

                    // The arguments are passed in minimum, maximum order, matching the
                    // two-argument Range constructor.
                    serialized = new CodeObjectCreateExpression(typeof(Range), new CodeExpression[] { minimumParam, maximumParam });
                }
            }
            else
            {
                // A value that is null or not a Range is serialized by the base class.
                serialized = base.Serialize(manager, value);
            }

            return serialized;
        }
    }
}
